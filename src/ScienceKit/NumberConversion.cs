using System;

namespace ScienceKit
{
	internal class NumberConversion
	{
        public static string FormatFloat(float Number, int MaxChars)
        {
            // Zero returns early, which also keeps a "-0" result out of the formats below.
            if (Number == 0) return "0";

            float absX = Math.Abs(Number);

            // try the optimal format
            string resultStr = "";
            // Each width picks a fixed-point range that fits in MaxChars and falls back to
            // scientific notation outside it; any width other than 4 to 8 uses the default float
            // string with no length limit.
            switch (MaxChars)
            {
                case 4:
                    if ((absX < 10000) && (absX >= 0.01))
                        resultStr = Number.ToString("0.##");
                    else
                        resultStr = Number.ToString("0E0");
                    break;
                case 5:
                    if ((absX < 100000) && (absX >= 0.001))
                        resultStr = Number.ToString("0.###");
                    else
                        resultStr = Number.ToString("0.0E0");
                    break;
                case 6:
                    if ((absX < 1000000) && (absX >= 0.0001))
                        resultStr = Number.ToString("0.####");
                    else
                        resultStr = Number.ToString("0.00E0");
                    break;
                case 7:
                    if ((absX < 10000000) && (absX >= 0.00001))
                        resultStr = Number.ToString("0.#####");
                    else
                        resultStr = Number.ToString("0.000E0");
                    break;
                // Width 8 reuses the three-decimal mantissa of width 7.
                case 8:
                    if ((absX < 100000000) && (absX >= 0.000001))
                        resultStr = Number.ToString("0.######");
                    else
                        resultStr = Number.ToString("0.000E0");
                    break;
                default:
                    resultStr = Number.ToString();
                    break;
            }
            return resultStr;
        }

        /// <summary>
        /// Format input float x using engineering units, e.g.
        /// Format(0.000123) = "123 µ"
        /// Format(314.2) = "314.2 "	(Note space at end for similar formatting)
        /// </summary>
        public static string FormatFloatEngUnits(float x)
        {
            char[] szPrefix = { 'a', 'f', 'p', 'n', '\u00B5', 'm', '-', 'k', 'M', 'G', 'T' };

            if (x == 0) return "0 ";

            // Prefix index is the power of 1000, floored, so 0.000123 gives log10 about -3.9,
            // divided by 3 is -1.3, floored to -2, which picks the micro entry at index 4.
            int prefix = (int)Math.Floor((Math.Log10(Math.Abs((double)x)) / 3)); 

            // Outside the prefix table (below atto or above tera) or with no scaling needed, the
            // plain number is printed; the trailing space keeps the column width the same as
            // prefixed values.
            if (prefix > 4 || prefix < -6 || prefix == 0)
                return x.ToString("0.##") + ' ';   // +plus for batch interface,trailing one space
            else
                return (x / Math.Pow(10, prefix*3)).ToString("0.##") + ' '+ szPrefix[prefix + 6]; // +plus for batch interface
        }

        /// <summary>
        /// Format input float x using engineering units for time, e.g.
        /// Format(0.000123) = "123 µ"
        /// Format(314) = "314 "	(Note space at end for similar formatting); only for times smaller than 1 second
        /// </summary>
        public static string FormatFloatEngUnitsTime(float x)
        {
            char[] szPrefix = { 'a', 'f', 'p', 'n', '\u00B5', 'm', '-', 'k', 'M', 'G', 'T' };

            if (x == 0) return "0 ";

            // Same power-of-1000 index as FormatFloatEngUnits, so 0.0025 gives prefix -1 and
            // prints "2.5 m".
            int prefix = (int)Math.Floor((Math.Log10(Math.Abs((double)x)) / 3));

            // Values of one second or more (prefix 0 and up) are printed unscaled, so no k, M, G
            // or T ever appears for times.
            if (prefix >= 0 || prefix < -6)
                return x.ToString("0.##")+ ' ';
            else
                return (x / Math.Pow(10, prefix * 3)).ToString("0.##") + ' ' + szPrefix[prefix + 6]; // +plus for batch interface
        }
    }
}
