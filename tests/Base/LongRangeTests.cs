using System;
using TALDAVIA.Base;
using Xunit;

namespace Backend.Tests.Base
{
    public class LongRangeTests
    {
        [Theory]
        [InlineData("1/3,5,10/20", "1/3,5,10/20", 15)]
        [InlineData("10/20,1/3", "1/3,10/20", 14)]
        [InlineData("1/3,2/5", "1/5", 5)]
        [InlineData("1/3,10/20,2/10", "1/20", 20)]
        [InlineData("10,5/9", "5/10", 6)]
        [InlineData("1/3,10/20,2/9", "1/20", 20)]
        [InlineData("", "", 0)]
        public void Parse_inserts_and_merges_intervals(string text, string expected, long count)
        {
            LongRange range = new LongRange(text);
            Assert.Equal(expected, range.ToString());
            Assert.Equal(count, range.Count);
        }

        [Fact]
        public void Insert_single_values_extends_neighbours_and_rejects_values_outside_min_max()
        {
            LongRange range = new LongRange(0, 100).Insert(5).Insert(6).Insert(4).Insert(5).Insert(9);
            Assert.Equal("4/6,9", range.ToString());
            Assert.Equal(4, range.Count);
            Assert.Equal("4-6;9", range.ToString("-", ";"));
            range.Insert(8).Insert(7).Insert(8);   // 7 fills the gap between 4/6 and 8/9
            Assert.Equal("4/9", range.ToString());
            Assert.Equal(6, range.Count);
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Insert(101));
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Insert(-1, 3));
        }

        [Theory]
        [InlineData("5/10", 3, "5/10", 6)]
        [InlineData("5/10", 5, "6/10", 5)]
        [InlineData("5/10", 10, "5/9", 5)]
        [InlineData("5/10", 7, "5/6,8/10", 5)]
        [InlineData("5", 5, "", 0)]
        public void Remove_value(string text, long value, string expected, long count)
        {
            LongRange range = new LongRange(text).Remove(value);
            Assert.Equal(expected, range.ToString());
            Assert.Equal(count, range.Count);
        }

        [Theory]
        [InlineData("1/3,10/20", 5, 7, "1/3,10/20", 14)]
        [InlineData("1/3,10/20", 2, 12, "1,13/20", 9)]
        [InlineData("1/3,5,10/20", 3, 10, "1/2,11/20", 12)]
        [InlineData("1/20", 0, 30, "", 0)]
        public void Remove_interval(string text, long low, long high, string expected, long count)
        {
            LongRange range = new LongRange(text).Remove(high, low);
            Assert.Equal(expected, range.ToString());
            Assert.Equal(count, range.Count);
        }

        [Theory]
        [InlineData("2/3", "0/1,4/10")]
        [InlineData("", "0/10")]
        [InlineData("0/10", "")]
        [InlineData("0,5,10", "1/4,6/9")]
        public void Invert_within_min_max(string text, string expected)
        {
            Assert.Equal(expected, new LongRange(0, 10, text).Invert().ToString());
        }

        [Fact]
        public void Contains_and_Reserve()
        {
            LongRange range = new LongRange(0, 100, "0/3,5,8/9");
            Assert.True(range.Contains(5));
            Assert.True(range.Contains(8));
            Assert.False(range.Contains(4));
            Assert.False(range.Contains(10));

            Assert.Equal(4, range.Reserve());
            Assert.Equal(6, range.Reserve());
            Assert.Equal("0/6,8/9", range.Coerce().ToString());
            Assert.Equal(9, range.Count);
        }

        [Theory]
        [InlineData("a/3")]
        [InlineData("1,,2")]
        [InlineData("1/x")]
        public void Parse_rejects_bad_range_text(string text)
        {
            Assert.Throws<FormatException>(() => new LongRange(text));
        }
    }
}
