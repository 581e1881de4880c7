namespace com.mivenia.framework.common.dates
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;

    /// <summary>
    /// This class represents a communications date.
    /// </summary>
    [TypeConverter(typeof(DateInformationTypeConverter))]
    public class DateInformation
    {
        // day
        private int? _day;

        // month
        private int? _month;

        // year
        private int? _year;

        public DateInformation(int? year, int? month, int? day)
        {
            _year = year;
            _month = month;
            _day = day;
        }

        /// Gets a DateInformation instance that does not represent anything.
        public static DateInformation None
        {
            get 
            {
                // Each call builds a new instance, so compare with IsNull rather than by
                // reference.
                return new DateInformation(null, null, null);
            }
        }

        /// <summary>
        /// Gets the number of date parts (year, month, day) are present.
        /// </summary>
        public int NumberOfPartsAvailable
        {
            // Counts the parts that are present; a part holding zero still counts, so a day of 0
            // with a year gives 2.
            get
            {
                var numberOfParts = 0;

                if (this._year != null)
                {
                    numberOfParts += 1;
                }

                if (this._month != null)
                {
                    numberOfParts += 1;
                }

                if (this._day != null)
                {
                    numberOfParts += 1;
                }

                return numberOfParts;
            }
        }

        /// <summary>
        /// Gets the year.
        /// </summary>
        public int? Year
        {
            get
            {
                return this._year;
            }
        }
        
        /// <summary>
        /// Gets the month.
        /// </summary>
        public int? Month
        {
            get
            {
                return this._month;
            }
        }

        /// <summary>
        /// Gets the day.
        /// </summary>
        public int? Day
        {
            get
            {
                return this._day;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the date is null (ie all date parts are null).
        /// </summary>
        public bool IsNull
        {
            get
            {
                return this._year == null && this._month == null && this._day == null;
            }
        }

        /// <summary>
        /// Converts the date to a display string.
        /// </summary>
        public string AsInformation
        {
            get
            {
                var result = string.Empty;
                // Day and month are printed only when positive; the year is printed whenever
                // present, including zero or negative values.
                if (this._day != null && this._day > 0)
                {
                    result = string.Format("{0}.", this.Day);
                }

                if (this._month != null && this._month > 0)
                {
                    // Month is zero-padded to two digits, so day 5, month 3, year 2001 gives
                    // "5.03.2001" and month 3 with year 2001 alone gives "03.2001" before
                    // trimming.
                    result = string.Format("{0}{1:00}.", result, this.Month);
                }

                if (this._year != null)
                {
                    result = string.Concat(result, this.Year);
                }

                // Strips every leading '0' and '.', so "03.2001" becomes "3.2001" and a year of 0
                // alone becomes an empty string.
                return result.TrimStart(new char[] {'0','.'});
            }
        }
        
        /// <summary>
        /// Gets the approximated date.
        /// </summary>
        public DateTime? ApproximatedDate
        {
            get
            {
                // Returns null when all three parts are missing or they form no valid date; any
                // single valid part yields a date.
                if (this.IsNull)
                {
                    return null;
                }

                // day
                var day = 1;
                if (this._day != null)
                {
                    day = (int)this._day;
                }

                // month
                var month = 6;
                if (this._month != null)
                {
                    month = (int)this._month;
                }

                // year
                var year = DateTime.Now.Year;
                if (this._year != null)
                {
                    year = (int)this._year;
                }

                // create date time; impossible parts such as day 0 or 31 June give null, as in
                // PreciseDate
                try
                {
                    return new DateTime(year, month, day, 12, 0, 0, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets the precise date (may be null if the parts do not form a valid date)
        /// </summary>
        public DateTime? PreciseDate
        {
            get
            {
                if (this.IsNull)
                {
                    return null;
                }

                // create date time
                try
                {
                    // Fills gaps with year 1900, month 6, day 15, so a date with only a month
                    // still gives a DateTime; impossible parts such as 30 February give null
                    // instead of throwing.
                    return new DateTime(this._year ?? 1900, this._month ?? 6, this._day ?? 15, 12, 0, 0, 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return null;
                }
            }
        }
    }
}
