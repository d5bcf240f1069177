/*
 * Builds step-by-step answer text, mostly HTML, for the formula tables held in
 * CommonClass.sTableInfo. GetSubmitAnswerA and GetCIValue split '_'-separated input, pick a table
 * row by its known/unknown pattern, and build an "id=value,..." argument list for CalculateAnswer.
 * CalculateAnswer evaluates the row's formulas, conditions, update equations, named functions and
 * step scripts, and returns text together with a numeric result. GetCIValue chains rows:
 * CalculateAnswer writes each solved value back through ref arrays so that rows checked later in
 * the same pass can use it. The arithmetic-progression and quadratic helpers only format text, and
 * WriteTestFile writes a CSV of generated input lines.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls.WebParts;
using System.Linq;
using System.Linq.Expressions;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteCommon.MatriX;
using MathAlgoLibrary;
namespace FenvaLix
{
    public class CAutoFileGeneration
    {

        /// <summary>
        /// Ordered find/replace pairs that UpdateVariable applies to text shown by the F, U and S
        /// steps.
        /// </summary>
        public List<cReplaceFormulaVariable> ReplaceVariables = new List<cReplaceFormulaVariable>();
        /// <summary>
        /// Random.Next(min, max) returns min when both bounds are equal, so with 200 and 200 every
        /// number WriteTestFile writes is 200.
        /// </summary>
        private int iMinRange = 200;
        private int iMaxRange = 200;
        /// <summary>
        /// Argument list "a=..,d=.." that FirstTermAndCommonDifferenceAndNumberExistInseries sets
        /// and then passes to SolvePostFix; each call overwrites it.
        /// </summary>
        private string sAandD = "";
        /// <summary>
        /// Starts false as a field default; while false, the U and S steps on a row's last step may
        /// set dfinalSolution.
        /// </summary>
        private bool OneTime;
        /// <summary>
        /// Writes 20000 CSV lines through the COM Scripting.FileSystemObject into a fixed folder,
        /// then returns HTML that names that folder.
        /// </summary>
        public string WriteTestFile()
        {

            Random X = new Random();
            Scripting.FileSystemObject FileSystemObject;
            FileSystemObject = new Scripting.FileSystemObject();
            string FolderLocation = @"G:\DevCode\CSVS\";
            // ForWriting with create=true starts a new file or overwrites the old one;
            // TristateFalse selects ASCII text.
            Scripting.TextStream FileToWrite = FileSystemObject.OpenTextFile(FolderLocation + "TwoPointFormEquation2" + ".csv", Scripting.IOMode.ForWriting, true, Scripting.Tristate.TristateFalse);
            for (int i = 0; i < 20000; i++)
            {
                string Result = "";
                string Result2 = "";
                // Each line carries the same eight numbers twice: joined by '_' in Result and by
                // ',' in Result2.
                for (int j = 0; j < 8; j++)
                {
                    int RandomNum = X.Next(iMinRange, iMaxRange);
                    Result = Result + RandomNum.ToString() + "_";
                    Result2 = Result2 + RandomNum.ToString() + ",";

                }
                // A line comes out as
                // "200_200_200_200_200_200_200_200_6,200,200,200,200,200,200,200,200," with a
                // trailing comma, because Result2 keeps its last separator.
                Result = Result + "6";
                Result = Result + "," + Result2;
                FileToWrite.WriteLine(Result);
            }
            FileToWrite.Close();
            return "<h1 id = Writing Done class = \"AnswerCell\"/> Writing Done</h1>" + "<h1 id = Writing Done class = \"AnswerCell\"/>" + FolderLocation + "</h1>"; ;

        }

        /// <summary>
        /// These three Initalize methods trim the file names and hand everything else unchanged to
        /// the CommonClass method of the same purpose.
        /// </summary>
        public string InitalizeConic(string FileNameA, string FileNameB, string sHeader, string SMouseOver, int iFileType)
        {
            return CommonClass.InitalizeConicPage(FileNameA.Trim(), FileNameB.Trim(), sHeader, SMouseOver, iFileType);
        }
        public string Initalize(string DataFolder, string FileName, string sHeader, string SMouseOver, int iFileType)
        {

            return CommonClass.Initalize(DataFolder, FileName.Trim(), sHeader, SMouseOver, iFileType);



        }
        public string InitalizeAP_GPPage(string FileName, string sHeader, string SMouseOver, int iFileType)
        {

            return CommonClass.InitalizeAP_GPPage(FileName.Trim(), sHeader, SMouseOver, iFileType);
        }
        /// <summary>
        /// True when every position marked "1" in Spattern2 is also "1" in Spattern, so Spattern
        /// must be at least as long as Spattern2. For example, input "1_1_0" matches row "1_0_0"
        /// but not "0_0_1".
        /// </summary>
        bool MatchPatterns(string[] Spattern, string[] Spattern2)
        {

            bool bFind = true;

            for (int i = 0; i < Spattern2.Length; i++)
            {
                if (Spattern2[i] == "1" && Spattern[i] != "1")
                {
                    bFind = false;
                    break;
                }

            }
            return bFind;

        }
        /// <summary>
        /// Solves whatever a chain of pattern rows can reach, starting from the values the user
        /// gave. When Pos is not -1, that row's pattern length and PatternId replace the length
        /// taken from the input and the PatternId argument. The input must not have more '_' fields
        /// than iLength, or the indexing below overruns the arrays.
        /// </summary>
        public string GetCIValue(string sValue, int PatternId = 0, int Pos = -1, List<string> ReplaceVar = null, bool IsTesting = false)
        {

            string[] StringValues = sValue.Split('_');
            int iLength = StringValues.Length;
            if (Pos != -1)
            {
                iLength = CommonClass.sTableInfo[Pos].sPattren.Split('_').Length;
                PatternId = CommonClass.sTableInfo[Pos].iPatternID;
            }
            double[] Values = new double[iLength];
            bool[] iDigit = new bool[iLength];

            string[] IndividualPattern = new string[iLength];
            bool[] TableArgument = new bool[iLength];
            string[] sTableArgument = new string[iLength];
            // Unknown positions start as "0"; any positions beyond the supplied fields stay
            // unknown.
            for (int i = 0; i < iLength; i++)
            {
                IndividualPattern[i] = "0";
                sTableArgument[i] = "";
            }
            int iC = 0;

            // A field that contains a comma is a whole table argument, such as a series, and
            // counts as known. Other fields are known only if they parse as a double. For example,
            // "3__5" gives the pattern 1,0,1.
            foreach (string SV in StringValues)
            {
                double V;
                bool b = false;
                if (SV.Contains(","))
                {
                    TableArgument[iC] = true;
                    sTableArgument[iC] = SV;
                    b = true;
                }
                else
                {

                    // On a failed parse, TryParse sets V to 0, so unknown slots hold 0 until they
                    // are solved.
                    b = double.TryParse(SV, out V);
                    Values[iC] = V;



                }

                // IndividualPattern and iDigit both track knowns. iDigit is set when a target is
                // chosen, while IndividualPattern is set only after it is solved.
                IndividualPattern[iC] = b ? "1" : "0";

                iDigit[iC] = b ? true : false;

                iC = iC + 1;

            }

            string sResult = "";

            bool Find = false;
            bool bDetermineArgument = false;

            // Find is set true at the top and is never cleared, so the body makes a single pass
            // over the table rows.
            while (!Find)
            {
                Find = true;

                for (int ij = 0; ij < CommonClass.sTableInfo.Length; ij++)
                {
                    bool bOnlyOnce = false;
                    // Only rows of the same pattern family that list target positions are used.
                    // iFindingPatternValue holds 1-based input positions.
                    if (CommonClass.sTableInfo[ij].iFindingPatternValue.Length != 0 && CommonClass.sTableInfo[ij].iPatternID == PatternId)
                    {
                        for (int i = 0; i < CommonClass.sTableInfo[ij].iFindingPatternValue.Length; i++)
                        {
                            // A target is attempted only if it is still unknown and every input
                            // the row requires is already known.
                            if (iDigit[CommonClass.sTableInfo[ij].iFindingPatternValue[i] - 1] == false)
                            {
                                string[] sJ = CommonClass.sTableInfo[ij].sPattren.Split('_');
                                if (MatchPatterns(IndividualPattern, sJ) == true)
                                {
                                    bDetermineArgument = true;
                                    Find = true;
                                    if (CommonClass.sTableInfo[ij].OnlyOnces == true)
                                    {
                                        bOnlyOnce = true;

                                    }

                                    // The target is marked before calculation, so a later row in
                                    // the same pass will not try to solve it again.
                                    iDigit[CommonClass.sTableInfo[ij].iFindingPatternValue[i] - 1] = true;

                                    string Arguments = "";
                                    // Each position the row requires, or that the user has already
                                    // given, is passed as sTextID=value. Table arguments are
                                    // passed as their raw comma text.
                                    for (int k = 0; k < Values.Length; k++)
                                    {
                                        if (k < sJ.Length)
                                        {
                                            if (sJ[k] == "1" || IndividualPattern[k] == "1")
                                            {
                                                if (TableArgument[k] == true)
                                                {

                                                    Arguments = Arguments + CommonClass.sTableInfo[ij].sInputTextInfo[k].sTextID + "=" + sTableArgument[k] + ",";
                                                }
                                                else
                                                {

                                                    Arguments = Arguments + CommonClass.sTableInfo[ij].sInputTextInfo[k].sTextID + "=" + Values[k].ToString() + ",";

                                                }


                                            }
                                        }

                                    }
                                    // Drops the trailing comma from the argument list.
                                    CommonClass.RemoveLastChar(ref Arguments);
                                    double dfinalSolution;
                                    // Rows with more than one target get a heading and a closing
                                    // rule around each of their answers.
                                    if (CommonClass.sTableInfo[ij].iFindingPatternValue.Length > 1)
                                    {
                                        //Just for Separating the first col in left hand side
                                        sResult = sResult + "<h2>" + CommonClass.UpdateFontColor(CommonClass.sTableInfo[ij].sFirstColumn) + "</h2>";
                                    }
                                    dfinalSolution = 0;
                                    // CalculateAnswer may also fill extra slots of Values, iDigit
                                    // and IndividualPattern through the function, Q and Z steps.
                                    sResult += CalculateAnswer(ij, Arguments, out dfinalSolution, ref Values, ref iDigit, ref IndividualPattern, false, false, ReplaceVar);



                                    // Feeding the result back into Values lets rows checked later
                                    // in this pass use it as a known input.
                                    Values[CommonClass.sTableInfo[ij].iFindingPatternValue[i] - 1] = dfinalSolution;

                                    IndividualPattern[CommonClass.sTableInfo[ij].iFindingPatternValue[i] - 1] = "1";
                                    if (CommonClass.sTableInfo[ij].iFindingPatternValue.Length > 1)
                                    {
                                        // Just for Separating the Two Patterns
                                        string sLine = "\"HRLine\"";
                                        sResult = sResult + "<hr class =" + sLine + ">";
                                    }
                                    // Find is true at this point, so each row solves at most one
                                    // target per pass.
                                    if (Find == true)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A row flagged OnlyOnces that solved something ends the scan of further rows.
                    if (bOnlyOnce)
                    {
                        Find = true;
                        break;
                    }
                }



            }
            // If no row could be applied, the whole output is replaced by the insufficient-input
            // message.
            if (!bDetermineArgument)
            {

                sResult = "<h3>" + CommonClass.UpdateFontColor("Input not sufficient please give more input ", "#FF0000") + "</h3>";
            }
            return sResult;
        }
        /// <summary>
        /// The last '_' field is the table id and the fields before it are inputs in order. Blank
        /// fields are unknowns on a pattern table, where at least one input must be non-empty,
        /// because the trailing-comma Remove needs a non-empty Arguments.
        /// </summary>
        public string GetSubmitAnswerA(string sValue, bool IsByPass = false, bool IsTesting = false)
        {
            double[] Values = new double[0];
            bool[] iDigit = new bool[0];

            string[] IndividualPattern = new string[0];
            string[] StringValues = sValue.Split('_');
            string Arguments = "";

            int Pos = 0;
            // The table id must be a valid index into sTableInfo, or int.Parse or the array access
            // throws.
            int TableId = int.Parse(StringValues[StringValues.Length - 1]);
            int ActualSize = CommonClass.sTableInfo[TableId].iInputTextInfoCount;

            if (CommonClass.sTableInfo[TableId].iPatternID != 0)
            {

                string Pattern = "";
                for (int i = 0; i < ActualSize; i++)
                {

                    if ((StringValues[i]) == "")
                    {

                        Pattern = Pattern + "0_";

                    }
                    else
                    {
                        Pattern = Pattern + "1_";
                    }
                }
                Pattern = Pattern.Remove(Pattern.Length - 1, 1);
                bool Find = false;

                // Pos ends as the index of the first row in the same family whose pattern matches
                // the blanks exactly, so the user's blanks choose which unknown is solved.
                foreach (CommonClass.TableInfo TTT in CommonClass.sTableInfo)
                {

                    if (TTT.iPatternID == CommonClass.sTableInfo[TableId].iPatternID && TTT.sPattren == Pattern)
                    {

                        Find = true;
                        break;
                    }
                    Pos++;
                }
                if (Find == false)
                {
                    return "<h3>" + CommonClass.UpdateFontColor("Input not sufficient please give more input ", "#FF0000") + "</h3>";
                }
            }
            else
            {
                // A row with PatternId 0 is used directly, and all of its inputs are expected.
                Pos = TableId;
            }
            // A blank field is an unknown only on a pattern table; elsewhere it is passed on blank,
            // so CalculateAnswer answers "Input Cannot be empty".
            for (int i = 0; i < ActualSize; i++)
            {
                if (StringValues[i] != "" || CommonClass.sTableInfo[Pos].iPatternID == 0)
                    Arguments = Arguments + CommonClass.sTableInfo[Pos].sInputTextInfo[i].sTextID + "=" + StringValues[i] + ",";
            }
            Arguments = Arguments.Remove(Arguments.Length - 1, 1);
            double dfinalSolution = 0;
            // The numeric result is discarded; only the text is returned.
            return CalculateAnswer(Pos, Arguments, out dfinalSolution, ref Values, ref iDigit, ref IndividualPattern, IsTesting, false, null);
        }

        /// <summary>
        /// Only "=", "&gt;" and "&lt;" are recognised, and any other type gives false. "=" compares
        /// doubles exactly.
        /// </summary>
        private bool IsConditionTrue(double V1, double V2, string Condition)
        {
            bool bTrue = false;
            switch (Condition)
            {
                case "=":
                    if (V1 == V2)
                    {
                        bTrue = true;
                    }
                    break;
                case ">":
                    if (V1 > V2)
                    {
                        bTrue = true;
                    }
                    break;
                case "<":
                    if (V1 < V2)
                    {
                        bTrue = true;
                    }
                    break;
            }
            return bTrue;
        }
        /// <summary>
        /// Series text is taken up to the first ':'. If a comma field is blank, the last field is
        /// parsed into the last slot of AD. For example, "A=2,4,6,,10" gives the series "A=2,4,6",
        /// and AD's last slot becomes 10.
        /// </summary>
        private string FirstTermAndCommonDifference2(string ApSeries, ref double[] AD)
        {
            string[] Eq = ApSeries.Split(':')[0].Split(',');
            string ApSeriesA = "";
            bool NumberMissing = false;
            // The last field is never part of the series; copying stops at the first blank field.
            for (int ij = 0; ij < Eq.Length - 1; ij++)
            {
                if (Eq[ij] == "")
                {
                    NumberMissing = true;
                    break;
                }
                ApSeriesA = ApSeriesA + Eq[ij] + ",";
            }
            // AD must have at least one slot here. For length 2, FindFirstAndCommonDiff later
            // overwrites slot 1 with d.
            if (NumberMissing == true)
            {
                AD[AD.Length - 1] = double.Parse(Eq[Eq.Length - 1]);
            }
            ApSeriesA = ApSeriesA.Remove(ApSeriesA.Length - 1, 1);
            return FirstTermAndCommonDifference(ApSeriesA, ',', ref AD);
        }
        /// <summary>
        /// The function name is matched case-insensitively. An unknown name returns "", and only
        /// the first two names write into Solutions_.
        /// </summary>
        private string FindFunction(string FunctioName, string TextValue, ref double[] Solutions_)
        {
            string TR = "";
            switch (FunctioName.ToUpper())
            {
                case "FIRSTTERMANDCOMMONDIFFERENCE":
                    TR = FirstTermAndCommonDifference(TextValue, ',', ref Solutions_);
                    break;
                case "FIRSTTERMANDCOMMONDIFFERENCE2":
                    TR = FirstTermAndCommonDifference2(TextValue, ref Solutions_);
                    break;
                case "FINDNEXTNNUMBERSOFAPSERIES":
                    TR = FindNextNNumberofSeries(TextValue);
                    break;
                case "FIRSTTERMANDCOMMONDIFFERENCEANDCHECKNUMBERISINSERIES":
                    TR = FirstTermAndCommonDifferenceAndNumberExistInseries(TextValue);
                    break;

            }

            return TR;
        }
        /// <summary>
        /// The last comma field is "name=count" and the fields before it are the series. For
        /// example, "A=1,3,5,T=3" gives the series "A=1,3,5", the difference 2 and three more
        /// terms: 7, 9 and 11.
        /// </summary>
        private string FindNextNNumberofSeries(string ApSeries)
        {
            string[] Eq = ApSeries.Split(',');
            string ApSeriesA = "";
            double[] AD = new double[2];
            int Terms;



            for (int ij = 0; ij < Eq.Length - 1; ij++)
            {
                ApSeriesA = ApSeriesA + Eq[ij] + ",";
            }
            ApSeriesA = ApSeriesA.Remove(ApSeriesA.Length - 1, 1);
            // The count must be an integer after '=', or int.Parse throws.
            Terms = int.Parse(Eq[Eq.Length - 1].Split('=')[1]);
            return FirstTermAndCommonDifference(ApSeriesA, ',', ref AD) + GenerateApSeries(ApSeriesA, AD[1], Terms);
        }
        /// <summary>
        /// The series uses ';' separators and is followed by ",name=x". For "A=2;5;8,X=14", a=2 and
        /// d=3, and n=(14+3-2)/3=5, which equals (x-a)/d+1. With X=15, n works out to 16/3, which
        /// is not whole.
        /// </summary>
        private string FirstTermAndCommonDifferenceAndNumberExistInseries(string TextValue)
        {

            string TR = "";
            string[] Eq = TextValue.Split(',');
            double[] AD = new double[2];
            // AD stays {0,0} if the series fails the equal-difference check, and then d is 0 in
            // the division.
            TR = FirstTermAndCommonDifference(Eq[0], ';', ref AD);
            sAandD = "a=" + AD[0].ToString() + ",d=" + AD[1].ToString();
            string sfindValue = Eq[1].Split('=')[1];
            string sEqForn = "(" + sfindValue.ToString() + "+" + "d" + "-" + "a" + ")" + "/" + "d";
            cSolvePostFix Sp = new cSolvePostFix();
            double V = Sp.SolvePostFix(sEqForn, sAandD, 1);
            TR = TR + ";n = " + V.ToString();
            // A fractional n adds the note that the value is not a term.
            if (Math.Floor(V) != V)
            {
                TR = TR + "; But n should be a positive integer(Why?). So," + sfindValue.ToString() + " is not a term of the given list of numbers";

            }



            return TR;
        }
        /// <summary>
        /// Produces text such as "(x-3)".
        /// </summary>
        private string Expression(string Var, string sign, string Solution)
        {
            return "(" + Var + sign + Solution + ")";
        }
        /// <summary>
        /// Finds the roots with the quadratic formula and returns the larger one. For a=1, b=-5,
        /// c=6, the square root is 1, the roots are 3 and 2, the text reads "(x-3)(x-2)=0", and 3
        /// is returned.
        /// </summary>
        private double SolveQuadraticEquation(double a, double b, double c, string Var, out List<string> sol)
        {
            sol = new List<string>();
            // A negative discriminant makes Math.Sqrt return NaN, so both roots and the returned
            // value are NaN.
            double Result = Math.Sqrt(-4 * a * c + b * b);
            double R1 = (-b + Result) / (2 * a);
            double R2 = -(b + Result) / (2 * a);
            // A positive root is shown as "-root" in its factor, and any other root as "+|root|".
            sol.Add(Expression(Var, R1 > 0 ? "-" : "+", Math.Abs(R1).ToString()) + Expression(Var, R2 > 0 ? "-" : "+", Math.Abs(R2).ToString()) + "=0");
            sol.Add(Var + "=" + R1.ToString() + "," + Var + "=" + R2.ToString());
            sol.Add(Var + "=" + R1.ToString() + "," + R2.ToString());
            return Math.Max(R1, R2);

        }
        /// <summary>
        /// For a=1, b=-5, c=6 the list holds -3 and -2, the two roots with their signs flipped. The
        /// text shows each value after its sign, not its absolute value.
        /// </summary>
        private List<double> SolveQuadraticEquation2(double a, double b, double c, string Var, out List<string> ssol)
        {
            List<double> RootsValue = new List<double>();
            ssol = new List<string>();
            double Result = Math.Sqrt(-4 * a * c + b * b);
            RootsValue.Add(-(-b + Result) / (2 * a));
            RootsValue.Add((b + Result) / (2 * a));
            ssol.Add(Expression(Var, RootsValue[0] > 0 ? "-" : "+", RootsValue[0].ToString()) + Expression(Var, RootsValue[1] > 0 ? "-" : "+", RootsValue[1].ToString()) + "=0");
            ssol.Add(Var + "=" + RootsValue[0].ToString() + "," + Var + "=" + RootsValue[1].ToString());
            return RootsValue;
        }
        /// <summary>
        /// Lists A+D*i for i from 0 up to Terms-1 with a trailing comma. For example, A=2, D=3,
        /// Terms=4 gives "2,5,8,11,".
        /// </summary>
        private string GenerateApSeries(double A, double D, double Terms)
        {
            string Final = "";
            for (int i = 0; i < Terms; i++)
            {
                Final = Final + (A + D * i).ToString() + ",";
            }
            Final = CommonClass.UpdateFontColor("Series :" + Final);
            return Final;
        }
        /// <summary>
        /// Continues the series from its last element. With "A=1,3,5", CommonDiff 2 and Terms 3, it
        /// adds 7, 9 and 11.
        /// </summary>
        private string GenerateApSeries(string ApSeries, double CommonDiff, double Terms)
        {

            // Takes the text after the first '=' only.
            string SeriesValues = ApSeries.Split('=')[1];
            string[] Eq = ApSeries.Split('=')[1].Split(',');
            string FinalBlock = cAddString.AddStartingTable("SolutionTable");

            cAddString.AddString("To generate series add Common difference " + CommonDiff.ToString() + " to the last element in the series ", EColorName.EChocolate_);

            FinalBlock = FinalBlock + cAddString.AddStringToFinal("AnswerTable");
            cAddString.AddString("AP Series is :", EColorName.EYellow_);
            cAddString.AddString(SeriesValues + ",", EColorName.EPink_);
            string AnotherApSeries = "";
            for (int i = 1; i <= Terms; i++)
            {
                double SeriesElements = double.Parse(Eq[Eq.Length - 1]) + CommonDiff * i;
                AnotherApSeries = AnotherApSeries + SeriesElements.ToString() + ",";
            }
            cAddString.AddString(AnotherApSeries, EColorName.EAqua_);
            FinalBlock = FinalBlock + cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
            FinalBlock = FinalBlock + cAddString.AddEndingTable();
            return FinalBlock;


        }
        /// <summary>
        /// Finds the value for a name, ignoring case and spaces around it. The first match wins and
        /// a missing name gives 0. For example, "A=2,B=7" with "b" gives 7.
        /// </summary>
        private double FindValueOfArgument(string FullArugment, string FindArument)
        {
            double Values = 0;
            foreach (string L in FullArugment.Split(','))
            {
                string[] RH = L.Split('=');
                if (RH[0].Trim().ToUpper() == FindArument.Trim().ToUpper())
                {
                    Values = double.Parse(RH[1]);
                    break;
                }
            }
            return Values;


        }
        /// <summary>
        /// d is the second value minus the first; 4 and 7 give d=3. The array is written only when
        /// it has slots, and it then needs at least two.
        /// </summary>
        private string FindFirstAndCommonDiff(double FirstElement, double SecondElements, ref double[] FirstCommonDiff)
        {

            double CommonDifference = SecondElements - FirstElement;
            if (FirstCommonDiff.Length != 0)
            {
                FirstCommonDiff[0] = FirstElement;
                FirstCommonDiff[1] = CommonDifference;
            }
            string FinalBlock = cAddString.AddStartingTable("SolutionTable");

            cAddString.AddString("First element of series is, a=" + FirstElement.ToString(), EColorName.EYellow_);
            cAddString.AddString("For Common Difference Subtract any two consecutive numbers of a series", EColorName.Echartreuse);


            cAddString.AddString("d =" + SecondElements.ToString() + "-" + FirstElement.ToString() + "=" + CommonDifference.ToString(), EColorName.EAqua_);
            cAddString.AddString("therefore,Common difference of a given series is  " + CommonDifference.ToString(), EColorName.EWhite_);
            FinalBlock = FinalBlock + cAddString.AddStringToFinal("AnswerTable");
            FinalBlock = FinalBlock + cAddString.AddEndingTable();

            return FinalBlock;
        }
        private string FindFirstAndCommonDiff(string FirstElement, string SecondElements, ref double[] CommonDiffA)
        {
            return FindFirstAndCommonDiff(double.Parse(FirstElement), double.Parse(SecondElements), ref CommonDiffA);
        }
        /// <summary>
        /// Checks that every gap between neighbours equals the first gap, using exact double
        /// comparison. For example, "A=2,5,8" passes with d=3, while "A=2,5,9" fails and leaves
        /// FirstCommonDiff untouched.
        /// </summary>
        private string FirstTermAndCommonDifference(string ApSeries, char Seperator, ref double[] FirstCommonDiff)
        {

            string sResult = "";

            // The series is the text between the first and second '='.
            string[] s1 = ApSeries.Split('=')[1].Split(Seperator);
            if (s1.Length == 1)
            {
                sResult = "Series Should Have atleast 2 digits";
            }
            else
            {
                bool St = true;
                double[] DoubleSeries = cCommonMaths.ConvertStringsToDouble(s1);
                double CD = DoubleSeries[1] - DoubleSeries[0];
                for (int i = 2; i < DoubleSeries.Length; i++)
                {
                    if (CD != (DoubleSeries[i] - DoubleSeries[i - 1]))
                    {
                        St = false;
                        break;
                    }
                }
                if (St == true)
                {
                    sResult = FindFirstAndCommonDiff(DoubleSeries[0], DoubleSeries[1], ref FirstCommonDiff);
                }
                else
                {
                    sResult = cAddString.AddStartingTable("SolutionTable");
                    cAddString.AddString("Given series is not an AP Series.", EColorName.ERed_);
                    sResult = sResult + cAddString.AddStringToFinal("AnswerTable");
                    sResult = sResult + cAddString.AddEndingTable();
                }




            }

            return sResult;
        }

        /// <summary>
        /// Indexes past the end of sColorType are clamped to the last one. For example, "14" with
        /// 10 colours becomes 9. Negative values are not clamped.
        /// </summary>
        private EColorName GetColorEnum(string Index)
        {
            int Ind = int.Parse(Index);
            if (Ind >= cAddString.sColorType.Length)
            {
                Ind = cAddString.sColorType.Length - 1;
            }
            return (EColorName)Ind;
        }

        /// <summary>
        /// Reads groups of text, kind and colour index. S adds a single part. N, NL, NR and NB also
        /// read the second part at i+3, skip i+4 and i+5, and move on six entries. An unknown kind
        /// adds nothing and moves on three.
        /// </summary>
        private string UpdateDenoNum(string[] SplitNumDeno, string Arguments)
        {

            CUpdateEquation cUpdateEquation = new CUpdateEquation();
            List<cMatrix.cDivisionRow> DevisonRowInfor = new List<cMatrix.cDivisionRow>();
            for (int i = 0; i < SplitNumDeno.Length; i = i + 3)
            {
                string serAA = cUpdateEquation.UpdateEquation(SplitNumDeno[i], Arguments);
                EColorName Temp = GetColorEnum(SplitNumDeno[i + 2]);
                string TempB = "";
                switch (SplitNumDeno[i + 1])
                {
                    case "S":
                        DevisonRowInfor.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(serAA, Temp, "", cMatrix.BracketType_.eNone_), 1));
                        break;
                    case "N":
                        TempB = cUpdateEquation.UpdateEquation(SplitNumDeno[i + 3], Arguments);
                        DevisonRowInfor.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(serAA, Temp, TempB, cMatrix.BracketType_.eNone_), 1));
                        i = i + 3;
                        break;
                    case "NL":
                        TempB = cUpdateEquation.UpdateEquation(SplitNumDeno[i + 3], Arguments);
                        DevisonRowInfor.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(serAA, Temp, TempB, cMatrix.BracketType_.eLeft_), 1));
                        i = i + 3;
                        break;
                    case "NR":
                        TempB = cUpdateEquation.UpdateEquation(SplitNumDeno[i + 3], Arguments);
                        DevisonRowInfor.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(serAA, Temp, TempB, cMatrix.BracketType_.eRight_), 1));
                        i = i + 3;
                        break;
                    case "NB":
                        TempB = cUpdateEquation.UpdateEquation(SplitNumDeno[i + 3], Arguments);
                        DevisonRowInfor.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(serAA, Temp, TempB, cMatrix.BracketType_.eBoth_), 1));
                        i = i + 3;
                        break;
                }
            }
            return cMatrix.GenerateDivisionRow2(DevisonRowInfor, "DivisionDTD", true, true, false);
        }
        /// <summary>
        /// Replacements run in list order, so a later pair sees the output of earlier ones. For
        /// example, x→y then y→z turns "x" into "z".
        /// </summary>
        private string UpdateVariable(string str)
        {
            foreach (cReplaceFormulaVariable CTRF in ReplaceVariables)
            {
                str = str.Replace(CTRF.GivenVariable, CTRF.ReplaceVariable);

            }
            return str;
        }
        /// <summary>
        /// Runs table row Pos on "id=value,..." arguments and returns its text. dfinalSolution and
        /// the Value, _ISFound and pattern arrays carry solved numbers back to GetCIValue.
        /// ByPassCode skips everything but the step scripts.
        /// </summary>
        private string CalculateAnswer(int Pos, string Arguments, out double dfinalSolution, ref double[] Value, ref bool[] _ISFound, ref string[] pattern, bool IsTesting = false, bool ByPassCode = false, List<string> ChangeVariable = null)
        {
            dfinalSolution = 0;
            string sEqualValues = "";
            string sFinalA = "";
            string fsa = "";
            string sA = Arguments;
            bool EmptyDet = true;
            string sResult = "";
            // Any "name=" entry with a blank value rejects the input; entries without '=' are
            // ignored.
            foreach (string x in Arguments.Split(','))
            {
                string[] iPat = x.Split('=');
                if (iPat.Length > 1 && iPat[1].Trim() == "")
                {
                    EmptyDet = false;
                    break;
                }
            }


            if (!EmptyDet)
            {
                return "<h3>" + CommonClass.UpdateFontColor("Input Cannot be empty ", "#FF0000") + "</h3>";
            }

            if (ByPassCode == false)
            {
                // Each "name=formula" is evaluated against the original Arguments, not sA, so
                // these formulas cannot see one another's results. Each result is added to sA and
                // to fsa.
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iFormulaCountEqual; i++)
                {
                    string[] Det = CommonClass.sTableInfo[Pos].SFormulaWithEqual[i].Split('=');
                    cSolvePostFix cS = new cSolvePostFix();

                    // If this returns 8 for "k=...", sA gains ",k=8" and fsa gains "k=8,".
                    double V = cS.SolvePostFix(Det[1], Arguments, 1);
                    sEqualValues = sEqualValues + V.ToString() + ",";
                    sA = sA + "," + Det[0] + "=" + V.ToString();
                    fsa = fsa + Det[0] + "=" + V.ToString() + ",";

                }
                // Trims the comma only when fsa is non-empty.
                if (CommonClass.sTableInfo[Pos].iFormulaCountEqual > 0)
                {
                    CommonClass.RemoveLastChar(ref fsa);
                }
                // Conditions see sA, including the names just added. A true condition with
                // bExitNow returns at once; otherwise its text is appended to fsa, which also
                // sends the result down the else branch at the end.
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iConditionCount; i++)
                {
                    double dSolutionIf = 0;
                    cSolvePostFix cSIf = new cSolvePostFix();
                    dSolutionIf = cSIf.SolvePostFix(CommonClass.sTableInfo[Pos].sCondition[i].sStatement, sA, 1);
                    if (IsConditionTrue(dSolutionIf, double.Parse(CommonClass.sTableInfo[Pos].sCondition[i].sConditionValue), CommonClass.sTableInfo[Pos].sCondition[i].sConditionType))
                    {
                        if (CommonClass.sTableInfo[Pos].sCondition[i].bExitNow == true)
                        {
                            return fsa + CommonClass.UpdateFontColor(CommonClass.sTableInfo[Pos].sCondition[i].IFStatementTrue);
                        }
                        else
                        {
                            fsa = fsa + CommonClass.UpdateFontColor(CommonClass.sTableInfo[Pos].sCondition[i].IFStatementTrue);
                        }

                    }

                }
                // sFinalA becomes "text:value" entries joined by commas, without a trailing comma.
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iFormulaCount; i++)
                {
                    cSolvePostFix cs = new cSolvePostFix();
                    if (i == CommonClass.sTableInfo[Pos].iFormulaCount - 1)
                    {
                        sFinalA = sFinalA + CommonClass.sTableInfo[Pos].SFormula[i].sText + ":" + cs.SolvePostFix(CommonClass.sTableInfo[Pos].SFormula[i].Formula, sA, 1).ToString();
                    }
                    else
                    {
                        sFinalA = sFinalA + CommonClass.sTableInfo[Pos].SFormula[i].sText + ":" + cs.SolvePostFix(CommonClass.sTableInfo[Pos].SFormula[i].Formula, sA, 1).ToString() + ",";
                    }
                }


                // iRatioEquation and the two-equation solver below read these results, so they
                // must be filled first.
                string[] ValuesUpdate = new string[CommonClass.sTableInfo[Pos].iUpdateEquation];
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iUpdateEquation; i++)
                {
                    CUpdateEquation cUpdateEquation = new CUpdateEquation();
                    ValuesUpdate[i] = cUpdateEquation.UpdateEquation(CommonClass.sTableInfo[Pos].sUpdateEquation[i], sA, 1).ToString();
                    // For a series row, sFinalA is rebuilt from each update result split on ';'
                    // and then closed with "......". Only the last equation's terms remain.
                    if (CommonClass.sTableInfo[Pos].bIsSeries)
                    {
                        sFinalA = "";
                        foreach (string K in ValuesUpdate[i].Split(';'))
                        {

                            cSolvePostFix cSp = new cSolvePostFix();
                            sFinalA = sFinalA + cSp.SolvePostFix(K, sA, 1).ToString() + ",";

                        }
                        sFinalA = sFinalA + "......";
                    }


                }

                // Needs iRatioEquation not above iUpdateEquation. The loop stops at the first
                // result that is not "ERROR", and if all are "ERROR", sFinalA is left as "ERROR".
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iRatioEquation; i++)
                {
                    EquationInTwoVariable E_II = new EquationInTwoVariable();
                    sFinalA = E_II.FindRatio(ValuesUpdate[i]).ToString();
                    if (sFinalA != "ERROR")
                    {
                        break;
                    }
                }
                // Exactly two update equations are solved together and replace sFinalA. In
                // testing, the equal-formula values come first.
                if (ValuesUpdate.Length == 2)
                {
                    EquationInTwoVariable E_I = new EquationInTwoVariable();
                    E_I.Solver(ValuesUpdate[0], ValuesUpdate[1], 0, IsTesting);
                    if (IsTesting == true)
                        sFinalA = sEqualValues + E_I.GetFinalSolutionForTesting();
                    else
                        sFinalA = E_I.GetFinalSolutionOnly();
                }
                // Each entry is "Name:slot:slot...", and Solutions_ gets one slot per name after
                // the function name. For example, "FirstTermAndCommonDifference:1:2" sends a to
                // input 1 and d to input 2.
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iFunctionNameCount; i++)
                {
                    string[] Functions = CommonClass.sTableInfo[Pos].sFunctionName[i].Split(':');
                    int FunctionLenth = Functions.Length;
                    double[] Solutions_ = new double[FunctionLenth - 1];
                    sResult = sResult + FindFunction(Functions[0], Arguments, ref Solutions_);


                    if (FunctionLenth > 1)
                    {
                        for (int j = 1; j < FunctionLenth; j++)
                        {
                            int v = -1;
                            // A number is a 1-based input position: it is marked known and
                            // appended as sTextID=value. Any other text is appended under that
                            // name. Later functions and steps see these additions.
                            if (int.TryParse(Functions[j], out v) == true)
                            {

                                v--;
                                _ISFound[v] = true;
                                pattern[v] = "1";
                                Arguments = Arguments + "," + CommonClass.sTableInfo[Pos].sInputTextInfo[v].sTextID + "=" + Solutions_[j - 1].ToString();

                            }
                            else
                            {
                                Arguments = Arguments + "," + Functions[j] + "=" + Solutions_[j - 1].ToString();

                            }

                        }
                    }

                }
            }
            // Step scripts run even when ByPassCode is true. Each step uses ':' between its
            // fields, with ';' standing in for ','.
            if (CommonClass.sTableInfo[Pos].iStepCount > 0)
            {
                for (int i = 0; i < CommonClass.sTableInfo[Pos].iStepCount; i++)
                {
                    string SteoCount = CommonClass.sTableInfo[Pos].sStepCounts[i].Replace(';', ',');
                    // Renames variables by position, so ChangeVariable must not be longer than
                    // VariableName. The new names are upper-cased.
                    if (CommonClass.sTableInfo[Pos].VariableName != null && ChangeVariable != null)
                    {
                        List<string> OrginalVar = CommonClass.sTableInfo[Pos].VariableName;
                        int tg = 0;
                        foreach (string sChange in ChangeVariable)
                        {
                            SteoCount = SteoCount.Replace(OrginalVar[tg], sChange.ToUpper());
                            tg++;
                        }
                    }
                    string[] sStepData = SteoCount.Split(':');

                    switch (sStepData[0])
                    {
                        // The form is "R:left:right:exprA:exprB". If both values share a sign,
                        // both are made positive, so -4 and -6 show as 4:6 while -4 and 6 keep
                        // their signs.
                        case "R":
                            double a1 = 0;
                            double a2 = 0;

                            string sOutput = "";

                            CUpdateEquation cUpdate = new CUpdateEquation();
                            a1 = double.Parse(cUpdate.UpdateEquation(sStepData[3], Arguments));
                            a2 = double.Parse(cUpdate.UpdateEquation(sStepData[4], Arguments));
                            if ((a1 * a2) > 0)
                            {
                                a1 = Math.Abs(a1);
                                a2 = Math.Abs(a2);
                            }
                            sOutput = CommonClass.UpdateFontColor(sStepData[1] + ":" + sStepData[2], EColorName.EAqua_);
                            sOutput = sOutput + CommonClass.UpdateFontColor("=", EColorName.EYellow_);
                            sOutput = sOutput + CommonClass.UpdateFontColor(a1.ToString() + ":" + a2.ToString(), EColorName.EAqua_);
                            sResult = sResult + "<h3>" + sOutput + "</h3>";
                            break;
                        // The form is "Q:slot:a:b:c:var:name". The larger root is added to
                        // Arguments under name and becomes dfinalSolution. It is stored into the
                        // 1-based slot only when slot is positive.
                        case "Q":
                            int v = -1;
                            v = int.Parse(sStepData[1]) - 1;
                            CUpdateEquation cUpdateEquation = new CUpdateEquation();

                            double a = double.Parse(cUpdateEquation.UpdateEquation(sStepData[2], Arguments));
                            double b = double.Parse(cUpdateEquation.UpdateEquation(sStepData[3], Arguments));
                            double c = double.Parse(cUpdateEquation.UpdateEquation(sStepData[4], Arguments));
                            List<string> Vs = new List<string>();
                            double GivenResult = SolveQuadraticEquation(a, b, c, sStepData[5], out Vs);
                            foreach (string V2 in Vs)
                            {
                                sResult = sResult + "<h4>" + CommonClass.UpdateFontColor(V2, EColorName.EWhite_) + "</h4>";
                            }

                            Arguments = Arguments + "," + sStepData[6] + "=" + GivenResult.ToString();
                            dfinalSolution = GivenResult;
                            // Here continue moves to the next step just as break would, but it
                            // skips the write-back.
                            if (v < 0)
                            {
                                continue;
                            }
                            Value[v] = GivenResult;
                            pattern[v] = "1";
                            _ISFound[v] = true;
                            break;
                        // The form is "Z:name:slot". It copies a named argument, or 0 if absent,
                        // into the slot, but only when the slot is one of this row's target
                        // positions.
                        case "Z":
                            double TempValues = FindValueOfArgument(Arguments, sStepData[1]);

                            for (int j = 0; j < CommonClass.sTableInfo[Pos].iFindingPatternValue.Length; j++)
                            {
                                int iValue = int.Parse(sStepData[2]);
                                if (CommonClass.sTableInfo[Pos].iFindingPatternValue[j] == iValue)
                                {
                                    Value[iValue - 1] = TempValues;
                                    pattern[iValue - 1] = "1";
                                    _ISFound[iValue - 1] = true;
                                }
                            }
                            break;
                        // Shows fixed text after the ReplaceVariables substitutions.
                        case "F":
                            string TRS = sStepData[1].Replace(';', ',');
                            TRS = UpdateVariable(TRS);
                            sResult = sResult + "<h4>" + CommonClass.UpdateFontColor(TRS) + "</h4>";
                            break;
                        case "U":
                            {
                                CUpdateEquation cUpdateEquation2 = new CUpdateEquation();
                                // The form "U:label:expr" shows label = value. On the last step,
                                // with OneTime false, the value must parse as a double.
                                if (sStepData.Length == 3)
                                {
                                    string FinalResultD = cUpdateEquation2.UpdateEquation(sStepData[2], Arguments);
                                    sStepData[1] = UpdateVariable(sStepData[1]);

                                    sResult = sResult + "<h3>" + CommonClass.UpdateFontColor(sStepData[1], EColorName.Echartreuse) + CommonClass.UpdateFontColor("=", EColorName.EYellow_) + CommonClass.UpdateFontColor(FinalResultD, EColorName.EAqua_) + "</h3>";
                                    if (i == CommonClass.sTableInfo[Pos].iStepCount - 1 && OneTime == false)
                                    {
                                        dfinalSolution = double.Parse(FinalResultD);
                                    }
                                }
                                else
                                {

                                    // Any other U step shows a '$' group as fraction rows, or a
                                    // single line as one updated equation.
                                    string[] Dnn = sStepData[1].Split('$');
                                    if (Dnn.Length > 1)
                                    {

                                        sResult = sResult + UpdateDenoNum(Dnn, Arguments);
                                    }
                                    else
                                    {
                                        string FinalResult2 = cUpdateEquation2.UpdateEquation(Dnn[0], Arguments);

                                        FinalResult2 = UpdateVariable(FinalResult2);
                                        sResult = sResult + "<h3>" + CommonClass.UpdateFontColor(FinalResult2, "#FFFFFF") + "</h3>";
                                    }
                                }

                            }
                            break;
                        // Fields 4 onward hold Below "name#formula" entries, and then Output rows.
                        // Each computed value is appended to Arguments in order, so later formulas
                        // can use earlier ones. Field 2 is not read.
                        case "S":
                            int Below = int.Parse(sStepData[1]); // number of values to calculate first
                            int Output = int.Parse(sStepData[3]); // is number of requires rows
                            for (int j = 0; j < Below; j++)
                            {
                                cSolvePostFix cSp1 = new cSolvePostFix();
                                string[] FormulaText = sStepData[4 + j].Split('#');
                                Arguments = Arguments + "," + FormulaText[0] + "=" + cSp1.SolvePostFix(FormulaText[1], Arguments, 1).ToString();
                            }
                            for (int j = 0; j < Output; j++)
                            {
                                CUpdateEquation TempUpdate = new CUpdateEquation();
                                // With Below=2 and Output=1, the row is field 6.
                                string[] Dnn = sStepData[4 + Below + j].Split('$');
                                if (Dnn.Length > 1)
                                {

                                    sResult = sResult + UpdateDenoNum(Dnn, Arguments);
                                }
                                else
                                {
                                    string FinalResult2 = TempUpdate.UpdateEquation(Dnn[0], Arguments);

                                    FinalResult2 = UpdateVariable(FinalResult2);

                                    sResult = sResult + "<h3>" + CommonClass.UpdateFontColor(FinalResult2, "#FFFFFF") + "</h3>";
                                }

                                // The number is taken from the raw row text after its first '=',
                                // not from the updated text. If it does not parse, dfinalSolution
                                // becomes 0.
                                if (i == CommonClass.sTableInfo[Pos].iStepCount - 1 && OneTime == false)
                                {
                                    double.TryParse(Dnn[0].Split('=')[1], out dfinalSolution);
                                }

                            }
                            break;
                    }
                }
            }
            // With no equal-formula or condition text, or when testing, the step or function text
            // wins over sFinalA.
            if (fsa == "" | IsTesting == true)
            {

                // The number is the text between the first and second ':'. "Area:12" gives 12, but
                // "a:5,b:6" gives "5,b", which fails and sets 0, overwriting any value from the
                // steps.
                if (ByPassCode == false && sFinalA.Split(':').Length > 1)
                {
                    double.TryParse(sFinalA.Split(':')[1], out dfinalSolution);
                }
                if (sResult == "")
                {
                    return sFinalA;
                }
                return sResult;
            }
            else
            {
                // The same extraction as above, for results that have equal-formula or condition
                // text.
                if (ByPassCode == false && sFinalA.Split(':').Length > 1)
                {
                    double.TryParse(sFinalA.Split(':')[1], out dfinalSolution);
                }
                if (sResult == "")
                {
                    // Without step text, the equal values or condition text come first, followed
                    // by the formula answers.
                    return fsa + ",Answer is =>" + sFinalA;
                }
                return sResult;
            }

        }
    }
}
