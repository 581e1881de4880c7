/*
 * Holds a partial calendar date where the year, month and day may each be missing, and converts it
 * to and from text. Free text enters through TryParse, which the type converter's ConvertFrom also
 * uses. TryParse splits the text on several separators, has SplitDateElements reorder the pieces
 * into day, month, year, and checks each piece with TryParseYear, TryParseMonth and TryParseDay. A
 * second, compact form joins the parts with '#' in year, month, day order: AsInformation writes it
 * and the string constructor reads it back. The comparison operators and ApproximatedDate fill a
 * missing month or day with 1, while PreciseDate needs all three parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace com.mivenia.framework.common
{
    /// <summary>
    /// Routes TypeDescriptor-based conversions between this type and text through
    /// DateInformationTypeConverter below.
    /// </summary>
    [TypeConverter(typeof(DateInformationTypeConverter))]
    public class DateInformation
    {
        /// <summary>
        /// A null field means that part is unknown. A null _year makes the whole value empty
        /// (IsNull), whatever _month and _day hold.
        /// </summary>
        private int? _month;
        private int? _day;
        private int? _year;

        /// <summary>
        /// Stores the parts without any validation, so a day without a month can exist here, which
        /// the string constructor never produces.
        /// </summary>
        public DateInformation(int? year, int? month, int? day)
        {
            _year = year;
            _month = month;
            _day = day;
        }

        public DateInformation(DateTime dateTime)
        {
            _year = dateTime.Year;
            _month = dateTime.Month;
            _day = dateTime.Day;
        }

        /// <summary>
        /// Reads the '#'-joined form written by AsInformation. Each part is kept only if every
        /// earlier part was accepted, so "2007#13#5" keeps year 2007 and drops both the month and
        /// the day.
        /// </summary>
        public DateInformation(string info)
            : this(null, null, null)
        {
            if (string.IsNullOrEmpty(info)) return;

            string[] tokens = info.Split(new[] { '#' });

            int outInt;
            string reason;

            // A missing or invalid year leaves all three parts null, the same as None. The year is
            // checked with month and day set to 1.
            if (tokens.Length == 0 || !int.TryParse(tokens[0], out outInt) || !new DateValidation(outInt, 1, 1).IsValidYear(out reason))
            {
                return;
            }

            _year = outInt;

            // The month is checked against the accepted year with day 1. On failure the
            // constructor returns with month and day still null.
            if (tokens.Length > 1 && int.TryParse(tokens[1], out outInt) && new DateValidation(_year.Value, outInt, 1).IsValidMonth(out reason))
                _month = outInt;
            else
                return;

            // The day is validated against the year and month already accepted, so its allowed
            // range depends on them.
            if (tokens.Length > 2 && int.TryParse(tokens[2], out outInt) && new DateValidation(_year.Value, _month.Value, outInt).IsValidDay(out reason))
            {
                _day = outInt;
            }
        }

        /// <summary>
        /// Leaves every part null, which is equivalent to None.
        /// </summary>
        public DateInformation()
        {
        }


        public static bool IsValid(int year, int month, int day, out string reason)
        { return new DateValidation(year, month, day).IsValid(out reason); }

        /// <summary>
        /// a > b: true 
        /// a = b: false
        /// a/b different day: false
        /// a precise and b not: true;
        /// a not precise and b precise: false;
        /// false wenn parseerror.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool IsMoreDetailled(DateInformation a, DateInformation b)
        {
            // A precise b returns false even when a is also precise. Otherwise a wins if it is
            // precise or has more parts, e.g. a = (2007, 3, -) against b = (2007, -, -) gives 2 >
            // 1, so true.
            if (b.PreciseDate != null)
                return false;

            if (a.PreciseDate != null)
                return true;

            return a.NumberOfPartsAvailable > b.NumberOfPartsAvailable;
        }

        /// <summary>
        /// d1 &lt; d2 if precise d1 &lt; precise d2 or approx d1 &lt; approx d2.
        /// On parse errors always returns false.
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static bool operator <(DateInformation d1, DateInformation d2)
        {
            // Empty or null operands make both < and > return false, so neither operator orders
            // them against anything.
            if (d1 == null || d1.IsNull || d2 == null || d2.IsNull) return false;

            if (d1.PreciseDate != null && d2.PreciseDate != null)
                return d1.PreciseDate.Value < d2.PreciseDate.Value;

            // With only one side precise, missing parts count as 1: (2007, -, -) becomes 1 January
            // 2007 and is therefore less than (2007, 3, 10).
            var d1Date = d1.ApproximatedDate;
            var d2Date = d2.ApproximatedDate;

            if (d1Date == null || d2Date == null)
                return false;

            return d1Date < d2Date;
        }

        /// <summary>
        /// d1 &gt; d2 if precise d1 &gt; precise d2 or approx d1 &gt; approx d2.
        /// On parse errors always returns false.
        /// </summary>
        /// <param name="d1"></param>
        /// <param name="d2"></param>
        /// <returns></returns>
        public static bool operator >(DateInformation d1, DateInformation d2)
        {
            if (d1 == null || d1.IsNull || d2 == null || d2.IsNull) return false;

            if (d1.PreciseDate != null && d2.PreciseDate != null)
                return d1.PreciseDate.Value > d2.PreciseDate.Value;

            var d1Date = d1.ApproximatedDate;
            var d2Date = d2.ApproximatedDate;

            if (d1Date == null || d2Date == null)
                return false;

            return d1Date > d2Date;
        }

        /// <summary>
        /// Represents the special case of NO valid date, an empty date.
        /// </summary>
        public static DateInformation None
        {
            // Returns a new instance on each call, so test emptiness with IsNull rather than by
            // comparing references to None.
            get { return new DateInformation(null, null, null); }
        }

        /// <summary>
        /// Counts set parts independently, so a day set without a month through the int?
        /// constructor still counts.
        /// </summary>
        public int NumberOfPartsAvailable
        {
            get
            {
                int i = 0;

                if (Year != null) i++;
                if (Month != null) i++;
                if (Day != null) i++;

                return i;
            }
        }

        public int? Year
        {
            get { return _year; }
        }

        public int? Month
        {
            get { return _month; }
        }

        public int? Day
        {
            get { return _day; }
        }


        /// <summary>
        /// Only the year decides emptiness; a month or day without a year is ignored here.
        /// </summary>
        public bool IsNull
        {
            get { return _year == null; }
        }

        public string AsInformation
        {
            get
            {
                if (_year == null) return string.Empty;

                // Produces year, year#month or year#month#day, e.g. (2007, 3, -) gives "2007#3". A
                // day is written only when the month is present, matching what the string
                // constructor can read back.
                List<string> result = new List<string> { Convert.ToString(_year.Value) };
                if (_month != null) result.Add(Convert.ToString(_month));
                if (_month != null && _day != null) result.Add(Convert.ToString(Day));
                return string.Join("#", result.ToArray());
            }
        }

        public DateTime? ApproximatedDate
        {
            get
            {
                if (_year == null)
                    return null;
                // Missing month and day default to 1. The result is null when the filled-in
                // combination fails IsValid.
                int month = (Month == null ? 1 : Month.GetValueOrDefault());
                int day = (Day == null ? 1 : Day.GetValueOrDefault());
                int year = _year.Value;

                string reason;
                if (IsValid(year, month, day, out reason))
                    return new DateTime(year, month, day);
                return null;
            }
        }

        public DateTime? PreciseDate
        {
            get
            {
                // Yields a value only when all three parts are set; no defaults are filled in.
                if (_year == null || _month == null || _day == null)
                    return null;
                return new DateTime(_year.Value, _month.Value, _day.Value);
            }
        }

        public static bool TryParse(string text, out DateInformation dateInformation)
        {
            // Null or empty text counts as a successful parse of an empty date, not as a failure.
            if (string.IsNullOrEmpty(text))
            {
                dateInformation = None;
                return true;
            }

            string key = text;
            int? year = null, month = null, day = null;

            bool parsed = !string.IsNullOrEmpty(key);

            if (parsed)
            {
                string[] elements = SplitDateElements(key);

                // SplitDateElements returns the pieces as day, month, year, so the year is the
                // last element in each case below.
                switch (elements.Count())
                {
                    case 1:
                        parsed = TryParseYear(elements[0], out year);
                        break;
                    case 2:
                        // Year, Month:
                        parsed = TryParseYear(elements[1], out year)
                            && TryParseMonth(elements[0], out month);
                        break;
                    // Only the three-part form gets a full combined check, so a day that does not
                    // exist in that month fails the whole parse. The two-part form checks month
                    // and year only separately.
                    case 3:
                        // Y, M, D
                        parsed = TryParseYear(elements[2], out year)
                            && TryParseMonth(elements[1], out month)
                            && TryParseDay(elements[0], out day)
                            && IsValid(year.Value, month.Value, day.Value, out _);
                        break;
                    default:
                        parsed = false;
                        break;
                }
            }

            // On failure the out value is None rather than a partial result.
            dateInformation = parsed ? new DateInformation(year, month, day) : None;
            return parsed;
        }

        /// <summary>
        /// Splits on every listed separator and drops empty pieces. For two or three pieces it
        /// tries known orders and returns the first one whose pieces all parse, normalised to day,
        /// month, year. Otherwise it returns the pieces in input order, so TryParse may still
        /// reject them.
        /// </summary>
        private static string[] SplitDateElements(string sDate)
        {
            int? unused;

            string[] deviders = new[] { ".", "/", "\\", "#", " ", ",", "-", "ter" };
            string[] parts = sDate.Split(deviders, StringSplitOptions.RemoveEmptyEntries);

            switch (parts.Count())
            {
                // Month-then-year is kept as is. Only if that fails is year-then-month tried and
                // swapped into month, year order.
                case 2:
                    // "Juli#2007"

                    if (!TryParseMonth(parts[0], out unused) || !TryParseYear(parts[1], out unused))
                    // Or in weird order
                    {
                        if (TryParseMonth(parts[1], out unused) && TryParseYear(parts[0], out unused))
                        { return new[] { parts[1], parts[0] }; }
                    }

                    break;

                // The day/month order is taken from Converter.MyCultureInfo: a short date pattern
                // starting with "M" means month first.
                case 3:
                    // 07#Jan#1961
                    //.- dd#MM#yyyy
                    bool shortDateIsMMddYYYY = Converter.MyCultureInfo.DateTimeFormat.ShortDatePattern.StartsWith("M");

                    // First tries the culture's own order with the year last. For "2007-03-15"
                    // this fails because "2007" is neither a valid day nor a valid month. The
                    // year-first check below then returns ["15", "03", "2007"].
                    if (TryParseDay(parts[shortDateIsMMddYYYY ? 1 : 0], out unused))
                    {
                        if (TryParseMonth((parts[shortDateIsMMddYYYY ? 0 : 1]), out unused) && TryParseYear(parts[2], out unused))
                        { return new[] { parts[shortDateIsMMddYYYY ? 1 : 0], parts[shortDateIsMMddYYYY ? 0 : 1], parts[2] }; }
                    }

                    // Or in Y#MM#dd
                    if (TryParseDay(parts[2], out unused) && TryParseMonth(parts[1], out unused) && TryParseYear(parts[0], out unused))
                    { return new[] { parts[2], parts[1], parts[0] }; }

                    // Or in weird order
                    if (TryParseDay(parts[shortDateIsMMddYYYY ? 0 : 1], out unused))
                    {
                        // Tries the day and month swapped against the culture order, so
                        // "13/5/2007" also parses in a month-first culture because 13 is not a
                        // valid month.
                        if (TryParseMonth(parts[shortDateIsMMddYYYY ? 1 : 0], out unused) && TryParseYear(parts[2], out unused))
                        { return new[] { parts[shortDateIsMMddYYYY ? 0 : 1], parts[shortDateIsMMddYYYY ? 1 : 0], parts[2] }; }
                    }

                    break;
            }

            // For any piece count other than two or three, or when no order matched, the unchanged
            // pieces go back to TryParse.
            return parts;
        }

        private static bool TryParseYear(string sYear, out int? iYear)
        {
            if (int.TryParse(sYear, out int i))
            {
                // One- and two-digit years go into the current century, or the previous one if
                // they exceed its last two digits. If the current year ends in 24 with century 20,
                // "30" becomes 1930 and "15" becomes 2015.
                if (sYear.Length <= 2)
                {
                    int currentYear = DateTime.Now.Year;
                    int lastTwoDigits = currentYear % 100;
                    int hundretsPart = (currentYear / 100 - (i > lastTwoDigits ? 1 : 0)) * 100;
                    i += hundretsPart;
                }


                if (new DateValidation(i, 1, 1).IsValidYear(out _))
                {
                    iYear = i;
                    return true;
                }
            }

            iYear = null;
            return false;
        }

        private static bool TryParseMonth(string sMonth, out int? iMonth)
        {
            // Numbers are checked as months against a fixed year, so the year plays no part in the
            // month range.
            if (int.TryParse(sMonth, out int i) && new DateValidation(2000, i, 1).IsValidMonth(out _))
            {
                iMonth = i;
                return true;
            }

            // Otherwise the text is matched case-insensitively against the abbreviated and full
            // month names of Converter.MyCultureInfo. The dictionary is rebuilt on each call.
            var months = new Dictionary<string, int>();

            for (i = 1; i <= 12; i++)
            {
                var dt = new DateTime(2000, i, 1);

                string month = dt.ToString("MMM", Converter.MyCultureInfo).ToLower();
                months[month] = i;

                string longMonth = dt.ToString("MMMM", Converter.MyCultureInfo).ToLower();
                months[longMonth] = i;
            }

            if (months.TryGetValue(sMonth.ToLower(), out i))
            {
                iMonth = i;
                return true;
            }

            iMonth = null;
            return false;
        }

        private static bool TryParseDay(string sDay, out int? iDay)
        {
            // Accepts 1 to 31 regardless of month. TryParse checks the real range only when all
            // three parts are present.
            if (int.TryParse(sDay, out int i) && i >= 1 && i <= 31)
            {
                iDay = i;
                return true;
            }

            iDay = null;
            return false;
        }
    }

    /// <summary>
    /// Converts strings into DateInformation and DateInformation into display strings. Unlike the
    /// '#' form, the display strings follow the given culture.
    /// </summary>
    internal class DateInformationTypeConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
            {
                // Unparsable text becomes None instead of raising an error.
                return DateInformation.TryParse(text, out DateInformation date) ? date : DateInformation.None;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Any value already of the requested type, such as a DateInformation requested as
            // object, is returned unchanged.
            if (destinationType.IsInstanceOfType(value))
            {
                return value;
            }

            if (value is DateInformation dateInformation && destinationType == typeof(string))
            {
                // Like the base converters, no culture means the current one.
                culture = culture ?? CultureInfo.CurrentCulture;
                if (dateInformation.Year == null)
                {
                    return string.Empty;
                }

                // A year without a month gives only the year number. A day set without a month is
                // dropped, while a year with a month but no day is formatted with the culture's
                // year-month pattern using day 1.
                if (dateInformation.Month == null)
                {
                    return dateInformation.Year.ToString();
                }
                else
                if (dateInformation.Day == null)
                {
                    return new DateTime(dateInformation.Year.Value, dateInformation.Month.Value, 1)
                        .ToString(culture.DateTimeFormat.YearMonthPattern, culture);
                }

                return new DateTime(dateInformation.Year.Value, dateInformation.Month.Value, dateInformation.Day.Value)
                    .ToString(culture.DateTimeFormat.ShortDatePattern, culture);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
