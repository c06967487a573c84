/*
 * Wraps a select builder as a parenthesised, aliased subquery that can stand as a join source or
 * target.
 */
using System.Linq;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL
{
   public class SubSelect
   {
      private readonly Identifier _alias;
      private readonly SelectStatementBuilder _ssb;

      public SubSelect(SelectStatementBuilder ssb, string alias)
          : this(ssb, new Identifier(alias))
      {
      }

      public SubSelect(SelectStatementBuilder ssb, Identifier alias)
      {
         _ssb = ssb;
         _alias = alias;
      }

      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();

         // The alias identifier has no alias of its own, so it prints as its delimited name; alias
         // "my sub" gives "(...) AS [my sub]".
         builder.Append('(').Append(_ssb.ToString()).Append(") AS ").Append(_alias);

         return builder.ToString();
      }
   }
}
