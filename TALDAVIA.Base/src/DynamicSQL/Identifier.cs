/*
 * Holds a raw SQL name and an optional alias, and produces their quoted forms for a dialect: each
 * dot-separated part is bracketed when it contains a character the dialect marks for escaping.
 * Name, Alias and Parameter are computed lazily and cached in fields that the setters,
 * constructors and Clear reset to null. ToString renders the name followed by AS and the alias,
 * which is how tables and join targets print.
 */
using System;
using System.Linq;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL
{
   public class Identifier
   {
      /// <summary>
      /// _name and _alias are the raw values; the three cached fields hold derived text and are
      /// null until first read after a change.
      /// </summary>
      internal string _alias;
      internal string _cachedAlias;
      internal string _cachedName;
      internal string _cachedParameter;
      internal string _name;

      #region Properties

      public virtual string Alias
      {
         get
         {
            if (_cachedAlias == null)
            {
               _cachedAlias = Delimit(_alias);
            }
            return _cachedAlias;
         }
         set
         {
            _alias = value;
            _cachedAlias = null;
         }
      }

      public Dialect Dialect { get; set; }

      public virtual string Name
      {
         get
         {
            if (_cachedName == null)
            {
               _cachedName = Delimit(_name);
            }
            return _cachedName;
         }
         set
         {
            // Parameter is also built from the raw name, so both caches are dropped; the alias
            // setter leaves Parameter alone.
            _name = value;
            _cachedName = null;
            _cachedParameter = null;
         }
      }

      public virtual string Parameter
      {
         get
         {
            if (_cachedParameter == null)
            {
               StringBuilder builder = new StringBuilder();
               builder.Append(this.Dialect.ParameterPrefix);
               // Keeps only letters and digits, lower-cased, after the prefix. "Order-Date" gives
               // "@orderdate" and "dbo.Item" gives "@dboitem", so names that differ only in other
               // characters share one parameter name.
               foreach (char c in _name)
               {
                  if (Char.IsLetterOrDigit(c))
                  {
                     builder.Append(Char.ToLowerInvariant(c));
                  }
               }
               _cachedParameter = builder.ToString();
            }
            return _cachedParameter;
         }
      }

      #endregion Properties

      #region Constructors

      public Identifier()
      {
         _name = String.Empty;
         _alias = String.Empty;
         _cachedAlias = _cachedName = _cachedParameter = null;
         this.Dialect = Dialect.Default;
      }

      public Identifier(string name)
          : this(name, String.Empty, Dialect.Default)
      {
      }

      public Identifier(string name, string alias)
          : this(name, alias, Dialect.Default)
      {
      }

      public Identifier(string name, Dialect dialect)
          : this(name, String.Empty, dialect)
      {
      }

      public Identifier(string name, string alias, Dialect dialect)
      {
         _name = name;
         _alias = alias;
         _cachedAlias = _cachedName = _cachedParameter = null;
         this.Dialect = dialect;
      }

      public Identifier(Identifier identifier)
      {
         _name = identifier._name;
         _alias = identifier._alias;
         // Copies the raw values only; the caches are rebuilt on demand.
         _cachedAlias = _cachedName = _cachedParameter = null;
         this.Dialect = identifier.Dialect;
      }

      #endregion Constructors

      #region Methods

      public void Clear()
      {
         _name = String.Empty;
         _alias = String.Empty;
         // Dialect is kept.
         _cachedAlias = _cachedName = _cachedParameter = null;
      }

      public virtual string Delimit(string identifier)
      {
         StringBuilder builder = new StringBuilder();
         // For "dbo.my table" the parts are "dbo" and "my table", giving "dbo.[my table]"; a name
         // without escape characters comes back unchanged.
         string[] parts = identifier.Split(this.Dialect.IdentifierDelimiter);
         for (int i = 0; i < parts.Length; i++)
         {
            bool needs_quote = parts[i].IndexOfAny(this.Dialect.IdentifierEscape) >= 0;
            if (needs_quote)
            {
               builder.Append(this.Dialect.IdentifierPrefix);
            }
            builder.Append(parts[i]);
            if (needs_quote)
            {
               builder.Append(this.Dialect.IdentifierSuffix);
            }
            if (i + 1 < parts.Length)
            {
               builder.Append(this.Dialect.IdentifierDelimiter);
            }
         }
         return builder.ToString();
      }

      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();

         builder.Append(this.Name);
         // The alias is skipped when it is empty or equals the raw name under the dialect
         // comparer. So ("t","T") prints just "t", while ("orders","o") prints "orders AS o".
         if (!String.IsNullOrEmpty(_alias) && !this.Dialect.Equals(_name, _alias))
         {
            builder.Append(" AS ").Append(this.Alias);
         }

         return builder.ToString();
      }

      #endregion Methods

      #region Conversions

      // for convenient
      public static implicit operator Identifier(string aName)
      {
         return new Identifier(aName);
      }

      #endregion Conversions
   }
}
