using System;

namespace CustomExtensions
{
    /// <summary>
    /// Additional functions for strings
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Count the words separated by space, dot or question mark
        /// </summary>
        public static int WordCount(this string str)
        {
            return str.Split(new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Check if the text can be read as a number
        /// </summary>
        public static bool IsNumeric(this string str)
        {
            double Result;
            // Accepts anything double parses, such as decimals or exponents, so int parsing can
            // still fail afterwards.
            return double.TryParse(str, out Result);
        }
    }
}
