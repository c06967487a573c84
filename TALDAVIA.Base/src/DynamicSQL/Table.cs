/*
 * Wraps an identifier so that a table prints as its delimited name, with " AS alias" when the
 * alias differs from the name, for use as a join source or target.
 */
namespace TALDAVIA.Base.DynamicSQL
{
   public class Table
   {
      public Identifier Name { get; set; }

      #region Constructors

      public Table(string name)
          : this(new Identifier(name))
      {
      }

      public Table(string name, string alias)
          : this(new Identifier(name, alias))
      {
      }

      public Table(Identifier identifier)
      {
         this.Name = identifier;
      }

      #endregion Constructors

      #region Methods

      public override string ToString()
      {
         return this.Name.ToString();
      }

      #endregion Methods
   }
}
