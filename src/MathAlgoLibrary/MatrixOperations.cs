/*
 * Builds worked, display-ready answers for matrix problems: element-wise add or subtract,
 * multiplication, and finding the unknowns that make two matrices equal. Inputs arrive as
 * colon-separated element lists in row-major order and are unpacked into the 2-D fields SMatrix2A
 * and SMatrix2B. Each result cell in MatrixC holds "expression= value" text, and GenerateCMatrix
 * renders those cells as an HTML table. The equal-matrix path pairs the elements into equations
 * and hands them to the linear solvers, then SolveExpression substitutes known values into any
 * equation left unsolved. Step text goes through the shared cAddString builder, and the stored
 * fields let UpdateMatrixC and the Get readers reuse the last computation.
 */
using System;

namespace MathAlgoLibrary
{
    public class MatrixOperations
    {
        /// <summary>
        /// For each cell of C, the "rowA:colA:rowB:colB" index groups of the products summed into
        /// it, joined by "$$". Only MultiplyMatrix sets this field.
        /// </summary>
        string[,] InputTextID;
        /// <summary>
        /// Text of each result cell, for example "1*5+2*7= 19". A new array is made by each
        /// multiply call and by each five-argument add/subtract call.
        /// </summary>
        string[,] MatrixC;
        string[,] SMatrix2A;
        string[,] SMatrix2B;
        /// <summary>
        /// Order saved by the five-argument AddSubtractMatrix. The one-argument overload and
        /// UpdateMatrixC read it back.
        /// </summary>
        int iMatrixOrderRow;
        /// <summary>
        /// Distinct solution strings from equal-matrix solving, in the order they were found, with
        /// ValueCounter as the count. SolveEqualMatrix resets neither field.
        /// </summary>
        string[] sFinalValue;
        int ValueCounter;
        int iMatrixOrderCol;
        /// <summary>
        /// Appends sValues only when no identical string is among the first ValueCounter entries,
        /// growing the array by one slot. Array.Resize creates the array while it is still null, so
        /// the first value needs no setup. Adding "x=4" twice leaves one entry.
        /// </summary>
        void AddValues(string sValues)
        {
            // Add Solution in sFinalValue Array If it's not present there.

            bool bAdded = false;
            for (int i = 0; i < ValueCounter; i++)
            {
                if (sFinalValue[i] == sValues)
                {
                    bAdded = true;
                    break;
                }
            }
            if (!bAdded)
            {
                ValueCounter++;
                Array.Resize(ref sFinalValue, ValueCounter);
                sFinalValue[ValueCounter - 1] = sValues;
            }
        }
        /// <summary>
        /// Both lists are split on ':' with no trailing-part trim, and each must have at least
        /// rows*cols parts. Element i of A is set equal to element i of B. For a 2x2 case,
        /// "x:2:3:y" and "4:2:3:5" give the equations x=4, 2=2, 3=3 and y=5.
        /// </summary>
        public string SolveEqualMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string dMatrixA, string dMatrixB)
        {
            cAddString.ResetString();
            cAddString.AddString("As the given matrices are equal, therefore, their corresponding elements must be equal. Comparing the corresponding elements, we get equations", EColorName.EOrange_, "", "");
                
            string[] Equations = new string[(iMatrixOrderRow * iMatrixOrderCol)];

            // One record per equation, indexed like Equations, so SolveEquation and
            // SolveExpression can share status, variable names and values by index.
            ObjMatOperation = new SMatrixOperations[iMatrixOrderRow * iMatrixOrderCol];

            string[] MatrixASpliter = dMatrixA.Split(':');
            string[] MatrixBSpliter = dMatrixB.Split(':');

            for (int i = 0; i < Equations.Length; i++)
            {
                Equations[i] = MatrixASpliter[i] + "=" + MatrixBSpliter[i];
                SolveEquation(Equations[i], i);

            }
            // A single unsolved equation after the direct pass is enough to trigger one
            // substitution pass.
            bool iIsSolved = true;

            for (int i = 0; i < Equations.Length; i++)
            {
                if (!ObjMatOperation[i].IsSolved)
                {
                    iIsSolved = false;
                }
            }
            if (!iIsSolved)
            {
                SolveExpression();
            }

            // The list is read from sFinalValue, so a value appears once even when several
            // equations yield it.
            cAddString.AddString("Final Solutions Are:", EColorName.EPink_, "", "");

            for (int i = 0; i < ValueCounter; i++)
            {
                cAddString.AddString(sFinalValue[i], EColorName.Echartreuse, "", "");
            }

            return cAddString.AddStringToFinalString(1, "OneLiner");
        }

               

