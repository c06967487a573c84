/*
 * Immutable two-value struct used as LongRange's run type and convertible to and from
 * KeyValuePair. Equality compares both fields with their types' default equality comparers. The
 * hash mixes the first field's hash, shifted left by three, with the second's.
 */
using System;
using System.Collections.Generic;

namespace TALDAVIA.Base
{
   [Serializable]
   public struct Pair<T, U> : IEquatable<Pair<T, U>>
   {
      public readonly T First;
      public readonly U Second;

      public Pair(T first, U second)
      {
         this.First = first;
         this.Second = second;
      }

      public Pair(Pair<T, U> pair) :
          this(pair.First, pair.Second)
      {
      }

      public Pair(KeyValuePair<T, U> keyValuePair) :
          this(keyValuePair.Key, keyValuePair.Value)
      {
      }

      public bool Equals(T first, U second)
      {
         return EqualityComparer<T>.Default.Equals(this.First, first) && EqualityComparer<U>.Default.Equals(this.Second, second);
      }

      public bool Equals(Pair<T, U> pair)
      {
         return this.Equals(pair.First, pair.Second);
      }

      public bool Equals(KeyValuePair<T, U> keyValuePair)
      {
         return this.Equals(keyValuePair.Key, keyValuePair.Value);
      }

      public override bool Equals(object value)
      {
         // Only a boxed Pair with the same type arguments can compare equal; a boxed KeyValuePair
         // returns false.
         return (value is Pair<T, U>) ? this.Equals((Pair<T, U>)value) : false;
      }

      public override int GetHashCode()
      {
         // Combined with OR, so bits from the two hashes overlap; equal pairs always share a hash,
         // and distinct pairs may too.
         return (EqualityComparer<T>.Default.GetHashCode(this.First) << 3) | EqualityComparer<U>.Default.GetHashCode(this.Second);
      }

      public override string ToString()
      {
         return "(" + this.First + "," + this.Second + ")";
      }

      public static implicit operator Pair<T, U>(KeyValuePair<T, U> keyValuePair)
      {
         return new Pair<T, U>(keyValuePair.Key, keyValuePair.Value);
      }

      public static implicit operator KeyValuePair<T, U>(Pair<T, U> pair)
      {
         return new KeyValuePair<T, U>(pair.First, pair.Second);
      }
   }
}
