/*
 * Divides a list of integers down by trial divisors, the ladder method for least common multiples
 * and prime factorisation, and renders the steps as an HTML table. FindLCM or FindFACTOR loads the
 * numbers. CalculateLCM then repeatedly divides every number the current divisor fits into,
 * logging the divisor and each number's new value, and SetNextPrimeNumber with GeneartNext
 * advances the divisor once nothing divides. CalulateLCMAnswer multiplies the logged divisors into
 * FullAnswer, and GenerateMatrix lays the log out as rows. Counters and the divisor only grow, so
 * each instance serves one calculation.
 */
using System;
using MathAlgoLibrary;

namespace FenvaLix
{
    public class cLCM
    {
        /// <summary>
        /// For each input number, its value after each logged division and whether that division
        /// changed it.
        /// </summary>
        private struct LcmValues
        {
            public double[] values;
            public bool[] updated;
        };

        private long FullAnswer = 1;
        /// <summary>
        /// Current trial divisor; it starts at 2 and only grows, stepping 2, 3, 5 and then through
        /// numbers of the form 6k-1 or 6k+1 that are not divisible by 5.
        /// </summary>
        private int iStartingPoint = 2;

        public cLCM()
        {
            sTopHeader = "LCM CALCULATOR";
            sSubHeading = "LCM";
        }

        /// <summary>
        /// When set, the table omits the column headings and the answer row, and GETLCMAnswerSTRING
        /// drops the trailing "*" instead of appending "1 =" and the product.
        /// </summary>
        public bool bSkipSubHeading;
        public string sTopHeader;
        public string sSubHeading;

        //Important declaration
        double[] iLCMNumbers;
        double[] iLCMTempNumbers;

        private int iTotalNumber;
        private double[] iAnswer;
        private bool IsFactorForHCF;
        private int iCurrentSolutionId;


        /// <summary>
        /// Number of entries logged in iAnswer, which is also the length of every LcmValues array.
        /// </summary>
        int iAnswerCounter;
        int iPrimeCounter;
        string[] sLCMStrings;

        LcmValues[] sLcmValues;

        /// <summary>
        /// Factor mode for one number: a leading 1 is logged before the divisors, so 12 gives 1, 2,
        /// 2, 3, and 1 itself gives just 1.
        /// </summary>
        public double[] FindFACTOR(double Number)
        {           
            IsFactorForHCF = true;
            iTotalNumber = 1;
            Array.Resize(ref sLcmValues, iTotalNumber);
            Array.Resize(ref iLCMTempNumbers, iTotalNumber);
            Array.Resize(ref iLCMNumbers, iTotalNumber);
            Array.Resize(ref sLCMStrings, iTotalNumber);
            sLCMStrings[iTotalNumber - 1] = Number.ToString().Trim();
            iLCMNumbers[iTotalNumber - 1] = Number;
            if (Number == 1)
            {
                iAnswerCounter++;
                Array.Resize(ref iAnswer, iAnswerCounter);
                iAnswer[iAnswerCounter - 1] = 1;
            }
            else
            {
                CalculateLCM();
            }
            return iAnswer;
        }

        /// <summary>
        /// Parses a comma-separated list and returns the step table, or, with isForTesting, the
        /// product of the divisors as text. Fewer than two valid numbers return the input unchanged
        /// unless bForFindinFactors is set.
        /// </summary>
        public string FindLCM(string LCMStr, int iQuestionId = 0,bool isForTesting = false,bool bForFindinFactors = false)
        {
            char[] delimiterChars = { ',' };
            //Calculate the LCM Number
            iCurrentSolutionId = iQuestionId;
            sLCMStrings = LCMStr.Split(delimiterChars);
            foreach (string strSor in sLCMStrings)
            {
                int number = 0;
                // Entries that fail to parse are skipped, and the rest are packed to the front of
                // sLCMStrings as trimmed text, while iLCMNumbers keeps their absolute values; "4,
                // x, 6" yields 4 and 6.
                if (Int32.TryParse(strSor.Trim(), out number))
                {
                    iTotalNumber++;
                    Array.Resize(ref iLCMNumbers,iTotalNumber);
                    iLCMNumbers[iTotalNumber - 1] = Math.Abs(number);
                    sLCMStrings[iTotalNumber - 1] = strSor.Trim();
                }
            }
          

            if(iTotalNumber <= 1 && !bForFindinFactors)
            {
                return LCMStr;
            }
            Array.Resize(ref sLcmValues, iTotalNumber);
            Array.Resize(ref iLCMTempNumbers, iTotalNumber);
            CalculateLCM();
            CalulateLCMAnswer();

            if (isForTesting)
            {
                return FullAnswer.ToString();
            }
            else
            {
                // One row per logged divisor plus the row of inputs, and one column per number
                // plus the divisor column.
                return GenerateMatrix(iAnswerCounter + 1, iTotalNumber + 1, "GetAddSubTextsInput(this.id);");
            }
        }
        //This will calculate the Lcm ans then we extract the answer from the matrix to find it
        public void CalulateLCMAnswer()
        {
            // Multiplies the logged divisors into FullAnswer after truncating each to int; "4,6"
            // logs 2, 2, 3 and gives 12.
            if (iAnswer != null)
            {
                foreach (var items in iAnswer)
                {
                    int iValues = (int)items;
                    FullAnswer = FullAnswer * iValues;
                }
            }
        }

