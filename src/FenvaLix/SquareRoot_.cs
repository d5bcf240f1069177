/*
 * Computes the square root of a decimal string by the pen-and-paper, pair-by-pair method and
 * renders each step as an HTML table. GenerateMatrix pads the integer and fractional digits to
 * even lengths and appends five zero pairs for extra decimal places. It then hands the digit
 * string to CalculateSquareRoot, which lays out the number row and runs SolveSquareRoot.
 * SolveSquareRoot walks the pairs, asks FindDividend for each next root digit and records the
 * working rows through GenerateString into sLineInfos, while the root digits collect in sQuotient
 * and Quotient. GenerateMatrix then places the decimal point in Quotient and either returns it
 * (testing) or renders the rows with Generate_Matrix. The working fields are never reset, so each
 * instance serves one call.
 */
using System;
using System.Linq;

namespace FenvaLix
{
    public class SquareRoot_
    {

        /// <summary>
        /// under score represent not dot net convension 
        /// but is as per java script convenstion as this
        /// module is for web
        /// </summary>
        private string[] sQuotient;
        /// <summary>
        /// One row per displayed line of the working. Each row holds MaxColumns cells: cell 0 is
        /// the left-hand label, and cells 1 onward hold one digit pair per column.
        /// </summary>
        private LineInfos_ [] sLineInfos;
        private int iLineCounter;
        /// <summary>
        /// Count of root digits produced so far, which is also the length of sQuotient.
        /// </summary>
        private int iSquareRootValues;
        private int MaxColumns;
        /// <summary>
        /// Digit count of the padded integer and fractional input. Once SolveSquareRoot has
        /// consumed that many digits, a zero remainder ends the loop early.
        /// </summary>
        private int MinimumLoop;
        private string sFullNumber;
        /// <summary>
        /// True until the first pair is solved, so the first root digit goes onto the number row
        /// instead of a new dividend row.
        /// </summary>
        bool iSFirstTime = true;
        private decimal dSquareRootNumber;
        bool IsIntegerOnly = true;
        string sSquareRootIntValue = "";
        /// <summary>
        /// Number of zero pairs appended to the input, so up to five further root digits follow the
        /// input's own digits.
        /// </summary>
        private const int DecimalPlaces = 5;

        public String GenerateMatrix(string dNumber , bool IsTesting = false)
        {
            string RemainingDecimalValueSring = "";
            dSquareRootNumber = decimal.Parse(dNumber);


            if (dSquareRootNumber % 1 != 0)
            {
                IsIntegerOnly = false;
            }

            // ToInt64 truncates toward zero, so the integer part of 6.25 is 6.
            long lValue = decimal.ToInt64(dSquareRootNumber);

            // Pairs are counted outward from the decimal point, so an odd-length integer part gets
            // a leading zero: 6 becomes "06" and 123 becomes "0123".
            if (lValue.ToString().Length % 2 != 0)
            {
                sSquareRootIntValue = "0" + lValue.ToString();
            }
            else
            {
                sSquareRootIntValue = lValue.ToString();
            }



            if (!IsIntegerOnly)
            {
                decimal diffrence = dSquareRootNumber - lValue;
                // For 6.25 the difference prints as "0.25". Subtracting 2 for the leading "0."
                // leaves 2 fractional digits.
                int StartPostion = diffrence.ToString().Length - 2;

                // An odd count of fractional digits is padded on the right, so 0.5 gives "50"
                // rather than "5" and the pairs stay aligned.
                if (StartPostion % 2 != 0)
                {
                    RemainingDecimalValueSring = diffrence.ToString().Substring(2, StartPostion) + "0";
                }
                else
                {
                    RemainingDecimalValueSring = diffrence.ToString().Substring(2, StartPostion);
                }
            }

            int iZeroCount = 0;

            integerStringLength = sSquareRootIntValue.Length;
            if (!IsIntegerOnly)
            {
                iZeroCount = RemainingDecimalValueSring.Length;
            }

            // For 6.25 this is 2 + 2 = 4.
            MinimumLoop = integerStringLength + iZeroCount;
            string sExt = "";

            for (int iZero = 0; iZero < DecimalPlaces; iZero++)
            {
                sExt += "00";
            }

            // For 6.25 the digit string is "0625" followed by ten zeros, 14 characters in all.
            sFullNumber = sSquareRootIntValue + RemainingDecimalValueSring + sExt;

            // One column per pair, plus column 0 for the left-hand labels; 14 characters give 8
            // columns.
            MaxColumns = (sFullNumber.Length) / 2 + 1;
            CalculateSquareRoot();

            // Quotient holds the root digits as one integer. Dividing it by 10 to the power of
            // (digits produced minus integer pairs) restores the decimal point: for 6.25, two
            // digits and one integer pair give 25 / 10 = 2.5.
            double i = Math.Pow(10, iSquareRootValues - sSquareRootIntValue.Length / 2);
            Quotient = Quotient / decimal.Parse(i.ToString());                     

            if (IsTesting)
            {
                // Testing returns the value with at most four decimal places and builds no HTML.
                return Quotient.ToString("0.####");
            }

            return Generate_Matrix();
        }

