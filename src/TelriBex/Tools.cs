/*
 * Parses integers with int.TryParse and long.TryParse, and returns int.MinValue or long.MinValue
 * when the text is null or not a valid number.
 */
using System.Security.Cryptography;

namespace TelriBex
{
    public class Tools
    {
        public static int parseInteger(string str)
        {
            int retVal;
            if (!int.TryParse(str, out retVal))
                retVal = int.MinValue;

            return retVal;
        }

        public static long parseLong(string str)
        {
            long retVal;
            if (!long.TryParse(str, out retVal))
                retVal = long.MinValue;

            return retVal;
        }
    }
}