        /// <summary>
        /// Returns the logged divisors themselves, or null when nothing was logged.
        /// </summary>
        public double[] iFinalAnswer()
        {
            return iAnswer;
        }

        /// <summary>
        /// Joins the divisors with "*": "4,6" reads "2*2*3*1 =12" in full mode and "2*2*3" when
        /// bSkipSubHeading is set.
        /// </summary>
        public string GETLCMAnswerSTRING()
        {
            string sString = "";

            foreach (var iaValue in iAnswer ?? new double[0])
            {
                int iValues = (int)iaValue;
                sString += iValues.ToString() + "*";
            }
            if (!bSkipSubHeading)
            {
                sString = sString + "1 =" + FullAnswer.ToString();
            }
            else
            {
                sString = sString.Remove(sString.Length - 1);
            }
            return sString;
        }
        // The core of the lcm program where the heavy lifting happens
        public void CalculateLCM()
        {
            // Each pass first checks whether any number is still above 1, then divides every
            // number the divisor fits into; the loop ends on the pass after all numbers reach 1.
            bool bStopSearch = false;
            while (!bStopSearch)
            {
                bStopSearch = true;
                //checks if any of the number is more than 1
                foreach (var item in iLCMNumbers)
                {
                    if (item > 1)
                    {
                        bStopSearch = false;
                        break;
                    }
                }
                // The divisor stays the same while any number took it, so a repeated factor is
                // logged once per division. A composite candidate such as 49 never divides,
                // because its prime factors were already removed.
                bool bGetNextNumber = false;
                for (int i = 0; i < iTotalNumber; i++)
                {
                    if (iLCMNumbers[i] > 1)
                    {
                        if (iLCMNumbers[i] % iStartingPoint == 0)
                        {
                            iLCMNumbers[i] = iLCMNumbers[i] / iStartingPoint;
                            bGetNextNumber = true;
                        }
                    }
                    // Numbers that were not divided are copied too, so every column gets a value
                    // in each logged row.
                    iLCMTempNumbers[i] = iLCMNumbers[i];
                }
                if (!bGetNextNumber)
                {
                    SetNextPrimeNumber();
                }
                else
                {
                    //Setting up the Modified Answer
                    if (iAnswerCounter == 0 && IsFactorForHCF)
                    {
                        // Only in FindFACTOR mode is a 1 logged ahead of the first divisor.
                        iAnswerCounter++;
                        Array.Resize(ref iAnswer, iAnswerCounter);
                        iAnswer[iAnswerCounter - 1] = 1;
                    }
                    iAnswerCounter++;
                    Array.Resize(ref iAnswer, iAnswerCounter);
                    iAnswer[iAnswerCounter - 1] = iStartingPoint;

                    for (int i = 0; i < iTotalNumber; i++)
                    {
                        Array.Resize(ref sLcmValues[i].values, iAnswerCounter);
                        Array.Resize(ref sLcmValues[i].updated, iAnswerCounter);

                        sLcmValues[i].values[iAnswerCounter - 1] = (iLCMTempNumbers[i]);
                        if (iAnswerCounter == 1)
                        {
                            // For the first logged row, "changed" means the new value's text
                            // differs from the entered text; for "4,6" divided by 2, both numbers
                            // are marked changed.
                            sLcmValues[i].updated[iAnswerCounter - 1] = (sLcmValues[i].values[iAnswerCounter - 1].ToString() != sLCMStrings[i]);
                        }
                        else
                        {
                            // Later rows compare with the previous row, so after the second 2 the
                            // column for 6, already at 3, is marked unchanged.
                            sLcmValues[i].updated[iAnswerCounter - 1] = (sLcmValues[i].values[iAnswerCounter - 2] != iLCMTempNumbers[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances the divisor to the smallest 6k-1 or 6k+1 above it, skipping values divisible by
        /// 5, by raising iPrimeCounter and recursing when neither fits; from 23 it passes 25 and
        /// gives 29.
        /// </summary>
        private void GeneartNext()
        {
            bool bReturn = false;
            while (!bReturn)
            {
                bReturn = true;
                if (((6 * iPrimeCounter) - 1) != iStartingPoint && ((6 * iPrimeCounter) - 1) % 5 != 0 && (6 * iPrimeCounter) - 1 > iStartingPoint)
                {
                    iStartingPoint = ((6 * iPrimeCounter) - 1);
                }
                else
                {
                    if (((6 * iPrimeCounter) + 1) != iStartingPoint && ((6 * iPrimeCounter) + 1) % 5 != 0 && (6 * iPrimeCounter) + 1 > iStartingPoint)
                    {
                        iStartingPoint = ((6 * iPrimeCounter) + 1);
                    }
                    else
                    {
                        iPrimeCounter++;
                        GeneartNext();
                    }
                }
            }

        }
        /// <summary>
        /// Steps from 2 to 3 to 5 directly, setting k to 1 so that GeneartNext continues with 7,
        /// 11, 13.
        /// </summary>
        private void SetNextPrimeNumber()
        {
            if (iStartingPoint < 5)
            {
                if (iStartingPoint == 2)
                {
                    iStartingPoint = 3;
                }
                else if (iStartingPoint == 3)
                {
                    iStartingPoint = 5;
                    iPrimeCounter = 1;
                }
            }
            else
            {
                GeneartNext();
            }
        }

        public double[] GetCountingAnswer()
        {
            return iAnswer;
        }


        /// <summary>
        /// Builds the table: a header row spanning all columns, optional column headings, then the
        /// ladder rows and an optional answer row.
        /// </summary>
        private string GenerateMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string SMouseOver)
        {
            string sString = "";
            sString = sString + "<table class=\"SolutionTable\">";
            sString += "<tr>";
            sString = sString + "<th colspan=" + iMatrixOrderCol.ToString() + " class = \"TopHeader\"> " + sTopHeader + " </th>";
            sString += "</tr>";
            if (!bSkipSubHeading)
            {
                sString += "<tr>";
                sString = sString + "<td   class = \"SubHeader\"> " + sSubHeading + " </td>";
                for (int i = 0; i < iMatrixOrderCol - 1; i++)
                {
                    sString = sString + "<td   class = \"SubHeader\"> NUMBER  " + (i + 1).ToString() + " </td>";
                }
                sString += "</tr>";
            }

            // Row i shows divisor i in column 0 beside the values it is applied to: row 0 shows
            // the entered text, and row i the values logged after divisor i-1. The final row has
            // an empty divisor cell.
            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                sString += "<tr>";
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    if (j == 0)
                    {
                        if (i < iAnswerCounter)
                        {
                            string sUpdate = "";
                            foreach (var item in sLcmValues)
                            {
                                if (item.updated[i])
                                {
                                    sUpdate += "Y_";
                                }
                                else
                                {
                                    sUpdate += "N_";
                                }
                            }
                            // The divisor cell id packs the solution id, the row, a Y_ or N_ flag
                            // per number telling whether that number changed at this step, and the
                            // table's row and number counts, next to the onmouseover handler
                            // passed in.
                            string sId = "\"txtCvalue" +
                                iCurrentSolutionId.ToString() + "_" +
                                i.ToString()
                                + "_" + sUpdate +
                                iMatrixOrderRow.ToString() + "_" +
                                (iMatrixOrderCol - 1).ToString() + "\"";
                            sString = sString + "<td type = \"text\" id = " + sId + " class = \"AMatrixvalue\"  onmouseover =" + SMouseOver + ">" + iAnswer[i].ToString() + "</td>";
                        }
                        else
                        {
                            sString += "<td type = \"text\" id = Empty class = \"SolMatrixvalue\"></td>";
                        }
                    }
                    else
                    {
                        string sId = "\"txtCvalue" +
                               iCurrentSolutionId.ToString() + "_" +
                               i.ToString() + "_" +
                               (j - 1).ToString() + "\"";
                        if (i == 0)
                        {
                            sString = sString + "<td type = \"text\" id = " + sId + " class = \"AMatrixvalue\">" + sLCMStrings[j - 1] + "</td>";
                        }
                        else
                        {
                            if (sLcmValues[j - 1].updated[i - 1])
                            {
                                sString = sString + "<td type = \"text\" id = " + sId + " class = \"AMatrixvalue\">" + sLcmValues[j - 1].values[i - 1].ToString() + "</td>";
                            }
                            else
                            {
                                sString = sString + "<td type = \"text\" id = " + sId + " class = \"AMatrixvalue\">" + sLcmValues[j - 1].values[i - 1].ToString() + "</td>";
                            }
                        }

                    }
                }
                sString += "</tr>";
            }
            if (!bSkipSubHeading)
            {
                sString += "<tr>";
                sString = sString + "<td colspan=" + iMatrixOrderCol.ToString() + " class = \"SOLUTION\">";
                sString = sString + "Answer is : " + GETLCMAnswerSTRING();
                sString += "</td></tr>";
            }

            sString += "</table>";
            return sString;
        }
    }
}
