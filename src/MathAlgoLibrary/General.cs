/*
 * Collects shared helpers for the math worksheet code: array and number checks, thin wrappers that
 * run the solver classes and parse or pass on their text answers, builders for algebraic term
 * strings, and an HTML accumulator that queues coloured strings and flushes them as table, row or
 * heading markup. CdecimalToFraction converts a decimal to a reduced and a mixed fraction through
 * static fields that its HTML explanation later reads. Its Generate_Matrix fills a per-question
 * answer store that each conversion appends to, then renders an input worksheet from it.
 * sEnglishRules loads positional token rules from a comma-separated file and finds the first rule
 * matching a token list. Much of the state here is static, so every caller shares it and
 * fill-then-flush sequences must not interleave.
 */
using FenvaLix;
using System;
using System.Web.UI.WebControls;
namespace MathAlgoLibrary
{
        /// <summary>
        /// One integer per question kind; nothing here sets them, so a new instance holds zero in
        /// each.
        /// </summary>
        public class CQuestionCounts_
        {
            public int Addition;
            public int Subtraction;
            public int Multiplication;
            public int Division;
            public int MissingNumber;
            public int Random_Number_To_Words;
            public int Smallest_Largest_Number;
            public int RandomTable;
            public int LCM_OF_NUMBER;
            public int HCF_OF_NUMBER;
            public int Largest_Smallest_Fraction_Number;
            public int Solve_Fraction;
            public int Decimal_to_Fraction_Mixed_Fraction_Number;
            public int Equation_one_Varaiable;
            public int Square_Root;
        }
        public class cSessionInfo
        {
            public bool IsTestingMode;
        }
        public static class  CMaths
        {
            /// <summary>
            /// Linear scan that stops at the first element for which item.Equals(Value) is true; an
            /// empty array gives false. Equals is called on the element, so for reference types
            /// every element must be non-null.
            /// </summary>
            public static bool ValueExistInArray<T>(T[] ArrayValue, T Value)
            {
                foreach (var item in ArrayValue)
                {
                    if (item.Equals(Value))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Tests whether the square root has no fractional part: 49 gives 7 and 7 % 1 == 0, so
            /// true; 50 gives about 7.07, so false. A negative input gives a NaN root, NaN % 1 is
            /// NaN, and the comparison is false.
            /// </summary>
            public static bool CheckPerfactSquare(double number)
            {
                double root = Math.Sqrt(number);
                return (root % 1 == 0);
            }
            /// <summary>
            /// Compares trimmed, upper-cased text, so " abc" matches "ABC". Only the first Length
            /// entries are checked, so Length must not exceed the array length, and each of those
            /// entries must be non-null.
            /// </summary>
            public static bool ValueExistInArray(string[] ArrayValue, string Value, int Length)
            {
                bool IsExist = false;
                for (int i = 0; i < Length; i++)
                    if (ArrayValue[i].ToUpper().Trim() == Value.ToUpper().Trim())
                    {
                        IsExist = true;
                        break;
                    }
                return IsExist;
            }
            public static int MyQuestionCounts = 10;
            public static bool bQuestionCountsFileRead_ = false;
            public static void WriteXML()
            {
                return;
            }

            public static void WriteQuestionCountXML()
            {
            }
            public static void ReadQuestionCountXML()
            {
                return;
            }
            /// <summary>
            /// Counts the digits after '.' in the default ToString() form: 3.125 splits into "3"
            /// and "125", giving 3. A whole number yields one part and so 0. Text printed with
            /// another separator or in exponent form also yields one part and therefore 0.
            /// </summary>
            public static int FindDecimalPlaces(double Value)
            {
                string[] Parts = Value.ToString().Split(new Char[] { '.' });
                if (Parts.Length != 2)
                {
                    return 0;
                }
                return Parts[1].Length;
            }
            /// <summary>
            /// The string goes to cHCF.FindHCF as is, in the comma-joined form that
            /// ConvertDecimalToFraction builds, such as "175,100". The text answer is parsed with
            /// double.Parse, so a non-numeric answer throws FormatException.
            /// </summary>
            public static double GetHCFValue(string sHCFstring)
            {
                cHCF m_HCF = new cHCF();
                return double.Parse(m_HCF.FindHCF(sHCFstring, true, true));
            }
            /// <summary>
            /// Same pattern as GetHCFValue, but through cLCM.FindLCM; the text result must parse as
            /// a double.
            /// </summary>
            public static double GetLCMValue(string sLCMstring)
            {
                cLCM m_LCM = new cLCM();
                return double.Parse(m_LCM.FindLCM(sLCMstring, 0, true, false));
            }
            /// <summary>
            /// Returns the markup produced by Elementary.Division_.GenerateMatrix for this divisor
            /// and dividend. bWithRemainder is passed through unchanged.
            /// </summary>
            public static string GetDivisionValue(string sDivisor, string sDividened, bool bWithRemainder)
            {
                Elementary.Division_ m_Division = new Elementary.Division_();
                return m_Division.GenerateMatrix(sDivisor, sDividened, bWithRemainder, 0, "", true);
            }
            public static string GetSquareRootBySubtraction(int Snumber)
            {
                SqaureRootThroughSubtraction m_SquareRoot = new SqaureRootThroughSubtraction();
                return m_SquareRoot.GenerateSolution(Snumber, true);
            }
            public static string GetSquareRootValue(string Snumber)
            {
                SquareRoot_ m_SquareRoot = new SquareRoot_();
                return m_SquareRoot.GenerateMatrix(Snumber, true);
            }
            /// <summary>
            /// Both calls use static members of cSolveFractions, so the answer read by
            /// sFinalSolution comes from the Solver call made just before it. Another solve running
            /// in between would change what is returned.
            /// </summary>
            public static string GetFractionFinalAnswer(string sExpression)
            {
                cSolveFractions.Solver(sExpression, true);
                return cSolveFractions.sFinalSolution();
            }
            /// <summary>
            /// CFindLargestFraction has to run on the instance before FinalSolution can return its
            /// result.
            /// </summary>
            public static string GetLargestAndSmallestFraction(string Snumber)
            {
                cLargestFraction m_LargestFraction = new cLargestFraction();
                m_LargestFraction.CFindLargestFraction(Snumber, false);
                return m_LargestFraction.FinalSolution();
            }
            /// <summary>
            /// cTestYourSelf.bForTesting is set only for the duration of the postfix solve and
            /// cleared before the result is parsed. A non-numeric result then makes double.Parse
            /// throw.
            /// </summary>
            public static double SolveExpression(string Expression, string Argument)
            {
                cTestYourSelf.bForTesting = true;
                cSolvePostFix m_PostFix = new cSolvePostFix();
                string sResult = m_PostFix.SolvePostFixS(Expression, Argument, 1);
                cTestYourSelf.bForTesting = false;
                return double.Parse(sResult);
            }
        }
      
        /// <summary>
        /// Extension helpers that build algebra text such as "3x^2+5", leaving out unit
        /// coefficients and redundant signs.
        /// </summary>
        public static class cExpressionUpdater
        {
            /// <summary>
            /// A coefficient of exactly 1 becomes empty so that "1x" prints as "x". Any other
            /// value, including -1, uses its ToString form, for example 2.5 gives "2.5".
            /// </summary>
            public static string GetCofficient(this double dValue)
            {
                if (dValue == 1)
                {
                    return "";
                }
                return dValue.ToString();
            }

            /// <summary>
            /// An empty second term becomes "1". A '+' is inserted only when One is non-empty and
            /// two does not already start with '-'. Examples: ("3x","5") gives "3x+5", ("3x","-5")
            /// gives "3x-5", ("","5") gives "5", and ("3x","") gives "3x+1".
            /// </summary>
            public static string JoinTwoString(this string One, string two)
            {
                two = (two == "") ? "1" : two;
                string oper = "+";
                if (One == "")
                {
                    oper = "";
                }
                return One + ((two.StartsWith("-")) ? two : (oper + two)); ;
            }
            /// <summary>
            /// Same joining rules as JoinTwoString, but the result is parenthesised and an empty
            /// One becomes "1" with no sign after it. So ("","x") gives "(1x)" and ("2","-x") gives
            /// "(2-x)".
            /// </summary>
            public static string JoinTwoStringWithBracket(this string One, string two)
            {
                two = (two == "") ? "1" : two;
                string oper = "+";
                if (One == "")
                {
                    oper = "";
                    One = "1";
                }
                return "(" + One + ((two.StartsWith("-")) ? two : (oper + two)) + ")";
            }
            /// <summary>
            /// Plain concatenation; the product is shown only by placing the terms side by side, so
            /// "3" and "x" give "3x".
            /// </summary>
            public static string JoinTwoStringWithMultiply(this string One, string two)
            {
                return One + (two);
            }

            /// <summary>
            /// Power 0 yields an empty string because the variable drops out. Power 1 yields the
            /// bare letter, and any other power uses caret notation: ('x',3) gives "x^3" and
            /// ('x',-2) gives "x^-2".
            /// </summary>
            public static string sGenerateVarString(char Ch, int Power)
            {
                if (Power == 0) return "";
                return Ch.ToString() + ((Power == 1) ? "" : ("^" + Power.ToString()));
            }
            /// <summary>
            /// An empty variable part makes a constant term, so the number is returned alone. For
            /// "x^2", a coefficient of 1 gives "x^2", -1 gives "-x^2" and 4 gives "4x^2". A
            /// coefficient of 0 is not special-cased and gives "0x^2".
            /// </summary>
            public static string sJoinCoefficient(string sVarExpress, double Coefficient)
            {
                if (sVarExpress == "")
                {
                    return Coefficient.ToString();
                }

                if (Coefficient == 1) return sVarExpress;
                if (Coefficient ==-1) return "-" + sVarExpress;
                else return Coefficient.ToString() + sVarExpress;
            }
        }
        public static class cHtmlStyle
        {
            /// <summary>
            /// Stacks the numerator above the denominator as a two-row, one-column table; both
            /// values are inserted into the markup exactly as given.
            /// </summary>
            public static string Division(string MyNumerator, string MyDenominator)
            {
                return "<table>" +
                          "<tr><td>" + MyNumerator + "</td></tr>" +
                          "<tr><td>" + MyDenominator + "</td></tr>" +
                        "</table>";
            }
        }
        /// <summary>
        /// Queues strings with a colour and optional mouse handlers, then turns the whole queue
        /// into HTML in one flush call. Every flush method empties the queue afterwards.
        /// </summary>
        public static class cAddString
        {
            /// <summary>
            /// AddString indexes this array by the integer value of an EColorName, so positions
            /// here must stay in step with that enum's values.
            /// </summary>
            public static string[] sColorType = {
                //0
                "orange",
                //1
                "deeppink",
                //2
                "yellow",
                //3
                "red",
                //4
                "chocolate",
                //5
                "cornflowerblue",
                //6
                "white",
                //7
                "chartreuse",
                //8
                "Aqua",
                //9
                "indianred",
                //10
                "darkslategrey"
            };
            public static string TableName = "AnswerTable";
            /// <summary>
            /// One queued piece: its text, the colour name looked up at queue time, and optional
            /// handler text. An empty handler string means the entry has no handlers in the flush
            /// methods that check for this.
            /// </summary>
            struct stringInfo
            {
                public string MyStrings;
                public string MyFontColor;
                public string MouseOver;
                public string MouseOut;
            }
            static int iMyStringCount = 0;
            /// <summary>
            /// Null until the first AddString; a flush called before then fails in its foreach.
            /// After any flush it is an empty array rather than null.
            /// </summary>
            static stringInfo[] sstringInfo;

            /// <summary>
            /// An empty ClassName gives a bare "&lt;table&gt;". Any other value, including the
            /// default, gives a table with the SolutionTable class. The flush methods in this class
            /// pass "".
            /// </summary>
            public static string AddStartingTable(string ClassName = "SolutionTable")
            {
                string sTable = "";
                if(ClassName=="")
                {
                    sTable += "<table>";
                }
                else
                {
                    sTable += "<table class=\"SolutionTable\">";
                }
                return sTable;
            }
            public static string AddEndingTable()
            {
                return "</table>";
            }
            /// <summary>
            /// Each call grows the array by one with Array.Resize, which copies the existing
            /// entries, and fills the new last slot. The colour is turned into its name right away,
            /// so a value outside sColorType's range throws here.
            /// </summary>
            public static void AddString(string sValue, EColorName ColorHexa = EColorName.EOrange_, string MouseOver = "", string MouseOut = "")
            {
                iMyStringCount++;
                Array.Resize(ref sstringInfo, iMyStringCount);
                sstringInfo[iMyStringCount - 1].MyStrings = sValue;
                sstringInfo[iMyStringCount - 1].MyFontColor = sColorType[(int)ColorHexa];
                sstringInfo[iMyStringCount - 1].MouseOver = MouseOver;
                sstringInfo[iMyStringCount - 1].MouseOut = MouseOut;
            }

            /// <summary>
            /// Only zeroes the counter and leaves the array as it is. A flush called right after
            /// this still emits the old entries. The next AddString instead resizes the array to
            /// one slot and overwrites it, which drops the rest.
            /// </summary>
            public static void ResetString()
            {
                iMyStringCount = 0;
            }

            public static string[] sRemoveSpecialWord = { "<sub>", "</sub>", "<sup>", "</sup>" };

            /// <summary>
            /// Gives the visible length of text that may contain sub- or superscript tags:
            /// "3&lt;sup&gt;1&lt;/sup&gt;/&lt;sub&gt;4&lt;/sub&gt;" becomes "31/4", so the result
            /// is 4. Null or empty input gives 0, and other tags are counted as text.
            /// </summary>
            public static int RemoveSpecialWord(string svalue)
            {
                if (svalue == "" || svalue == null) return 0;
                foreach (string sw in sRemoveSpecialWord)
                {
                    svalue = svalue.Replace(sw, "");
                }
                return svalue.Length;
            }
            /// <summary>
            /// Puts every queued string, each coloured by CommonClass.UpdateFontColor, into a
            /// single cell spanning iMatrixOrder columns. That cell sits in one row of a bare
            /// table. Header is written unquoted as the class of both the row and the cell.
            /// </summary>
            public static string AddStringToFinalStringOneLine(int iMatrixOrder = 1, string Header = "OneLiner")
            {
                string sReturn = "";
                sReturn = AddStartingTable("");
                sReturn +="<tr class=" + Header + ">";
                int iSetCount = iMatrixOrder;
                sReturn +="<td    colspan=" + iSetCount.ToString() + " class=" + Header + ">";

                foreach (var v in sstringInfo)
                {
                    sReturn += CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor);
                }
                sReturn += "</td>";
                sReturn += "</tr>";
                sReturn += AddEndingTable();
                // Each flush empties the queue this way, so strings from one answer never carry
                // over into the next.
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);
                return sReturn;
            }
            /// <summary>
            /// Handlers come from the two parallel arrays by queue position rather than from each
            /// entry's own fields. Both arrays need at least as many items as there are queued
            /// strings. The result is a row without a table wrapper, so the caller has to supply
            /// the table around it.
            /// </summary>
            public static string AddStringToFinalStringWithMouseOver(int iMatrixOrder, string[] mouseOver, string[] mouseOut)
            {
                string sReturn = "";
                sReturn += "<tr class=\"OneLiner\">";
                int iSetCount = iMatrixOrder;
                sReturn += "<td colspan=" + iSetCount.ToString() + ">";
                int iIndex = 0;
                foreach (var v in sstringInfo)
                {
                    sReturn += "<h3 onmouseover =" + mouseOver[iIndex] + " onmouseout =" + mouseOut[iIndex] + ">"
                        + CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor) + " </h3>";
                    ++iIndex;
                }
                sReturn += "</td>";
                sReturn += "</tr>";
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);
                return sReturn;
            }

            /// <summary>
            /// One row and one cell with each string in its own h3. Handlers are written only when
            /// an entry has both of them set. No table wrapper is added, and Header sets only the
            /// row's class.
            /// </summary>
            public static string AddStringToFinalString(int iMatrixOrder = 1, string Header = "OneLiner")
            {
                string sReturn = "";
                sReturn +="<tr class=" + Header + ">";
                int iSetCount = iMatrixOrder;
                sReturn += "<td colspan=" + iSetCount.ToString() + ">";
                foreach (var v in sstringInfo)
                {
                    if (v.MouseOver == "" || v.MouseOut == "")
                    {
                        sReturn += "<h3>" + CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor) + " </h3>";
                    }
                    else
                    {
                        sReturn += "<h3  onmouseover =" + v.MouseOver + " onmouseout =" + v.MouseOut + ">" + CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor) + " </h3>";
                    }
                }
                sReturn += "</td>";
                sReturn += "</tr>";
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);

                return sReturn;
            }
            /// <summary>
            /// Each queued string gets its own row and cell inside a bare table, with Header used
            /// as the class of both. Handlers go on the cell when both are present.
            /// </summary>
            public static string AddStringToFinal(string Header = "AnswerTable")
            {
                string sReturn = "";
                sReturn = AddStartingTable("");
                foreach (var v in sstringInfo)
                {
                    sReturn +="<tr class=" + Header + ">";
                    if (v.MouseOver == "" || v.MouseOut == "")
                    {
                        sReturn +="<td  class=" + Header + ">";
                    }
                    else
                    {
                        sReturn +="<td  class=" + Header + " onmouseover = " + v.MouseOver + " onmouseout = " + v.MouseOut + ">";
                    }
                    sReturn += CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor);
                    sReturn += "</td>";
                    sReturn += "</tr>";

                }
                    sReturn += AddEndingTable();
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);

                return sReturn;
            }
            /// <summary>
            /// Emits only h3 elements, with no row or table. The handler attributes are always
            /// written, even when the entry's handler strings are empty.
            /// </summary>
            public static string AddStringToFinalStringArray(int iMatrixOrder, string Header = "OneLiner")
            {
                int iSetCount = iMatrixOrder;
                string sReturn = "";
                foreach (var v in sstringInfo)
                {
                    sReturn += "<h3 colspan=" + iSetCount.ToString() + " class=" + Header + " onmouseover = " + v.MouseOver + " onmouseout = " + v.MouseOut + ">";
                    sReturn += CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor);
                    sReturn += "</h3>";
                }
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);
                return sReturn;
            }
            /// <summary>
            /// Each string gets its own row and a cell spanning iMatrixOrder columns, but no table
            /// tags are added, so the caller opens and closes the table.
            /// </summary>
            public static string AddStringToFinalStringNoheading(int iMatrixOrder = 1, string Header = "OneLiner")
            {
                int iSetCount = iMatrixOrder;
                string sReturn = "";
                foreach (var v in sstringInfo)
                {
                    sReturn +="<tr class=" + Header + ">";
                    if (v.MouseOver == "" || v.MouseOut == "")
                    {
                        sReturn +="<td colspan=" + iSetCount.ToString() + " class=" + Header + ">";
                    }
                    else
                    {
                        sReturn +="<td colspan=" + iSetCount.ToString() + " class=" + Header + " onmouseover = " + v.MouseOver + " onmouseout = " + v.MouseOut + ">";
                    }
                    sReturn += CommonClass.UpdateFontColor(v.MyStrings, v.MyFontColor);
                    sReturn += "</td>";
                    sReturn += "</tr>";
                }
                iMyStringCount = 0;
                Array.Resize(ref sstringInfo, iMyStringCount);
                return sReturn;
            }
        }
        public static class cGenerateTestFile
        {
            private static int MinRange = -500;
            private static int MaxRange = 500;
        }
        /// <summary>
        /// Statements holds the comma-separated fields of the first line of a CSV read through the
        /// Scripting runtime's FileSystemObject. Each ReadFile call replaces the array, and later
        /// lines are not read.
        /// </summary>
        public static class cSolveStatement
        {
              public static string[] Statements;
            public static void ReadFile()
            {
                Scripting.FileSystemObject FSO;
                FSO = new Scripting.FileSystemObject();
                Scripting.TextStream QuestionFile;
                string StatementLine;
                string[] Line;
                 
                QuestionFile = FSO.OpenTextFile("G:\\TestStatment.csv", Scripting.IOMode.ForReading, false, Scripting.Tristate.TristateFalse);
                StatementLine= QuestionFile.ReadLine();
                Line = StatementLine.Split(new Char[] { ',' });
                Statements = Line;
            }

        }
        /// <summary>
        /// Random.Next excludes its upper bound, so each generated number is the ratio of two
        /// integers from 2 to 99, rounded to iDecimalPlace places.
        /// </summary>
        public static class CdecimalToFraction
        {
            private static int MinRange = 2;
            private static int MaxRange = 100;

            /// <summary>
            /// Clears every per-conversion field first, so a whole-number input cannot show
            /// fraction values left over from an earlier conversion.
            /// </summary>
            private static void Reset()
            {
                sDecimalToFraction = "";
                RemainderLength = 0;
                Denominator = 0;
                Numerator = 0;
                DenominatorGCF = 0;
                NumeratorGCF = 0;
                dHcF = 0;
                Qotient = 0;
                iRemainder = 0;
                sFraction = "";
                sMixFraction = "";
            }
            /// <summary>
            /// The fields below are written by ConvertDecimalToFraction and read by
            /// FinalSolutionHtml and TestGeneratorFile. Each reader therefore sees the most recent
            /// conversion.
            /// </summary>
            private static string sDecimalToFraction;
            private static int RemainderLength = 0;
            private static double Denominator = 0;
            private static double Numerator = 0;
            private static double DenominatorGCF = 0;
            private static double NumeratorGCF = 0;
            private static double dHcF = 0;
            private static long Qotient = 0;
            private static long iRemainder = 0;
            private static string sFraction = "";
            private static string sMixFraction = "";

            /// <summary>
            /// Writes a header plus 40000 random conversions, one per CSV line, and returns a short
            /// HTML confirmation. Whole-number ratios such as 4/2 are written with the zeros that
            /// Reset leaves behind.
            /// </summary>
            public static string TestGeneratorFile()
            {
                Scripting.FileSystemObject FSO;
                FSO = new Scripting.FileSystemObject();
                Scripting.TextStream QuestionFile;

                Random MyNoGenerator = new Random();
                string MyFilePath = @"G:\LannorelCode\CSVS\";
                QuestionFile = FSO.OpenTextFile(MyFilePath + "DecimalToFraction2.csv", Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);

                QuestionFile.WriteLine("DecimalNum , NumeratorGCF , DenominatorGCF , Qotient , iRemainder");

                for (int i = 0; i < 40000; i++)
                {
                    double Number = 0;
                    Number = MyNoGenerator.Next(MinRange, MaxRange);
                    Number /= MyNoGenerator.Next(MinRange, MaxRange);
                    Number = Math.Round(Number, iDecimalPlace);
                    // Called with FullSolution false; it appends into sTestSolution only while a
                    // worksheet is being built.
                    ConvertDecimalToFraction(Number,false,false);
                    QuestionFile.WriteLine(Number.ToString() + "," + NumeratorGCF.ToString() + "," + DenominatorGCF.ToString() + "," +
                        Qotient.ToString() + "," + iRemainder.ToString());
                }
                QuestionFile.Close();
                return "<h1 id = Writing Done class = \"AnswerCell\"/> Writing Done</h1>" +
                    "<h1 id = Writing Done class = \"AnswerCell\"/>" + MyFilePath + ("DecimalToFraction2.csv") + "</h1>";

            }
            /// <summary>
            /// Each stored row is followed by ':' before CommonClass.RemoveLastChar runs on the
            /// joined text. A row reads decimal, numerator, denominator, quotient, remainder, for
            /// example "1.75,7,4,1,3".
            /// </summary>
            public static string GetAnswers()
            {
                string sAnswers = "";
                foreach (var v in sTestSolution)
                {
                     sAnswers += v+":";
                }
                CommonClass.RemoveLastChar(ref sAnswers);
                return sAnswers;
            }
            
            /// <summary>
            /// Builds the step-by-step explanation from the last conversion's fields. For 1.75 it
            /// reads 2 decimal places, 175/100, the HCF, (175÷HCF)/(100÷HCF), the reduced fraction
            /// and the mixed form. It is only meaningful after converting a number that has a
            /// fractional part.
            /// </summary>
            public static string FinalSolutionHtml()
            {
                sDecimalToFraction = "<h2>" + "Multiply to remove " + RemainderLength.ToString() + " decimal places. "+
                        "Here, you multiply top and bottom by 10^" + RemainderLength.ToString() + " =" + Denominator.ToString() + "</h2>";
                sDecimalToFraction += CommonClass.UpdateFontColor("<h1>=>" + Numerator.ToString() + "/" + Denominator.ToString() + "</h1>");
                sDecimalToFraction += "<h2>"+"Find the Highest Common Factor(HCF) of " + " " + Numerator.ToString()
                    + " and " + Denominator.ToString() + ", if it exists, and reduce the fraction by dividing both numerator and " +
                    "denominator by HCF =" + dHcF.ToString() + "</h2>";

                sDecimalToFraction += CommonClass.UpdateFontColor("<h1>=>(" + Numerator.ToString() +
                    "" + "÷" + dHcF.ToString() + ")" + " / (" + Denominator.ToString() + "÷" + dHcF.ToString() + ")</h1>");

                sDecimalToFraction += "<h1>" + "Fraction =" + CommonClass.UpdateFontColor(NumeratorGCF.ToString() + " / " + DenominatorGCF.ToString() + "</h1>");
                sDecimalToFraction += "<h1>" + "Mixed Fraction =" + CommonClass.UpdateFontColor(sMixFraction.ToString() + "</h1>");
                return sDecimalToFraction;
            }
            /// <summary>
            /// Counts the digits after the point by comparing string lengths. For 1.75, "1.75" has
            /// length 4 and its floor "1" has length 1, so RemainderLength is 4-1-1 = 2 and
            /// Denominator is 100. Removing the point gives Numerator 175. If FindHCF("175,100")
            /// returns 25, the reduced fraction is 7/4, and DivRem(7,4) gives 1 remainder 3. For
            /// 0.25 the numerator text is "025", which parses to 25 and reduces to 1/4. Because the
            /// quotient there is 0, the mixed form stays "1/4".
            /// </summary>
            public static string ConvertDecimalToFraction(double Number,bool FullSolution=false,bool ForStudentExam=false)
            {
                Reset();

                // The sign is saved and the work is done on the absolute value. Only the mixed
                // form gets the '-' back, so NumeratorGCF and sFraction stay positive.
                int NumberPlus = Math.Sign(Number);
                Number = Math.Abs(Number);
                int IndexArray = (Number.ToString()).Length;
                double flValueofNumber = Math.Floor(Number);
                int Index1vt = flValueofNumber.ToString().Length;
                if (IndexArray != Index1vt)
                {
                    RemainderLength = (IndexArray - 1) - Index1vt;
                    Denominator = Math.Pow(10, RemainderLength);
                    Numerator = double.Parse(Number.ToString().Remove(Index1vt, 1));

                    cHCF m_HCF = new cHCF();

                    dHcF = double.Parse(m_HCF.FindHCF(Numerator.ToString() + "," + Denominator.ToString(), true, true));
                    NumeratorGCF = Numerator / dHcF;
                    DenominatorGCF = Denominator / dHcF;
                    Qotient = 0;
                    iRemainder = 0;
                    // long.Parse needs the reduced values to print as integers, which holds only
                    // when dHcF divides both numbers exactly.
                    Qotient = Math.DivRem(long.Parse(NumeratorGCF.ToString()), long.Parse(DenominatorGCF.ToString()), out iRemainder);

                    sFraction = NumeratorGCF.ToString() + "/" + DenominatorGCF.ToString();
                    sMixFraction = NumeratorGCF.ToString() + "/" + DenominatorGCF.ToString();
                    if (Qotient > 0)
                    {
                        sMixFraction = (Qotient.ToString() == "0") ? "" :
                            Qotient.ToString() + "<sup>" + iRemainder.ToString() +
                            "</sup>" + "/" + "<sub>" + DenominatorGCF.ToString() + "</sub>";
                    }
                }
                else
                {
                    // Equal lengths mean the number has no fractional part. The full solution is
                    // suppressed, and clearing IsFound makes Generate_Matrix draw this question
                    // again.
                    FullSolution = false;
                    IsFound = false;
                   sMixFraction = "<h1>" + " Fraction =" + CommonClass.UpdateFontColor(Number.ToString() +"</h1>");
                }
                if (NumberPlus == -1)
                {
                    sMixFraction = "-" + sMixFraction;
                }
                if (FullSolution)
                {
                  return  FinalSolutionHtml();
                }
                else
                {
                    // Appends to the row started by Generate_Matrix, so each row reads decimal,
                    // numerator, denominator, quotient, remainder; this runs even when the number
                    // is whole, leaving the zeros from Reset. Outside Generate_Matrix there is no row
                    // to append to, and the answer is only returned.
                    if (iQuestionCounter < iTotalQuestion)
                        sTestSolution[iQuestionCounter] += NumeratorGCF.ToString() + "," + DenominatorGCF.ToString() + "," +
                                    Qotient.ToString() + "," + iRemainder.ToString();
                }
                return sMixFraction;
            }
            private static int iDecimalPlace = 2;
            /// <summary>
            /// Static fields initialise in the order they appear, so iQuestionCounter and
            /// sTestSolution must stay below this field. Placed above it, they would read 0.
            /// </summary>
            private static int iTotalQuestion = 11;
            // Starts past the last row, so conversions made outside Generate_Matrix append to no row.
            private static int iQuestionCounter = iTotalQuestion;
            private static string[] sTestSolution = new string[iTotalQuestion];
            /// <summary>
            /// Written by ConvertDecimalToFraction and read by Generate_Matrix to decide whether
            /// the question just drawn is kept.
            /// </summary>
            private static bool IsFound = true;
            /// <summary>
            /// Draws iTotalQuestion random decimals and stores each answer row, then renders one
            /// table row per question with fraction and mixed-fraction input boxes. Row 0, or every
            /// row when ForTesting is set, is pre-filled with its answers.
            /// </summary>
            public static string Generate_Matrix(bool ForTesting = false)
            {
                Random MyNoGenerator = new Random();
                iQuestionCounter = 0;
                while (iQuestionCounter < iTotalQuestion)
                {
                    IsFound = true;
                    double Number = 0;
                    Number = MyNoGenerator.Next(MinRange, MaxRange);
                    Number /= MyNoGenerator.Next(MinRange, MaxRange);

                    Number = Math.Round(Number, iDecimalPlace);

                    // The first question is always 1.75, so the pre-filled example row never
                    // depends on the random draw.
                    if (iQuestionCounter == 0)
                    {
                        Number = 1.75;
                    }

                    // The row starts as "decimal," and the conversion appends the four answer
                    // fields to it. A rejected whole number is overwritten on the next pass
                    // because the counter has not moved.
                    sTestSolution[iQuestionCounter]= Number.ToString()+",";
                    ConvertDecimalToFraction(Number);
                    if(IsFound)
                    {
                        iQuestionCounter++;
                    }

                }
                string MyTable = "";
                MyTable = "<table class=\"SolutionTable\">";
                MyTable += "<tr>";
                MyTable += "<th class = \"TopHeader\">S No A</th>";
                MyTable += "<th  +  class = \"TopHeader\">Decimal</th>";
                MyTable += "<th  +  class = \"TopHeader\"> Fraction</th>";
                MyTable += "<th  +  class = \"TopHeader\">Mixed Fraction</th>";
                MyTable += "</tr>";
                string sSetCountValue = "";
                for (int Index = 0; Index < iTotalQuestion; Index++)
                {
                    string[] MyArray;
                    
                    // The non-short-circuit '|' on two bools gives the same result as '||'.
                    if (Index==0 | ForTesting) {
                        MyArray = sTestSolution[Index].Split(new Char[] { ',' });
                    }
                    else{
                        // Only the decimal is kept; the four answer slots are empty strings, so
                        // the input boxes render blank.
                        MyArray = new string[] { sTestSolution[Index].Split(new Char[] { ',' })[0], "", "", "", "" };
                    }

                    MyTable += "<tr>";
                    // Columns are, in order: serial number, decimal, a numerator and denominator
                    // pair, a mixed-fraction triple, and a hidden FullSolution div whose click
                    // passes the decimal cell's id to GenerateMatrix.
                    for (int j = 0; j < 5; j++)
                    {
                        if (j == 0)
                        {
                            string IDname1 = "\"" + "txtIDvalue_" + Index.ToString() + "\"";
                            MyTable += "<td id = " + IDname1 + " class = \"txtIDvalue\"/>" + (Index + 1).ToString() + "</td>";
                        }
                        else if (j == 1)
                        {
                            string IDname1 = "\"" + "txtFractionValue_" + Index.ToString() + "\"";
                            MyTable += "<td id = " + IDname1 + "class = \"MatrixSmall\">" + MyArray[0] + "</td>";
                        }
                        else if (j == 2)
                        {
                            MyTable += ("<td>");
                            MyTable += ("<table class=\"SolutionTable\">");
                            MyTable += ("<tr><td>");
                            sSetCountValue = "value =\"" + MyArray[1] + "\"";
                            string IDname = "\"" + "FractionInputNum_" + Index.ToString() + "\"";
                            MyTable += "<input type = \"text\" id = " + IDname + " class = \"FractionInputNum\"" + sSetCountValue + "/>";
                            MyTable += ("</td></tr>");
                            MyTable += ("<tr><td>");
                            sSetCountValue = "value =\"" + MyArray[2] + "\"";
                            IDname = "\"" + "FractionInputdeno_" + Index.ToString() + "\"";
                            MyTable += "<input type = \"text\" id = " + IDname + " class = \"FractionInputdeno\"" + sSetCountValue + "/>";
                            MyTable += ("</td></tr>");
                            MyTable += ("</td>");
                            MyTable += ("</table >");
                            MyTable += "</td>";
                        }
                        else if (j == 3)
                        {
                            MyTable += ("<td>");
                            MyTable += ("<table class=\"SolutionTable\">");
                            MyTable += ("<tr>");
                            MyTable += ("<td rowspan=" + 2.ToString() + ">");
                            sSetCountValue = "value =\"" + MyArray[3] + "\"";
                            string IDname = "\"" + "MixedFractionInput_" + Index.ToString() + "\"";
                            MyTable += "<input type = \"text\" id = " + IDname + " class = \"MixedFractionInput\"" + sSetCountValue + "/>";
                            MyTable += ("</td><td>");
                            sSetCountValue = "value =\"" + MyArray[4] + "\"";
                             IDname = "\"" + "MixedFractionInputNum_" + Index.ToString() + "\"";
                            MyTable += "<input type = \"text\" id = " + IDname + " class = \"MixedFractionInputNum \"" + sSetCountValue + "/>";
                            MyTable += ("</td></tr>");
                            MyTable += ("<tr><td>");
                            // The mixed denominator reuses the reduced denominator, since both
                            // forms share it: 7/4 becomes 1 and 3/4. For 0.25 the boxes show 0, 1
                            // and 4, because DivRem(1,4) gives quotient 0 and remainder 1.
                            sSetCountValue = "value =\"" + MyArray[2] + "\"";
                             IDname = "\"" + "MixedFractionInputdeno_" + Index.ToString() + "\"";
                            MyTable += "<input type = \"text\" id = " + IDname + " class = \"MixedFractionInputdeno\"" + sSetCountValue + "/>";
                            MyTable += ("</td></tr>");
                            MyTable += ("</td>");
                            MyTable += ("</table >");
                            MyTable += "</td>";
                        }
                        else if (j == 4)
                        {
                            string onclickHtml = "GenerateMatrix(" + "\"txtFractionValue_" + Index.ToString() + "\"" + ")";
                            string IDname = "FullSolution_" + Index.ToString();
                            MyTable += ("<td ><div id = " + IDname + " hidden = hidden" + " onclick = " + onclickHtml + " class = \"FractionTestSolution\">" + "FullSolution" + "</div></td>");
                        }
                    }
                    // Each question row is followed by a hidden placeholder row, with id
                    // SolutionDiv_ plus the index, spanning all five columns.
                    string refIDHtml = "\"" + "SolutionDiv_" + Index.ToString() + "\"";
                    MyTable += "<tr><td colspan =5><div id = " + refIDHtml + "  hidden=hidden=/></td>";
                }
                MyTable += "</table >";
                return MyTable;
            }
        }


        /// <summary>
        /// One rule from the rules file: a declared count and its values, a type string, a declared
        /// condition count, and the ordered condition tokens that are matched against a statement.
        /// </summary>
        public class cEnglishRules
        {
            public Int16 NumberofValues;
            public string LineorPontType;
            public Int16 ConditionCount;
            public System.Collections.Generic.List<Int16> Values = new System.Collections.Generic.List<Int16>();
            public System.Collections.Generic.List<string> Conditions = new System.Collections.Generic.List<string>();
        }


        public static class sEnglishRules
        {
            /// <summary>
            /// Null until ReadEnglishRules runs, so GetConditionIndex must not be called before
            /// that.
            /// </summary>
            public static System.Collections.Generic.List<cEnglishRules> englishRules;
            /// <summary>
            /// Holds the largest ConditionCount read so far. ReadEnglishRules never lowers it, so
            /// it keeps its value across repeated reads.
            /// </summary>
            public static int MaxCondition = 0;
            /// <summary>
            /// Returns the first rule, in file order, whose conditions match the statement tokens
            /// starting at StartID. "#" and "*" each match any one token, and other tokens must be
            /// equal including case. Conditions that run past the end of the statement fail, a rule
            /// with no conditions matches at once, and null means no rule matched. Example:
            /// conditions what,#,of match tokens what,is,of at StartID 0.
            /// </summary>
            public static cEnglishRules GetConditionIndex(System.Collections.Generic.List<string> Statement, int StartID)
            {
                foreach (cEnglishRules rule in englishRules)
                {
                    bool IsFound = true;
                    for (int i = 0; i < rule.Conditions.Count; i++)
                    {
                        if (StartID + i < Statement.Count)
                        {
                            if (rule.Conditions[i] == Statement[StartID + i] || rule.Conditions[i] == "#" || rule.Conditions[i] == "*")
                            {
                                IsFound = true;
                            }
                            else
                            {
                                IsFound = false;
                                break;
                            }
                        }
                        else
                        {
                            IsFound = false;
                            break;
                        }
                    }
                    if (IsFound)
                    {
                        return rule;
                    }
                }
                return null;
            }
            /// <summary>
            /// Replaces the rule list on each call; a missing file leaves it empty rather than
            /// null. A data line such as "2,Line,3:5,3,what,#,of" gives values 3 and 5, type Line
            /// and conditions what, # and of. A line with fewer values or fields than its counts
            /// declare, or a count that is not a number, throws.
            /// </summary>
            public static void ReadEnglishRules(string FileName)
            {
                englishRules = new System.Collections.Generic.List<cEnglishRules>();
                Scripting.FileSystemObject FSO;
                FSO = new Scripting.FileSystemObject();
                if (FSO.FileExists(FileName))
                {
                    Scripting.TextStream objFile = FSO.OpenTextFile(FileName, Scripting.IOMode.ForReading, false, Scripting.Tristate.TristateFalse);
                    // The first line is read and discarded as a header.
                    objFile.ReadLine().Split(new Char[] { ',' });
                    while (objFile.AtEndOfStream != true)
                    {
                        string[] Line = objFile.ReadLine().Split(new Char[] { ',' });

                        cEnglishRules New = new cEnglishRules();
                        New.NumberofValues = Int16.Parse(Line[0]);
                        New.LineorPontType = Line[1];
                        string[] sValues = Line[2].Split(new Char[] { ':' });
                        for (int i = 0; i < New.NumberofValues; i++)
                        {
                            New.Values.Add(Int16.Parse(sValues[i]));
                        }
                        New.ConditionCount = Int16.Parse(Line[3]);
                        MaxCondition = Math.Max(MaxCondition,New.ConditionCount);
                        for (int i = 0; i < New.ConditionCount; i++)
                        {
                            New.Conditions.Add(Line[4 + i]);
                        }
                        englishRules.Add(New);
                    }
                    objFile.Close();
                }
            }

        }
}
