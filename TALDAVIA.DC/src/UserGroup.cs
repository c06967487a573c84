/*
 * Represents a user group with an ID, a name and a list of rights. Equality and hash codes use
 * only the ID, so two groups with the same ID but different names or rights compare equal.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.DC
{
	public class UserGroup : Entity<Int32>
	{
		public static readonly UserGroup Empty = new UserGroup();

		public String ID { get; set; }
		public String Name { get; set; }

		private List<UserGroupRight> _rights;
		public List<UserGroupRight> Rights
		{
			get
			{
				// The list is created on first access, so Rights never returns null.
				if (_rights == null)
				{
					_rights = new List<UserGroupRight>();
				}
				return _rights;
			}
		}

		public UserGroup()
		{
			this.ID = String.Empty;
			this.Name = String.Empty;
		}

		public Boolean Equals(UserGroup aUserGroup)
		{
			return this.ID.Equals(aUserGroup.ID);
		}

		public override Boolean Equals(Object aObject)
		{
			// A null argument, or one that is not a UserGroup, yields false before the typed
			// overload is called.
			if (aObject is UserGroup == false)
			{
				return false;
			}
			return Equals(aObject as UserGroup);
		}

		public override Int32 GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		public override String ToString()
		{
			// For example, ID "ADM" and name "Admins" give "ADM:Admins".
			return this.ID + ":" + this.Name;
		}
	}
}