        SMatrixOperations[] ObjMatOperation;

        /// <summary>
        /// Runs the one-variable solver on one equation and records the outcome under index
        /// iEquation. When solved, the value string goes to sFinalValue and the equation is shown,
        /// numbered from 1. With no variable, the record is marked constant-only and solved, so
        /// SolveExpression skips it and nothing is shown. With more than one variable, the names
        /// are kept with zeroed values and IsSolved stays false for SolveExpression to handle. Any
        /// other status leaves the record untouched.
        /// </summary>
        void SolveEquation(string sEquation, int iEquation)
        {
            ObjMatOperation[iEquation].objLinear = new LinearEquationInOneVariable();
            ObjMatOperation[iEquation].objLinear.Solver(sEquation, 1, "");

            switch (ObjMatOperation[iEquation].objLinear.ESolutionStatus)
            {
                case ESolutionStatus_.ESolved_:

                    AddValues(ObjMatOperation[iEquation].objLinear.SolvedFinalSolution());

                    ObjMatOperation[iEquation].MyVariables = ObjMatOperation[iEquation].objLinear.GetFinalVariableOnly();
                    ObjMatOperation[iEquation].MyVariablesValues = ObjMatOperation[iEquation].objLinear.GetFinalSolutionV();
                    ObjMatOperation[iEquation].IsSolved = true;

                    cAddString.AddString(sEquation + "  =>(" + (iEquation + 1).ToString() + ")", EColorName.EAqua_, "", "");
                    break;

                case ESolutionStatus_.ENoVariable_:

                    ObjMatOperation[iEquation].OnlyConstant = true;
                    ObjMatOperation[iEquation].IsSolved = true;

                    break;


                case ESolutionStatus_.EMoreVariable_:

                    ObjMatOperation[iEquation].MyVariables = ObjMatOperation[iEquation].objLinear.GetFinalVariableOnly();
                    // Zero placeholders, one per variable name. SolveExpression copies values into
                    // the matching slots by position.
                    ObjMatOperation[iEquation].MyVariablesValues = new double[ObjMatOperation[iEquation].MyVariables.Length];

                    cAddString.AddString(sEquation + "  =>(" + (iEquation + 1).ToString() + ")", EColorName.EAqua_, "", "");


                    break;
            }
        }
        /// <summary>
        /// For each unsolved equation, looks for other non-constant equations that share a
        /// variable. When one shares with a solved equation, or two share with unsolved ones, the
        /// values already found are put in. One unknown left is solved alone; two are solved as a
        /// two-variable system together with the last matching equation, iFoundJ.
        /// </summary>
        public void SolveExpression()
        {
            for (int i = 0; i < ObjMatOperation.Length; i++)
            {
                // Each unsolved equation is visited once, in index order. If the values it needs
                // are only settled later in the same pass, it stays unsolved.
                if (!ObjMatOperation[i].IsSolved)
                {
                    bool IsSolved_ = false;
                    int iMoreCount = 0;
                    int iFoundJ = 0;

                    for (int j = 0; j < ObjMatOperation.Length; j++)
                    {
                        // Constant-only records have no variable names to match and are skipped,
                        // as is the equation itself.
                        if ((i != j) && !(ObjMatOperation[j].OnlyConstant))
                        {
                            if (ObjMatOperation[j].IsSolved)
                            {
                                // The break ends only the search through j's names, and k goes on.
                                // Several shared variables can therefore each copy a value.
                                for (int k = 0; k < ObjMatOperation[i].MyVariables.Length; k++)
                                {
                                    for (int m = 0; m < ObjMatOperation[j].MyVariables.Length; m++)
                                    {
                                        if (ObjMatOperation[i].MyVariables[k] == ObjMatOperation[j].MyVariables[m])
                                        {
                                            //found that Variable
                                            ObjMatOperation[i].MyVariablesValues[k] = ObjMatOperation[j].MyVariablesValues[m];

                                            IsSolved_ = true;
                                            // iFoundJ keeps the last matching partner, solved or
                                            // not. It becomes the second equation if the
                                            // two-variable fallback below is needed.
                                            iFoundJ = j;

                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int k = 0; k < ObjMatOperation[i].MyVariables.Length; k++)
                                {
                                    for (int m = 0; m < ObjMatOperation[j].MyVariables.Length; m++)
                                    {
                                        if (ObjMatOperation[i].MyVariables[k] == ObjMatOperation[j].MyVariables[m])
                                        {
                                            //found that Variable
                                            ObjMatOperation[i].MyVariablesValues[k] = ObjMatOperation[j].MyVariablesValues[m];
                                            iFoundJ = j;

                                            // Counts matched variables, not partner equations. One
                                            // unsolved partner that shares two variables also
                                            // reaches 2.
                                            iMoreCount++;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Substitution runs when any solved partner shares a variable, or when exactly
                    // two matches came from unsolved partners. With neither, the equation stays
                    // unsolved.
                    if (IsSolved_ || iMoreCount == 2)
                    {
                        // The values found so far are put into the reduced equation; the terms
                        // left go to the one-variable solver.
                        LinearEquationInOneVariable objKnown = new LinearEquationInOneVariable();
                        objKnown.Solver(ObjMatOperation[i].objLinear.GetEquationString(), ObjMatOperation[i].MyVariables.Length, "");
                        ReduceVariableInfo[] sReduce = null;
                        double dConstant = 0;
                        // sReduce receives the equation's variable terms with their coefficients.
                        // dConstant receives the constant that the subtraction below treats as the
                        // right-hand side.
                        objKnown.GetCondensedValues(ref sReduce, ref dConstant);
                        string sRest = "";
                        // Example: terms 2x and 3y, dConstant 12, and "x=3" in sFinalValue.
                        // dConstant becomes 12-2*3=6, the x term is dropped, sRest is "+3y", and
                        // the solver below gets "+3y=6".
                        foreach (var r in sReduce)
                        {
                            // Each term gets an explicit sign so the joined terms read as one
                            // expression. A negative coefficient already carries its '-' from
                            // ToString.
                            string sTerm = (r.Coefficeint < 0 ? "" : "+") + r.Coefficeint.ToString() + r.VariableName;
                            for (int v = 0; v < ValueCounter; v++)
                            {
                                // A known value is found by the prefix "name=", so entries must
                                // have the form "variable=value". double.Parse throws if the text
                                // after '=' is not a number.
                                if (sFinalValue[v].StartsWith(r.VariableName + "="))
                                {
                                    dConstant -= r.Coefficeint * double.Parse(sFinalValue[v].Substring(r.VariableName.Length + 1));
                                    sTerm = "";
                                }
                            }
                            sRest += sTerm;
                        }
                        LinearEquationInOneVariable objRest = new LinearEquationInOneVariable();
                        objRest.Solver(sRest + "=" + dConstant.ToString(), 1, "");
                        if (objRest.ESolutionStatus == ESolutionStatus_.ESolved_)
                        {
                            AddValues(objRest.SolvedFinalSolution());
                        }
                        else if (objRest.ESolutionStatus == ESolutionStatus_.EMoreVariable_)
                        {
                            // Two unknowns still remain, so equation i and partner iFoundJ are
                            // solved together as a system, and the first two solution strings are
                            // recorded.
                            EquationInTwoVariable objsf = new EquationInTwoVariable();
                            objsf.Solver(ObjMatOperation[i].objLinear.GetEquationString(), ObjMatOperation[iFoundJ].objLinear.GetEquationString(), 0, false);
                            string[] sorried = objsf.GetFinalSolutionArray();

                            for (int fj = 0; fj < 2; fj++)
                            {
                                AddValues(sorried[fj]);
                            }
                        }
                        // Marked solved whichever branch ran, including when the reduced equation
                        // ended with neither status.
                        ObjMatOperation[i].IsSolved = true;
                    }
                }
            }
        }

        /// <summary>
        /// Fills an already allocated row x col array in row-major order, with position = i*col +
        /// j. singlMatrix needs at least row*col items. For row 2 and col 3, item 4 lands in [1,1].
        /// </summary>
        void ConvertArrayTo2Dimension<T>(int row, int col, T[] singlMatrix, ref T[,] output)
        {
            int ar = 0;
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < col; j++)
                {
                    output[i, j] = singlMatrix[ar];
                    ar++;
                }
            }

        }
        /// <summary>
        /// Returns the index groups behind cell (iRowC, iColC) from the last MultiplyMatrix call.
        /// InputTextID is null before that, so an earlier call throws.
        /// </summary>
        public string GetInputTexts(int iRowC, int iColC)
        {
            return InputTextID[iRowC, iColC];
        }
        /// <summary>
        /// Returns cell text from the last multiply or add/subtract result. MatrixC is null before
        /// either has run.
        /// </summary>
        public string GetMatrixCString(int iRowC, int iColC)
        {
            return MatrixC[iRowC, iColC];
        }

        /// <summary>
        /// Works in place on the caller's array, turning every entry that double.TryParse rejects
        /// into "0". Blanks or letters therefore count as zero in both the arithmetic and the shown
        /// expressions.
        /// </summary>
        void UpdateMatrixNumber(string[] Matrix)
        {
            for (int i = 0; i < Matrix.Length; i++)
            {
                double temp;
                if (!double.TryParse(Matrix[i], out temp))
                {
                    Matrix[i] = "0";
                }
            }
        }
        /// <summary>
        /// Multiplies A (iRowA x iColA) by B (iRowB x iColB). Each C cell sums over k &lt; iColA
        /// and reads SMatrix2B[k, j], so iRowB must be at least iColA. Both lists end with a ':'
        /// separator: "1:2:3:4:" splits into five parts, and the resize drops the empty last one.
        /// </summary>
        public string MultiplyMatrix(int iRowA, int iColA, int iRowB, int iColB, string MatrixA, string MatrixB)
        {
            SMatrix2A = new string[iRowA, iColA];
            SMatrix2B = new string[iRowB, iColB];

            string[] sA, sB;

            char[] charSeparators = new char[] { ':' };

            sA = MatrixA.Split(charSeparators);
            sB = MatrixB.Split(charSeparators);

            Array.Resize(ref sA, sA.Length - 1);
            Array.Resize(ref sB, sB.Length - 1);

            UpdateMatrixNumber(sA);
            UpdateMatrixNumber(sB);
            ConvertArrayTo2Dimension(iRowA, iColA, sA, ref SMatrix2A);
            ConvertArrayTo2Dimension(iRowB, iColB, sB, ref SMatrix2B);

            MatrixC = new string[iRowA, iColB];
            InputTextID = new string[iRowA, iColB];

            // Example: A = [[1,2],[3,4]] and B = [[5,6],[7,8]] give C[0,0] the text "1*5+2*7= 19"
            // and InputTextID[0,0] the value "0:0:0:0$$0:1:1:0".
            for (int i = 0; i < iRowA; i++)
            {
                for (int j = 0; j < iColB; j++)
                {
                    string sTemp = "";
                    string sInputTextID = "";
                    double iCValue = 0;
                    for (int k = 0; k < iColA; k++)
                    {
                        double iTemp1 = 0;
                        double iTemp2 = 0;
                        double.TryParse(SMatrix2A[i, k], out iTemp1);
                        double.TryParse(SMatrix2B[k, j], out iTemp2);

                        iCValue = iCValue + (iTemp1 * iTemp2);

                        // The last product closes the text with "= " and the sum, and no "$$"
                        // follows its index group. With iColA of 0 the loop never runs and the
                        // cell stays empty.
                        if (k == (iColA - 1))
                        {
                            sTemp = sTemp + SMatrix2A[i, k] + "*" + SMatrix2B[k, j];
                            sTemp = sTemp + "= " + iCValue.ToString();
                            sInputTextID = sInputTextID + i.ToString() + ":" + k.ToString() + ":" + k.ToString() + ":" + j.ToString();
                        }
                        else
                        {
                            sTemp = sTemp + SMatrix2A[i, k] + "*" + SMatrix2B[k, j] + "+";
                            sInputTextID = sInputTextID + i.ToString() + ":" + k.ToString() + ":" + k.ToString() + ":" + j.ToString() + "$$";

                        }
                    }
                    MatrixC[i, j] = sTemp;

                    InputTextID[i, j] = sInputTextID;

                }
            }
            //Generate C Matrix Code
            string TopHeader = " MATRIX A * MATRIX B = MATRIX C";

            // The handler text becomes each cell's onmouseover, so hovering reports the cell id
            // used to look up InputTextID.
            return GenerateCMatrix(iRowA, iColB, MatrixC, TopHeader, "GetTextsInput(this.id);");
        }
        /// <summary>
        /// Maps the operation code to the table heading: "1" for add, "2" for subtract, and an
        /// empty heading for any other code. The local sFinalValue hides the field.
        /// </summary>
        public string GetMatrixCHeader(string SolTYpe_)
        {
            string sFinalValue = "";
            switch (SolTYpe_)
            {
                case "1":
                    sFinalValue = " MATRIX A + MATRIX B = MATRIX C";
                    break;

                case "2":
                    sFinalValue = " MATRIX A - MATRIX B = MATRIX C";
                    break;

                default:
                    break;
            }

            return sFinalValue;
        }
        /// <summary>
        /// Recomputes C from the matrices and order stored by the last five-argument
        /// AddSubtractMatrix, so a caller can switch between add and subtract without sending the
        /// matrices again. If no such call came first, the stored order is 0 and the table holds
        /// only its heading.
        /// </summary>
        public string UpdateMatrixC(string SolTYpe_)
        {

            AddSubtractMatrix(SolTYpe_);
            return GenerateCMatrix(iMatrixOrderRow, iMatrixOrderCol, MatrixC, GetMatrixCHeader(SolTYpe_), "GetAddSubTextsInput(this.id);");
        }
        /// <summary>
        /// For code "1" or "2", writes one "a+b= sum" or "a-b= difference" cell per element: "2"
        /// and "5" under "1" give "2+5= 7". Any other code leaves the MatrixC cells as they were.
        /// Sizes come from the stored order, so SMatrix2A, SMatrix2B and MatrixC must already have
        /// at least that shape.
        /// </summary>
        public void AddSubtractMatrix(string SolTYpe)
        {

            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    string sTemp = "";
                    double iTemp1 = 0;
                    double iTemp2 = 0;
                    double.TryParse(SMatrix2A[i, j], out iTemp1);
                    double.TryParse(SMatrix2B[i, j], out iTemp2);

                    switch (SolTYpe)
                    {
                        case "1":

                            sTemp = sTemp + SMatrix2A[i, j] + "+" + SMatrix2B[i, j];
                            sTemp = sTemp + "= " + (iTemp1 + iTemp2).ToString();

                            MatrixC[i, j] = sTemp;

                            break;

                        case "2":

                            sTemp = sTemp + SMatrix2A[i, j] + "-" + SMatrix2B[i, j];
                            sTemp = sTemp + "= " + (iTemp1 - iTemp2).ToString();

                            MatrixC[i, j] = sTemp;

                            break;

                        default:
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// Stores the order in the fields first, because the one-argument overload and
        /// UpdateMatrixC read it. Both lists end with ':' and are trimmed as in MultiplyMatrix.
        /// </summary>
        public string AddSubtractMatrix(int MatrixOrderRow, int MatrixOrderCol, string MatrixA, string MatrixB, string SolTYpe)
        {
            string sFinalValue = "";
            iMatrixOrderCol = MatrixOrderCol;
            iMatrixOrderRow = MatrixOrderRow;

            string[] sA, sB;

            char[] charSeparators = new char[] { ':' };

            sA = MatrixA.Split(charSeparators);
            sB = MatrixB.Split(charSeparators);

            Array.Resize(ref sA, sA.Length - 1);
            Array.Resize(ref sB, sB.Length - 1);

            SMatrix2A = new string[iMatrixOrderRow, iMatrixOrderCol];
            SMatrix2B = new string[iMatrixOrderRow, iMatrixOrderCol];

            UpdateMatrixNumber(sA);
            UpdateMatrixNumber(sB);
            ConvertArrayTo2Dimension(iMatrixOrderRow, iMatrixOrderCol, sA, ref SMatrix2A);
            ConvertArrayTo2Dimension(iMatrixOrderRow, iMatrixOrderCol, sB, ref SMatrix2B);

            // A new C array, so no cell from an earlier call carries over.
            MatrixC = new string[iMatrixOrderRow, iMatrixOrderCol];

            AddSubtractMatrix(SolTYpe);
            sFinalValue = GenerateCMatrix(iMatrixOrderRow, iMatrixOrderCol, MatrixC, GetMatrixCHeader(SolTYpe), "GetAddSubTextsInput(this.id);");
            return sFinalValue;
        }
        /// <summary>
        /// Builds an HTML table with a heading row spanning iMatrixOrderCol columns, then one cell
        /// per element with id "txtCvalue_i_j", such as "txtCvalue_1_0" for row 1, column 0. The
        /// handler can tell from the id which cell fired. SMouseOver is written after "onmouseover
        /// =" as given, and cell text goes in unchanged. The parameters hide the fields of the same
        /// names.
        /// </summary>
        string GenerateCMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string[,] MatrixC, string TopHeader, string SMouseOver)
        {
            string sFinalString = "";

            sFinalString = "<table class=\"SolutionTable\">";
            sFinalString = sFinalString + "<tr>";
            sFinalString = sFinalString + "<th colspan=" + iMatrixOrderCol.ToString();
            sFinalString = sFinalString + " class = \"TopHeader\"> " + TopHeader;
            sFinalString = sFinalString + " </th>";
            sFinalString = sFinalString + "</tr>";

            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                sFinalString = sFinalString + "<tr>";
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    string a2 = "\"" + "txtCvalue_" + i.ToString() + "_" + j.ToString() + "\"";
                    sFinalString = sFinalString + "<td type = \"text\" id = " + a2 + " class = \"SolMatrixvalue\" ";
                    sFinalString = sFinalString + " onmouseover =" + SMouseOver + ">";
                    sFinalString = sFinalString + MatrixC[i, j] + "</td>";

                }
                sFinalString = sFinalString + "</tr>";
            }
            sFinalString = sFinalString + "</table>";

            return sFinalString;
        }

    }
}
