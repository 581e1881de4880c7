/*
 * Checks the string helpers: right-padding numbers, blank-text detection, email address checks,
 * character replacement for file names and plain text, safe formatting and parsing dates in
 * German, English and colon-dash forms. Each case pins an exact output, including how null, empty
 * and malformed input come out, so a change in that behaviour fails here first.
 */
using System;
using Xunit;

namespace com.mivenia.framework.common.Tests
{
    public class StringToolsTests
    {
        [Fact]
        public void PadsNumbersAndTellsBlankText()
        {
            Assert.Equal("42   ", StringTools.FormatNumberStringPadRight(42, 5));
            // A number wider than the width is returned whole, not cut.
            Assert.Equal("12345", StringTools.FormatNumberStringPadRight(12345, 3));
            Assert.True(StringTools.IsNullOrWhitespace(null));
            Assert.True(StringTools.IsNullOrWhitespace(" \t"));
            Assert.False(StringTools.IsNullOrWhitespace(" a "));
        }

        /// <summary>
        /// The accepted and rejected cases mark the edges: a one-letter domain label, a one-letter
        /// ending and the six-letter "museum" are rejected, while the four-letter "info" is
        /// accepted.
        /// </summary>
        [Theory]
        [InlineData("max@example.de", true)]
        [InlineData("max@example.info", true)]
        [InlineData("max@mail.example.de", true)]
        [InlineData(null, false)]
        [InlineData("max.example.de", false)]
        [InlineData("@example.de", false)]
        [InlineData("max@examplede", false)]
        [InlineData("max@e.de", false)]
        [InlineData("max@example.d", false)]
        [InlineData("max@example.museum", false)]
        public void ChecksEmailAddress(string address, bool valid)
        {
            Assert.Equal(valid, StringTools.CheckEmailAddress(address));
        }

        [Fact]
        public void ReplacesCharactersForFileSystemAndText()
        {
            // In the expected text, the colon-space, slash, space-quote and quote-dot runs each
            // become one underscore.
            Assert.Equal("Bericht_1_2_final_txt", StringTools.UmwandlungFuerDateisystem("Bericht: 1/2 \"final\".txt"));
            // Umlauts become two letters and ß becomes ss. The non-breaking space is removed while
            // the underscores stay.
            Assert.Equal("AeOeUe_aeoeue_Strasse", StringTools.EntferneSonderzeichen(StringTools.EntferneUmlaute("ÄÖÜ\xa0_äöü_Straße")));
            Assert.Equal("", StringTools.EntferneUmlaute(null));
            // The newline becomes the two characters backslash and n, as the verbatim string
            // shows.
            Assert.Equal(@"Gruesse\nOel", StringTools.EntferneUmlauteUndSonderzeichenUndNewlines("Grüße" + Environment.NewLine + "Öl"));
            // Without umlaut replacement Ü and Ö stay, yet ß still becomes ss.
            Assert.Equal(@"Grüsse\nÖl", StringTools.EntferneSonderzeichenUndNewlines("Grüße" + Environment.NewLine + "Öl"));
        }

        [Fact]
        public void FormatsArgumentsAndReportsBadFormat()
        {
            Assert.Equal("a=1", StringTools.formatArguments("a={0}", 1));
            // A format index beyond the arguments yields an error text starting with this prefix
            // instead of throwing.
            Assert.StartsWith("Error: formatArguments(string format, params object[] parameters): --> throws ", StringTools.formatArguments("a={1}", 1));
            Assert.Contains("null or empty", StringTools.formatArguments(null));
        }

        [Fact]
        public void ConvertsGermanAndEnglishDates()
        {
            Assert.Equal(new DateTime(2023, 12, 24), StringTools.UmwandelnZuDatum("24.12.2023"));
            Assert.Equal(new DateTime(2023, 12, 24, 13, 45, 10), StringTools.UmwandelnZuDatum("24.12.2023 13:45:10"));
            // The slash form is read month first, so 12/24 is 24 December.
            Assert.Equal(new DateTime(2023, 12, 24), StringTools.UmwandelnZuDatum("12/24/2023"));
            // A single-digit day and month are not accepted, so the result is null.
            Assert.Null(StringTools.UmwandelnZuDatum("1.1.2023"));
            Assert.Null(StringTools.UmwandelnZuDatum(""));
            // Colons separate the date and dashes the time in this form.
            Assert.Equal(new DateTime(2023, 12, 24, 8, 5, 0), StringTools.UmwandelnZuDatum("2023:12:24 08-05-00"));
            // Parts that neither culture reads give null, not an exception; a bad time part counts as 0.
            Assert.Null(StringTools.UmwandelnZuDatum("24.13.2023"));
            Assert.Null(StringTools.UmwandelnZuDatum("aa.bb.cccc"));
            Assert.Equal(new DateTime(2023, 12, 24, 0, 5, 0), StringTools.UmwandelnZuDatum("2023:12:24 ab-05-00"));
        }
    }
}
