/*
 * Renders a FROM-clause fragment: a source followed by join clauses. Source and clause targets are
 * plain objects printed through ToString, so a Table, SubSelect or string can appear there. Each
 * Clause turns its join type into a keyword and adds an ON condition where the type takes one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL
{
   public class Join
   {
      #region Specifications

      public enum JoinType
      {
         /// <summary>
         /// Unknown is the default for a new Clause and makes its ToString throw, so Type must be
         /// set.
         /// </summary>
         Unknown = 0,

         Inner,
         Natural,
         Cross,
         LeftOuter,
         RightOuter,
         FullOuter
      };

      #endregion Specifications

      #region Class

      public class Clause
      {
         public string Expression { get; set; }

         public object Target { get; set; }

         public JoinType Type { get; set; }

         public override string ToString()
         {
            StringBuilder builder = new StringBuilder();

            switch (this.Type)
            {
               case JoinType.Inner:
                  builder.Append("INNER JOIN"); break;
               case JoinType.Cross:
                  builder.Append("CROSS JOIN"); break;
               case JoinType.Natural:
                  builder.Append("NATURAL JOIN"); break;
               case JoinType.LeftOuter:
                  builder.Append("LEFT OUTER JOIN"); break;
               case JoinType.RightOuter:
                  builder.Append("RIGHT OUTER JOIN"); break;
               case JoinType.FullOuter:
                  builder.Append("FULL OUTER JOIN"); break;
               default:
                  throw new ArgumentException();
            }
            builder.Append(' ').Append(this.Target.ToString());
            // Cross and natural joins take no condition; for every other type the Expression is
            // wrapped in parentheses after ON.
            if (this.Type != JoinType.Cross && this.Type != JoinType.Natural)
            {
               builder.Append(" ON ").Append('(').Append(this.Expression).Append(')');
            }

            return builder.ToString();
         }
      }

      #endregion Class

      #region Properties

      private object _source;

      public object Source
      {
         get { return _source; }
         set { _source = value; }
      }

      private readonly List<Clause> _target = new List<Clause>();
      public IList<Clause> Target { get { return _target; } }

      #endregion Properties

      #region Constructors

      public Join(object source, params Clause[] target)
      {
         _source = source;
         _target.AddRange(target);
      }

      public Join(object source, JoinType type, object target, Column sourceColumn, Column targetColumn)
      {
         _source = source;
         // The condition compares the two columns' delimited names. Joining an orders table
         // aliased o (inner) to customers aliased c on "o.cid" and "c.id" makes ToString yield
         // "orders AS o INNER JOIN customers AS c ON (o.cid=c.id)".
         _target.Add(
            new Clause()
            {
               Target = target,
               Type = type,
               Expression = sourceColumn.Name + "=" + targetColumn.Name,
            }
         );
      }

      #endregion Constructors

      #region Methods

      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();

         builder.Append(_source.ToString());

         // Clauses are emitted in list order, each preceded by one space.
         foreach (Clause clause in _target)
         {
            builder.Append(' ').Append(clause.ToString());
         }

         return builder.ToString();
      }

      #endregion Methods
   }
}
