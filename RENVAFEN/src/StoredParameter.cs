using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using TALDAVIA.DC;

namespace RENVAFEN
{
    /// <summary>
    ///   The parameter stored.
    /// </summary>
    public class StoredParameter
    {
        #region Properties

        /// <summary>
        ///   Parameter name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///   Parameter value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        ///   Parameter type
        /// </summary>
        public ParameterType Type { get; set; }

        #endregion 

        #region Methods

        /// <summary>
        ///   Initializes a new instance of the <see cref="StoredParameter"/> class.
        /// </summary>
        public StoredParameter()
        {
            Name = string.Empty;
            Value = string.Empty;
            Type = ParameterType.String;
        } // public StoredParameter()


        /// <summary>
        ///   Initializes a new instance of the <see cref="StoredParameter" /> class.
        /// </summary>
        /// <param name="parameter">
        ///   The parameter to copy.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter argument is null.
        /// </exception>
        public StoredParameter(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");
            
            CopyFrom(parameter);
        } // public StoredParameter(IParameter parameter)


        /// <summary>
        ///   Copies the contents of an existing parameter.
        /// </summary>
        /// <param name="parameter">
        ///   The parameter to copy.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter argument is null.
        /// </exception>
        public void CopyFrom(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            Name = parameter.Name;
            Type = parameter.Type;

            switch (parameter.Type)
            {
                case ParameterType.Lookup:
                case ParameterType.LookupEditable:
                case ParameterType.Dropbox:
                    int index = Convert.ToInt32(parameter.Value);
                    if (index > 0)
                    {
                        IList<string> options = (IList<string>) parameter.Default;
                        Value = options[index];
                    }
                    else
                    {
                        Value = string.Empty;
                    }
                    break;

                default:
                    Value = parameter.ValueString;
                    break;
            }
        } // public void CopyFrom(IParameter parameter)


        /// <summary>
        ///     Copies into an existing parameter.
        /// </summary>
        /// <param name="parameter">
        ///     The parameter to copy to.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     When any parameter argument is null.
        /// </exception>
        public void CopyTo(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            switch (Type)
            {
                case ParameterType.Boolean:
                    bool booleanValue;
                    if (bool.TryParse(Value, out booleanValue))
                    {
                        parameter.Value = booleanValue;
                    } // if
                    break;

                case ParameterType.Integer:
                    parameter.Value = int.Parse(Value);
                    break;

                case ParameterType.Date:
                    DateTime date;
                    if (DateTime.TryParse(Value, out date))
                    {
                        parameter.Value = date;
                    } // if
                    break;

                case ParameterType.Lookup:
                case ParameterType.LookupEditable:
                case ParameterType.Dropbox:
                    IList<string> options = (IList<string>) parameter.Default;
                    int index = options.IndexOf(Value);
                    if (index > 0)
                    {
                        parameter.Value = index;
                    }
                    else
                    {
                        parameter.Value = 0;
                    }
                    break;

                case ParameterType.Password:
                    parameter.Value = string.Empty; // should not be stored.
                    break;

                default:
                    parameter.Value = Value;
                    break;
            }
        } // public void CopyTo(IParameter parameter)


        /// <summary>
        ///   Save to specified writer.
        /// </summary>
        /// <param name="writer">
        ///   The writer to use.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public void Save(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException("writer");

            writer.WriteStartElement(Name);
            writer.WriteAttributeString("type", Type.ToString());
            string stringValue = Value;
            if (Type == ParameterType.Password)
            {
                stringValue = Convert.ToBase64String(Encoding.UTF8.GetBytes(stringValue));
            } // if
            writer.WriteString(stringValue);
            writer.WriteEndElement();
        } // public void Save(XmlWriter writer)


        /// <summary>
        ///   Load from specified navigator and returns a newly instance
        ///   of a stored parameter.
        /// </summary>
        /// <param name="navigator">
        ///   The navigator to use.
        /// </param>
        /// <returns>
        ///   The <see cref="StoredParameter" /> loaded.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///   When any parameter is <bvalue>null</bvalue>.
        /// </exception>
        public static StoredParameter Load(XPathNavigator navigator)
        {
            if (navigator == null)
                throw new ArgumentNullException("navigator");

            string name = navigator.Name;
            string value = navigator.Value;
            string typeString = navigator.GetAttribute("type", string.Empty);
            if (typeString != null && typeString.Equals("Password"))
            {
                value = Encoding.UTF8.GetString(Convert.FromBase64String(value));
            } // if
            return new StoredParameter
                {
                    Name = name,
                    Value = value,
                    Type = typeString == null ? ParameterType.String : (ParameterType) Enum.Parse(typeof(ParameterType), typeString),
                };
        } // public static StoredParameter Load(XPathNavigator navigator)

        #endregion
    } // public class StoredParameter
} // namespace RENVAFEN
