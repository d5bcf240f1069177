/*
 * Works a long division of an integer divisor into a decimal dividend one digit at a time, records
 * each written line of the working and renders it as an HTML table. GenerateMatrix builds the
 * digit string to divide, and CalculateDecimal writes it as the first line and runs SolveDivision.
 * For each digit, SolveDivision finds the quotient digit with FindDividend and appends lines
 * through GenerateString. Afterwards the quotient is scaled to place its decimal point and
 * Generate_Matrix draws the grid, or only the quotient is returned when testing. Quotient,
 * Remainder and the counters start from their defaults only on a new instance, and FinalSolution
 * reads them after GenerateMatrix.
 */
using MathAlgoLibrary;
using System;

namespace Elementary {
    public class Division_ {
        #region Constructor

        public Division_() {
        }

        #endregion Constructor

        #region Interface

        /// <summary>
        /// Bundles the quotient digits, recorded lines, remainder and scaled quotient, which are
        /// only filled in after GenerateMatrix.
        /// </summary>
        public cDivSolution FinalSolution() {
            return new cDivSolution(
                this.sQuotient,
                this.sLineInfos, this.Remainder, this.Quotient);
        }

        #endregion Interface

        #region MyVariable

        private string[] sQuotient;
        /// <summary>
        /// One entry per written line: Cellinfo holds one character per column, MinusSign marks a
        /// subtracted line, and MinusSignPos is the column just left of the line's first character.
        /// </summary>
        private FenvaLix.LineInfos_[] sLineInfos;
        private int iLineCounter;
        private int iValues;
        /// <summary>
        /// One more than the number of digits divided, so that column index equal to the digit
        /// count is valid.
        /// </summary>
        private int MaxColumns;
        /// <summary>
        /// Number of digits that come from the dividend itself; the division may stop on a zero
        /// remainder only from this digit index on.
        /// </summary>
        private int MinimumLoop;
        private string sFullNumber;
        private decimal dNumber;
        /// <summary>
        /// Number of zeros appended when dividing without a remainder, allowing up to four places
        /// beyond the dividend's own digits.
        /// </summary>
        private const int DecimalPlaces = 4;
        private double lDividend;
        private double Number;
        private double Remainder;
        private decimal Quotient;
        /// <summary>
        /// The quotient digit being searched for; reset to 0 after each digit.
        /// </summary>
        private int DivisorCounter;
        private int integerStringLength;
        private bool IsFound;
        /// <summary>
        /// Index of the last digit processed; afterwards it becomes the rendered column count.
        /// </summary>
        private int iMaxIteration;
        private int iDivisor;
        private bool iSFirstTime = true;
        private bool IsIntegerOnly = true;
        private string sIntValue = "";

        #endregion MyVariable

        #region Global Functions

