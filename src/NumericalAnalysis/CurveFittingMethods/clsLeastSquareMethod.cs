/*
 * Produces the HTML worked solution for least-squares fits: a straight line or polynomial
 * (optionally weighted), a multiple linear model over up to six variables, and five non-linear
 * laws that a change of variables turns into a straight line. GenerateInputMatrix, called directly
 * or through GenerateNonLinearLawsTable, stores the row count, method, degree and weighting in
 * static fields. A later solve call reads those fields and parses the colon-separated values. It
 * then builds column totals, fills MatrixA and MatrixB with the normal equations and solves them
 * with cLUPDecomposition into Sol. All intermediate arrays are static, so each solve depends on
 * the last setup call, and the rendering helpers must run in the order the public methods use.
 */
using System;
using System.Collections.Generic;
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
namespace NumericalAnalysis.CurveFittingMethods
{
    public static class clsLeastSquareMethod
    {
        /// <summary>
        /// Number of data rows, parsed from the Id given to GenerateInputMatrix or set by
        /// SolveCurveFittingOnlySolution; every per-row array is sized by it.
        /// </summary>
        private static int Length = 0;
        /// <summary>
        /// Count of value columns, not counting the weight: 2 (x and y) for line, polynomial and
        /// law fits, or the number of variables, dependent one last, for multiple linear fits.
        /// </summary>
        private static int MaxVariable = 0;
        /// <summary>
        /// 2 selects a polynomial of chosen degree and 3 a multiple linear fit; any other parsed
        /// type, such as the 4 sent by GenerateNonLinearLawsTable, fits a straight line.
        /// </summary>
        private static int MethodType = 0;
        private static string sigma = "Σ";
        /// <summary>
        /// Degree of the fitted polynomial, or for multiple linear fits the number of independent
        /// variables; either way the system has PolynomialType+1 unknowns.
        /// </summary>
        private static int PolynomialType = 0;
        /// <summary>
        /// Parsed inputs with one row per point and MaxVariable columns; for non-linear laws
        /// CalculateValue overwrites the first two columns in place.
        /// </summary>
        private static float[,] Values;
        /// <summary>
        /// Per-row x², x³, … up to x^(2·PolynomialType), each times the row weight when weighted;
        /// column c holds power c+2.
        /// </summary>
        private static float[,] XSquareValues;
        /// <summary>
        /// Per-row x·y, x²·y, … up to x^PolynomialType·y, weighted when enabled; column c holds
        /// power c+1 of x.
        /// </summary>
        private static float[,] XYValues;
        /// <summary>
        /// Names of the distinct variable pairs whose products a multiple linear fit needs, such as
        /// XX or XY; each unordered pair appears once.
        /// </summary>
        private static List<String> TableVCalculate = new List<string>();
        /// <summary>
        /// True when the form value was "on" and the fit is not multiple linear; adds the weight
        /// column and switches the equations to weighted totals.
        /// </summary>
        private static bool WithWeight = false;
        /// <summary>
        /// Variable names for up to six columns, so MaxVariable must not exceed six; in a multiple
        /// linear fit the last name in use is the dependent variable.
        /// </summary>
        private static string[] MultipleLinear = { "X", "Y", "Z", "W", "V", "U" };
        /// <summary>
        /// For multiple linear fits, maps a variable name to its column in Values and its slot in
        /// Summation, and after CalculateTableIndexs also maps each pair name to its Summation
        /// slot.
        /// </summary>
        private static Dictionary<string, int> Indexing = new Dictionary<string, int>();
        /// <summary>
        /// Per-row products for each TableVCalculate pair, in the same column order.
        /// </summary>
        private static float[,] MLValues;
        /// <summary>
        /// Display headers for the MLValues columns; a pair of one variable with itself is shown as
        /// its square.
        /// </summary>
        private static string[] MLHeader;
        /// <summary>
        /// HTML text of each coefficient term in the multiple linear normal equations, laid out
        /// like MatrixA.
        /// </summary>
        private static string[,] MatrixEquation;
        /// <summary>
        /// HTML text of each right-hand side in the multiple linear normal equations, laid out like
        /// MatrixB.
        /// </summary>
        private static string[] MatrixBEquation;
        /// <summary>
        /// Column totals. For polynomials: [0] Σx and [1] Σy; when weighted, [2] ΣW, [3] ΣWx and
        /// [4] ΣWy; then Σx^k at k plus the weight offset (0 or 3) for k = 2..2P; then Σx^k·y at
        /// 2P+k plus the offset for k = 1..P. For multiple linear: single-variable totals first,
        /// then pair totals in TableVCalculate order.
        /// </summary>
        private static float[] Summation;
        /// <summary>
        /// Square of size PolynomialType+1, allocated by InitalizeValue and filled while the normal
        /// equations are rendered; passed with MatrixB to cLUPDecomposition.
        /// </summary>
        private static double[,] MatrixA; //  A on which to find Xn , BMatrix is considered as column matrix
        private static double[] MatrixB; // B  
        /// <summary>
        /// Row weights, read from the block after the value columns; stay all zero when unweighted.
        /// </summary>
        private static float[] Weight;
        /// <summary>
        /// Per-row w·x, filled by GeneratePolynomialValues only when weighted; WeightY holds w·y
        /// the same way.
        /// </summary>
        private static float[] WeightX;
        private static float[] WeightY;
        /// <summary>
        /// Weighted totals ΣWx and ΣWy, zeroed in InitalizeValue and accumulated in
        /// GeneratePolynomialValues; TotalWeight holds ΣW.
        /// </summary>
        private static float TotalWeightX = 0;
        private static float TotalWeightY = 0;
        private static float TotalWeight = 0;
        private static float ValueTofind = 0f;
        /// <summary>
        /// Coefficient letter for each unknown: "A" after a non-linear law transform, "a"
        /// otherwise.
        /// </summary>
        private static string[] sConstant;
        /// <summary>
        /// Labels of the first two value columns in the solution table; CalculateValue replaces
        /// them with the names of the transformed variables.
        /// </summary>
        private static string sHeaderLinearLawX = "x";
        private static string sHeaderLinearLawy = "y";
        /// <summary>
        /// Set by SolveCurveNonLinearLaw and cleared by GenerateInputMatrix; switches the
        /// coefficient letters and suppresses the final polynomial line.
        /// </summary>
        private static bool bNonLinearLawType = false;
        /// <summary>
        /// Coefficients from the latest solve, constant term first; FinalAnswerNonLinearLaw reads
        /// Sol[0] and Sol[1].
        /// </summary>
        private static double[] Sol;


