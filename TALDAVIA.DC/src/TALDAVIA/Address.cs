using System;

namespace TALDAVIA
{
	/// <summary>
	/// Represents an address
	/// </summary>
	public class Address
	{
		#region -- Public Properties --

		/// <summary>
		/// Gets or sets the street name. Normaly a longer string (255 chars)
		/// </summary>
		public String Street { get; set; }

		/// <summary>
		/// Gets or sets the property address. Normaly a shorter string (8 chars)
		/// </summary>
		public String Property { get; set; }

		/// <summary>
		/// Gets or sets the city. Normaly a longer string (255 chars)
		/// </summary>
		public String City { get; set; }

		/// <summary>
		/// Gets or sets the postal code. Normaly a number (8 chars)
		/// </summary>
		public String PostalCode { get; set; }

		/// <summary>
		/// Gets or sets the region (state, province). Normaly a two-letter PR code 
		/// or longer description (255 chars)
		/// </summary>
		public String Region { get; set; }

		/// <summary>
		/// Gets or sets the country description (longer string 255 chars)
		/// </summary>
		public String Country { get; set; }

		/// <summary>
		/// Gets a value indicating if Address object is empty. Address object is empty
		/// if its members are empty
		/// </summary>
		public Boolean IsEmpty
		{
			get
			{
				if (this == Empty)
					return true;
				if (String.IsNullOrEmpty(Street) == true &&
					String.IsNullOrEmpty(Property) == true &&
					String.IsNullOrEmpty(City) == true &&
					String.IsNullOrEmpty(PostalCode) == true &&
					String.IsNullOrEmpty(Region) == true &&
					String.IsNullOrEmpty(Country) == true)
					return true;
				return false;
			}
		}
		#endregion

		#region -- Construction --

		/// <summary>
		/// Creates an Address initalized with default values
		/// </summary>
		public Address()
		{
			Street = String.Empty;
			Property = String.Empty;
			City = String.Empty;
			PostalCode = String.Empty;
			Region = String.Empty;
			Country = String.Empty;
		}

		/// <summary>
		/// Gets new instance of Address initialized with default values
		/// </summary>
		public static readonly Address Empty = new Address();

		#endregion
	}
}
