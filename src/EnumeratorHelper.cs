/*
 * Counts the items of any sequence by walking its enumerator to the end, in an int or a uint
 * variant, disposing the enumerator afterwards.
 */
using System.Collections.Generic;

namespace com.mivenia.framework.common {
    public static class EnumeratorHelper {
        public static int Count<T>(IEnumerable<T> enumerable) {
            // Each call enumerates the whole sequence again, so a lazy sequence is re-evaluated on
            // every count.
            int count = 0;
            using (IEnumerator<T> iter = enumerable.GetEnumerator()) {
                while (iter.MoveNext()) {
                    count++;
                }
            }
            return count;
        }

        public static uint UCount<T>(IEnumerable<T> enumerable) {
            uint count = 0;
            using (IEnumerator<T> iter = enumerable.GetEnumerator()) {
                while (iter.MoveNext()) {
                    count++;
                }
            }
            return count;
        }
    }
}
