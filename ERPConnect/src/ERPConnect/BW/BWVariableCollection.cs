/*
 * Holds BWVariable objects in an untyped CollectionBase list and gives typed add, insert, index
 * and remove operations over it. Lookup by name ignores the case and surrounding spaces of the
 * argument, and tries the exact name before the same name wrapped in square brackets.
 */
using System;
using System.Collections;

namespace ERPConnect.BW
{
	#region BWVariableCollection
	/// <summary>
	/// Auflistung der BWVariable-Variablen, die zur Verfügung stehen
	/// </summary>
	public class BWVariableCollection: CollectionBase
	{
		public BWVariableCollection()
		{
		}
		
		public virtual void Add(BWVariable NewParameter)
		{
			List.Add(NewParameter);
		}
		public virtual BWVariable Add(BWCube Cube, String Name, String Caption, String DataType, Boolean Required, BWVariableSelectionType SelectionType,String ReferenceDimensionName, BWVariableType Type)
		{
			BWVariable NewParameter = new BWVariable(Cube,Name,Caption,DataType,Required,SelectionType,ReferenceDimensionName,Type);
			this.Add(NewParameter);
			// Only interval variables are changed here, and the variable is already in the list
			// when its range option becomes Between.
			if(SelectionType == BWVariableSelectionType.Interval)
				NewParameter.SingleRange.Option = Queries.RangeOption.Between;
			return(NewParameter);
		}
		public virtual void Insert(int Index, BWVariable NewParameter)
		{
			List.Insert(Index, NewParameter);
		}

		public virtual BWVariable this[int Index]
		{
			get{return (BWVariable) List[Index];}
			set{List[Index] = value;}
		}

		public virtual BWVariable this[String Name]
		{
			get
			{
				// For example, " 0calmonth " becomes "0CALMONTH", which matches "0calmonth" in the
				// first loop or "[0CALMONTH]" in the second. Element names are uppercased but not
				// trimmed, and no match throws an ERPException naming the normalized key.
				Name = Name.ToUpper().Trim();
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals(Name))
						return this[i];
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals("[" + Name + "]"))
						return this[i];
				throw new ERPConnect.ERPException(String.Format(Messages.CouldnotfindElement_0, Name));
			}
			set
			{
				Name = Name.ToUpper().Trim();
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals(Name))
					{
						this[i] = value;
						return;
					}
				for (int i = 0; i < Count; i++)
					if (this[i].Name.ToUpper().Equals("[" + Name + "]"))
					{
						this[i] = value;
						return;
					}
				throw new ERPConnect.ERPException(String.Format(Messages.CouldnotfindElement_0, Name));
			}
		}

		public override String ToString()
		{
			// The count is followed by no separator, then by each variable and a space plus
			// newline, e.g. "2" + first + " \n" + second + " \n".
			String ParameterDescription = this.Count.ToString() + "";
			for(int i = 0; i < this.Count;i++)
				ParameterDescription += this[i].ToString() +" \n";
			return(ParameterDescription);
		}

		/// <summary>
		/// Removes the first match in the indexer's two-pass order, and throws when nothing
		/// matches.
		/// </summary>
		public virtual void Remove(String Name)
		{
			Name = Name.ToUpper().Trim();
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals(Name))
				{
					RemoveAt(i);
					return;
				}
			for (int i = 0; i < Count; i++)
				if (this[i].Name.ToUpper().Equals("[" + Name + "]"))
				{
					RemoveAt(i);
					return;
				}
			throw new ERPException(String.Format(Messages.CouldnotfindElement_0, Name));
		}
	}
	#endregion
}
