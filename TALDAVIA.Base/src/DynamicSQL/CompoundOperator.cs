namespace TALDAVIA.Base.DynamicSQL
{
   public abstract class CompoundOperator
   {
      public object Source { get; set; }

      public object Target { get; set; }

      // cannot be instantiated
      protected CompoundOperator()
      {
      }
   }
   /// <summary>
   /// UNION combines two SELECT result sets
   /// </summary>
   public class Union : CompoundOperator
   {
      /// <summary>
      /// keeps duplicate rows
      /// </summary>
      public bool All { get; set; }

      #region Methods

      public override string ToString()
      {
         return Source + " UNION " + (All ? "ALL " : string.Empty) + Target;
      }

      #endregion Methods
   }

   /// <summary>
   /// INTERSECT combines the results of two SELECT statements and only has results in the first result set that are also in the second result set
   /// </summary>
   public class Intersect : CompoundOperator
   {
      #region Methods

      public override string ToString()
      {
         return Source + " INTERSECT " + Target;
      }

      #endregion Methods
   }

   /// <summary>
   /// EXCEPT combines the results of two SELECT statements and only has results in the first result set that are not in the second result set
   /// </summary>
   public class Except : CompoundOperator
   {
      #region Methods

      public override string ToString()
      {
         return Source + " EXCEPT " + Target;
      }

      #endregion Methods
   }
}
