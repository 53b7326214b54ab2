using System;

namespace Brivono.Client.Engine.Extensions
{
    public static class EngineExtensions
    {
        /// <summary>
        /// Parses the text as an int; text that is not a number gives 0.
        /// </summary>
        public static int ToInt(this string text)
        {
            return int.TryParse(text, out var value) ? value : 0;
        }

        public static string ToShortDate(this DateTime date)
        {
            return date.ToString("yyyy-MM-dd");
        }
    }
}
