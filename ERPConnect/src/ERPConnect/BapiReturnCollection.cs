/*
 * Holds BapiReturn entries in insertion order, adding them one at a time and reading them by
 * position; CollectionBase supplies Count, Clear and enumeration.
 */
using System;

#pragma warning disable 1591

namespace ERPConnect
{
  public class BapiReturnCollection : System.Collections.CollectionBase
  {

    #region Collection Methods
    /// <summary>
    /// Add a BapiReturn instance to the BapiReturnCollection
    /// </summary>
    /// <param name="NewBapiReturn">BapiReturn Instance</param>
    public virtual void Add(BapiReturn NewBapiReturn)
    {
      List.Add(NewBapiReturn);
    }
    #endregion


    public virtual BapiReturn this[int Index]
    {
      get { return (BapiReturn)List[Index]; }
    }
  }
}
