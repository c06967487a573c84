/*
 * Supplies the syntax rules that the identifier and statement classes consult. These cover how
 * qualified names split, which characters force bracket quoting, the parameter prefix,
 * case-insensitive name comparison and the mapping from CLR types to column type names. Members
 * are virtual so a subclass can change them, and Default is a shared static instance used wherever
 * no dialect is given.
 */
using System;

namespace TALDAVIA.Base.DynamicSQL
{
   public class Dialect
   {
      public static Dialect Default = new Dialect();

      /// <summary>
      /// A name part containing a space, dollar sign or hyphen gets wrapped in the prefix and
      /// suffix.
      /// </summary>
      private readonly char[] _identifier_escape = new char[3] { ' ', '$', '-' };

      #region Properties

      public virtual char IdentifierDelimiter
      {
         get { return '.'; }
      }

      public virtual char[] IdentifierEscape
      {
         get { return _identifier_escape; }
      }

      public virtual char IdentifierPrefix
      {
         get { return '['; }
      }

      public virtual char IdentifierSuffix
      {
         get { return ']'; }
      }

      public virtual char ParameterPrefix
      {
         get { return '@'; }
      }

      // case-insensitive
      public virtual StringComparer StringComparer
      {
         get { return StringComparer.OrdinalIgnoreCase; }
      }

      #endregion Properties

      #region Methods

      public virtual int Compare(string aP, string aQ)
      {
         return StringComparer.Compare(aP, aQ);
      }

      public virtual bool Equals(string aP, string aQ)
      {
         return StringComparer.Equals(aP, aQ);
      }

      public virtual string GetType(Type aType)
      {
         // Matches exact types only: int or long give INTEGER, float or double give REAL, string
         // gives TEXT and byte[] gives BLOB. Anything else, including decimal or a nullable type,
         // throws ArgumentException.
         if (aType == typeof(int) || aType == typeof(long))
         {
            return "INTEGER";
         }
         else if (aType == typeof(float) || aType == typeof(double))
         {
            return "REAL";
         }
         else if (aType == typeof(String))
         {
            return "TEXT";
         }
         else if (aType == typeof(byte[]))
         {
            return "BLOB";
         }
         else
         {
            throw new ArgumentException();
         }
      }

      #endregion Methods
   }
}
