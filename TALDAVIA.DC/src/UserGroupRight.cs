/*
 * Represents one right held by a user group, identified and compared by its ID alone. The name
 * takes no part in equality or hashing, so rights with equal IDs match as the same key in sets and
 * dictionaries.
 */
using System;

namespace TALDAVIA.DC
{
	public class UserGroupRight : Entity<Int32>
	{
		public static readonly UserGroupRight Empty = new UserGroupRight();

		public String ID { get; set; }
		public String Name { get; set; }

		public UserGroupRight()
		{
			this.ID = String.Empty;
			this.Name = String.Empty;
		}

		public Boolean Equals(UserGroupRight aGroupRight)
		{
			return this.ID.Equals(aGroupRight.ID);
		}

		public override Boolean Equals(Object aObject)
		{
			// Null, or any other type including UserRight, returns false.
			if (aObject is UserGroupRight == false)
			{
				return false;
			}
			return Equals(aObject as UserGroupRight);
		}

		public override Int32 GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		public override String ToString()
		{
			return this.ID + ":" + this.Name;
		}
	}
}
