/*
 * Renders a CREATE TABLE statement from a table identifier and the inherited column map. Each
 * column's type comes from the runtime type of its value.
 */
using System.Linq;
using System.Text;

namespace TALDAVIA.Base.DynamicSQL
{
   public class CreateStatementBuilder : StatementBuilder
   {
      #region Property

      public Identifier Table { get; set; }

      #endregion Property

      #region Constructors

      public CreateStatementBuilder()
          : this(Dialect.Default)
      {
      }

      public CreateStatementBuilder(Dialect dialect)
          : base(dialect)
      {
         this.Table = string.Empty;
      }

      #endregion Constructors

      #region Methods

      public override void Clear()
      {
         // The constructor assigns an empty identifier through the implicit string conversion, so
         // Clear can reset a fresh builder in place.
         this.Table.Clear();
         base.Clear();
      }

      /// <remarks>
      /// SQLITE specific.
      /// </remarks>
      public override string ToString()
      {
         StringBuilder builder = new StringBuilder();

         builder.Append("CREATE TABLE ").Append(this.Table.Name);
         builder.Append('(');
         int start = builder.Length;
         // For table "t" with column "id" holding 0 and column "name" holding the default empty
         // string, this yields "CREATE TABLE t(id INTEGER,name TEXT)". A null value omits the
         // type, and an unsupported value type makes GetType throw ArgumentException.
         foreach (Column c in _columns)
         {
            if (builder.Length > start)
            {
               builder.Append(',');
            }
            builder.Append(c.Name);
            if (c.Value != null)
            {
               builder.Append(' ').Append(c.Dialect.GetType(c.Value.GetType()));
            }
         }
         builder.Append(')');

         return builder.ToString();
      }

      #endregion Methods
   }
}
