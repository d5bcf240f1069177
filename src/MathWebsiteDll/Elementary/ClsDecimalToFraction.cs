/*
 * Turns a decimal string into a fraction in lowest terms; text without exactly one '.' is returned
 * unchanged.
 */
using System;
using MathWebsiteCommon;
using MathWebsiteCommon.MatriX;
using MathAlgoLibrary;

using cMaths = MathAlgoLibrary.CMaths;

namespace MathWebsiteDll.Elementary
{
    public static class ClsDecimalToFraction
    {
        public static string ConvertToDecimal(string Value)
        {
            string s = Value;

            var PP = Value.Split('.');

            if (PP.Length == 2)
            {
                int DecimalCount = PP[1].Length;

                // Scaling by 10 to the number of digits after the point gives a whole numerator;
                // for "0.75" that is 75 over 100, and the common factor 25 reduces it to 3/4.
                var Numerator = double.Parse(Value) * Math.Pow(10, DecimalCount);

                var Denominator = Math.Pow(10, DecimalCount);

                var bValue = cMaths.GetHCFValue(Numerator.ToString() + "," + Denominator.ToString());

                Numerator = Numerator / bValue;
                Denominator = Denominator / bValue;

                s = Numerator.ToString() + (Denominator == 1 ? "" : "/" + Denominator.ToString());
            }

            return s;
        }

    }
}