        private void CalculateSquareRoot()
        {
            //first createrow for main array

            int iMaxGroup = sFullNumber.Length / 2;
            // The number row must exist before solving, because SolveSquareRoot writes the first
            // root digit into its column 0.
            GenerateString(iMaxGroup, sFullNumber);

            SolveSquareRoot(sFullNumber);
        }

        /// <summary>
        /// Called once per processed pair, so sQuotient ends with one root digit per pair.
        /// </summary>
        private void AddQuotient()
        {
            iSquareRootValues++;
            Array.Resize(ref sQuotient, iSquareRootValues);
            sQuotient[iSquareRootValues - 1] = DivisorCounter.ToString();
        }

        /// <summary>
        /// Grows sLineInfos by one row with a fresh cell array. Every row writer goes through here
        /// and then addresses the new row as iLineCounter - 1.
        /// </summary>
        private void AddLine()
        {
            iLineCounter++;
            Array.Resize(ref sLineInfos, iLineCounter);
            sLineInfos[iLineCounter - 1].Cellinfo = new string[MaxColumns];
        }

        /// <summary>
        /// Writes the subtracted product right-aligned at column EndPoint and marks the row as a
        /// subtraction row, so it is rendered underlined with a minus sign.
        /// </summary>
        private void AddNumber(int EndPoint)
        {
            GenerateString(EndPoint, Number.ToString());
            sLineInfos[iLineCounter - 1].MinusSign = true;
        }

        /// <summary>
        /// Splits Value into digit pairs from the right and places them in the newest row, with the
        /// last pair in column EndPoint and earlier pairs to its left. An odd-length value is
        /// padded with a zero for splitting, but its leftmost cell keeps only the real digit: "225"
        /// at column 2 puts "25" in column 2 and "2" in column 1.
        /// </summary>
        private void GenerateString(int EndPoint, string Value)
        {
            AddLine();

            string sDividendSTr = Value.ToString();


            int iIndex = EndPoint;
            var bIsGroup = false;

            if ((sDividendSTr.Length % 2) == 0)
            {
                bIsGroup = true;
            }

            if ((sDividendSTr.Length % 2) != 0)
            {
                sDividendSTr = "0" + sDividendSTr;
            }


            var iMaxLoop = sDividendSTr.Length / 2;

            for (int iGruop = iMaxLoop - 1; iGruop >= 0; iGruop--)
            {
                string one;

                if (bIsGroup == false && iGruop == 0)
                {
                    one = sDividendSTr.Substring(1, 1);
                }
                else
                {
                    one = sDividendSTr.Substring(iGruop * 2, 2);
                }

                sLineInfos[iLineCounter - 1].Cellinfo[iIndex] = one;
                iIndex--;
            }

            // MinusSignPos is the column left of the leftmost cell for an even-length value, or
            // the leftmost cell itself when it holds a single digit. "225" at column 2 gives 1;
            // "16" at column 1 gives 0.
            if (bIsGroup)
            {
                sLineInfos[iLineCounter - 1].MinusSignPos = iIndex;
            }
            else
            {
                sLineInfos[iLineCounter - 1].MinusSignPos = iIndex + 1;
            }            
        }

