/*
 * Holds the IdocSegmentField objects of one segment in the list kept by CollectionBase, in
 * insertion order. Fields are added either as finished objects or built here from a name or from
 * full metadata. They are looked up by position or by an upper-cased, trimmed name. A name lookup
 * scans the list from the start and throws ERPException when no field matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ERPConnect;


namespace ERPConnect.Idocs
{
	/// <summary>
	/// All SAPIDocSegmentFields of an IDoc-Segment
	/// </summary>
	public class IdocSegmentFieldCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public IdocSegmentFieldCollection()
		{
		}

		/// <summary>
		/// Adding an IdocSegmentField
		/// </summary>
		public void Add(IdocSegmentField NewParameter)
		{
			base.List.Add(NewParameter);
		}

		/// <summary>
		/// Adding an IdocSegmentField 
		/// </summary>
		public IdocSegmentField Add(string Name)
		{
			// The overloads that build the field return it, so the caller can go on setting values
			// on the instance that is already in the list.
			IdocSegmentField isf = new IdocSegmentField(Name);

			base.List.Add(isf);
			return isf;
		}

		/// <summary>
		/// Adding an IdocSegmentField
		/// </summary>
		public IdocSegmentField Add(string Name, string Description, int Length, int Offset, string DataType, object FieldValue)
		{
			IdocSegmentField isf = new IdocSegmentField(Name, Description, Length, Offset, DataType, FieldValue);

			base.List.Add(isf);
			return isf;
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public virtual IdocSegmentField this [int Index] 
		{
			get 
			{ 
				return (IdocSegmentField)base.List[Index]; 
			} 
			set 
			{ 
				base.List[Index] = value; 
			} 
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public virtual IdocSegmentField this [string FieldName] 
		{
			get 
			{ 
				for(int i = 0; i < base.List.Count; i++)
				{
					// Only the argument is upper-cased and trimmed, while the stored FieldName is
					// compared as it is. When names repeat, the first match wins.
					if(((IdocSegmentField)List[i]).FieldName == FieldName.ToUpper().Trim())
						return this[i];
				}
				throw new ERPException(string.Format(Messages.CouldnotfindElement_0, FieldName));
			} 
			set {
				for(int i = 0; i < base.List.Count; i++)
				{
					if(((IdocSegmentField)List[i]).FieldName == FieldName.ToUpper().Trim())
					{
						this[i] = value;
						return;
					}
				}
				throw new ERPException(string.Format(Messages.CouldnotfindElement_0, FieldName));
			}
		}


	}
}
