/*
 * Defines a parameter that stores a value of a declared ParameterType together with its default,
 * description, grouping and UI flags, and turns that value into text for logs such as the
 * importer's parameter list. Setting Value notifies an OnUpdate delegate. The static Find helpers
 * look parameters up by name or by type and return the shared Empty instance instead of null,
 * which IsEmpty detects by reference. ParameterNumberDefault and ParameterFileName are plain
 * property holders: one for an integer default with a minimum and maximum, the other for file
 * name, filter and directory settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace TALDAVIA.DC
{
	/// <summary>
	/// The debugger shows each parameter as Name=ValueString, so list and date parameters appear in
	/// their rendered form.
	/// </summary>
	[DebuggerDisplay("{Name}={ValueString}")]
	public class Parameter : IParameter
	{
		#region Public data

		/// <summary>
		/// The sentinel returned by both Find overloads when nothing matches; test it with IsEmpty
		/// rather than against null.
		/// </summary>
		public static readonly Parameter Empty = new Parameter();

		#endregion

		#region Construction

		/// <summary>
		/// All strings start empty, the type is String, and the parameter is enabled and visible;
		/// Optional, SystemObject and OnUpdate stay false or null. Value starts as an empty string
		/// and is assigned through the field, so no OnUpdate call happens during construction.
		/// </summary>
		public Parameter()
		{
			Name = string.Empty;
			_value = string.Empty;
			Type = ParameterType.String;
			Scope = ParameterScope.Unknown;
			Selection = SelectionFlags.Empty;
			Default = string.Empty;
			Description = string.Empty;
			DisplayName = string.Empty;
			Group = string.Empty;
			Tag = string.Empty;
			IsEnabled = true;
			IsVisible = true;
		}

		#endregion
		#region IParameter

        public string Name
        {
            get;
            set;
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                // The value is stored before the handler runs, so a handler that reads Value or
                // ValueString sees the new value. Assigning the same value again still fires the
                // handler.
                _value = value;
                if (OnUpdate != null)
                {
                    OnUpdate(this);
                }
            }
        }

        public ParameterType Type
        {
            get;
            set;
        }

        public ParameterScope Scope
        {
            get;
            set;
        }

        public SelectionFlags Selection
        {
            get;
            set;
        }

        public object Default
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public bool Optional
        {
            get;
            set;
        }

        public string Tag
        {
            get;
            set;
        }

        public bool IsEnabled
        {
            get;
            set;
        }

        public bool IsVisible
        {
            get;
            set;
        }

        public object SystemObject
        {
            get;
            set;
        }

        public string ValueString
		{
			get
			{
				// Null yields an empty string before any cast is attempted.
				if (Value == null)
				{
					return string.Empty;
				}
				switch (Type)
				{
					// For list types, Value must be an int index and Default an IList<string>:
					// with Default ['Daily', 'Monthly'] and Value 1, the text is 'Monthly'. An
					// out-of-range index, or a Default of another type such as the constructor's
					// empty string, throws instead of returning text.
					case ParameterType.StringList:
					{
						var index = (int)Value;
						var stringList = (IList<string>)Default;
						return stringList[index];
					}
					case ParameterType.Dimension:
					{
						var index = (int)Value;
						var stringList = (IList<string>)Default;
						return stringList[index];
					}
					// Dates are written as year-month-day in the invariant culture, independent of
					// regional settings, and the time part is dropped.
					case ParameterType.DateTime:
					{
						return ((DateTime)Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
					}
					default:
					{
						// Other types use the value's own ToString, so numbers follow the current
						// culture.
						return Value.ToString();
					}
				}
			}
		}

        public ParameterUpdate OnUpdate
        {
            get;
            set;
        }


        public IParameter Clone()
		{
			// Shallow copy: the clone shares the same Value object, Default list and OnUpdate
			// delegate, so setting the clone's Value invokes the same delegate as the original.
			return (IParameter)MemberwiseClone();
		}

        public int IndexOf(object arg)
		{
			return -1;
		}

        public virtual void Refresh(object arg)
		{
		}

        public void Refresh()
		{
			Refresh(null);
		}

        #endregion
        #region Methods

        public static IParameter Find(IEnumerable<IParameter> parameters, string name)
		{
			foreach (var parameter in parameters)
			{
				// Names are compared ordinally and ignoring case, and when names repeat the first
				// match wins.
				if (parameter.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
				{
					return parameter;
				}
			}
			return Empty;
		}

		public static IParameter Find(IEnumerable<IParameter> parameters, ParameterType type)
		{
			foreach (var parameter in parameters)
			{
				// Returns the first parameter of the given type, so when several share a type only
				// the earliest is found.
				if (parameter.Type.Equals(type))
				{
					return parameter;
				}
			}
			return Empty;
		}

		public bool IsEmpty
		{
			get
			{
				// This is a reference check: a fresh Parameter with the same empty contents is not
				// Empty.
				return ReferenceEquals(this, Empty);
			}
		}

		public static bool SelectParameter(EntitySelectionFlags entity, IParameter parameter)
		{
			// Returns true for every entity selection and parameter, so callers that filter with
			// it keep all parameters.
			return true;
		}
		#endregion

		#region Private data

		object _value;
		#endregion
	}


	#region class ParameterNumberDefault

	/// <summary>
	/// Provides default values possible constraints for <see cref="IParameter.Value">Parameter.Value</see>.
	/// </summary>
	public class ParameterNumberDefault : IParameterNumberDefault
	{
		#region Construction

		/// <summary>
		/// Construct <c>ParameterNumberDefault</c> implementation.
		/// </summary>
		/// <param name="defaultValue">Default value for the <see cref="IParameter.Value">Parameter.Value</see> is <paramref name="defaultValue"/>.</param>
		public ParameterNumberDefault(int defaultValue) : this(defaultValue, int.MinValue, int.MaxValue)
		{
		}

		/// <summary>
		/// Construct <c>ParameterNumberDefault</c> implementation.
		/// </summary>
		/// <param name="defaultValue">Default value for the <see cref="IParameter.Value">Parameter.Value</see> is <paramref name="defaultValue"/>.</param>
		/// <param name="minimumValue">Value of <see cref="IParameter.Value">Parameter.Value</see> may not have a value smaller than <paramref name="minimumValue"/>.</param>
		/// <param name="maximumValue">Value of <see cref="IParameter.Value">Parameter.Value</see> may not have a value greater than <paramref name="maximumValue"/>.</param>
		public ParameterNumberDefault(int defaultValue, int minimumValue, int maximumValue)
		{
			// The values are stored as given without being compared. The single-argument
			// constructor passes int.MinValue and int.MaxValue, which leaves the range unbounded.
			Default = defaultValue;
			Maximum = maximumValue;
			Minimum = minimumValue;
		}

		#endregion
		#region IParameterNumberDefault

        public int Default
        {
            get;
            set;
        }

        public int Maximum
        {
            get;
            set;
        }

        public int Minimum
        {
            get;
            set;
        }

        #endregion
    }
    #endregion

    #region class ParameterFileName

    /// <summary>
    /// Provides default values possible constraints for <see cref="IParameter.Value">Parameter.Value</see>.
    /// </summary>
    public class ParameterFileName : IParameterFileName
	{
		#region Construction

		/// <summary>
		/// Construct <c>ParameterFileName</c> implementation.
		/// </summary>
		public ParameterFileName()
		{
		}

		#endregion
		#region IParameterFileName

        public string FileName
        {
            get;
            set;
        }

        public string Filter
        {
            get;
            set;
        }

        public int FilterIndex
        {
            get;
            set;
        }

        public string InitialDirectory
        {
            get;
            set;
        }

        public bool ReadOnlyChecked
        {
            get;
            set;
        }

        public bool RestoreDirectory
        {
            get;
            set;
        }

        public bool ShowReadOnly
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public bool ValidateNames
        {
            get;
            set;
        }

        #endregion
    }
    #endregion
}
