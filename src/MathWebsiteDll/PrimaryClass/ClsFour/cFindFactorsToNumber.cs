/*
 * Lists the factors of a whole number and shows how they were found, as cAddString output. Both
 * methods start a list with 1 and the number, then try divisors from 2 upward. Each divisor is
 * recorded with its cofactor, and one line is printed per pair: the first method writes the pair
 * as a product, the second as a division. The search stops when the candidate passes the number,
 * is already a recorded cofactor, or equals its own cofactor.
 */
using MathAlgoLibrary;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MathWebsiteDll.PrimaryClass.ClsFour
{
    public class cFindFactorsToNumber
    {

        /// <summary>
        /// With ForSelfTest set, only the sorted comma-separated list is returned instead of the
        /// markup, such as "1,2,3,4,6,12" for 12.
        /// </summary>
        public string FindFactorForNumberMultiply(string sNumber, bool ForSelfTest = false)
        {
            // int.Parse throws on text that is not a whole number.
            int inum = int.Parse(sNumber);
            bool bRunning = true;

            List<int> iFactors = new List<int>();

            iFactors.Add(1);
            iFactors.Add(inum);
            
            int i = 2;
            string Solution;

            Solution = cAddString.AddStartingTable("SolutionTable");

            cAddString.AddString("1*" + sNumber, EColorName.Echartreuse);
            cAddString.AddString("=", EColorName.EYellow_);
            cAddString.AddString(sNumber, EColorName.EOrange_);
            Solution += cAddString.AddStringToFinalStringOneLine(1,"AnswerTable");

            while (bRunning)
            {
                // Reaching a recorded cofactor means every larger pair is already known; for 12, i
                // = 2 adds 2 and 6, i = 3 adds 3 and 4, and i = 4 ends the loop.
                if (i > inum || iFactors.Contains(i))
                {
                    bRunning = false;
                }

                if (bRunning)
                {
                    if (inum % i == 0)
                    {
                        if (!iFactors.Contains(i))
                        {
                            iFactors.Add(i);
                        }

                        // This check keeps a cofactor from being added twice when it equals i.
                        if(!iFactors.Contains(inum / i))
                        {
                            iFactors.Add(inum / i);
                        }
                        cAddString.AddString(i.ToString() + "*" + (inum/i).ToString(), EColorName.Echartreuse);
                        cAddString.AddString("=", EColorName.EYellow_);
                        cAddString.AddString(sNumber, EColorName.EOrange_);
                        Solution += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
                        // For a square such as 16, i = 4 is its own cofactor, so the search ends
                        // there.
                        if(i == (inum/i))
                        {
                            bRunning = false;
                        }
                    }

                    i += 1;
                }

            }

            Solution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            cAddString.AddString("Factors are :", EColorName.EAqua_);

            string sFactors = "";

            // Sorting is needed because pairs are appended as divisor then cofactor, giving
            // 1,12,2,6,3,4 for 12.
            iFactors.Sort();

            foreach (int j in iFactors)
            {
                sFactors = sFactors + j.ToString() + ",";
            }
            // Drops the trailing comma; the list is never empty because 1 and the number are added
            // first.
            sFactors = sFactors.Remove(sFactors.Length - 1, 1);
            cAddString.AddString(sFactors, EColorName.EWhite_);
            Solution += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");

            if(ForSelfTest)
            {
                return sFactors;
            }
            else
            {
                return Solution;
            }
           
        }


        /// <summary>
        /// Same search as FindFactorForNumberMultiply, but each line reads number / divisor =
        /// cofactor, and the markup is always returned.
        /// </summary>
        public string FindFactorForNumberDivision(string sNumber)
        {
            int inum = int.Parse(sNumber);
            bool bRunning = true;

            List<int> iFactors = new List<int>();

            iFactors.Add(1);
            iFactors.Add(inum);

            int i = 2;
            string Solution;

            Solution = cAddString.AddStartingTable("SolutionTable");

            cAddString.AddString(sNumber + "/1", EColorName.Echartreuse);
            cAddString.AddString("=", EColorName.EYellow_);
            cAddString.AddString(sNumber, EColorName.EOrange_);
            Solution += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");

            while (bRunning)
            {
                if (i > inum || iFactors.Contains(i))
                {
                    bRunning = false;
                }

                if (bRunning)
                {
                    if (inum % i == 0)
                    {
                        if (!iFactors.Contains(i))
                        {
                            iFactors.Add(i);
                        }

                        if (!iFactors.Contains(inum / i))
                        {
                            iFactors.Add(inum / i);
                        }

                        cAddString.AddString(sNumber + "/" + i.ToString(), EColorName.Echartreuse);
                        cAddString.AddString("=", EColorName.EYellow_);
                        // The quotient shown is the cofactor, e.g. 12/3 = 4.
                        int icount = (inum / i);
                        cAddString.AddString(icount.ToString(), EColorName.EOrange_);

                        Solution += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
                        if (i == (inum / i))
                        {
                            bRunning = false;
                        }
                    }

                    i += 1;
                }

            }

            Solution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            cAddString.AddString("Factors are :", EColorName.EAqua_);

            string sFactors = "";

            iFactors.Sort();

            foreach (int j in iFactors)
            {
                sFactors = sFactors + j.ToString() + ",";
            }
            sFactors = sFactors.Remove(sFactors.Length - 1, 1);
            cAddString.AddString(sFactors, EColorName.EWhite_);
            Solution += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");

            return Solution;
        }
    }
}
