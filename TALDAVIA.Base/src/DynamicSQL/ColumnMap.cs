/*
 * Keeps a set of columns keyed by their Name under the dialect's string comparer, so a second
 * column with the same key replaces the first. The statement builders enumerate it to emit column
 * lists and parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TALDAVIA.Base.DynamicSQL
{
   public class ColumnMap : IEnumerable<Column>
   {
      #region Fields

      /// <summary>
      /// Keys are the delimited Name, so "a b" is stored under "[a b]"; the indexer, Contains and
      /// Remove must be given that form. With the default dialect, keys compare case-insensitively.
      /// </summary>
      private readonly Dictionary<string, Column> _columns;

      #endregion Fields

      #region Properties

      public IEnumerable<Column> Columns
      {
         get { return _columns.Values; }
      }

      public int Count
      {
         get { return _columns.Count; }
      }

      public Column this[string aName]
      {
         get
         {
            // Throws KeyNotFoundException when no column has this key.
            return _columns[aName];
         }
      }

      public IEnumerable<string> Names
      {
         get { return _columns.Keys; }
      }

      #endregion Properties

      #region Constructors

      public ColumnMap()
          : this(Dialect.Default)
      {
      }

      public ColumnMap(Dialect aDialect)
      {
         _columns = new Dictionary<string, Column>(aDialect.StringComparer);
      }

      #endregion Constructors

      #region Methods

      public void Add(Column column)
      {
         // Uses indexer assignment, so adding an existing key overwrites it rather than throwing.
         _columns[column.Name] = column;
      }

      public void Add(params Column[] columns)
      {
         foreach (Column column in columns)
         {
            this.Add(column);
         }
      }

      public void Add(params string[] names)
      {
         foreach (string name in names)
         {
            // Null and empty names are skipped.
            if (!String.IsNullOrEmpty(name))
            {
               this.Add(new Column(name));
            }
         }
      }

      public void Clear()
      {
         _columns.Clear();
      }

      public bool Contains(string name)
      {
         return _columns.ContainsKey(name);
      }

      public IEnumerator<Column> GetEnumerator()
      {
         return _columns.Values.GetEnumerator();
      }

      public bool Remove(string name)
      {
         return _columns.Remove(name);
      }

      public bool Remove(Column column)
      {
         return this.Remove(column.Name);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return _columns.Values.GetEnumerator();
      }

      #endregion Methods
   }
}