        /// <summary>
        /// Without a remainder, the fraction digits are read from the text of the fraction after
        /// its "0." and four zeros are appended, so 12.5 becomes "1250000" with MinimumLoop 3.
        /// </summary>
        public string GenerateMatrix(string Divisor, string sDividened, bool WithRemainder, int TestYourself = 0, string QuestionID = "", bool IsTesting = false) {
            string DecimalValue = "";
            iDivisor = int.Parse(Divisor);
            this.dNumber = decimal.Parse(sDividened);
            if ((dNumber % 1) != 0) {
                IsIntegerOnly = false;
            }
            long vIntegerValue = Decimal.ToInt64(dNumber);
            int lenIntValue = vIntegerValue.ToString().Length;
            this.sIntValue = vIntegerValue.ToString();
            int DecimalValueLength = 0;
            if (!IsIntegerOnly) {
                int lenDecimalValue = (dNumber - vIntegerValue).ToString().Length;
            }

            // With WithRemainder, only the integer part is divided and any fraction is dropped.
            if (!IsIntegerOnly && !WithRemainder) {
                decimal parse3 = (dNumber - vIntegerValue);
                int loopDecimal = parse3.ToString().Length - 2;
                DecimalValue = parse3.ToString().Substring(2, loopDecimal);
                DecimalValueLength = DecimalValue.Length;
            }

            this.integerStringLength = this.sIntValue.Length;
            MinimumLoop = (integerStringLength) + DecimalValueLength;
            string sCustomValue = "";
            if (!WithRemainder) {
                for (int i = 0; i < DecimalPlaces; i++) {
                    sCustomValue += "0";
                }
            }
            this.sFullNumber = this.sIntValue + DecimalValue + sCustomValue;
            MaxColumns = this.sFullNumber.Length + 1;
            this.CalculateDecimal();

            // Counts the leading zero quotient digits, then divides the whole-number quotient by
            // 10^(its length + leading zeros - integer digit count). For 1 ÷ 4 the digits are
            // 0,2,5, Quotient is 25, and 10^(2+1-1) = 100 gives 0.25.
            int LeadingDot = 0;
            foreach (var item in this.sQuotient) {
                if (int.Parse(item) > 0)
                    break;
                LeadingDot++;
            }
            double vDotPosition = Math.Pow(10, this.Quotient.ToString().Length + LeadingDot - this.sIntValue.Length);
            this.Quotient = Quotient / decimal.Parse(vDotPosition.ToString());
            if (IsTesting)
                return Quotient.ToString();
            return Generate_Matrix(WithRemainder, TestYourself, QuestionID);
        }

        /// <summary>
        /// Writes the full digit string as the first line, with its last digit at column Length,
        /// before solving.
        /// </summary>
        private void CalculateDecimal() {
            int PlayerInformations = 0;

            PlayerInformations = this.sFullNumber.Length;

            GenerateString(PlayerInformations, this.sFullNumber);
            this.SolveDivision(this.sFullNumber);
        }

        /// <summary>
        /// Appends the current DivisorCounter as the next quotient digit.
        /// </summary>
        private void AddQuotient() {
            this.iValues++;
            Array.Resize<string>(ref this.sQuotient, iValues);
            this.sQuotient[iValues - 1] = this.DivisorCounter.ToString();
        }

        /// <summary>
        /// Appends a line whose Cellinfo has MaxColumns empty cells.
        /// </summary>
        private void AddLine() {
            this.iLineCounter++;
            Array.Resize<FenvaLix.LineInfos_>(ref this.sLineInfos, iLineCounter);
            this.sLineInfos[iLineCounter - 1].Cellinfo = new string[this.MaxColumns];
        }

        /// <summary>
        /// Writes the subtracted multiple and flags the line so the renderer underlines it and
        /// shows a minus sign.
        /// </summary>
        private void AddNumber(int EndPoint) {
            GenerateString(EndPoint, this.Number.ToString());
            sLineInfos[iLineCounter - 1].MinusSign = true;
        }

        /// <summary>
        /// Writes Value right-aligned so its last character lands at column EndPoint, and records
        /// the column left of its first character: "8" ending at 2 fills column 2 and sets
        /// MinusSignPos 1.
        /// </summary>
        private void GenerateString(int EndPoint, string Value) {
            this.AddLine();
            string a = Value.ToString();
            int Index = EndPoint;
            for (int i = a.Length - 1; i >= 0; i--) {
                string Value1 = a.Substring(i, 1);
                this.sLineInfos[iLineCounter - 1].Cellinfo[(Index)] = Value1;
                Index--;
            }
            this.sLineInfos[iLineCounter - 1].MinusSignPos = Index;
        }

        private void AddRemainder(int EndPoint) {
            GenerateString(EndPoint, this.Remainder.ToString());
        }

        private void AddDividened(int EndPoint) {
            GenerateString(EndPoint, this.lDividend.ToString());
        }

