/*
 * Tests DateInformation, a date whose month and day may be missing. It covers the text form,
 * parsing and formatting that depend on the culture, ordering, and derived DateTime values. It
 * also tests the older dates.DateInformation, under an alias, and DateValidation. InCulture sets
 * the thread's current culture for one action and restores it in finally, so a failing assertion
 * cannot leak a German or US culture into later tests. The expected results show that parts are
 * kept from the year downwards, and that the first invalid part drops itself and every part after
 * it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Xunit;
using OldDateInformation = com.mivenia.framework.common.dates.DateInformation;

namespace com.mivenia.framework.common.Tests
{
    public class DateTests
    {
        private static void InCulture(string name, Action action)
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void InformationTextKeepsPartsUpToFirstBadOne()
        {
            // The "#"-separated text lists year, month and day, and AsInformation gives the same
            // text back.
            var full = new DateInformation("2007#5#7");
            Assert.Equal(new DateTime(2007, 5, 7), full.PreciseDate);
            Assert.Equal("2007#5#7", full.AsInformation);
            var badMonth = new DateInformation("2007#13#5");
            // Month 13 is invalid, so it and the valid day after it are both dropped, leaving only
            // the year.
            Assert.Equal("2007", badMonth.AsInformation);
            Assert.Null(badMonth.Day);
            // The 30th of February is rejected but the month is kept, giving year and month only.
            Assert.Equal("2001#2", new DateInformation("2001#2#30").AsInformation);
            // A three-digit year yields no date at all.
            Assert.True(new DateInformation("999#1#1").IsNull);
            // With the month null, the day 5 is not kept either: a day needs a month.
            Assert.Equal("2007", new DateInformation(2007, null, 5).AsInformation);
        }

        [Fact]
        public void TryParseFollowsCulture()
        {
            InCulture("de-DE", () =>
            {
                DateInformation date;
                // In the German culture the text is read as day.month.year, so 7.1.1961 is the 7th
                // of January.
                Assert.True(DateInformation.TryParse("7.1.1961", out date));
                Assert.Equal(new DateTime(1961, 1, 7), date.PreciseDate);
                // A German month name followed by a year gives a date with year and month only.
                Assert.True(DateInformation.TryParse("Juli 2007", out date));
                Assert.Equal("2007#7", date.AsInformation);
                Assert.True(DateInformation.TryParse("2007", out date));
                Assert.Equal("2007", date.AsInformation);
                Assert.False(DateInformation.TryParse("xyz", out date));
                // On failure the out value is the null date, not the value left over from the
                // previous parse.
                Assert.True(date.IsNull);
                Assert.False(DateInformation.TryParse("1.2.3.4", out date));
                // Unlike the constructor's text form above, an impossible day makes parsing fail
                // outright.
                Assert.False(DateInformation.TryParse("31.2.2007", out date));
            });
            InCulture("en-US", () =>
            {
                DateInformation date;
                Assert.True(DateInformation.TryParse("7.1.1961", out date));
                // The same text in the US culture is read month first, giving the 1st of July.
                Assert.Equal(new DateTime(1961, 7, 1), date.PreciseDate);
            });
        }

        [Fact]
        public void ComparesPartialDates()
        {
            var year = new DateInformation(2007, null, null);
            var month = new DateInformation(2007, 5, null);
            var day = new DateInformation(2007, 5, 7);
            var badDay = new DateInformation(2007, null, 35);

            // IsMoreDetailled is true for these two refinements, while dates of equal detail (2007
            // against 2008, or two full dates) give false.
            Assert.True(DateInformation.IsMoreDetailled(month, year));
            Assert.True(DateInformation.IsMoreDetailled(day, month));
            Assert.False(DateInformation.IsMoreDetailled(year, new DateInformation(2008, null, null)));
            Assert.False(DateInformation.IsMoreDetailled(day, new DateInformation(2001, 1, 1)));

            // In the ordering of partial dates, a year sorts below a month inside it, and a full
            // date sorts above its month.
            Assert.True(year < month);
            Assert.False(year > month);
            Assert.True(day > month);
            // Comparisons with None are false in both directions, and so are those with badDay,
            // whose day 35 has no month.
            Assert.False(year < DateInformation.None);
            Assert.False(year > DateInformation.None);
            Assert.False(badDay < day);
            Assert.False(badDay > year);

            // For ApproximatedDate a missing month is filled with January, while PreciseDate needs
            // all three parts and so gives null.
            Assert.Equal(new DateTime(1961, 1, 7), new DateInformation(1961, null, 7).ApproximatedDate);
            Assert.Null(new DateInformation(1961, null, 7).PreciseDate);
            // Day 35 cannot be approximated, so the result is null.
            Assert.Null(badDay.ApproximatedDate);
        }

        [Fact]
        public void TypeConverterUsesCulturePatterns()
        {
            InCulture("de-DE", () =>
            {
                // German formatting uses the two-digit short date pattern, 07.01.1961.
                Assert.Equal("07.01.1961", Converter.ConvertToString<DateInformation>(new DateInformation(1961, 1, 7)));
                Assert.Equal("Juli 2007", Converter.ConvertToString<DateInformation>(new DateInformation(2007, 7, null)));
                // Without a culture the current one is used.
                Assert.Equal("Juli 2007", TypeDescriptor.GetConverter(typeof(DateInformation)).ConvertTo(new DateInformation(2007, 7, null), typeof(string)));
                // A date with only a year formats as the bare year, and None formats as an empty
                // string.
                Assert.Equal("2007", Converter.ConvertToString<DateInformation>(new DateInformation(2007, null, null)));
                Assert.Equal("", Converter.ConvertToString<DateInformation>(DateInformation.None));
                Assert.Equal(new DateTime(1961, 1, 7), Converter.ConvertFrom<DateInformation>("07.01.1961").PreciseDate);
                // Text that cannot be parsed converts to the null date instead of throwing.
                Assert.True(Converter.ConvertFrom<DateInformation>("xyz").IsNull);
            });
        }

        [Fact]
        public void OlderDateInformationFillsMissingParts()
        {
            // The older class writes AsInformation as day.month.year, padding the month to two
            // digits but not the day.
            Assert.Equal("5.03.2001", new OldDateInformation(2001, 3, 5).AsInformation);
            Assert.Equal("3.2001", new OldDateInformation(2001, 3, null).AsInformation);
            // ApproximatedDate fills missing parts: a date with only a year becomes the 1st of
            // June at noon, and a missing year becomes the current one.
            Assert.Equal(new DateTime(2001, 6, 1, 12, 0, 0), new OldDateInformation(2001, null, null).ApproximatedDate);
            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 1, 12, 0, 0), new OldDateInformation(null, 3, null).ApproximatedDate);
            // PreciseDate fills parts differently: a missing year becomes 1900 and a missing day
            // becomes the 15th, still at noon.
            Assert.Equal(new DateTime(1900, 3, 15, 12, 0, 0), new OldDateInformation(null, 3, null).PreciseDate);
            Assert.Equal(new DateTime(2001, 6, 15, 12, 0, 0), new OldDateInformation(2001, null, null).PreciseDate);
            // An impossible date gives null for PreciseDate; a day without a month, and None, give
            // null for ApproximatedDate.
            Assert.Null(new OldDateInformation(2001, 2, 30).PreciseDate);
            Assert.Null(new OldDateInformation(2001, null, 31).ApproximatedDate);
            Assert.Null(OldDateInformation.None.ApproximatedDate);
        }

        /// <summary>
        /// 1900 is divisible by 100 but not by 400, so it has no 29th of February, while 2000 and
        /// 2024 do; a valid date reports an empty reason.
        /// </summary>
        [Theory]
        [InlineData(1900, 2, 29, false, "there is no 29th of febraury in year 1900")]
        [InlineData(2000, 2, 29, true, "")]
        [InlineData(2024, 2, 29, true, "")]
        [InlineData(2023, 4, 31, false, "there is no 31th of april")]
        public void ValidatesLeapYearsAndMonthLengths(int year, int month, int day, bool valid, string reason)
        {
            string actual;
            Assert.Equal(valid, new DateValidation(year, month, day).IsValid(out actual));
            Assert.Equal(reason, actual);
        }
    }
}
