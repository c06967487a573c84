using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
	/// <summary>
	/// Represents a user of the TALDAVIA system
	/// </summary>
	public class User : Entity<Int32>
	{
		#region -- Attributes --

		private List<String> _groups;
		private List<UserRight> _rights;

		#endregion

		#region -- Public Properties --

        /// <summary>
        /// Gets a list of groups, where this user is a member
        /// </summary>
		public List<String> Groups
		{
			get
			{
				if (_groups == null)
					_groups = new List<string>();
				return _groups;
			}
		}

		/// <summary>
		/// Gets or sets the user identifier
		/// </summary>
		public String ID { get; set; }

		/// <summary>
		/// Gets or sets the user name
		/// </summary>
		public String Name { get; set; }

		/// <summary>
		/// Gets or sets the list of user access rights
		/// </summary>
		public List<UserRight> Rights
		{
			get
			{
				if (_rights == null)
					_rights = new List<UserRight>();
				return _rights;
			}
		}
		#endregion

		#region -- Construction --

		/// <summary>
		/// Creates a User descriptor
		/// </summary>
		public User()
		{
			ID = String.Empty;
			Name = String.Empty;
		}
		#endregion

		#region -- Public Methods --

		/// <summary>
		/// Checks if current descriptor is equal with the specified descriptor
		/// </summary>
		/// <param name="aUser">User descriptor</param>
		/// <returns>True, if both descriptor are equal; False, otherwise</returns>
		public Boolean Equals(User aUser)
		{
			return ID.Equals(aUser.ID);
		}

		/// <summary>
		/// Overrides the base class Equals() method
		/// </summary>
		/// <param name="aObject">Returns this objecty, if both object are equal;
		/// False, otherwise</param>
		/// <returns>Boolean true if both objects are equal; Boolean false, otherwise</returns>
		public override Boolean Equals(object aObject)
		{
			if (false == (aObject is User))
				return false;
			return (Equals(aObject as User));
		}

		/// <summary>
		/// Overrides the base class GetHashCode() method
		/// </summary>
		/// <returns>Bash code for the user</returns>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		/// <summary>
		/// Overrides the base class ToString() method
		/// </summary>
		/// <returns>The user info</returns>
		public override String ToString()
		{
			return ID + ":" + Name;
		}

		/// <summary>
		/// Gets new instance of User initialized with default values
		/// </summary>
		public static readonly User Empty = new User();
		#endregion

	}
}
