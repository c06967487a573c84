/*
 * Base class of the statement builders, owning the column map they render and the dialect passed
 * at construction.
 */
namespace TALDAVIA.Base.DynamicSQL
{
   public class StatementBuilder
   {
      #region Property

      public ColumnMap Columns
      {
         get { return _columns; }
      }

      public Dialect Dialect { get; private set; }

      #endregion Property

      #region Fields

      /// <summary>
      /// Created with the default dialect's comparer, whatever dialect the constructor receives.
      /// </summary>
      protected ColumnMap _columns = new ColumnMap();

      #endregion Fields

      #region Constructors

      public StatementBuilder(Dialect aDialect)
      {
         this.Dialect = aDialect;
      }

      #endregion Constructors

      /// <summary>
      /// Subclasses override Clear to reset their own state and call this to empty the columns.
      /// </summary>
      public virtual void Clear()
      {
         _columns.Clear();
      }
   }
}