        /// <summary>
        /// Brings each digit down by appending it to the remainder's text, so remainder 2 and digit
        /// 0 give 20. A nonzero quotient digit writes the partial dividend line and then the
        /// subtracted multiple, both ending under the current digit; the first time, the dividend
        /// line is skipped because the first line already shows it. Zero digits only add a quotient
        /// digit. The last remainder goes under the last digit, and iMaxIteration gains 2 for the
        /// divisor and sign columns. For 9 ÷ 4 this gives the line "8", remainder 1 and quotient 2.
        /// </summary>
        private void SolveDivision(string svalue) {
            for (int i = 0; i < svalue.Length; i++) {
                this.iMaxIteration = i;
                this.lDividend = double.Parse(this.Remainder.ToString() +
                    svalue.Substring(i, 1));
                this.FindDividend(this.lDividend);
                this.Remainder = this.lDividend - this.Number;
                this.Quotient = (this.Quotient * 10) + this.DivisorCounter;
                if (this.DivisorCounter > 0) {
                    if (this.iSFirstTime) {
                        this.AddNumber(i + 1);
                        this.iSFirstTime = false;
                    } else {
                        this.AddDividened(i + 1);
                        this.AddNumber(i + 1);
                    }
                }
                this.AddQuotient();
                this.IsFound = false; this.DivisorCounter = 0;
                if ((i >= this.MinimumLoop) && this.Remainder == 0) {
                    break;
                }
            }
            this.AddRemainder(this.iMaxIteration + 1);
            this.iMaxIteration = this.iMaxIteration + 2;
        }

        /// <summary>
        /// Counts DivisorCounter up until divisor × counter reaches or passes Dividened, stepping
        /// back one if it passed, which leaves the largest multiple not above it in Number. For 9
        /// with divisor 4 it tries 4, 8 and 12, then settles on 2 and 8. The recursive call runs
        /// the same loop, and once IsFound is set every level stops. A divisor of 0 or less throws
        /// while the multiple is still below Dividened.
        /// </summary>
        private void FindDividend(double Dividened) {
            while (!this.IsFound) {
                this.DivisorCounter++;
                this.Number = this.iDivisor * this.DivisorCounter;
                if (this.Number < Dividened) {
                    if (this.iDivisor <= 0)
                        throw new ArgumentOutOfRangeException("Divisor");
                    this.FindDividend(Dividened);
                } else if (this.Number > Dividened) {
                    this.DivisorCounter = this.DivisorCounter - 1;
                    this.Number = this.iDivisor * this.DivisorCounter;
                    this.IsFound = true;
                } else if (this.Number == Dividened) {
                    this.IsFound = true;
                }
            }
        }

        #endregion Global Functions

        #region Generate_Matrix

