/*
 * Keeps RFCServerFunction objects in a CollectionBase list; Add can create a function from a name
 * and return it, and items are read only by position, with no lookup by name and no indexed
 * setter.
 */
using System;
using System.Collections;

namespace ERPConnect
{
		/// <summary>
		/// Auflistung der RFC_Functions eines SAP-Systems
		/// </summary>
	public class RFCServerFunctionCollection: CollectionBase
	{
		public RFCServerFunctionCollection()
		{
		}
		
		public virtual void Add(RFCServerFunction NewParameter)
		{
			List.Add(NewParameter);
		}
		public virtual RFCServerFunction Add(String FunctionName)
		{
			RFCServerFunction NewParameter = new RFCServerFunction(FunctionName);
			List.Add(NewParameter); 
			return(NewParameter);
		}
	
		public virtual RFCServerFunction this[int Index]
		{
			get{return (RFCServerFunction) List[Index];}
		}
	}
}