        /// <summary>
        /// Builds a five-row table, one row per law form, each with a radio button whose value 1–5
        /// is the LawType later passed to SolveCurveNonLinearLaw. It then appends ":::" and an
        /// unweighted input grid of Id rows. Passing type "4" makes GenerateInputMatrix prepare a
        /// two-column straight-line fit, which is what every law reduces to.
        /// </summary>
        public static string GenerateNonLinearLawsTable(string Id)
        {
            var sTable = "";
            // The y=ax+b/x form is drawn as two division cells: "y=ax+" over an empty denominator,
            // then b over x.
            List<cMatrix.cDivisionRow> m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
            var m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyNValues.Add("y=ax+");
            m_cNumDeno.MyDValues.Add("");
            m_cNumDeno.MyTAG.Add("DivisionDTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyDValues.Add("x");
            m_cNumDeno.MyNValues.Add("b");
            m_cNumDeno.MyTAG.Add("DivisionNTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            string sTable1 = "<table class=\"AnswerTable\">" + "<tr class=\"AnswerTable\"><td>" + cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD") + "</td><td>" +
                "<input type=\"radio\" name =\"SolutionType\" value =1 class=\"SolutionTypeA\">" + "</td></tr>";
            m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
            m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyNValues.Add("xy<sup>a</sup>=b");
            m_cNumDeno.MyTAG.Add("DivisionDTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            string  sTable2 = sTable1 + "<tr class=\"AnswerTable\"><td>" + cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD") + "</td><td>" +
                "<input type=\"radio\" name =\"SolutionType\" value =2 class=\"SolutionTypeA\">" + "</td></tr>";
            
            m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
            m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyNValues.Add("y=ab<sup>x</sup>");
            m_cNumDeno.MyTAG.Add("DivisionDTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            string sTable3 = sTable2 + "<tr class=\"AnswerTable\"><td>" + cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD") + "</td><td>" +
                "<input type=\"radio\" name =\"SolutionType\" value =3 class=\"SolutionTypeA\">" + "</td></tr>";

            m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
            m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyNValues.Add("y=ax<sup>b</sup>");
            m_cNumDeno.MyTAG.Add("DivisionDTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            string  sTable4 = sTable3 + "<tr class=\"AnswerTable\"><td>" + cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD") + "</td><td>" +
                "<input type=\"radio\" name =\"SolutionType\" value =4 class=\"SolutionTypeA\">" + "</td></tr>";
            m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
            m_cNumDeno = new cMatrix.cNumDeno();
            m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
            m_cNumDeno.MyNValues.Add("y=ae<sup>bx</sup>");
            m_cNumDeno.MyTAG.Add("DivisionDTD");
            m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
            m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
            sTable = sTable4 + "<tr class=\"AnswerTable\"><td>" + cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD") + "</td><td>" +
                "<input type=\"radio\" name =\"SolutionType\" value =5 class=\"SolutionTypeA\">" + "</td></tr>" + "</table>";
            return (sTable + ":::" +
            GenerateInputMatrix(Id, "4", "", "off"));
        }

        /// <summary>
        /// Resets the law labels and flag and stores the row count, method, degree and weighting
        /// for later solves. Returns an empty input grid with an Index column plus one column per
        /// value. Id and Type must parse as integers or int.Parse throws; an empty TypeCount leaves
        /// the order at 0. Example: Type "2", TypeCount "3" and "on" prepare a weighted cubic fit
        /// with headers Index, X, Y, Weight.
        /// </summary>
        public static string GenerateInputMatrix(string Id, string Type, string TypeCount, string isWeighted)
        {
            sHeaderLinearLawX = "x";
            sHeaderLinearLawy = "y";
            bNonLinearLawType = false;
            WithWeight = isWeighted== "on"?true:false;
            // Multiple linear fits take no weights.
            if (Type=="3")
            {
                WithWeight = false;
            }
            Length = int.Parse(Id);
            MethodType = int.Parse(Type);
            int MyOrder=0;
            if (TypeCount!="")
            {
                MyOrder = int.Parse(TypeCount);
            }
            MaxVariable = 2;
            PolynomialType = 1;
            string[] headers;
            if (MethodType==3)
            {
                // Here TypeCount counts every variable including the dependent one, so three
                // variables give two independent ones and a 3×3 system: constant plus two slopes.
                PolynomialType = MyOrder - 1;
                MaxVariable = MyOrder;
                headers = new string[1 + MaxVariable];
                headers[0] = "Index";
                for (int i=0;i< MaxVariable;i++)
                {
                    headers[1+i] = MultipleLinear[i];
                }
            }
            else
            {
                if (MethodType==2)
                {
                    // Polynomial fits take their degree from TypeCount; line and law fits keep
                    // degree 1.
                    PolynomialType = MyOrder;

                }
                if (WithWeight)
                {
                    // The weight column comes after X and Y, which is where InitalizeValue reads
                    // weights from.
                    headers = new string[4];
                    headers[3] = "Weight";
                }
                else
                {
                    headers = new string[3];
                }
                headers[0] = "Index";
                for (int i = 0; i < MaxVariable; i++)
                {
                    headers[1+i] = MultipleLinear[i];
                }
            }
            return cMatrix.GenerateEmptyMatrixWithIndex(Length, headers.Length, "INPUT VALUE MATRIX", headers);
        }     

        /// <summary>
        /// For multiple linear fits, builds the pair product columns, all column totals, and both
        /// the text and numbers of the normal equations. It needs Values, an Indexing holding only
        /// single names, and the matrix arrays from InitalizeValue. Because it adds the pair names
        /// to Indexing, it must run once per InitalizeValue.
        /// </summary>
        private static void CalculateTableIndexs()
        {
            TableVCalculate.Clear();
            // Pairs take every variable except the dependent one, combined with any variable. With
            // X, Y, Z (Z dependent) this gives XX, XY, XZ, YY, YZ: YX is skipped as the reverse of
            // XY, and ZZ is never formed since no equation uses it.
            for (int i = 0; i < MaxVariable-1; i++)
            {
                for (int j = 0; j < MaxVariable; j++)
                {
                    string toAdd = MultipleLinear[i] + MultipleLinear[j];
                    string toAddReverce = MultipleLinear[j] + MultipleLinear[i];
                    if (!(TableVCalculate.Exists(m => m == toAdd || m == toAddReverce)))
                    {
                        TableVCalculate.Add(toAdd);
                    }
                }
            }
            MLValues = new float[Length, TableVCalculate.Count];
            MLHeader= new string[TableVCalculate.Count];
            int Counter = 0;
            foreach (string oTable1 in TableVCalculate)
            {
                // Pair names join two one-letter names, so characters 0 and 1 give back the two
                // variables.
                string s1 = oTable1[0].ToString();
                string s2 = oTable1[1].ToString();
                 int i1 = Indexing[s1];
                 int i2 = Indexing[s2];
                for (int i = 0; i < Length; i++)
                {
                    MLValues[i, Counter] = Values[i, i1] * Values[i, i2];
                }
                if (s1==s2)
                {
                    MLHeader[Counter] = s1 + "<sup>2</sup>";
                }
                else
                {
                    MLHeader[Counter] = oTable1;
                }
                    // A pair's total is stored after the MaxVariable single totals, so its
                    // Summation slot is MaxVariable+Counter.
                    Indexing.Add(oTable1, MaxVariable+Counter);
                Counter++;
            }
            Summation = new float[MaxVariable + TableVCalculate.Count];
            
            // Slots below MaxVariable total the raw columns; the rest total the MLValues product
            // columns.
            for (int i = 0; i < MaxVariable + TableVCalculate.Count; i++)
            {

                for (int j = 0; j < Length; j++)
                {
                    if (i < MaxVariable)
                    {
                        Summation[i] += Values[j, i];
                    }
                    else
                    {
                        Summation[i] += MLValues[j, i - MaxVariable];
                    }
                }
            }
            
            // Row i is the normal equation for coefficient i: row 0 for the constant and row i≥1
            // for variable i-1 (p). Column j multiplies coefficient j, whose variable is j-1, or
            // none when j is 0. Each entry is the total of the row variable times the column
            // variable, where a missing variable counts as 1.
            for (int i=0;i<MatrixB.Length;i++)
            {
                int p=i==0?-1:i-1;
                // for the first row
                for (int j = 0; j < MatrixB.Length; j++)
                {
                    // With no variable on either side the total is Σ1, the row count m.
                    if (p == -1 && j == 0)
                    {
                        MatrixEquation[i, j] ="m" + sConstant[0] + "<sub>0</sub>";
                        MatrixA[i, j] = Length;
                    }
                    else
                    {
                        string s1 = p == -1 ? "" : MultipleLinear[p];
                        string s2 = j == 0 ? "" : MultipleLinear[j - 1];
                        // The same variable on both sides needs its square, stored under the
                        // doubled name, e.g. XX.
                        if (s1 == s2)
                        {
                            s2 = s2 + "<sup>2</sup>";
                            MatrixEquation[i, j] = sConstant[j] + "<sub>" + j.ToString() + "</sub>" + sigma + s2 + "<sub>i</sub>";
                            MatrixA[i, j] = Summation[Indexing[s1 + s1]];
                        }
                        else if (Indexing.ContainsKey(s2 + s1))
                        {
                            MatrixEquation[i, j] = sConstant[j] + "<sub>" + j.ToString() + "</sub>" + sigma + s2 + (s2 == "" ? "" : "<sub>i</sub>") + s1 + (s1 == "" ? "" : "<sub>i</sub>");
                            MatrixA[i, j] = Summation[Indexing[s2 + s1]];
                        }
                        else
                        {
                            MatrixEquation[i, j] = sConstant[j] + "<sub>" + j.ToString() + "</sub>" + sigma + s1 + (s1 == "" ? "" : "<sub>i</sub>") + s2 + (s2 == "" ? "" : "<sub>i</sub>");
                            MatrixA[i, j] = Summation[Indexing[s1 + s2]];
                        }
                    }
                }
                // The right side is the dependent variable times the row's variable. With Z
                // dependent, row 1 finds no ZX and uses XZ, and row 0 uses ΣZ.
                string s3=MultipleLinear[MaxVariable - 1];
                string s4 = p == -1 ? "" : MultipleLinear[p];
                if (Indexing.ContainsKey(s3 + s4))
                {
                    MatrixBEquation[i] = sigma + s3 + (s3 == "" ? "" : "<sub>i</sub>") + s4 + (s4 == "" ? "" : "<sub>i</sub>");
                    MatrixB[i] = Summation[Indexing[s3 + s4]];
                }
                else
                {
                    MatrixBEquation[i] = sigma + s4 + (s4 == "" ? "" : "<sub>i</sub>") + s3 +( s3 == "" ? "" : "<sub>i</sub>");
                    MatrixB[i] = Summation[Indexing[s4 + s3]];
                }
            }
        }
        /// <summary>
        /// Renders a heading and then one line per normal equation, joining that row's
        /// MatrixEquation terms with " + " and adding its MatrixBEquation right side; it only reads
        /// what CalculateTableIndexs prepared.
        /// </summary>
        private static string GenerateExpressionMultiLinear()
        {

            string sTable = "";
            sTable += "<table class=\"SolutionTable\">";
            cAddString.AddString("Normal Equation of the Polynomial of Degree " + PolynomialType.ToString() + " are given below.", EColorName.EOrange_, "", "");
            sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            sTable += "</table >";
            for (int i = 0; i < MatrixB.Length; i++)
            {
                string s = "";
                for (int j = 0; j < MatrixB.Length; j++)
                {
                    s = s + MatrixEquation[i, j] + " + ";
                }
                // Drops the last "+ " left by the join loop.
                s = s.Remove(s.Length - 2, 2);
                s = s + "=" + MatrixBEquation[i];
                sTable += "<table class=\"SolutionTable\">";
                cAddString.AddString(s, EColorName.EOrange_, "", "");
                sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sTable += "</table >";
            }
            return sTable;

        }

        /// <summary>
        /// Allocates the arrays sized by the current Length, PolynomialType and weighting, then
        /// parses the colon-separated input into Values and Weight. Values arrive column by column:
        /// every x, then every y, then any further variables, then the weights. The last character
        /// is dropped before splitting, so the string must end with a separator. With Length 3,
        /// "1:2:3:4:5:6:" gives points (1,4), (2,5), (3,6). float.Parse throws on a malformed
        /// entry.
        /// </summary>
        private static void InitalizeValue(string sValues)
        {
            sConstant = new string[PolynomialType + 1];
            for (int i = 0; i < PolynomialType + 1; i++)
            {
                sConstant[i] = bNonLinearLawType ? "A" : "a";
            }
            if (MethodType == 3)
            {
                // Recreated on every call because CalculateTableIndexs adds pair names with
                // Dictionary.Add, which throws on a key left from an earlier run.
                Indexing = new Dictionary<string, int>();
                int Counter = 0;
                foreach (string oTable in MultipleLinear)
                {
                    // Every name in MultipleLinear gets its column index, including names beyond
                    // MaxVariable.
                    Indexing.Add(oTable, Counter);
                    Counter++;
                }
                Weight = new float[Length];
                WeightX = new float[Length];
                WeightY = new float[Length];
                MatrixA = new double[PolynomialType + 1, PolynomialType + 1];
                MatrixB = new double[PolynomialType + 1];
                MatrixEquation = new string[PolynomialType + 1, PolynomialType + 1];
                MatrixBEquation = new string[PolynomialType + 1];


            }
            else
            {
                Weight = new float[Length];
                WeightX = new float[Length];
                WeightY = new float[Length];
                // Zeroed here because GeneratePolynomialValues adds to them.
                TotalWeightX = 0;
                TotalWeightY = 0;
                // For degree P there are 2P-1 power columns (x² to x^2P) and P cross columns (xy
                // to x^P·y). Summation holds Σx, Σy, those columns and three weight totals when
                // weighted; P=2 unweighted gives 3, 2 and 7.
                XSquareValues = new float[Length, PolynomialType * 2 - 1];
                XYValues = new float[Length, PolynomialType];
                Summation = new float[2 + PolynomialType * 2 - 1 + PolynomialType+(WithWeight? 3:0)];
                MatrixA = new double[PolynomialType + 1, PolynomialType + 1];
                MatrixB = new double[PolynomialType + 1];
            }
            // Removes the trailing separator; an empty string makes Remove throw
            // ArgumentOutOfRangeException.
            sValues = sValues.Remove(sValues.Length-1, 1);
            string[] sVal = sValues.Split(':');
            Values = new float[Length , MaxVariable ];
            var WithWeightF = MaxVariable;
            if (WithWeight)
            {
                WithWeightF = WithWeightF + 1;
            }
            for (int i=0;i<sVal.Length/ WithWeightF; i++)
            {
                for (int j=0;j< MaxVariable; j++)
                {
                    // The entry for row i, column j sits at i + j·Length.
                    Values[i,j] = float.Parse(sVal[i + j * Length]);
                }
            }

            if (WithWeight)
            {

                for (int i = 0; i < (Length); i++)
                {
                    // Weights follow all MaxVariable value columns.
                    Weight[i] = float.Parse(sVal[(MaxVariable) * Length + i]);
                }
            }
            // Multiple linear totals and matrices are built here; polynomial totals are built
            // later by GeneratePolynomialValues.
            if (MethodType==3)
            {
                CalculateTableIndexs();
            }
        }
        /// <summary>
        /// Rewrites the x and y columns of Values in place so that the chosen law becomes Y = A0 +
        /// A1·X, and sets matching column labels. It must run after InitalizeValue and before the
        /// totals are taken, and only once, since a second pass would transform values already
        /// transformed. Log10 and Log give negative infinity for zero and NaN for negative input,
        /// and these then spread into every total.
        /// </summary>
        private static void CalculateValue(int LawType)
        {
            sHeaderLinearLawX = "x";
            sHeaderLinearLawy = "y";
            for (int i = 0; i < Length; i++)
            {
                switch (LawType)
                {
                    case 1:
                        // y = ax + b/x multiplied by x gives xy = a·x² + b. y is replaced first
                        // because it still needs the original x.
                        sHeaderLinearLawX = "X=x*x";
                        sHeaderLinearLawy = "Y=x*y";
                        Values[i, 1] = Values[i, 0] * Values[i, 1];
                        Values[i, 0] = Values[i, 0] * Values[i, 0];
                        break;
                    case 2:
                        // xy^a = b becomes log x + a·log y = log b, a straight line in log x and
                        // log y.
                        sHeaderLinearLawX = "X=Log10(x)";
                        sHeaderLinearLawy = "Y=Log10(y)";
                        Values[i, 1] = (float)Math.Log10(Values[i, 1]);
                        Values[i, 0] = (float)Math.Log10(Values[i, 0]);
                        break;
                    case 3:
                        // y = a·b^x: only y is logged and x stays as it is.
                        sHeaderLinearLawy = "Y=Log10(y)";
                        Values[i, 1] = (float)Math.Log10(Values[i, 1]);
                        break;
                    case 4:
                        // y = a·x^b: both axes are logged, and the slope is b itself.
                        sHeaderLinearLawX = "X=Log10(x)";
                        sHeaderLinearLawy = "Y=Log10(y)";
                        Values[i, 1] = (float)Math.Log10(Values[i, 1]);
                        Values[i, 0] = (float)Math.Log10(Values[i, 0]);
                        break;
                    case 5:
                        // y = a·e^(bx): the natural log of y makes the slope b directly.
                        sHeaderLinearLawy = "Y=ln(y)";
                        Values[i, 1] = (float)Math.Log(Values[i, 1]);
                        break;
                    default:
                        break;


                }
            }
        }
        /// <summary>
        /// Emits the explanation of the variable change for the chosen law and applies it through
        /// CalculateValue; an unknown LawType leaves Values unchanged and returns an empty table.
        /// </summary>
        private static string LawTypeSolution(int LawType)
        {
            string sTable = "<table class=\"SolutionTable\">";
            switch (LawType)
            {
                case 1:
                    cAddString.AddString("This can be written as", EColorName.Echartreuse, "", "");
                    cAddString.AddString("xy=ax<sup>2</sup>+b", EColorName.Echartreuse, "", "");
                    cAddString.AddString("Put xy=Y & x<sup>2</sup>=X with these transformation,it become a linear model", EColorName.EChocolate_, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    CalculateValue(LawType);
                    break;
                case 2:
                    cAddString.AddString("Take log<sub>10</sub> on both side", EColorName.Echartreuse, "", "");
                    cAddString.AddString("log<sub>10</sub>x+alog<sub>10</sub>y=log<sub>10</sub>b ", EColorName.Echartreuse, "", "");
                    cAddString.AddString("Put log<sub>10</sub>y=Y, log<sub>10</sub>x=X ,(1/a)log<sub>10</sub>b=A<sub>0</sub> and (-1/a) = A<sub>1</sub> with these transformation,it become a linear model", EColorName.EChocolate_, "", "");
                    cAddString.AddString("Now it become linear Y=A<sub>0</sub>+A<sub>1</sub>X", EColorName.Echartreuse, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    CalculateValue(LawType);
                    break;
                case 3:
                    cAddString.AddString("Take log<sub>10</sub> on both side", EColorName.Echartreuse, "", "");
                    cAddString.AddString("log<sub>10</sub>y=log<sub>10</sub>a+xlog<sub>10</sub>b ", EColorName.Echartreuse, "", "");
                    cAddString.AddString("Now Put log<sub>10</sub>y=Y, log<sub>10</sub>a=A<sub>0</sub> ,log<sub>10</sub>b=A<sub>1</sub> with these transformation,it become a linear model", EColorName.EChocolate_, "", "");
                    cAddString.AddString("Now it become linear Y=A<sub>0</sub>+A<sub>1</sub>X", EColorName.Echartreuse, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    CalculateValue(LawType);
                    break;
                case 4:
                    cAddString.AddString("Take log<sub>10</sub> on both side", EColorName.Echartreuse, "", "");
                    cAddString.AddString("log<sub>10</sub>y=log<sub>10</sub>a+blog<sub>10</sub>x ", EColorName.Echartreuse, "", "");
                    cAddString.AddString("Now Put log<sub>10</sub>y=Y, log<sub>10</sub>a=A<sub>0</sub> ,log<sub>10</sub>x=X with these transformation,it become a linear model", EColorName.EChocolate_, "", "");
                    cAddString.AddString("Now it become linear Y=A<sub>0</sub>+A<sub>1</sub>X", EColorName.Echartreuse, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    CalculateValue(LawType);
                    break;
                case 5:
                    cAddString.AddString("Take log base e on both side", EColorName.Echartreuse, "", "");
                    cAddString.AddString("ln(y)=ln(a)+bx ", EColorName.Echartreuse, "", "");
                    cAddString.AddString("Now Put ln(y)=Y, ln(a)=A<sub>0</sub>  with these transformation,it become a linear model", EColorName.EChocolate_, "", "");
                    cAddString.AddString("Now it become linear Y=A<sub>0</sub>+A<sub>1</sub>X", EColorName.Echartreuse, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    CalculateValue(LawType);
                    break;
                default:
                    break;
            }
            sTable += "</table >";
            return sTable;
        }
        /// <summary>
        /// Maps the straight-line coefficients in Sol back to the law's constants and renders the
        /// fitted curve, rounded to three places. Sol must hold the result of the preceding solve,
        /// with Sol[0] = A0 and Sol[1] = A1.
        /// </summary>
        private static string FinalAnswerNonLinearLaw(int LawType)
        {
            float AConstant = 0, BConstant = 0;
            string sTable = "<table class=\"SolutionTable\">";
            switch (LawType)
            {
                case 1:
                    // The general form is drawn the same way as in GenerateNonLinearLawsTable,
                    // before the fitted form.
                    List<cMatrix.cDivisionRow> m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
                    var m_cNumDeno = new cMatrix.cNumDeno();
                    m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
                    m_cNumDeno.MyNValues.Add("y=ax+");
                    m_cNumDeno.MyDValues.Add("");
                    m_cNumDeno.MyTAG.Add("DivisionDTD");
                    m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
                    m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
                    m_cNumDeno = new cMatrix.cNumDeno();
                    m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
                    m_cNumDeno.MyDValues.Add("x");
                    m_cNumDeno.MyNValues.Add("b");
                    m_cNumDeno.MyTAG.Add("DivisionNTD");
                    m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
                    m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
                    sTable += cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD");
                    m_MyDivisionRow = new List<cMatrix.cDivisionRow>();
                    m_cNumDeno = new cMatrix.cNumDeno();
                    cAddString.AddString("Required curve is of the form", EColorName.Echartreuse, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
                    // The two coefficients come from the fit of xy against x², where Sol[0] is the
                    // intercept b and Sol[1] the slope a.
                    m_cNumDeno.MyNValues.Add("y=" + Math.Round(Sol[1], 3).ToString() + "x+");
                    m_cNumDeno.MyDValues.Add("");
                    m_cNumDeno.MyTAG.Add("DivisionDTD");
                    m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
                    m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
                    m_cNumDeno = new cMatrix.cNumDeno();
                    m_cNumDeno.BracketType.Add(cMatrix.BracketType_.eNone_);
                    m_cNumDeno.MyDValues.Add("x");
                    m_cNumDeno.MyNValues.Add(Math.Round(Sol[0], 3).ToString());
                    m_cNumDeno.MyTAG.Add("DivisionNTD");
                    m_cNumDeno.MyFontColor.Add(EColorName.Echartreuse);
                    m_MyDivisionRow.Add(new cMatrix.cDivisionRow(m_cNumDeno, 1.0f));
                    sTable += cMatrix.GenerateDivisionRow(m_MyDivisionRow, "DivisionDTD");
                    break;
                case 2:
                    cAddString.AddString("substitute the value back", EColorName.ECornflowerblue, "", "");
                    cAddString.AddString("a=-1/A<sub>1</sub>", EColorName.Echartreuse, "", "");
                    cAddString.AddString("a=-1/" + Math.Round(Sol[1], 3), EColorName.Echartreuse, "", "");
                    // From A1 = -1/a comes a = -1/A1, so A1 = -2 gives a = 0.5. If A1 is 0 the
                    // double division gives infinity and does not throw.
                    AConstant = (float)(-1d / Sol[1]);
                    cAddString.AddString("a=" + Math.Round(AConstant, 3), EColorName.Echartreuse, "", "");
                    cAddString.AddString("b=10<sup>A<sub>0</sub>*a</sup>", EColorName.EOrange_, "", "");
                    cAddString.AddString("b=10<sup>" + Math.Round(Sol[0], 3) + "*" + AConstant.ToString() + "</sup>", EColorName.EOrange_, "", "");
                    // From A0 = (1/a)·log10 b comes b = 10^(A0·a); with A0 = 0.5 and a = 0.5, b =
                    // 10^0.25 ≈ 1.778.
                    BConstant = (float)Math.Pow(10, Sol[0]*AConstant);
                    cAddString.AddString("b=" + Math.Round(BConstant, 3), EColorName.EOrange_, "", "");
                    cAddString.AddString("Required curve is of the form", EColorName.Echartreuse, "", "");
                    cAddString.AddString("xy<sup>a</sup>=b", EColorName.EChocolate_, "", "");
                    cAddString.AddString("xy<sup>" + Math.Round(AConstant, 3) + "</sup>=" + Math.Round(BConstant, 3), EColorName.EOrange_, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    break;
                case 3:
                    cAddString.AddString("substitute the value back", EColorName.ECornflowerblue, "", "");
                    cAddString.AddString("a=10<sup>A<sub>0</sub></sup>", EColorName.Echartreuse, "", "");
                    cAddString.AddString("a=10<sup>" + Math.Round(Sol[0], 3) + "</sup>", EColorName.Echartreuse, "", "");
                    // A0 = log10 a and A1 = log10 b, so both come back as powers of 10; A0 = 0.3
                    // gives a ≈ 1.995.
                    AConstant = (float)Math.Pow(10, Sol[0]);
                    cAddString.AddString("a=" + Math.Round(AConstant, 3), EColorName.Echartreuse, "", "");
                    cAddString.AddString("b=10<sup>A<sub>1</sub></sup>", EColorName.EOrange_, "", "");
                    cAddString.AddString("b=10<sup>" + Math.Round(Sol[1], 3) + "</sup>", EColorName.EOrange_, "", "");
                    BConstant = (float)Math.Pow(10, Sol[1]);
                    cAddString.AddString("b=" + Math.Round(BConstant, 3), EColorName.EOrange_, "", "");
                    cAddString.AddString("Required curve is of the form", EColorName.Echartreuse, "", "");
                    cAddString.AddString("y=ab<sup>x</sup>", EColorName.EChocolate_, "", "");
                    cAddString.AddString("y=" + Math.Round(AConstant, 3) + "(" + Math.Round(BConstant, 3) + ")<sup>x</sup>", EColorName.EOrange_, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    break;
                case 4:
                    cAddString.AddString("substitute the value back", EColorName.ECornflowerblue, "", "");
                    cAddString.AddString("a=10<sup>A<sub>0</sub></sup>", EColorName.Echartreuse, "", "");
                    cAddString.AddString("a=10<sup>" + Math.Round(Sol[0], 3) + "</sup>", EColorName.Echartreuse, "", "");
                    // Only a needs undoing; the exponent b is A1 as solved.
                    AConstant = (float)Math.Pow(10, Sol[0]);
                    cAddString.AddString("a=" + Math.Round(AConstant, 3), EColorName.Echartreuse, "", "");
                    cAddString.AddString("Required curve is of the form", EColorName.Echartreuse, "", "");
                    cAddString.AddString("y=ax<sup>A<sub>1</sub></sup>", EColorName.EChocolate_, "", "");
                    cAddString.AddString("y=" + Math.Round(AConstant, 3) + "x<sup>" + Math.Round(Sol[1], 3) + "</sup>", EColorName.EOrange_, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    break;

                case 5:
                    cAddString.AddString("substitute the value back", EColorName.ECornflowerblue, "", "");
                    cAddString.AddString("a=e<sup>A<sub>0</sub></sup>", EColorName.Echartreuse, "", "");
                    cAddString.AddString("a=e<sup>" + Math.Round(Sol[0], 3) + "</sup>", EColorName.Echartreuse, "", "");
                    // A0 = ln a, so a = e^A0; b is A1 as solved.
                    AConstant = (float)Math.Pow(Math.E, Sol[0]);
                    cAddString.AddString("a=" + Math.Round(AConstant, 3), EColorName.Echartreuse, "", "");
                    cAddString.AddString("Required curve is of the form", EColorName.Echartreuse, "", "");
                    cAddString.AddString("y=ae<sup>A<sub>1</sub>x</sup>", EColorName.EChocolate_, "", "");
                    cAddString.AddString("y=" + Math.Round(AConstant, 3) + "e<sup>" + Math.Round(Sol[1], 3) + "x</sup>", EColorName.EOrange_, "", "");
                    sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                    break;
                default:
                    break;
            }
            sTable += "</table >";
            return sTable;
        }
        /// <summary>
        /// Parses the points, transforms them for the law, fits a straight line and
        /// back-substitutes the constants. C# evaluates the three concatenated parts left to right.
        /// The transform therefore runs before SolveCurveFitting, which is told not to re-parse
        /// because that would undo the transform. The solve also sets Sol before
        /// FinalAnswerNonLinearLaw reads it. A prior GenerateInputMatrix with a straight-line type
        /// must have set Length.
        /// </summary>
        public static string SolveCurveNonLinearLaw(string sValues,string LawType)
        {
            bNonLinearLawType = true;
            InitalizeValue( sValues);
            return LawTypeSolution(int.Parse(LawType))+ SolveCurveFitting( sValues,false)+ FinalAnswerNonLinearLaw(int.Parse(LawType)); 
               
        }
        /// <summary>
        /// Fits an unweighted quadratic to iLength points and returns only the coefficients a0, a1,
        /// a2, overriding method, degree and weighting. GenerateExpressionPolynomial is called only
        /// to fill MatrixA and MatrixB, and its HTML is dropped. With initalizeV false, the arrays
        /// from an earlier InitalizeValue under these same settings are reused. They must not yet
        /// hold totals, since GeneratePolynomialValues adds into them.
        /// </summary>
        public static double[] SolveCurveFittingOnlySolution(string sValues, int iLength, bool initalizeV = true)
        {
            Length = iLength;
            MethodType = 2;
            MaxVariable = 2;
            PolynomialType = 2;
            WithWeight = false;
            if (initalizeV)
            {
                InitalizeValue(sValues);
            }
            if (MethodType != 3)
            {
                GeneratePolynomialValues();
            }

            GenerateExpressionPolynomial(false);
            eSolutionType_ m_SolutionType = eSolutionType_.EFinalSolution_;
            cLUPDecomposition m_cLUPDecomposition = new cLUPDecomposition();
            m_cLUPDecomposition.Solver(PolynomialType + 1, 3, MatrixA, MatrixB, m_SolutionType);
            Sol = m_cLUPDecomposition.FinalSolution();

            return Sol;
        }
        /// <summary>
        /// Builds the full worked solution in this order: the table of values, products and totals;
        /// the symbolic normal equations; the same equations with numbers; and the solved
        /// coefficients. Multiple linear totals were already built inside InitalizeValue, and
        /// polynomial totals are built here before the table that shows them. With initalizeV
        /// false, Values are taken as already parsed and possibly transformed.
        /// </summary>
        public static string SolveCurveFitting(string sValues, bool initalizeV = true)
        {
            if (initalizeV)
            {
                InitalizeValue(sValues);
            }
            // One header row, Length data rows and one totals row.
            int iRow = Length + 2;
            // Index, x, y, 2P-1 power columns and P cross columns make 2 + 3P, so P=2 gives 8.
            // When weighted, FillEmptyMatrix adds the weight cells beyond this count.
            int iCol = 2 + (PolynomialType * 3);
            if (MethodType == 3)
            {
                // Index, every variable and every pair product column.
                iCol =1+ MaxVariable + MLHeader.Length;
            }
            else
            {
                GeneratePolynomialValues();
            }
            string sTable = FillEmptyMatrix(iRow, iCol, "TABLE");
            if (MethodType != 3)
            {
                // The expression step fills MatrixA and MatrixB, which SubstituteValues and
                // SolveEquations then read, so this order must hold.
                sTable += GenerateExpressionPolynomial();
                sTable += SubstituteValues();
                sTable += SolveEquations();
            }
            else
            {
                sTable += GenerateExpressionMultiLinear();
                sTable += SubstituteValues();
                sTable += SolveEquations();
            }

            return sTable;

        }

        /// <summary>
        /// Solves MatrixA·a = MatrixB with cLUPDecomposition, stores the result in Sol and lists
        /// each coefficient. It then assembles the fitted equation: for multiple linear fits, the
        /// dependent variable equals a0 plus each coefficient times its variable; otherwise Y = a0
        /// + a1x + a2x² and so on. The equation line is left out for non-linear laws, whose final
        /// form comes from FinalAnswerNonLinearLaw.
        /// </summary>
        private static string SolveEquations()
        {
            eSolutionType_ m_SolutionType = eSolutionType_.EFinalSolution_;
            cLUPDecomposition m_cLUPDecomposition = new cLUPDecomposition();
            m_cLUPDecomposition.Solver(PolynomialType + 1, 3, MatrixA, MatrixB, m_SolutionType);
            Sol= m_cLUPDecomposition.FinalSolution();
            string sTable = "";
            sTable += "<table class=\"SolutionTable\">";
            cAddString.AddString("On solving the above equations we get", EColorName.Echartreuse, "", "");
            string ss = "";
            if (MethodType == 3)
            {
                ss = MultipleLinear[MaxVariable-1]+" = ";
                for (int i = 0; i < MaxVariable; i++)
                {
                    cAddString.AddString(sConstant[i] + "<sub>" + i.ToString() + "</sub> = " + Math.Round(Sol[i], 3).ToString(), EColorName.EOrange_, "", "");

                    if (i == 0)
                    {
                        ss = ss + Math.Round(Sol[i], 3).ToString() + " + ";
                    }
                    else
                    {
                        // Coefficient i goes with variable i-1, because a0 is the constant.
                        ss = ss + Math.Round(Sol[i], 3).ToString() + MultipleLinear[i - 1] + " + ";

                    }
                }
            }
            else
            {
                ss = "Y = ";
                for (int i = 0; i < PolynomialType + 1; i++)
                {
                    cAddString.AddString(sConstant[i] + "<sub>" + i.ToString() + "</sub> = " + Math.Round(Sol[i], 3).ToString(), EColorName.EOrange_, "", "");

                    if (i == 0)
                    {
                        ss = ss + Math.Round(Sol[i], 3).ToString() + " + ";
                    }
                    else if (i == 1)
                    {
                        ss = ss + Math.Round(Sol[i], 3).ToString() + "x + ";

                    }
                    else
                    {
                        ss = ss + Math.Round(Sol[i], 3).ToString() + "x<sup>" + i.ToString() + "</sup> + ";

                    }
                }
            }
            // Strips the "+ " after the last term.
            ss = ss.Remove(ss.Length - 2, 2);
            if (bNonLinearLawType==false)
            {
                cAddString.AddString("Required Polyomial is given by " + ss, EColorName.EChocolate_, "", "");
            }
            sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            sTable += "</table >";
            return sTable;
        }
        /// <summary>
        /// Prints each normal equation with the numbers from MatrixA and MatrixB in place of the
        /// symbolic totals, so it must follow the step that fills those matrices.
        /// </summary>
        private static string SubstituteValues()
        {
            string sTable = "";
            sTable += "<table class=\"SolutionTable\">";
            cAddString.AddString("Substitute the values in above equation from the table.", EColorName.Echartreuse, "", "");
            sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            sTable += "</table >";

            for (int i = 0; i < PolynomialType + 1; i++)
            {
                string s = "";
                for (int j = 0; j < PolynomialType + 1; j++)
                {
                    s = s + MatrixA[i, j].ToString() + sConstant[j] + "<sub>" + j.ToString() + "</sub> + ";
                }
                s = s.Remove(s.Length - 2, 2);
                s = s + " = " + MatrixB[i].ToString();
                sTable += "<table class=\"SolutionTable\">";
                cAddString.AddString(s, EColorName.EOrange_, "", "");
                sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sTable += "</table >";
            }
            return sTable;

        }
        /// <summary>
        /// Gives the weight symbol placed before each summed term when weighting is on, and an
        /// empty string otherwise.
        /// </summary>
        private static string ISWithWeight()
        {

            string s = "";

            if (WithWeight)
            {
                s = "W<sub>i</sub>";
            }
            return s;
        }
        /// <summary>
        /// Writes the P+1 normal equations of a degree-P fit and fills MatrixA and MatrixB from
        /// Summation as it goes. Entry (i, j) is Σx^(i+j) and right side i is Σx^i·y, each weighted
        /// when enabled; k always equals i. For P=1 unweighted, row 0 is m·a0 + a1·Σx = Σy and row
        /// 1 is a0·Σx + a1·Σx² = Σxy. These use Length and Summation[0] to Summation[3].
        /// </summary>
        private static string GenerateExpressionPolynomial(bool Onlysolution = false)
        {

            string sTable = "";
            sTable += "<table class=\"SolutionTable\">";
            cAddString.AddString("Normal Equation of the Polynomial of Degree " + PolynomialType.ToString() + " are given below.", EColorName.EOrange_, "", "");
           
            sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            sTable += "</table >";
            int k = 0;
            for (int i = 0; i < PolynomialType + 1; i++)
            {
                string s = "";
                int m = PolynomialType + 1;
                int n = 0;
                int SumMult = 0;
                if (i == 0)
                {
                    // Row 0, column 0 is Σ1, the row count m, or ΣW when weighted. Row 0 therefore
                    // starts its loop at column 1 with subscript 1.
                    if (WithWeight)
                    {
                        s = sConstant[0] + "<sub>0</sub>" + sigma + "W<sub>i</sub> + ";
                        MatrixA[i, i] = TotalWeight;
                    }
                    else
                    {
                        s = "m"+sConstant[0] + "<sub>0</sub> + ";
                        MatrixA[i, i] = Length;
                    }
                    SumMult = 1;
                    n = 1;
                }
                for (int j = n; j < m; j++)
                {
                    s = s + sConstant[j] + "<sub>" + SumMult.ToString() + "</sub>";
                    s = s + sigma + ISWithWeight()+"x<sub>i</sub>" + ((k + j) == 1 ? "" : "<sup>" + (k + j).ToString() + "</sup>") + " + ";
                    // Power 1 has no power slot and takes Σx, or ΣWx when weighted; a higher power
                    // k sits at Summation[k] plus the weight offset.
                    if ((k + j) == 1)
                    {
                        MatrixA[i, j] = WithWeight?TotalWeightX:Summation[0];
                    }
                    else
                    {
                        MatrixA[i, j] = Summation[k + j + (WithWeight?3:0)];
                    }
                    SumMult += 1;
                }
                s = s.Remove(s.Length - 2, 2);
                // Right-side text is ΣY for row 0 and Σx^i·Y for the others.
                s = s + "=" + sigma + ISWithWeight() + (i == 0 ? "" : "x<sub>i</sub>" + (i == 1 ? "" : "<sup>" + i.ToString() + "</sup>"));
                s = s + "Y<sub>i</sub>";
                if (i == 0)
                {
                    MatrixB[i] = WithWeight ? TotalWeightY : Summation[1] ;
                }
                else
                {
                    // Σx^i·y sits at 2P+i plus the weight offset, after the power slots; P=2, i=1
                    // reads Summation[5].
                    MatrixB[i] = Summation[2 + PolynomialType*2-2 + i + (WithWeight? 3:0)];
                }

                sTable += "<table class=\"SolutionTable\">";
                cAddString.AddString(s, EColorName.EOrange_, "", "");
                sTable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                sTable += "</table >";
                k++;
            }
            return sTable;
        }
        /// <summary>
        /// Fills the per-row weighted products and every polynomial total in Summation. Totals are
        /// added with +=, so Summation, TotalWeightX and TotalWeightY must be fresh from
        /// InitalizeValue, and this must run only once after each parse.
        /// </summary>
        private static void GeneratePolynomialValues()
        {
            for (int i = 0; i < 2; i++)
            {

                for (int j = 0; j < Length; j++)
                {
                    // Σx and Σy stay unweighted even when weighting is on; the weighted totals go
                    // to slots 2 to 4.
                    Summation[i] += Values[j,i];
                    if (WithWeight)
                    {
                        if (i == 0)
                        {
                            WeightX[j] = Values[j,i] * Weight[j];
                            TotalWeightX += WeightX[j];
                        }
                        else
                        {
                            WeightY[j] = Values[j,i] * Weight[j];
                            TotalWeightY += WeightY[j];
                        }
                    }
                }
            }
            // Recomputed from zero each time; it stays 0 when unweighted because Weight is all
            // zeros.
            TotalWeight = 0;
            for (int j = 0; j < Length; j++)
            {
                TotalWeight += Weight[j];
            }
            if (WithWeight)
            {
                Summation[2] = TotalWeight;
                Summation[3] = TotalWeightX;
                Summation[4] = TotalWeightY;
            }
            for (int i = 0; i < (PolynomialType * 2) - 1; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    // Column i holds x^(i+2), so the loop covers x² up to x^(2P), the highest
                    // power the normal equations use.
                    XSquareValues[j, i] = (float)Math.Pow(Values[j, 0], i + 2) * (WithWeight? Weight[j] : 1);
                    Summation[i + 2 + (WithWeight ? 3 : 0)] += XSquareValues[j, i];
                }
            }
            for (int i = 0; i < PolynomialType; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    if (i == 0)
                    {
                        XYValues[j, i] = Values[j, 0] * Values[j, 1] * (WithWeight ? Weight[j] : 1);
                    }
                    else
                    {
                        // For k≥2, x^k·y is built from the power column x^k, which sits at index
                        // k-2 = i-1 and already carries the weight.
                        XYValues[j, i] = XSquareValues[j, i - 1] * Values[j, 1];
                    }

                    // Cross column i, x^(i+1)·y, adds into slot 2P+i+1 plus the weight offset.
                    Summation[i + 2 + (PolynomialType * 2 - 1) + (WithWeight ? 3 : 0)] += XYValues[j, i];
                }
            }
        }



        /// <summary>
        /// Renders the values table: a title row, then a header row, one row per point and a totals
        /// row, with every cell id txtCvalue_row_col. Columns 1 and 2 are x and y, and W, Wx and Wy
        /// cells follow y when weighted. Columns up to MaxVariable are further variables. Later
        /// columns are pair products for multiple linear fits, or powers and then cross products
        /// for polynomials. The totals must already be built.
        /// </summary>
        private static string FillEmptyMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string TopHeader)
        {
            string sTable = "";
            sTable = "<table class=\"SolutionTable\">";
            sTable += "<tr>";
            sTable = sTable + "<th colspan=" + iMatrixOrderCol.ToString() + " class = \"TopHeader\"> " + TopHeader + " </th>";
            sTable += "</tr>";
            int Counter = 0;
            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                sTable += "<tr>";
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    string id = "\"txtCvalue_" + i.ToString() + "_" + j.ToString() + "\"";
                    if (i == 0)
                    {
                        
                        if (j == 0)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>Index</td>";
                        }
                        else if (j == 1)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" +sHeaderLinearLawX +"</td>";
                        }
                        else if (j == 2)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" + sHeaderLinearLawy + "</td>";
                            if (WithWeight)
                            {
                                sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>W</td>";
                                sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>WX</td>";
                                sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>WY</td>";
                            }
                        }
                        else if (j <= MaxVariable)
                        {
                           sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" + MultipleLinear[j-1] + "</td>";
                        }
                        else if (j> MaxVariable)
                        {
                            if (MethodType==3)
                            {
                                sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" + MLHeader[j-MaxVariable - 1] + "</td>";
                            }
                            else
                            {
                                // Columns 3 to 2P+1 show x² to x^(2P), with exponent j-1; later
                                // columns show x^k·y with k = j-2P-1, and k=1 leaves the exponent
                                // empty. For P=2, columns 3–5 show x², x³, x⁴ and columns 6–7 show
                                // xy and x²y.
                                if (j < 2 + PolynomialType * 2)
                                {
                                    var s = (j - 1).ToString();
                                    sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" + (WithWeight ? "W" : "") + "x<sup>" + s + "</sup></td>";
                                }
                                else
                                {
                                    var s = (j - (2 + PolynomialType * 2 - 1)) == 1 ? "" : (j - (2 + PolynomialType * 2 - 1)).ToString();
                                    sTable = sTable + "<td id = " + id + " class = \"txtIDvalue\"/>" + (WithWeight ? "W" : "") + "x<sup>" + s + "</sup>y</td>";
                                }
                            }
                        }
                    }
                    else if (i == iMatrixOrderRow - 1)
                    {
                        if (j == 0)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + sigma.ToString() + "</td>";
                        }
                        else if (j == 1)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j - 1].ToString() + "</td>";
                        }
                        else if (j == 2)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j - 1].ToString() + "</td>";
                            if (WithWeight)
                            {
                                sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j].ToString() + "</td>";
                                sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j + 1].ToString() + "</td>";
                                sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j + 2].ToString() + "</td>";
                            }
                        }
                        else
                        {
                            // The total for column j is Summation[j-1] plus the weight offset,
                            // matching the layout: j=3 gives Σx², and for multiple linear fits the
                            // pair columns land on the pair totals.
                            sTable = sTable + "<td id = " + id + " class = \"SummationTable\"/>" + Summation[j - 1 + (WithWeight ? 3 : 0)].ToString() + "</td>";
                        }
                    }
                    else
                    {
                        if (j == 0)
                        {
                            sTable = sTable + "<td id = " + id + " class = \"Index\"/>" + (Counter + 1).ToString() + "</td>";
                            Counter++;
                        }
                        else if (j < 3)
                        {
                            // Data row i shows point i-1, since row 0 holds the headers.
                            sTable = sTable + "<td " + "type = \"text\"" + " id = " + id + " class = \"SolMatrixvalue\" > " + Values[i-1, j - 1].ToString() + "</td>";
                            if (WithWeight && j == 2)
                            {
                                sTable = sTable + "<td " + "type = \"text\"" + "  class = \"SolMatrixvalue\" > " + Weight[i - 1].ToString() + "</td>";
                                sTable = sTable + "<td " + "type = \"text\"" + "  class = \"SolMatrixvalue\" > " + WeightX[i - 1].ToString() + "</td>";
                                sTable = sTable + "<td " + "type = \"text\"" + "  class = \"SolMatrixvalue\" > " + WeightY[i - 1].ToString() + "</td>";
                            }

                        }
                        else if (j <= MaxVariable)
                        {
                           sTable = sTable + "<td id = " + id + " class = \"SolMatrixvalue\"/>" + Values[i - 1, j - 1].ToString() + "</td>";
                        }
                        else if(j>MaxVariable)
                        {if (MethodType==3)
                            {
                                sTable = sTable + "<td id = " + id + " class = \"SolMatrixvalue\"/>" + MLValues[i - 1, j - MaxVariable - 1].ToString() + "</td>";
                            }
                            else
                            {
                                if (j < 2 + PolynomialType * 2)
                                {
                                    // Power column j holds x^(j-1), stored in XSquareValues column
                                    // j-3.
                                    sTable = sTable + "<td " + "type = \"text\"" + " id = " + id + " class = \"SolMatrixvalue\" > " + XSquareValues[i - 1, j - 3].ToString() + "</td>";
                                }
                                else
                                {
                                    // Cross columns start at 2+2P, which maps to XYValues column
                                    // 0, the xy product.
                                    sTable = sTable + "<td " + "type = \"text\"" + " id = " + id + " class = \"SolMatrixvalue\" > " + XYValues[i - 1, j - (2 + PolynomialType * 2)].ToString() + "</td>";
                                }
                            }
                        }
                    }
                }
                sTable += "</tr>";
            }
            sTable += "</table>";
            return sTable;
        }

    }
}