        private void AddRemainder(int EndPoint)
        {
            GenerateString(EndPoint, Remainder.ToString());
        }

        private void AddDividened(int EndPoint)
        {
            GenerateString(EndPoint, lDividend.ToString());
            // Column 0 shows the trial divisor Divisor * 10 + digit, which matches the product on
            // the following row.
            sLineInfos[iLineCounter - 1].Cellinfo[0] = (Divisor * 10 + DivisorCounter).ToString();
        }

        double lDividend;
        /// <summary>
        /// Holds twice the root found so far, so (Divisor * 10 + d) * d is the usual trial product
        /// (20p + d) * d. Number is the product for the chosen digit, and Remainder is what is left
        /// after subtracting it.
        /// </summary>
        double Divisor;
        double Number;
        double Remainder;
        decimal Quotient;
        int DivisorCounter;
        int integerStringLength;
        bool IsFound = false;
        int iMaxIteration;
        /// <summary>
        /// Trace for "0625" plus zeros. Pair "06" gives dividend 6, digit 2, product 4, remainder 2
        /// and Divisor 4. Pair "25" gives dividend 225, digit 5, product 45 * 5 = 225, remainder 0
        /// and Divisor 50, and the loop stops.
        /// </summary>
        private void SolveSquareRoot(string svalue)
        {
            for (int i = 0; i < svalue.Length; i += 2)
            {
                iMaxIteration = i;
                // Joining the texts equals Remainder * 100 + pair: remainder 2 and pair "25" give
                // 225.
                lDividend = double.Parse(Remainder.ToString() + svalue.Substring(i, 2));

                FindDividend(lDividend);

                Remainder = lDividend - Number;

                Quotient = (Quotient * 10) + DivisorCounter;

                if (iSFirstTime)
                {
                    sLineInfos[iLineCounter - 1].Cellinfo[0] = DivisorCounter.ToString();
                    AddNumber(((i / 2) + 1));
                    iSFirstTime = false;
                }
                else
                {
                    // A zero digit means a zero product, so no dividend or product rows are added
                    // for that pair.
                    if (DivisorCounter > 0)
                    {
                        AddDividened((i / 2) + 1);
                        AddNumber((i / 2) + 1);

                    }
                }

                // Keeps Divisor at twice the root: 2p becomes 20p + 2d = 2(10p + d).
                Divisor = (Divisor * 10 + DivisorCounter * 2);
                AddQuotient();
                // These must be cleared here, or FindDividend would return at once with the
                // previous digit for the next pair.
                IsFound = false;
                DivisorCounter = 0;

                // Stops only after all of the input's own pairs are used and the remainder is
                // zero. Otherwise it runs on through the appended zero pairs.
                if (i >= (MinimumLoop - 2))
                {
                    if (Remainder == 0)
                    {
                        break;
                    }
                }
            }

            // The final remainder goes under the last processed column. iMaxIteration then becomes
            // the count of processed pairs, which Generate_Matrix uses for its column count.
            AddRemainder(((iMaxIteration) / 2 + 1));
            iMaxIteration = (iMaxIteration + 2) / 2;
        }

