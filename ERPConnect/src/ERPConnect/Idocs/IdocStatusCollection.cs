/*
 * Holds IdocStatus entries in insertion order, with a typed Add and a typed positional indexer; an
 * index outside the list throws ArgumentOutOfRangeException from CollectionBase.
 */
using System;
using System.Collections;

#pragma warning disable 1591

namespace ERPConnect.Idocs
{
  public class IdocStatusCollection : System.Collections.CollectionBase
  {

    #region Collection Methods
    /// <summary>
    /// Add an IdocStatus instance to the IdocStatusCollection
    /// </summary>
    /// <param name="NewStatus">IdocStatus Instance</param>
    public virtual void Add(IdocStatus NewStatus)
    {
      List.Add(NewStatus);
    }
    #endregion

    // Access parameters via index number
    public virtual IdocStatus this[int Index]
    {
      get { return (IdocStatus)List[Index]; }
    }
  }
}
