/*
 * Checks a year, month and day given to the constructor against calendar rules, returning false
 * with a readable reason for the first rule that fails. The constructor stores the three values
 * without checking them, and each IsValid* method reads them when it is called. IsValid runs the
 * year, month and day checks in that order. The day check uses DaysOfFebruary for the leap-year
 * limit and NamoOfMonth for the wording of its message.
 */
namespace com.mivenia.framework.common
{
    /// <summary>
    /// Provides basic date validations.
    /// </summary>
    public class DateValidation
    {
        /// <summary>
        /// Stored as passed in, with no range check until a validation method runs; readonly, so an
        /// instance always validates the same date.
        /// </summary>
        private readonly int _year;
        private readonly int _month;
        private readonly int _day;

        public DateValidation(int year, int month, int day)
        {
            _year = year;
            _month = month;
            _day = day;
        }

        /// <summary>
        /// Validates day month and year information.
        /// </summary>
        /// <remarks>Includes leap year computation.</remarks>
        public bool IsValid(out string reason)
        {
            // Month is checked before day because IsValidDay picks its upper limit from _month;
            // the message of the first failing check is what the caller receives in reason.
            if (!IsValidYear(out reason))
            {
                return false;
            }

            if (!IsValidMonth(out reason))
            {
                return false;
            }

            if (!IsValidDay(out reason))
            {
                return false;
            }

            // Each check sets reason to string.Empty before testing, so on success reason is
            // empty, not null.
            return true;
        }

        /// <summary>
        /// Validates a year
        /// </summary>
        public bool IsValidYear(out string reason)
        {
            reason = string.Empty;

            // The accepted range is 1000 to 9999 inclusive, that is, exactly four-digit years.
            if (_year < 1000)
            {
                reason = "year in date must not be smaller than 1000 in Mivenia";
                return false;
            }

            if (_year > 9999)
            {
                reason = "year in date must not be greater than 9999 in Mivenia";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a month
        /// </summary>
        public bool IsValidMonth(out string reason)
        {
            reason = string.Empty;

            // The accepted range is 1 to 12 inclusive.
            if (_month < 1)
            {
                reason = "month in date must not be smaller than 1";
                return false;
            }

            if (_month > 12)
            {
                reason = "month in date must not be greater than 12";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Validates a day.
        /// </summary>
        /// <remarks>Includes leap year computation.</remarks>
        public bool IsValidDay(out string reason)
        {
            reason = string.Empty;

            // These 1–31 bounds apply to every month, and the switch below then tightens them. If
            // this method is called on its own with a month outside 1–12, only these bounds are
            // checked.
            if (_day < 1)
            {
                reason = "day in date must not be smaller than 1";
                return false;
            }

            if (_day > 31)
            {
                reason = "day in date must not be greater than 31";
                return false;
            }

            // Months not listed here (1, 3, 5, 7, 8, 10, 12) have 31 days and have already passed
            // the bound above, so they fall out of the switch as valid.
            switch (_month)
            {
                // month 4(april), 6(june), 9(september), 11(november) has 30 days
                case 4:
                case 6:
                case 9:
                case 11:
                    {
                        // Day 31 is the only value that can fail here, because days above 31 were
                        // rejected earlier.
                        if (_day > 30)
                        {
                            reason = string.Format("there is no 31th of {0}", NamoOfMonth());
                            return false;
                        }
                        break;
                    }
                // february especially on leap year 
                case 2:
                    {
                        // Example: day 29 in year 1900 gives DaysOfFebruary() = 28, so 29 > 28
                        // fails. In year 2000 the limit is 29 and the same day passes.
                        if (_day > DaysOfFebruary())
                        {
                            reason = string.Format("there is no {0}th of febraury in year {1}", _day, _year);
                            return false;
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Returns the number of days in February for _year by the Gregorian rule. Examples: 1900 %
        /// 4 == 0 and 1900 % 100 == 0, but 1900 % 400 == 300, so the result is 28. 2000 % 400 == 0,
        /// so the result is 29. 2023 % 4 == 3, so the result is 28. It does not check the year
        /// range itself.
        /// </summary>
        public int DaysOfFebruary()
        {
            // compute leap year
            if (_year % 4 > 0)
            {
                // in a year that cannot be divided by 4 there are 28 days in febraury
                return 28;
            }
            else if (_year % 100 == 0 && _year % 400 > 0)
            {
                // in a year that can be divided by 100 but not by 400 there are also 28 days in febraury
                return 28;
            }
            else
            {
                // in every other year february has 29 days
                return 29;
            }
        }

        /// <summary>
        /// Maps _month 1–12 to its lower-case English name for IsValidDay's messages; any other
        /// value returns an empty string instead of throwing.
        /// </summary>
        public string NamoOfMonth()
        {
            switch (_month)
            {
                case 1:
                    {
                        return "january";
                    }
                case 2:
                    {
                        return "february";
                    }
                case 3:
                    {
                        return "march";
                    }
                case 4:
                    {
                        return "april";
                    }
                case 5:
                    {
                        return "may";
                    }
                case 6:
                    {
                        return "june";
                    }
                case 7:
                    {
                        return "july";
                    }
                case 8:
                    {
                        return "august";
                    }
                case 9:
                    {
                        return "september";
                    }
                case 10:
                    {
                        return "october";
                    }
                case 11:
                    {
                        return "november";
                    }
                case 12:
                    {
                        return "december";
                    }
            }
            return string.Empty;
        }
    }
}