        /// <summary>
        /// Finds the largest digit d with (Divisor * 10 + d) * d not above the dividend. Each
        /// nested call raises DivisorCounter by one, and the count steps back by one when the
        /// product overshoots. The shared IsFound flag then ends every enclosing loop. For a
        /// dividend of 0 the first try overshoots, and d falls back to 0.
        /// </summary>
        private void FindDividend(double Dividened)
        {
            while (IsFound == false)
            {
                DivisorCounter++;
                Number = (Divisor * 10 + DivisorCounter) * DivisorCounter;

                if (Number < Dividened)
                {
                    FindDividend(Dividened);
                }
                else if (Number > Dividened)
                {
                    DivisorCounter--;
                    Number = (Divisor * 10 + DivisorCounter) * DivisorCounter;
                    IsFound = true;
                    break;
                }
                else if (Number == Dividened)
                {
                    IsFound = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Generate HTML file for javascript to read from C#
        /// </summary>
        /// <returns></returns>
        private string Generate_Matrix()
        {
            // Row 0 shows the root digits and row r from 1 shows sLineInfos[r - 1]. Column 0 shows
            // cell 0, column 1 is a minus-sign cell, and column c from 2 shows cell c - 1.
            string sHTML = "";
            sHTML = "<h1 class=\"AMatrixvalueNoWrap\">Square Root Number</h1>";
            sHTML += "<table class=\"AMatrixvalueNoWrap\">";
            sHTML += "<tr>";
            bool bFirstTime = false;
            int iTotalValues = 0;

            for (int iRow = 0; iRow < iLineCounter + 1; iRow++)
            {
                sHTML += "<tr>";

                for (int iCol = 0; iCol < iMaxIteration + 2; iCol++)
                {
                    if ((iCol > 1) && (iRow == 0))
                    {
                        string id = "\"txtIDvalue_" + iRow + "\"";


                        // Digits past the integer pair count are fractional, and the first of them
                        // is prefixed with a decimal point.
                        if ((iCol - 2 >= sSquareRootIntValue.Length / 2))
                        {
                            if (!bFirstTime)
                            {
                                bFirstTime = true;
                                sHTML += "<td id = " + id + " class = \"quotientInteger\"/>." + sQuotient[iCol - 2] + "</td>";
                            }
                            else
                            {
                                sHTML += "<td id = " + id + " class = \"quotientInteger\"/>" + sQuotient[iCol - 2] + "</td>";
                            }
                        }
                        else
                        {
                            sHTML += "<td id = " + id + " class = \"quotientDecimal\"/>" + sQuotient[iCol - 2] + "</td>";
                        }
                    }
                    else if ((iRow > 0) && (iCol > 1))
                    {
                        string id = "\"txtEmpty" + iRow + "_" + iCol + "\"";
                        if (sLineInfos[iRow - 1].MinusSign)
                        {
                            // Subtraction rows are underlined, and the cell at MinusSignPos + 1
                            // shows a minus before its value.
                            if (sLineInfos[iRow - 1].MinusSignPos == iCol - 1)
                            {
                                sHTML += "<td class = \"AMatrixvalueUnderLine\"><b style = \"color:brown ;\" >-</b>" + sLineInfos[iRow - 1].Cellinfo[(iCol - 1)] + "</td>";
                            }
                            else
                            {
                                sHTML += "<td class = \"AMatrixvalueUnderLine\">" + sLineInfos[iRow - 1].Cellinfo[(iCol - 1)] + "</td>";
                            }

                        }
                        else
                        {
                            sHTML += "<td class = \"AMatrixvalueNoWrap\">" + sLineInfos[iRow - 1].Cellinfo[(iCol - 1)] + "</td>";
                        }

                    }
                    else if ((iRow > 0) && (iCol == 0))
                    {
                        string id = "\"txtEmpty" + iRow + "_" + iCol + "\"";

                        string fff = "<td class = \"SquareRootLeft\">" + sLineInfos[iRow - 1].Cellinfo[iCol] + "</td>";
                        sHTML += fff;

                    }
                    else
                    {
                        string id = "\"txtEmpty" + iRow + "_" + iCol + "\"";
                        string MinusSign = "";

                        if (iRow > 1)
                        {
                            // A minus position of 0 is drawn in the column-1 cell, since no digit
                            // cell lies left of cell 1.
                            if (sLineInfos[iRow - 1].MinusSignPos == 0)
                            {
                                if (sLineInfos[iRow - 1].MinusSign)
                                {
                                    MinusSign = "-";
                                }
                            }
                        }
                        
                        sHTML += "<pre><td class = \"MinusSign\">" + MinusSign + "</td></pre>";
                    }
                }

                iTotalValues++;
                sHTML += "</tr>";
            }
            sHTML += "</table >";

            sHTML +=  "<h1 class=\"FinalSolution\">Square Root of  Number " + dSquareRootNumber.ToString() + "  is : "+ Quotient.ToString() +"</h1>";

            return sHTML;
        }
    }
}