        /// <summary>
        /// Row 0 holds the quotient and each later row one recorded line. Column 0 shows the
        /// divisor in row 1, column 1 holds minus-sign cells, and from column 2 on each cell shows
        /// Cellinfo[MyColumn - 1] or quotient digit MyColumn - 2. A nonzero TestYourself turns the
        /// quotient and every line except the dividend into inputs with txtSol_ IDs, and drops the
        /// heading and solution text.
        /// </summary>
        private string Generate_Matrix(bool WithRemainder, int TestYourself = 0, string QuestionID = "") {
            if (QuestionID != "")
                QuestionID += "_";

            string Style = "DivAnswerText";
            bool IsNotZerostart = true;

            string Element = "";
            if (TestYourself == 0)
                Element = @"<h1 class=""AMatrixvalueNoWrap"">Division </h1>";

            Element += "<table class=\"AMatrixvalueNoWrap\">";

            Element += "<tr>";
            bool FromIntegerpart = false;
            int iLastvalue = 0;
            for (int MyRow = 0; MyRow < this.iLineCounter + 1; MyRow++) {
                Element += "<tr>";
                for (int MyColumn = 0; MyColumn < this.iMaxIteration + 1; MyColumn++) {
                    if (MyColumn > 1 && MyRow == 0) {
                        if (TestYourself == 0) {
                            string ID = @"""txtIDvalue_" + MyRow.ToString() + @"""";
                            // The first quotient digit past the integer digits is written with a
                            // "." before it.
                            if ((MyColumn - 2) >= this.sIntValue.Length) {
                                if (!FromIntegerpart) {
                                    FromIntegerpart = true;
                                    Element += "<td id = " + ID + " class = \"quotientInteger\">." + this.sQuotient[MyColumn - 2] + "</td>";
                                } else {
                                    Element += "<td id = " + ID + " class = \"quotientInteger\">" + this.sQuotient[MyColumn - 2] + "</td>";
                                }
                            } else {
                                Element += "<td id = " + ID + " class = \"quotientDecimal\">" + this.sQuotient[MyColumn - 2] + "</td>";
                            }
                        } else {
                            string ID = @"""txtSol_" + QuestionID + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                            Element += "<td><input size =\"1\" +type = \"text\" id = " + ID + " class = \"DivAnswerTextQ\"></td>";
                        }
                    } else if (MyRow > 0 && MyColumn > 1) {
                        string ID = @"""txtEmpty" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                        // On subtracted lines, the minus sign is drawn in the empty cell just left
                        // of the number.
                        if (sLineInfos[MyRow - 1].MinusSign) {
                            if (TestYourself == 0) {
                                if (sLineInfos[MyRow - 1].MinusSignPos == MyColumn - 1) {
                                    Element += "<td class = \"AMatrixvalueUnderLine\"><b style = \"color:brown ;\" >-</b>" + sLineInfos[MyRow - 1].Cellinfo[MyColumn - 1] + "</td>";
                                } else {
                                    Element += "<td size = \"1\" +  class = \"AMatrixvalueUnderLine\">" + sLineInfos[MyRow - 1].Cellinfo[MyColumn - 1] + "</td>";
                                }
                            } else {
                                string IDA = @"""txtSol_" + QuestionID + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                                Element += "<td><input  size =\"1\" +type = \"text\" id = " + IDA + " class = \"DivAnswerTextMinusRow\"></td>";
                            }
                        } else {
                            if (TestYourself == 0 || MyRow == 1) {
                                // On other lines, the first cell past the integer digits gets a
                                // "." before it, once per table.
                                if (integerStringLength == (MyColumn - 2) && IsNotZerostart) {
                                    IsNotZerostart = false;
                                    Element += "<td class = \"AMatrixvalueWrapDD\">." + sLineInfos[MyRow - 1].Cellinfo[MyColumn - 1] + "</td>";
                                } else {
                                    Element += "<td class = \"AMatrixvalueWrapDD\">" + sLineInfos[MyRow - 1].Cellinfo[MyColumn - 1] + "</td>";
                                }
                            } else {
                                string IDA = @"""txtSol_" + QuestionID + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                                Element += "<td><input size =\"1\" +type = \"text\" id = " + IDA + " class = " + Style + "></td>";
                            }
                        }
                    } else if (MyRow > 0 && MyColumn == 0) {
                        string ID = @"""txtEmpty" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                        if (MyRow == 1) {
                            string temp = "<td class = \"DivisionLeft\">" + iDivisor.ToString() + "</td>";
                            Element += temp;
                        } else {
                            string temp = "<td class = \"DivisionElse\"></td>";
                            Element += temp;
                        }
                    } else {
                        string ID = @"""txtEmpty" + MyRow.ToString() + "_" + MyColumn.ToString() + @"""";
                        string temp = "";
                        // Column 1 shows "-" only when the line's digits begin at column 1.
                        if (MyRow > 1 && sLineInfos[MyRow - 1].MinusSignPos == 0 && sLineInfos[MyRow - 1].MinusSign) {
                            temp = "-";
                        }
                        Element += "<pre><td class = \"MinusSign\">" + temp + "</td></pre>";
                    }
                }
                iLastvalue++;
                Element += "</tr>";
            }

            Element += "</table >";
            // The remainder is reported only when dividing with a remainder.
            if (TestYourself == 0) {
                if (WithRemainder) {
                    Element += @"<h1 class=""FinalSolution"">Solution is: Quotient " + this.Quotient.ToString() + " and Remainder is  " + this.Remainder.ToString() + "</h1>";
                } else {
                    Element += @"<h1 class=""FinalSolution"">Solution is: " + this.Quotient.ToString() + "</h1>";
                }
            }
            return Element;
        }

        #endregion Generate_Matrix
    }
}
