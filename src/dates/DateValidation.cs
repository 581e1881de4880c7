/*
 * Keeps a month, day and year as three read-only integers, which only construction can set.
 */
namespace com.mivenia.framework.common.dates
{
    /// <summary>
    /// Date validation
    /// </summary>
    public class DateValidation
    {
        private readonly int month;
        private readonly int day;
        private readonly int year;
    }
}
