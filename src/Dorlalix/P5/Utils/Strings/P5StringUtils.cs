using System;

namespace Dorlalix.P5.Utils.Strings
{
    public static class P5StringUtils
    {
        /// <summary>
        /// Null and whitespace-only strings both count as empty.
        /// </summary>
        public static bool IsEmpty(string s)
        {
            return s == null || s.Trim() == "";
        }

        /// <summary>
        /// Check whether a string contains a given char
        /// </summary>
        /// <param name="s">a string, can be null</param>
        /// <param name="c">a char</param>
        public static bool Contains(string s, char c)
        {
            // A null string contains nothing, so the result is false instead of an exception.
            if (s == null)
                return false;

            foreach (char i in s)
                if (i == c)
                    return true;

            return false;
        }
    }
}
