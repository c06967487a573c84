/*
 * Tracks a set of long integers as a sorted list of disjoint, inclusive First..Second pairs
 * confined to a fixed Min..Max window, with Count holding how many values the pairs cover. Insert,
 * Remove and Parse edit the list in place through binary searches that use two comparers. Coerce
 * merges pairs that touch, so inserts leave adjacent runs combined. Reserve hands out the lowest
 * free value from Min, Invert builds the complement of the window, and ToString writes runs as
 * "first/second" joined by commas, which is the text Parse reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TALDAVIA.Base
{
   public sealed class LongRange
   {
      /// <summary>
      /// Compares a list pair's Second with the searched value v, so LowerBound lands on the first
      /// pair ending at or after v: either the pair containing v or the next pair above it.
      /// </summary>
      private class FindComparer : IComparer<Pair<long, long>>
      {
         int IComparer<Pair<long, long>>.Compare(Pair<long, long> p, Pair<long, long> q)
         {
            return Comparer<long>.Default.Compare(p.Second, q.First);
         }
      }

      /// <summary>
      /// Like FindComparer but shifted by one, landing on the first pair ending at or after v - 1,
      /// so a pair that ends right before v is found and can be extended.
      /// </summary>
      private class InsertComparer : IComparer<Pair<long, long>>
      {
         int IComparer<Pair<long, long>>.Compare(Pair<long, long> p, Pair<long, long> q)
         {
            return Comparer<long>.Default.Compare(p.Second + 1, q.First);
         }
      }

      /// <summary>
      /// Flags describing where a value sits in a pair. Both marks a single-value pair equal to the
      /// value, and Unknown means the value is not in the pair.
      /// </summary>
      [Flags]
      private enum CompareResult
      {
         Unknown = 0,
         First = 1,
         Second = 2,
         Both = First | Second,
         Between = 4
      }

      /// <summary>
      /// _count is the number of values covered by all pairs, kept in step by each edit or
      /// recomputed by Coerce.
      /// </summary>
      private long _count;
      private List<Pair<long, long>> _list;
      private readonly long _max;
      private readonly long _min;

      public long Count { get { return _count; } }
      public long Max { get { return _max; } }
      public long Min { get { return _min; } }
      public IList<Pair<long, long>> Pairs { get { return _list.AsReadOnly(); } }

      public LongRange()
          : this(long.MinValue, long.MaxValue)
      {
      }

      public LongRange(long min, long max)
      {
         if (max < min)
         {
            // Reversed bounds are swapped rather than rejected.
            Swap(ref max, ref min);
         }
         _max = max;
         _min = min;
         _count = 0;
         _list = new List<Pair<long, long>>();
      }

      public LongRange(string stringValue)
          : this(long.MinValue, long.MaxValue)
      {
         this.Parse(stringValue);
      }

      public LongRange(long min, long max, string stringValue)
          : this(min, max)
      {
         this.Parse(stringValue);
      }

      public LongRange Clear()
      {
         _count = 0;
         _list.Clear();
         return this;
      }

      public LongRange Coerce()
      {
         return this.Coerce(1);
      }

      public LongRange Coerce(long intervalSize)
      {
         // Walks the pairs in order, extending the current run while the next pair starts within
         // intervalSize of its end, then replaces the list and recounts. With the default of 1,
         // (1,4),(5,7),(9,10) becomes (1,7),(9,10) with Count 9. A larger size also swallows gaps:
         // (1,2),(4,5) with size 2 becomes (1,5), counting 3 as covered.
         if (_list.Count > 1)
         {
            Pair<long, long> p = _list[0];
            List<Pair<long, long>> q = new List<Pair<long, long>>();

            for (int i = 1; i < _list.Count; i++)
            {
               if (p.Second + intervalSize >= _list[i].First)
               {
                  p = new Pair<long, long>(p.First, _list[i].Second);
               }
               else
               {
                  q.Add(p);
                  p = _list[i];
               }
            }
            q.Add(p);

            long count = 0;
            foreach (Pair<long, long> pair in q)
            {
               count += pair.Second - pair.First + 1;
            }

            _list = q;
            _count = count;
         }
         return this;
      }

      public bool Contains(int value)
      {
         // With (1,3),(7,9), a search for 5 lands on (7,9) and fails the range check; on an empty
         // list the position equals Count and the result is false.
         int position = this.LowerBound(new Pair<long, long>(value, value), new FindComparer());
         return position == _list.Count || value < _list[position].First || value > _list[position].Second ?
             false : true;
      }

      public LongRange Insert(long value)
      {
         if (value < _min || value > _max)
         {
            throw new ArgumentOutOfRangeException();
         }

         // InsertComparer makes position the pair that contains value or ends one below it. A pair
         // ending at value - 1 is the only one that compares equal, so it is picked over any later
         // pair, and the First - 1 branch never needs a merge with a pair below.
         Pair<long, long> pair = new Pair<long, long>(value, value);
         int position = this.LowerBound(pair, new InsertComparer());
         if (position < _list.Count)
         {
            Pair<long, long> p = _list[position];
            if (value >= p.First && value <= p.Second)
            {
               return this;
            }
            else if (value == p.First - 1)
            {
               _list[position] = new Pair<long, long>(p.First - 1, p.Second);
            }
            else if (value == p.Second + 1)
            {
               // Growing upward can make this pair touch the next one. Inserting 4 into
               // (1,3),(5,9) gives (1,4),(5,9), which Coerce merges into (1,9) and recounts.
               _list[position] = new Pair<long, long>(p.First, p.Second + 1);
               _count++;
               return this.Coerce();
            }
            else
            {
               // The value falls in a gap before p, so a new single-value pair here keeps the list
               // sorted.
               _list.Insert(position, pair);
            }
         }
         else
         {
            _list.Insert(position, pair);
         }
         _count++;
         return this;
      }

      public LongRange Insert(long loValue, long hiValue)
      {
         if (hiValue < loValue)
         {
            Swap(ref hiValue, ref loValue);
         }

         if (loValue < _min || hiValue > _max)
         {
            throw new ArgumentOutOfRangeException();
         }

         // Position is the first pair ending at or after loValue - 1; when none exists, the new
         // run is appended after everything.
         int position = this.LowerBound(new Pair<long, long>(loValue, loValue), new InsertComparer());
         if (position < _list.Count)
         {
            Pair<long, long> p = _list[position];
            // A run that ends before p.First - 1 fits in the gap and is inserted whole; otherwise
            // p is stretched down to loValue.
            if (loValue < p.First)
            {
               if (hiValue < p.First - 1)
               {
                  _count += hiValue - loValue + 1;
                  _list.Insert(position, new Pair<long, long>(loValue, hiValue));
                  return this;
               }

               _count += p.First - loValue;
               _list[position] = new Pair<long, long>(loValue, p.Second);
            }

            bool changed = false;
            if (hiValue > p.Second)
            {
               int i = position + 1;
               // Each following pair that starts at or before hiValue + 1 has the gap before it
               // filled: the current pair is ended just before it, then the walk moves onto it.
               // The count changes made here are interim. When any pair was bridged, Coerce merges
               // the now-adjacent pairs and recomputes _count. For (1,2),(5,6),(9,10) and
               // Insert(2,7), the result is (1,7),(9,10) with Count 9.
               while (i < _list.Count && hiValue + 1 >= _list[i].First)
               {
                  _count += _list[i].First - _list[i].Second - 1;
                  _list[position] = new Pair<long, long>(_list[position].First, _list[i].First - 1);
                  i++;
                  position++;
                  changed = true;
               }
            }

            // Whichever pair the walk stopped on is stretched up to hiValue if it ends below it.
            p = _list[position];
            if (hiValue > p.Second)
            {
               _count += hiValue - p.Second;
               _list[position] = new Pair<long, long>(_list[position].First, hiValue);
            }

            if (changed)
            {
               this.Coerce();
            }
         }
         else
         {
            _count += hiValue - loValue + 1;
            _list.Add(new Pair<long, long>(loValue, hiValue));
         }
         return this;
      }

      public LongRange Invert()
      {
         // The result uses the full long window rather than this instance's Min and Max. It starts
         // as all of Min..Max and has every covered run removed, so (3,5) in a 1..10 window
         // inverts to (1,2),(6,10).
         LongRange inverted = new LongRange();
         inverted.Insert(_min, _max);
         foreach (Pair<long, long> pair in _list)
         {
            inverted.Remove(pair.First, pair.Second);
         }
         return inverted;
      }

      public LongRange Parse(string stringValue)
      {
         if (stringValue.Length > 0)
         {
            // A piece like "3/7" inserts a run and "5" a single value. Values outside Min..Max
            // throw ArgumentOutOfRangeException, and an empty piece, as in "1,,2", makes
            // long.Parse throw FormatException.
            string[] ranges = stringValue.Split(',');
            Pair<long, long> pair;

            foreach (string range in ranges)
            {
               if (LongRange.ParsePair(range, out pair) > 0)
               {
                  this.Insert(pair.First, pair.Second);
               }
            }
         }
         return this;
      }

      public LongRange Remove(long value)
      {
         // Lands on the pair containing value, or on the next pair when value lies in a gap;
         // Compare then reports Unknown, and nothing changes.
         int position = this.LowerBound(new Pair<long, long>(value, value), new FindComparer());
         if (position < _list.Count)
         {
            Pair<long, long> pair = _list[position];
            CompareResult result = LongRange.Compare(pair, value);
            switch (result)
            {
               case CompareResult.First:
                  _list[position] = new Pair<long, long>(pair.First + 1, pair.Second);
                  break;

               case CompareResult.Second:
                  _list[position] = new Pair<long, long>(pair.First, pair.Second - 1);
                  break;

               case CompareResult.Both:
                  _list.RemoveAt(position);
                  break;

               // Splitting (3,7) at 5 turns the pair into (6,7) and inserts (3,4) before it.
               case CompareResult.Between:
                  _list[position] = new Pair<long, long>(value + 1, pair.Second);
                  _list.Insert(position, new Pair<long, long>(pair.First, value - 1));
                  break;
            }
            if (result != CompareResult.Unknown) _count--;
         }
         return this;
      }

      public LongRange Remove(long loValue, long hiValue)
      {
         if (_list.Count > 0)
         {
            if (hiValue < loValue)
            {
               Swap(ref hiValue, ref loValue);
            }

            // Removing both endpoints first splits any pair that straddles them, so afterwards
            // every pair lies wholly inside or wholly outside loValue..hiValue and can be dropped
            // as a block.
            this.Remove(loValue);
            this.Remove(hiValue);

            // start is the first pair ending at or after loValue + 1, and finish is the last pair
            // starting before hiValue. For Remove(3,6) on (1,10), the endpoint removals leave
            // (1,2),(4,5),(7,10), both searches land on (4,5), and dropping it leaves (1,2),(7,10)
            // with Count 6. For Remove(5,5), finish ends at start - 1, so nothing more is removed.
            int start = this.LowerBound(new Pair<long, long>(loValue + 1, loValue + 1), new FindComparer());
            int finish = this.LowerBound(new Pair<long, long>(hiValue - 1, hiValue - 1), new FindComparer());
            if (finish == _list.Count || _list[finish].First >= hiValue) finish--;

            for (int i = start; i <= finish; i++)
            {
               _count -= _list[i].Second - _list[i].First + 1;
            }
            _list.RemoveRange(start, finish - start + 1);
         }
         return this;
      }

      public long Reserve()
      {
         // Walks the runs from the lowest, moving the candidate past each run that starts at or
         // below it, and stops at the first run that starts above it, which marks a gap. With Min
         // 1 and (1,3),(5,9), the candidate becomes 4, which is inserted (merging everything into
         // (1,9)) and returned. Insert throws if the candidate exceeds Max.
         long reservedValue = this.Min;
         for (int i = 0; i < _list.Count; i++)
         {
            if (reservedValue >= _list[i].First)
            {
               if (_list[i].Second + 1 > reservedValue)
               {
                  reservedValue = _list[i].Second + 1;
               }
            }
            else
            {
               break;
            }
         }

         this.Insert(reservedValue);
         return reservedValue;
      }

      public override string ToString()
      {
         StringBuilder result = new StringBuilder();
         foreach (Pair<long, long> pair in _list)
         {
            if (result.Length > 0)
            {
               result.Append(',');
            }
            result.Append(LongRange.PairToString(pair));
         }
         return result.ToString();
      }

      public string ToString(string rangeDelimiter, string itemDelimiter)
      {
         StringBuilder result = new StringBuilder();
         foreach (Pair<long, long> pair in _list)
         {
            if (result.Length > 0)
            {
               result.Append(itemDelimiter);
            }
            result.Append(LongRange.PairToString(pair, rangeDelimiter));
         }
         return result.ToString();
      }

      // this method returns the index of insertion OR the index of containing Pair:
      private int LowerBound(Pair<long, long> pair, IComparer<Pair<long, long>> comparer)
      {
         // List.BinarySearch returns the index of a match or the bitwise complement of the
         // insertion point, so either way this gives the index to inspect or insert before.
         int index = _list.BinarySearch(pair, comparer);
         if (index >= 0)
         {
            return index;
         }
         return ~index;
      }

      private static CompareResult Compare(Pair<long, long> pair, long value)
      {
         CompareResult result = CompareResult.Unknown;
         if (value == pair.First)
         {
            result |= CompareResult.First;
         }
         if (value == pair.Second)
         {
            result |= CompareResult.Second;
         }
         if (value > pair.First && value < pair.Second)
         {
            result |= CompareResult.Between;
         }
         return result;
      }

      private static string PairToString(Pair<long, long> pair)
      {
         // A single-value run prints as one number, so (5,5) gives "5" and (1,3) gives "1/3".
         return pair.First != pair.Second ? pair.First + "/" + pair.Second : pair.First.ToString();
      }

      private static string PairToString(Pair<long, long> pair, string delimiter)
      {
         return pair.First != pair.Second ? pair.First + delimiter + pair.Second : pair.First.ToString();
      }

      private static int ParsePair(string stringValue, out Pair<long, long> pair)
      {
         long first = 0;
         long second = 0;

         // Only a piece with exactly two parts sets the upper limit; with one part, both ends take
         // the same value. Split always yields at least one part, so the returned count is never
         // zero.
         string[] limits = stringValue.Split('/');
         if (limits.Length >= 1)
         {
            first = second = long.Parse(limits[0]);
         }

         if (limits.Length == 2)
         {
            second = long.Parse(limits[1]);
         }

         pair = new Pair<long, long>(first, second);
         return limits.Length;
      }

      private static void Swap(ref long p, ref long q)
      {
         long swap = p;
         p = q;
         q = swap;
      }
   }
}
