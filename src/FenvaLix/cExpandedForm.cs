/*
 * Writes a number in expanded form, as each digit times its power of ten. One pass peels the
 * digits off from the highest place down and records each as a term and as an explanation line.
 * The terms are returned either as plain text or, together with the explanations, as two colored
 * HTML blocks rendered through the shared cAddString buffer.
 */
using MathAlgoLibrary;
using System;
using System.Linq;

namespace FenvaLix
{
    public class cExpandedForm
    {
        /// <summary>
        /// Place names indexed by power of ten: entry i names the digit that is multiplied by 10^i.
        /// </summary>
        string[] sPos = { "Ones", "Tens", "Hundreds", "Thousands", "Ten thousands", "Lakhs" };
        /// <summary>
        /// SolutionType 0 returns an HTML table. Any other value returns only the expanded sum as
        /// text, and 2 also leaves out zero digits.
        /// </summary>
        public string ExpandTheNumber(double iNum, int SolutionType = 0)
        {
            double iOriginalNumber = iNum;
            // The length counts every character of the number's text. A "-" or "." adds places,
            // and places past the end of sPos are named by their power of ten.
            int iNumLength = iNum.ToString().Length;
            string[] myArray = new string[iNumLength];
            string[] myOnlySolution = new string[iNumLength];
            for (int i = iNumLength - 1; i >= 0; i--)
            {
                // Truncating the quotient gives the digit at place 10^i, and subtracting it
                // afterwards leaves only the lower places for later passes. Example 305: i=2 gives
                // 3 and leaves 5, i=1 gives 0, and i=0 gives 5.
                double mod = Math.Truncate(iNum / Math.Pow(10, i));
                // Under SolutionType 2 a zero digit fills neither array, and its null entries add
                // nothing when the terms are concatenated below.
                if (SolutionType < 2 || (SolutionType == 2 && mod != 0))
                {
                    if (i == 0)
                    {
                        myOnlySolution[i] = mod + "*" + Math.Pow(10, i);
                    }
                    else
                    {
                        myOnlySolution[i] = mod + "*" + Math.Pow(10, i) + "+";
                    }
                    myArray[i] = mod + " is on " + (i < sPos.Length ? sPos[i] : Math.Pow(10, i) + "s") + " place so multiply it with " + Math.Pow(10, i);
                    iNum -= mod * Math.Pow(10, i);
                }
            }
            if (SolutionType != 0)
            {
                string retString = "";
                for(int i = iNumLength-1; i >= 0; i--)
                {
                    retString += myOnlySolution[i];
                }
                // A trailing plus is left when the ones digit was skipped. For example, 350 under
                // SolutionType 2 yields 3*100+5*10+ before trimming. Type 1 on 305 gives
                // 3*100+0*10+5*1.
                if (retString.EndsWith("+"))
                {
                    CommonClass.RemoveLastChar(ref retString);
                }
                return retString;
            }

            string strFinal = "<table>";
            cAddString.ResetString();
            // Explanation lines are queued from the ones place upward, alternating pink and aqua
            // by index parity, and become the table's first block.
            for (int i = 0; i < iNumLength; i++)
            {
                if (i == 0)
                {
                    cAddString.AddString("We will start from left side of Number and move toward right side", EColorName.EOrange_, "", "");
                }
                if (i % 2 == 0)
                {
                    cAddString.AddString(myArray[i], EColorName.EPink_, "", "");
                }
                else
                {
                    cAddString.AddString(myArray[i], EColorName.EAqua_, "", "");
                }

            }
            strFinal += cAddString.AddStringToFinalString(0, "OneLiner");

            cAddString.ResetString();
            // The second block prefixes the original number and an equals sign, then lists the
            // terms from the highest place down so they read as one sum on a single line.
            for (int i = iNumLength - 1; i >= 0; i--)
            {
                if (i == iNumLength - 1)
                {
                    cAddString.AddString(iOriginalNumber.ToString(), EColorName.Echartreuse);
                    cAddString.AddString("=", EColorName.EOrange_);
                }
                if (i % 2 == 0)
                {
                    cAddString.AddString(myOnlySolution[i], EColorName.EPink_);
                }
                else
                {
                    cAddString.AddString(myOnlySolution[i], EColorName.EAqua_);
                }
            }


            strFinal += cAddString.AddStringToFinalStringOneLine(0, "OneLiner") + "</table>";
            return strFinal;

        }

    }
}
