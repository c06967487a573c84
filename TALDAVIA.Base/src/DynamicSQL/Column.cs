/*
 * Column types for the dynamic SQL builders: an identifier that also carries a value. The insert
 * builder binds that value as a parameter, and the create builder maps its type to a column type.
 * ComputedColumn replaces the delimited name with raw expression text, and ConstantColumn fixes
 * its value at construction.
 */
using System;

namespace TALDAVIA.Base.DynamicSQL
{
   public class Column : Identifier
   {
      /// <summary>
      /// Starts as an empty string, so a column built without a value still maps to a string type;
      /// the Identifier-copy constructor keeps this default.
      /// </summary>
      private object _value = String.Empty;

      #region Property

      public virtual object Value
      {
         get { return _value; }
         set { _value = value; }
      }

      #endregion Property

      #region Constructors

      public Column()
          : base()
      {
      }

      public Column(string name)
          : this(name, String.Empty, String.Empty)
      {
      }

      public Column(string name, string alias)
          : this(name, alias, String.Empty)
      {
      }

      public Column(string name, string alias, object value)
          : base(name, alias)
      {
         // Writes the field directly rather than through the virtual Value, so ConstantColumn's
         // ignoring setter does not block the value given here.
         _value = value;
      }

      public Column(Identifier identifier)
          : base(identifier)
      {
      }

      #endregion Constructors

      #region Conversion

      // for convenient
      public static implicit operator Column(string name)
      {
         return new Column(name);
      }

      #endregion Conversion
   }

   public class ComputedColumn : Column
   {
      private string _computation = String.Empty;

      #region Property

      /// <summary>
      /// Returns the computation text as written, bypassing the base Delimit step and cache; the
      /// base _name stays empty.
      /// </summary>
      public override string Name
      {
         get { return _computation; }
         set { _computation = value; }
      }

      #endregion Property

      #region Constructors

      public ComputedColumn()
          : base()
      {
      }

      public ComputedColumn(string computation, string alias)
          : base(String.Empty, alias)
      {
         _computation = computation;
      }

      #endregion Constructors
   }

   public class ConstantColumn : Column
   {
      #region Property

      public override object Value
      {
         get { return base.Value; }
         // Assignments are silently ignored, so the value given to the constructor is kept.
         set { }
      }

      #endregion Property

      #region Constructors

      public ConstantColumn()
          : base()
      {
      }

      public ConstantColumn(string name, string alias, object value)
          : base(name, alias, value)
      {
      }

      #endregion Constructors
   }
}
