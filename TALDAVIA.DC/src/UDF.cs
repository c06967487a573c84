/*
 * Holds a named user-defined field value with a maximum output length and renders it as export
 * text. ToString writes decimals with two decimal places and dates as year-month-day, both in the
 * invariant culture, and strips control characters from any other value. It then cuts the result
 * to Length. The shared Empty instance has length zero, so it always renders as an empty string.
 */
using System;
using System.Globalization;
using System.Text;

namespace TALDAVIA.DC
{
	public class UDF : IEmpty
	{
		public static readonly UDF Empty = new UDF(0);

		private String _name;

		public String Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_name = value;
			}
		}

		private Object _value;

		/// <summary>
		/// Type can be Boolean, Byte, Int32, Double, Decimal, String, DateTime
		/// </summary>
		public Object Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_value = value;
			}
		}

		public Int32 Length { get; private set; }

		public Boolean IsEmpty
		{
			// This uses reference identity only, so another UDF built with length zero is not
			// Empty.
			get { return Object.ReferenceEquals(this, UDF.Empty); }
		}

		public UDF(Int32 length)
		{
			if (length < 0)
			{
				throw new ArgumentOutOfRangeException("length");
			}
			// Assignment goes through the setters, and Value starts as an empty string, so
			// ToString never sees null.
			this.Name = String.Empty;
			this.Value = String.Empty;
			this.Length = length;
		}

		public override string ToString()
		{
			String result;

			if (this.Value is Decimal)
			{
				// For example, 1234.5m becomes "1234.50".
				result = Convert.ToDecimal(this.Value).ToString("F2",CultureInfo.InvariantCulture);
			}
			else if (this.Value is DateTime)
			{
				result = Convert.ToDateTime(this.Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			}
			else
			{
				result = UDF.SanitizeText(this.Value.ToString());
			}
			// For example, a Length of 3 turns "1234.50" into "123".
			if (result.Length > this.Length)
			{
				result = result.Substring(0, this.Length);
			}
			return result;
		}

		private static String SanitizeText(String text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			foreach (Char c in text)
			{
				if (!Char.IsControl(c)) // e.g. \n, \r, \t, \b, \f
				{
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
