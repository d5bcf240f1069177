/*
 * Computes a numerical integral from tabulated (x, y) points with the trapezoidal rule, Simpson's
 * 1/3 rule or Simpson's 3/8 rule, and returns the worked solution as HTML. GenerateInputMatrix
 * must run first because it sets the point count in TotalColumn, which every later step reads.
 * FindNumericalSolution then parses the values into XYValues, checks the x spacing and stores the
 * step h in HDifference, and hands off to one rule method. Each rule method reads that static
 * state, builds a symbolic row, a numeric row and a result row, and returns them. Each call
 * overwrites the static fields, so results depend on the call order.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;

namespace NumericalAnalysis.DifferentiationAndIntegration
{
    /// <summary>
    /// All state is held in static fields, so every request shares one set of values.
    /// </summary>
    public static class CNumericalIntegratiom
    {
        /// <summary>
        /// FindNumericalSolution maps the caller's 1-based type to this 0-based order: 1 is
        /// trapezoidal, 2 is Simpson 1/3 and 3 is Simpson 3/8.
        /// </summary>
        public enum eNumericalMethod_
        {
            eTrapezoidalRule_,
            eSimpson_1_3_,
            eSimpson_3_8_
        }
        /// <summary>
        /// The step h, rounded to 3 decimals by IsEquallSpaced. Every rule multiplies by this
        /// rounded value, so a spacing below 0.0005 becomes 0 and gives a result of 0.
        /// </summary>
        static double HDifference;
        /// <summary>
        /// Row 0 holds the x values and row 1 holds the y values, with one column per point.
        /// </summary>
        static double[,] XYValues; 
        static eNumericalMethod_ eIntegrationType;
        /// <summary>
        /// The number of points, set only by GenerateInputMatrix. The number of intervals n is
        /// TotalColumn - 1.
        /// </summary>
        static int TotalColumn;

        /// <summary>
        /// Expects all x values first and then all y values, joined by ':'. For TotalColumn=3,
        /// "0:1:2:0:1:4" gives x=(0,1,2) and y=(0,1,4). Values after the first 2*TotalColumn are
        /// ignored, and double.Parse reads each value with the current culture.
        /// </summary>
        static void InitalizeValue(string sValues)
        {
            var arr = sValues.Split(':');
            XYValues = new double[2, TotalColumn];
            int counter = 0;
            for (int i = 0; i < 2; i++)//i=0 -x1 i=1 = y1
            {
                for (int j = 0; j < TotalColumn; j++)
                {
                    XYValues[i, j] = double.Parse(arr[counter]);
                    counter++;
                }
            }
        }

        /// <summary>
        /// Sets the shared point count from Id and returns an empty input grid with Index, X and Y
        /// columns. It must be called before FindNumericalSolution, because InitalizeValue sizes
        /// XYValues from TotalColumn.
        /// </summary>
        public static string GenerateInputMatrix(string Id)
        {
            TotalColumn = int.Parse(Id);
            string[] header = new string[] { "Index", "X", "Y" };
           return cMatrix.GenerateEmptyMatrixWithIndex(TotalColumn, 3, "INPUT VALUE MATRIX", header);
            
        }

        /// <summary>
        /// Takes h from the first gap and requires each later gap to match it after rounding to 3
        /// decimals. Gaps that differ only past the third decimal still count as equal spacing.
        /// </summary>
        static bool IsEquallSpaced(out string InfoMatrix)
        {
            InfoMatrix = "";
            bool bIsEqualspaced = true;// assumption equallyspaced
            // Rounding h here removes floating-point noise, so a gap of 0.1 is compared as 0.1
            // rather than 0.09999999. The rule formulas later use this same rounded h.
            HDifference = System.Math.Round(XYValues[0, 1] - XYValues[0, 0], 3);
            // Starting at 1 checks the gaps x2-x1 through x(n)-x(n-1). The gap x1-x0 already
            // defines h.
            for (int i = 1; i < TotalColumn - 1; i++)
            {
                if (HDifference != System.Math.Round(XYValues[0, i + 1] - XYValues[0, i], 3))
                {
                    bIsEqualspaced = false;
                    break;
                }
            }

            // On failure, the message table is returned to the caller as the whole answer, and no
            // rule method runs.
            if (!bIsEqualspaced)
            {
                InfoMatrix = "<table class=\"SolutionTable\">";
                InfoMatrix += DesignAndAlgorithms.cMatrixDesign.GenerateText("Value of X should be equally spaced like (1,4,7,10..) all are at interval of 3", 1, "ErrorElement");
                InfoMatrix += "</table>";
            }

            return bIsEqualspaced;
        }

        /// <summary>
        /// Find solution for integration
        /// </summary>
        public static string FindNumericalSolution(string Arrray, int IntegrationType)
        {
            // This must run before IsEquallSpaced, which reads XYValues to compute HDifference.
            InitalizeValue(Arrray);//extract x & Y
            string sFinalAns = "";
            string InfoMatrix;
            if (IsEquallSpaced(out InfoMatrix))
            {
                // An IntegrationType outside 1 to 3 matches no case, so the method returns an
                // empty string.
                eIntegrationType = (eNumericalMethod_)(IntegrationType - 1);
                switch (eIntegrationType)
                {
                    case eNumericalMethod_.eTrapezoidalRule_:
                        sFinalAns = TrapezoidalRule();
                        break;
                    case eNumericalMethod_.eSimpson_1_3_:
                        sFinalAns = Simpons_1_3_Rule();
                        break;
                    case eNumericalMethod_.eSimpson_3_8_:
                        sFinalAns = Simpons_3_8_Rule();
                        break;
                }
            }
            else
                sFinalAns = InfoMatrix;
            
            return sFinalAns;
        }



        /// <summary>
        /// Applies 3h/8 * [y0 + 3(the two inner points of each 3-interval panel) + 2(the points
        /// shared by adjacent panels) + yn]. For y=x³ at x=0,1,2,3 with h=1: 0 + 3(1+8) + 27 = 54,
        /// and 54*3/8 = 20.25.
        /// </summary>
        static string Simpons_3_8_Rule()
        {
            string sFunc = "[";
            string sNum = "[";
            // Maps a weight group to the ':'-joined point indices in that group. Key 0 holds y0,
            // key 1 the weight-3 points, key 2 the weight-2 points, and key 4 the last point. Key
            // 3 only parks each panel's end point until the next panel claims it.
            System.Collections.Generic.Dictionary<int, string> Breackup = new System.Collections.Generic.Dictionary<int, string>();
            double dAnswer = 0;
            // The 3/8 rule works on panels of three intervals. For example, 7 points (6 intervals)
            // pass this check, and 6 points (5 intervals) return this message.
            if ((TotalColumn - 1) % 3 != 0)
                return "<table class=\"SolutionTable\">" + DesignAndAlgorithms.cMatrixDesign.GenerateText("Number of intervals should be a multiple of 3 for simpson's 3/8 rule", 1, "ErrorElement") + "</table>";
            // Each pass covers one panel, with indices i to i+3. The end index of one panel is
            // visited again as i in the next pass.
            for (int i = 0; i < TotalColumn - 1; i = i + 3)
            {
                for (int j = i; j < i + 4; j++)
                {
                    // Index 0 is visited only in the first pass, so key 0 ends up holding just
                    // "0".
                    if (j == 0)
                    {
                        if (Breackup.ContainsKey(0))
                            Breackup[0] += ":" + j;
                        else
                            Breackup.Add(0, j.ToString());
                    }
                    else if (j == i)
                    {
                        // An index that is both a panel end and a panel start was parked in key 3
                        // by the previous pass. Here it moves from key 3 to key 2, so it is
                        // weighted 2 instead of being counted twice. The leftover string in key 3
                        // may start with ':', but key 3 is never summed.
                        bool bDelete = false;
                        if (Breackup.ContainsKey(3))
                        {
                            string[] arr = Breackup[3].Split(':');
                            string NewString = "";
                            foreach (var item in arr)
                            {
                                if (item == j.ToString()) bDelete =  true; else NewString = NewString + ":" + item;
                            }

                            if(bDelete) Breackup[3] = NewString; 
                        }
                        if(bDelete)
                        {
                            if (Breackup.ContainsKey(2))
                                Breackup[2] += ":" + j;
                            else
                                Breackup.Add(2, j.ToString());
                        }
                    }
                    else if (j == TotalColumn - 1)//last cell
                    {
                        // This test comes before the panel-end test, so the last index goes to key
                        // 4 with weight 1 and is never parked in key 3. For 7 points, the keys end
                        // up as 0:"0", 1:"1:2:4:5", 2:"3" and 4:"6".
                        if (Breackup.ContainsKey(4))
                            Breackup[4] += ":" + j;
                        else
                            Breackup.Add(4, j.ToString());
                    }
                    else if (j == i + 3)
                    {
                        if (Breackup.ContainsKey(3))
                            Breackup[3] += ":" + j;
                        else
                            Breackup.Add(3, j.ToString());
                    }
                    else
                    {
                        // These are the two inner points of a panel, each weighted 3.
                        if (Breackup.ContainsKey(1))
                            Breackup[1] += ":" + j;
                        else
                            Breackup.Add(1, j.ToString());
                    }

                }
            }

            // The groups are emitted in the order 0, 1, 2, 4, so the display reads
            // [y0+3(...)+2(...)+yn]. sFunc holds the symbolic form and sNum holds the same form
            // with the values filled in.
            if (Breackup.ContainsKey(0))
            {
                var arr = Breackup[0].Split(':');
                foreach (var item in arr)
                {
                    sFunc += "y<sub>" + item + "</sub>";
                    sNum += XYValues[1, int.Parse(item)].ToString();
                    dAnswer += XYValues[1, int.Parse(item)];
                }
            }
            // After each group, the trailing '+' is removed and replaced with ')' to close the
            // bracket.
            if (Breackup.ContainsKey(1))
            {
                var arr = Breackup[1].Split(':');
                sFunc += "+3(";
                sNum += "+3(";
                foreach (var item in arr)
                {
                    sFunc += "y<sub>" + item + "</sub>+";
                    sNum += XYValues[1, int.Parse(item)].ToString() + "+";
                    dAnswer += XYValues[1, int.Parse(item)] * 3;
                }
                sFunc = sFunc.Remove(sFunc.Length - 1, 1);
                sFunc += ")";
                sNum = sNum.Remove(sNum.Length - 1, 1);
                sNum += ")";
            }
            // The 2(...) block is absent when there is only one panel (4 points). The display then
            // reads [y0+3(y1+y2)+y3].
            if (Breackup.ContainsKey(2))
            {
                var arr = Breackup[2].Split(':');
                sFunc += "+2(";
                sNum += "+2(";
                foreach (var item in arr)
                {
                    sFunc += "y<sub>" + item + "</sub>+";
                    sNum += XYValues[1, int.Parse(item)].ToString() + "+";
                    dAnswer += XYValues[1, int.Parse(item)] * 2;
                }
                sFunc = sFunc.Remove(sFunc.Length - 1, 1);
                sFunc += ")";
                sNum = sNum.Remove(sNum.Length - 1, 1);
                sNum += ")";
            }
            // The closing ']' is added only here, because the last point always ends up in key 4.
            if (Breackup.ContainsKey(4))
            {
                var arr = Breackup[4].Split(':');
                foreach (var item in arr)
                {
                    sFunc = sFunc + "+y<sub>" + item + "</sub>";
                    sNum = sNum +  "+" + XYValues[1, int.Parse(item)].ToString();
                    dAnswer += XYValues[1, int.Parse(item)];
                }
                sFunc += "]";
                sNum += "]";
            }
            // The weighted sum is scaled by 3h/8 and rounded to 4 decimals for display.
            dAnswer = 3 * HDifference * dAnswer / 8;
            dAnswer = System.Math.Round(dAnswer, 4);

            // Builds the heading that states h, then three rows: the symbolic formula, the formula
            // with the numbers filled in, and the rounded result.
            string SolutionTable = "<table class=\"SolutionTable\">";
            cAddString.AddString("with h=" + HDifference + ", applying the simpson's 3/8 rule shown below", EColorName.EWhite_);
            SolutionTable = SolutionTable + cAddString.AddStringToFinalString(1, "AnswerTable");
            SolutionTable += "</table>";
            // The first row shows generic limits x=0 to x=n, with 3h over 8 and the symbolic
            // bracket.
            var DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=n", "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("3h", EColorName.EYellow_, "8", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sFunc, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            string sfinalStr = SolutionTable + MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(DivisionElementRows);


            // This row and the result row show the last point index (TotalColumn-1) as the upper
            // limit, not the last x value.
            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=" + (TotalColumn-1), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("3*"+ HDifference, EColorName.EYellow_, "8", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sNum, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            sfinalStr = sfinalStr + MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(DivisionElementRows);

            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=" + (TotalColumn - 1), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dAnswer.ToString(), EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            return sfinalStr + MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(DivisionElementRows);
        }

        /// <summary>
        /// Applies h/2 * [y0 + 2(y1+...+y(n-1)) + yn]. For y=x² at x=0,1,2 with h=1: 0 + 2*1 + 4 =
        /// 6, and 6/2 = 3.
        /// </summary>
        static string TrapezoidalRule()
        {
            string sFunc = "[";
            string sNum = "[";
            double dAnswer = 0;
            for (int i = 0; i < TotalColumn; i++)
            {
                if (i == 0)//for first column
                {
                    // Opens the 2( group straight after y0. Each middle point then adds its value
                    // followed by '+'.
                    sNum = sNum + XYValues[1, i].ToString() + "+2(";
                    sFunc = sFunc + "y<sub>" + i + "</sub>+2(";
                    dAnswer += XYValues[1, i];
                }
                else if (i == TotalColumn - 1)//for lastcolumn
                {
                    // Drops the final character, which is the middle points' trailing '+', then
                    // closes the group and appends yn and ']'.
                    dAnswer += XYValues[1, i];
                    sNum = sNum.Remove(sNum.Length - 1, 1);
                    sFunc = sFunc.Remove(sFunc.Length - 1, 1);
                    sNum = sNum + ")+" + XYValues[1, i].ToString() + "]";
                    sFunc = sFunc + ")+y<sub>" + i + "</sub>]";
                }
                else//for middle
                {
                    dAnswer += 2 * XYValues[1, i];
                    sNum = sNum + XYValues[1, i].ToString() + "+";
                    sFunc = sFunc + "y<sub>" + i + "</sub>+";
                }
            }
            // The weighted sum is halved and multiplied by h, then rounded to 4 decimals.
            dAnswer = HDifference * dAnswer / 2;
            dAnswer = System.Math.Round(dAnswer, 4);

            // The heading and the three rows follow the same layout as the 3/8 rule, with h over 2
            // as the factor.
            string SolutionTable = cAddString.AddStartingTable();
            cAddString.AddString("with h="+ HDifference + ", applying the trapezoidal rule shown below", EColorName.EWhite_);
            SolutionTable = SolutionTable + cAddString.AddStringToFinalString(1, "AnswerTable");
            SolutionTable = SolutionTable + cAddString.AddEndingTable();
            var DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=n", "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("h", EColorName.EYellow_, "2", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sFunc, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            string sfinalStr = SolutionTable + cMatrix.GenerateDivisionRow2(DivisionElementRows);


            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=" + (TotalColumn - 1), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(HDifference.ToString(), EColorName.EYellow_, "2", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sNum, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            sfinalStr = sfinalStr + cMatrix.GenerateDivisionRow2(DivisionElementRows);

            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "x=" + (TotalColumn - 1), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dAnswer.ToString(), EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            return sfinalStr + cMatrix.GenerateDivisionRow2(DivisionElementRows);
        }

        /// <summary>
        /// Applies h/3 * [y0 + 4(odd-index points) + 2(even interior points) + yn]. For y=x² at
        /// x=0..4 with h=1: 0 + 4(1+9) + 2(4) + 16 = 64, and 64/3 = 21.3333.
        /// </summary>
        static string Simpons_1_3_Rule()
        {
            string sFunc = "[";
            // sFunc and sNum hold y0 and the 4(...) group. sOddFunc and sOddNum hold the 2(...)
            // group and the final term. They are joined only when displayed.
            string sNum = "[";

            string sOddFunc = "";
            string sOddNum = "";

            double dAnswer = 0;
            // The 1/3 rule pairs intervals, so the number of points must be odd. For example, 5
            // points (4 intervals) pass this check and 4 points fail it.
            if ((TotalColumn - 1) % 2 != 0)
                return "<table class=\"SolutionTable\">" + DesignAndAlgorithms.cMatrixDesign.GenerateText("Number of intervals should be even for simpson's 1/3 rule", 1, "ErrorElement") + "</table>";
            // The branch order matters: index 0, then index 2, then the last index, then the even
            // and odd interior points. An index that is both 2 and last falls to the last-index
            // branch.
            for(int i =0; i <TotalColumn;i++)
            {
                if (i == 0)
                {
                    sNum = sNum + XYValues[1, i].ToString() + "+4(";
                    sFunc = sFunc + "y<sub>" + i + "</sub>+4(";
                    dAnswer += XYValues[1, i];
                }
                else if (i == 2 && i != TotalColumn - 1)
                {
                    // Index 2 is the first even interior point, so it starts the 2( group. Later
                    // even points append to it.
                    sOddNum = "+2(" + XYValues[1, i].ToString() + "+";
                    sOddFunc = "+2(y<sub>" + i + "</sub>+";
                    dAnswer += 2 * XYValues[1, i];
                }
                else if (i == TotalColumn - 1)
                {
                    dAnswer += XYValues[1, i];
                    // The 2( group exists only when there are at least 5 points. With 3 points,
                    // sOddNum is empty here and the display reads [y0+4(y1)+y2].
                    if (sOddNum.Length > 0)
                    {
                        sOddNum = sOddNum.Remove(sOddNum.Length - 1, 1) + ")";
                        sOddFunc = sOddFunc.Remove(sOddFunc.Length - 1, 1) + ")";
                    }
                    sOddNum = sOddNum + "+" + XYValues[1, i].ToString() + "]";
                    sOddFunc = sOddFunc + "+y<sub>" + i + "</sub>]";
                }
                else if (i % 2 == 0)
                {
                    dAnswer += 2 * XYValues[1, i];
                    sOddNum = sOddNum + XYValues[1, i].ToString() + "+";
                    sOddFunc = sOddFunc + "y<sub>" + i + "</sub>+";
                }
                else if (i % 2 == 1)
                {
                    dAnswer += 4 * XYValues[1, i];
                    sNum = sNum + XYValues[1, i].ToString() + "+";
                    sFunc = sFunc + "y<sub>" + i + "</sub>+";
                }
            }
            // Replaces the trailing '+' after the last odd-index point with ')' to close the 4(
            // group. There is always at least one odd point, because at least 3 points are
            // required.
            sNum = sNum.Remove(sNum.Length - 1, 1) + ")";
            sFunc = sFunc.Remove(sFunc.Length - 1, 1);
            sFunc = sFunc + ")";
            // The weighted sum is scaled by h/3 and rounded to 4 decimals.
            dAnswer = HDifference * dAnswer / 3;
            dAnswer = System.Math.Round(dAnswer, 4);

            string SolutionTable = cAddString.AddStartingTable();
            cAddString.AddString("with h=" + HDifference + ", applying the simpson's 1/3 rule shown below", EColorName.EWhite_);
            SolutionTable = SolutionTable + cAddString.AddStringToFinalString(1, "AnswerTable");
            SolutionTable = SolutionTable + cAddString.AddEndingTable();
            var DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            // Unlike the other rules, this row's upper limit reads "n" without "x=". The numeric
            // rows show the last index (TotalColumn-1).
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", "n", "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("h", EColorName.EYellow_, "3", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sFunc + sOddFunc, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            string sfinalStr = SolutionTable + MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(DivisionElementRows);


            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            // The numeric row joins the 4(...) part and the 2(...)+yn] part into one bracket.
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", (TotalColumn - 1).ToString(), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(HDifference.ToString(), EColorName.EYellow_, "3", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sNum + sOddNum, EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            sfinalStr = sfinalStr + cMatrix.GenerateDivisionRow2(DivisionElementRows);

            DivisionElementRows = new System.Collections.Generic.List<cMatrix.cDivisionRow>();
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateSymbol("∫ydx", (TotalColumn - 1).ToString(), "x=0", EColorName.Echartreuse), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_, "", cMatrix.BracketType_.eNone_), 1));
            DivisionElementRows.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(dAnswer.ToString(), EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1));
            return sfinalStr + cMatrix.GenerateDivisionRow2(DivisionElementRows);
        }
    }
}
