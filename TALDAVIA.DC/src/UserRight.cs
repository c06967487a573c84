/*
 * Represents a user right identified by its ID, with a name that takes no part in Equals or
 * GetHashCode, so two rights that share an ID count as equal.
 */
using System;

namespace TALDAVIA.DC
{
	public class UserRight : Entity<Int32>
	{
		public static readonly UserRight Empty = new UserRight();

		public String ID { get; set; }
		public String Name { get; set; }

		public UserRight()
		{
			this.ID = String.Empty;
			this.Name = String.Empty;
		}

		public Boolean Equals(UserRight aUserRight)
		{
			return this.ID.Equals(aUserRight.ID);
		}

		public override Boolean Equals(Object aObject)
		{
			// Null, or any other type such as a UserGroupRight with the same ID, returns false.
			if (aObject is UserRight == false)
			{
				return false;
			}
			return Equals(aObject as UserRight);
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
