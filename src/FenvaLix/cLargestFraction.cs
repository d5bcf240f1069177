/*
 * Finds the largest and smallest of a comma-separated list of fractions by bringing them to a
 * common denominator, and renders each step as HTML. CFindLargestFraction splits the entries into
 * numerators and denominators, gets the LCM of the denominators from cLCM, then calls
 * GenerateMatrix. GenerateMatrix needs its helpers in order: MultiplyRemaining fills
 * iFinalNumbers, FindLargestNumber reads it, and the chosen positions later serve FinalSolution.
 * For "1/2,2/3,3/4" the LCM is 12 and the scaled numerators are 6, 8 and 9, so 3/4 is largest and
 * 1/2 smallest.
 */
using System;
using System.Collections.Generic;

namespace FenvaLix
{
    public class cLargestFraction
    {
        /// <summary>
        /// Indexes into sFractionString of the largest and smallest fraction, set during
        /// GenerateMatrix.
        /// </summary>
        private int IlargePos;
        private int ISmallPos;
        private string sLcmString = "";

        /// <summary>
        /// Returns the original text of both fractions joined by "#", for example "3/4#1/2", and is
        /// only meaningful after CFindLargestFraction.
        /// </summary>
        public string FinalSolution()
        {
            return sFractionString[IlargePos] + "#" + sFractionString[ISmallPos];
        }



        private string[] sFractionString;
        private int[] iNumerator;
        private int[] iDenominator;

        /// <summary>
        /// Each numerator times LCM / denominator, which is the numerator over the common
        /// denominator; comparing these compares the fractions.
        /// </summary>
        private int[] iFinalNumbers;
        private int iTotalNumber;
        private int iDenoLCM;

        public string CFindLargestFraction(string FractionString, bool isForTesting = false)
        {


            sFractionString = FractionString.Split(new char[] { ','});
            iTotalNumber = sFractionString.Length;
            iNumerator = new int[iTotalNumber];
            iDenominator = new int[iTotalNumber];
            iFinalNumbers = new int[iTotalNumber];
            sLcmString = "";

            int a = 0;

            foreach (string Itter in sFractionString)
            {
                string[] sRes = Itter.Split(new char[] {'/' });

                // A whole number such as "5" is read as 5/1.
                if (sRes.Length == 1)
                {
                    iNumerator[a] = int.Parse(sRes[0]);
                    iDenominator[a] = 1;
                }
                else if(sRes.Length == 2)
                {
                    iNumerator[a] = int.Parse(sRes[0]);
                    iDenominator[a] = int.Parse(sRes[1]);
                }

                sLcmString += iDenominator[a].ToString() + ",";

                a++;
            }

            // Drops the trailing comma, so denominators 2, 3 and 4 give "2,3,4".
            sLcmString = sLcmString.Trim().Remove(sLcmString.Length - 1, 1);

            cLCM LCM = new cLCM();

            iDenoLCM = int.Parse(LCM.FindLCM(sLcmString,0, true, false));

            return GenerateMatrix();
        }


        /// <summary>
        /// Shows the formula for each entry as text, for example "2* 12/3".
        /// </summary>
        public string MultiplyNumberbyLcm()
        {
            string sNumberMultiple = "";

            for (int a = 0; a < iTotalNumber; a++)
            {
                sNumberMultiple += iNumerator[a].ToString() + "* "+ iDenoLCM.ToString() + "/" + iDenominator[a].ToString() + ",";
            }

            return sNumberMultiple.Trim().Remove(sNumberMultiple.Length - 1, 1); ;
        }

        /// <summary>
        /// Shows each numerator beside its multiplier LCM / denominator, for example "2* 4"; the
        /// division is exact because an LCM is a multiple of every denominator.
        /// </summary>
        public string DivideLCMByDeno()
        {
            string sDenMultiple = "";

            for (int a = 0; a < iTotalNumber; a++)
            {
                sDenMultiple += iNumerator[a].ToString() + "* " + (iDenoLCM / iDenominator[a]).ToString() + ",";
            }

            return sDenMultiple.Trim().Remove(sDenMultiple.Length - 1, 1); 
        }

        /// <summary>
        /// The comparisons are strict, so ties keep the first index, and a single entry gives 0 for
        /// both.
        /// </summary>
        public void FindLargestNumber(out int LargePos, out int SmallePos)
        {
            bool First = true;
            int iMax = 0;
            int iMin = 0;

            for (int a = 0; a < iTotalNumber; a++)
            {
                if (First)
                {
                    iMax = a;
                    iMin = a;
                    First = false;
                }
                else
                {
                    iMax = (iFinalNumbers[a] > iFinalNumbers[iMax]) ? a : iMax;

                    iMin = (iFinalNumbers[a] < iFinalNumbers[iMin]) ? a : iMin;
                }
            }

            LargePos = iMax;
            SmallePos = iMin;
        }

        /// <summary>
        /// Besides returning text, this fills iFinalNumbers, which FindLargestNumber reads, so it
        /// must run first.
        /// </summary>
        public string MultiplyRemaining()
        {
            string sNumberMultipleRemain = "";

            for (int a = 0; a < iTotalNumber; a++)
            {
                iFinalNumbers[a] = iNumerator[a] * (iDenoLCM / iDenominator[a]);
                sNumberMultipleRemain += iFinalNumbers[a].ToString() + ",";
            }


            return sNumberMultipleRemain.Trim().Remove(sNumberMultipleRemain.Length - 1, 1);
        }


        public string GenerateMatrix()
        {
            string sHTML = "";
            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"TopHeader\"> Find Largest  and Smallest Fraction </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Take All Denominator and FIND LCM </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"AMatrixvalue\"> LCM of " + sLcmString + "is: "  + iDenoLCM.ToString() + " </th>";
            sHTML += "</tr>";

            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Multiply  All Number by LCM </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"AMatrixvalue\"> " + MultiplyNumberbyLcm() + " </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Divide LCM By Denominator </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"AMatrixvalue\"> " + DivideLCMByDeno() + " </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Multiply Remaining two Numbers </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"AMatrixvalue\"> " + MultiplyRemaining() + " </th>";
            sHTML += "</tr>";

            // Runs after MultiplyRemaining above has filled iFinalNumbers, and sets the positions
            // that FinalSolution uses later.
            FindLargestNumber(out IlargePos, out ISmallPos);

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Find Largest Number and Smallest Number </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SOLUTION\"> Largest Number :" + iFinalNumbers[IlargePos].ToString() + "  and Smallest is :" + iFinalNumbers[ISmallPos].ToString() + " </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SubHeader\"> Final Solution  </th>";
            sHTML += "</tr>";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iTotalNumber.ToString() + " class = \"SOLUTION\"> Largest Fraction Number :" + sFractionString[IlargePos] + "  and Smallest Fraction is :" + sFractionString[ISmallPos] +  " </th>";
            sHTML += "</tr>";

            sHTML += "</table>";

            return sHTML;

        }



    }


}
