/*
 * Keeps RFCParameter objects in insertion order, with Add overloads that mirror the RFCParameter
 * constructors and return the new parameter. Parameters are found by position or by name, and a
 * name lookup that matches nothing throws IndexOutOfRangeException. XML persistence writes each
 * parameter in order and reads sibling elements until none remain, appending each restored one.
 */
using System;
using System.Collections;
using System.Xml;

using Support;

#pragma warning disable 1591

namespace ERPConnect
{
	public class RFCParameterCollection :  CollectionBase, IXmlPersistable
  {
    #region  Collection Methods

    /// <summary>
    /// Add an RFCParamter instance to collection if RFCParameterCollection
    /// </summary>
    /// <param name="NewParameter">RFCParameter Instance</param>
    public virtual void Add(RFCParameter NewParameter)
    {
      // No check for duplicate names is made; with two parameters of the same name, the name
      // indexer always reaches the first.
      List.Add(NewParameter);
    }

		public virtual RFCParameter Add(string Name, RFCTYPE Type, int Length, int Decimals, object ParamValue)
		{
			RFCParameter param = new RFCParameter(Name, Type, Length, Decimals, ParamValue);
			List.Add(param);
        return param;
    }

		public virtual RFCParameter Add(string Name, RFCTYPE Type,  int Length, int Decimals)
		{
			RFCParameter param = new RFCParameter(Name, Type, Length, Decimals);
			List.Add(param);
        return param;
    }

		//Constructor for simple parameters like INT or CHAR without retrieving columns
		public virtual RFCParameter Add(string Name, RFCTYPE Type, int Length)
		{

            RFCParameter param = new RFCParameter(Name, Type, Length);
			List.Add(param);
			return param;
		}
		
		//Constructor for simple parameters like INT or CHAR without retrieving columns
		public virtual RFCParameter Add(string Name, RFCTYPE Type)
		{
			RFCParameter param=new RFCParameter(Name, Type);
			List.Add(param);
            return param;
		}

		//Constructor for structure parameters with given columns
		public virtual RFCParameter Add(string Name, RFCTableColumnCollection Columns)
		{
			RFCParameter param=new RFCParameter(Name, Columns);
			List.Add(param);
			return param;
		}

    // Access parameters via index number
    public virtual RFCParameter this[int Index]
    {
      get{return (RFCParameter) List[Index];}
    }

    // Access parameters via name
    public virtual RFCParameter this[string Name]
	{
		get
		{
			// The key is upper-cased and trimmed, and stored names are trimmed for comparison, so
			// " matnr" finds "MATNR".
			Name=Name.ToUpper().Trim();
			for(int i=0;i<Count;i++)
			{
				if(this[i].Name.Trim()==Name.Trim())
					return this[i];
			}
			throw new System.IndexOutOfRangeException(String.Format(Messages.CouldnotfindElement_0,Name));
		}
		set
		{
			// As in the getter, stored names are trimmed for comparison, and the value passes
			// through the ParamValue setter, so a type mismatch throws ERPException.
			Name=Name.ToUpper().Trim();
			for(int i=0;i<Count;i++)
			{
				if(this[i].Name.Trim()==Name)
				{
					this[i].ParamValue=value;
					return;
				}
			}
			throw new System.IndexOutOfRangeException(String.Format(Messages.CouldnotfindElement_0,Name));
		}
    }

    #endregion

    #region IXmlPersistable Members

    void IXmlPersistable.Write(XmlWriter writer)
    {
      foreach (IXmlPersistable node in List)
      {
        node.Write(writer);
      }
    }

    void IXmlPersistable.Read(XmlReader reader)
    {
      while (reader.IsStartElement())
      {
        // Starts from a CHAR placeholder with an empty name; Read then replaces its name, type,
        // length and value from the element.
        RFCParameter para = new RFCParameter(String.Empty, RFCTYPE.CHAR);
        (para as IXmlPersistable).Read(reader);
        this.Add(para);
      }
    }

    #endregion
  }
}
