/*
 * Factors a square matrix A into a lower triangular L with ones on its diagonal and an upper
 * triangular U, and renders the work as HTML. SolveLUDecomposition creates one cell object per
 * entry of L and U, each reachable through its label in MyCellValue, and one equation per entry of
 * A. Solver then sweeps those equations repeatedly, solving each one once all but one of its terms
 * are settled, and writes the results into the shared cells. GenerateMatrix draws A, L and U,
 * showing labels for cells that are still unknown. The fields hold state across these calls and
 * are rebuilt at the start of each solve.
 */
using MathAlgoLibrary;
using MathWebsiteDll;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cLUDecomposition
    {

        #region private class and members
        /// <summary>
        /// The equation for one entry of A, the sum over k of L[i,k]·U[k,j]. Solver reduces
        /// Constant by each product once both of its factors are known.
        /// </summary>
        private class cEquations_
        {
            public EquationV_[] equationv;  //This array contain the number of equation with variable
            public double Constant;       //This value store the total sum of equation
            public bool EquationSolved;   //This var used when we have solve for a general variable
        }

        /// <summary>
        /// One product term of an equation, stored as the labels of its L and U factors. Those
        /// labels are the keys into MyCellValue. solved marks a term whose product is already
        /// accounted for.
        /// </summary>
        private class EquationV_
        {
            public bool solved;
            public double Value;
            public string FirstVariable;
            public string secondVariable;
        }

        /// <summary>
        /// A cell of L or U. Calculated marks Value as known, and Variable is both the HTML label
        /// shown until then and the cell's MyCellValue key.
        /// </summary>
        public class MatrixLU
        {
            public double Value;
            public bool Calculated;
            public string Variable;
        }
        private string[] TopHeader = new string[] { "A", "L", "U" };
        /// <summary>
        /// Entry [i,j] holds the equation for A[i,j].
        /// </summary>
        private cEquations_[,] MyLUEquation;
        public MatrixLU[,] LowerM;
        public MatrixLU[,] UpperM;
        /// <summary>
        /// Incremented by each GenerateMatrix call and used as the first part of cell and equation
        /// ids. It is reset to 0 per solve, so it is 1 while Solver runs in full mode and 0
        /// otherwise.
        /// </summary>
        int iCounter;
        private bool AddNextPreviosButton;    //If it is true matrix will get next previous button
        private List<string> MySolution = new List<string>();       // Step by step solution for LU decompostion
        /// <summary>
        /// Lets Solver reach an L or U cell from the labels stored in EquationV_. Both matrices
        /// share this dictionary, and their keys differ by the l or u prefix.
        /// </summary>
        private Dictionary<string, MatrixLU> MyCellValue;
        #endregion

        /// <summary>
        /// With Fullsolution, a header and a stepping A, L, U table come before solving, and the
        /// step list is appended after. Otherwise a link replaces both. Either way, the final L and
        /// U stay in LowerM and UpperM for callers.
        /// </summary>
        public string SolveLUDecomposition(double[,] dMatrix, int Equations, bool Fullsolution = true)
        {
            // Per-call state is reset here, because Solver and GenerateMatrix read these fields
            // rather than parameters.
            iCounter = 0;
            MySolution.Clear();

            //solve the value of lower and upper matrix
            LowerM = new MatrixLU[Equations, Equations];
            UpperM = new MatrixLU[Equations, Equations];
            MyLUEquation = new cEquations_[Equations, Equations];
            MyCellValue = new Dictionary<string, MatrixLU>();

            for (int i = 0; i < Equations; i++)
            {

                for (int j = 0; j < Equations; j++)
                {
                    MyLUEquation[i, j] = new cEquations_();
                    MyLUEquation[i, j].equationv = new EquationV_[Equations];

                    for (int l = 0; l < Equations; l++)
                        MyLUEquation[i, j].equationv[l] = new EquationV_();


                    LowerM[i, j] = new MatrixLU();
                    UpperM[i, j] = new MatrixLU();

                    // Above the diagonal, L is a known 0 (the default Value) and U is unknown. On
                    // the diagonal, L is a known 1 and U is unknown. Below it, U is a known 0 and
                    // L is unknown. Solver starts from exactly these known cells.
                    if (j > i)
                    {
                        LowerM[i, j].Calculated = true;
                        UpperM[i, j].Value = 1;
                        UpperM[i, j].Variable = "u<sub>" + (i + 1) + (j + 1) + "</sub>";
                        LowerM[i, j].Variable = "l<sub>" + (i + 1) + (j + 1) + "</sub>";
                        MyCellValue.Add(UpperM[i, j].Variable, UpperM[i, j]);
                        MyCellValue.Add(LowerM[i, j].Variable, LowerM[i, j]);
                    }
                    else if (j == i)
                    {
                        LowerM[i, j].Calculated = true;
                        LowerM[i, j].Value = 1;
                        UpperM[i, j].Value = 1;
                        UpperM[i, j].Variable = "u<sub>" + (i + 1) + (j + 1) + "</sub>";
                        LowerM[i, j].Variable = "l<sub>" + (i + 1) + (j + 1) + "</sub>";
                        MyCellValue.Add(UpperM[i, j].Variable, UpperM[i, j]);
                        MyCellValue.Add(LowerM[i, j].Variable, LowerM[i, j]);
                    }
                    else
                    {
                        LowerM[i, j].Variable = "l<sub>" + (i + 1) + (j + 1) + "</sub>";
                        UpperM[i, j].Variable = "u<sub>" + (i + 1) + (j + 1) + "</sub>";
                        MyCellValue.Add(LowerM[i, j].Variable, LowerM[i, j]);
                        MyCellValue.Add(UpperM[i, j].Variable, UpperM[i, j]);
                        UpperM[i, j].Calculated = true;
                        LowerM[i, j].Value = 1;
                    }
                }
            }

            //Start LU decompostion
            string sSolution = "<table class=\"SolutionTable\">";
            string sUpperMatrixSol = "";
            if (Fullsolution)
            {
                cAddString.AddString("Decompose Matrix A into Lower and Upper Matrix as shown below.", EColorName.EOrange_);
                sSolution += cAddString.AddStringToFinalString(1, "AnswerTable");
                sSolution += "</table>";
                AddNextPreviosButton = true;
                // Renders A beside L and U, which at this point show labels except for the known
                // 0s and 1s, with Previous and Next buttons. The call raises iCounter to 1 before
                // Solver builds its ids.
                sSolution += GenerateMatrix<double>(Equations, Equations * 3, TopHeader, dMatrix, LowerM, UpperM);
            }
            // Fills LowerM and UpperM in place and adds one rendered step to MySolution for each
            // solved entry.
            Solver(dMatrix, Equations);
            // Cleared so that any later GenerateMatrix output carries no navigation buttons.
            AddNextPreviosButton = false;
            if (!Fullsolution)
            {
                sUpperMatrixSol = "";
                cAddString.AddString("we obtained the LU decomposition of A,as shown below.", EColorName.EOrange_);
                // The link's query value is the result of DeterminnantMatrixV applied to the input
                // matrix.
                cAddString.AddString("<a  href = \"/Models/WebPages/MatrixAnalysis/LuDecomposition.aspx?LUDecompose=" + MathWebsiteDll.MathGLibrary.cCommonMaths.DeterminnantMatrixV<double>(dMatrix, Equations) + "\" target =\"_blank\" > Click for FullSolution </a>", EColorName.EOrange_);
                sSolution += cAddString.AddStringToFinalString(1, "AnswerTable");
                sSolution += "</table>";
            }
            // Plain copies of the solved values, so that A, L and U can be passed together to
            // GenerateMatrixList.
            double[,] MatrixL = new double[Equations, Equations];
            double[,] Matrixu = new double[Equations, Equations];
            
            for (int i = 0; i < Equations; i++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    MatrixL[i, j] = LowerM[i, j].Value;
                    Matrixu[i, j] = UpperM[i, j].Value;
                }
            }


            List<CombineMatrix> iCombineSolution = new List<CombineMatrix>();

            iCombineSolution.Add(new CombineMatrix(dMatrix, Equations, Equations, "="));   // A
            iCombineSolution.Add(new CombineMatrix(MatrixL, Equations, Equations, "="));  //L
            iCombineSolution.Add(new CombineMatrix(Matrixu, Equations, Equations, ""));  //u

            sSolution += CMatrixNewDesign.GenerateMatrixList(iCombineSolution, "A", "MatrixName", 3);
            string sUpperMatrix = "";
            if (Fullsolution)
            {
                // Full-mode return layout: all steps concatenated, then @@@, then the same steps
                // each followed by ###. With two steps S1 and S2 this is S1S2@@@S1###S2###.
                foreach (string var in MySolution)
                {
                    sUpperMatrix += var + "###";
                    sUpperMatrixSol += var;
                }
                sUpperMatrixSol += "@@@" + sUpperMatrix;

            }
            return sSolution + sUpperMatrixSol;


        }


        #region solving the lu matrix


        /// <summary>
        /// Solves for the unknown L and U cells by sweeping the n² equations A[i,j] = Σk
        /// L[i,k]·U[k,j] until a sweep resolves nothing.
        /// </summary>
        private string Solver<T>(T[,] MatrixValue, int iMatrixOrderRow)
        {
            //Find equation 
            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                for (int j = 0; j < iMatrixOrderRow; j++)
                {
                    for (int k = 0; k < iMatrixOrderRow; k++)
                    {
                        MatrixLU matrixL = LowerM[i, k];
                        MatrixLU matrixU = UpperM[k, j];

                        MyLUEquation[i, j].equationv[k].FirstVariable = matrixL.Variable;
                        MyLUEquation[i, j].equationv[k].secondVariable = matrixU.Variable;
                    }
                    // The dynamic cast converts a generic T to double at run time, and a T with no
                    // such conversion fails here.
                    MyLUEquation[i, j].Constant = (double)(dynamic)MatrixValue[i, j];
                }
            }
            bool Loop = true;

            // Each sweep runs in row-major order. Loop is set only when an equation gets solved,
            // so the loop ends after a sweep with no progress, even if unknowns remain.
            while (Loop)
            {
                Loop = false;
                for (int i = 0; i < iMatrixOrderRow; i++)
                {
                    for (int j = 0; j < iMatrixOrderRow; j++)
                    {
                        if (MyLUEquation[i, j].EquationSolved == false)
                        {
                            int count = 0;
                            string mystring = "";
                            // Uses the iCounter_row_column form that GenerateMatrix also puts
                            // after txtvalue_ in the ids of the A cells.
                            string CellIds = iCounter.ToString() + "_" + i.ToString() + "_" + j.ToString();
                            // Captured before this sweep's subtractions, so the printed equation
                            // has the products on the left and this value on the right.
                            string Totalsum = MyLUEquation[i, j].Constant.ToString();
                            for (int k = 0; k < iMatrixOrderRow; k++)
                            {
                                MatrixLU matrixU = MyCellValue[MyLUEquation[i, j].equationv[k].FirstVariable];
                                MatrixLU matrixV = MyCellValue[MyLUEquation[i, j].equationv[k].secondVariable];
                                // A term counts as settled when both factors are known, in which
                                // case its product leaves Constant. It also counts when one known
                                // factor is 0, since the product is then 0 whatever the other
                                // factor is.
                                if (matrixU.Calculated && matrixV.Calculated)
                                {
                                    MyLUEquation[i, j].Constant -= matrixU.Value * matrixV.Value;
                                    MyLUEquation[i, j].equationv[k].solved = true;
                                    mystring += Math.Round(matrixU.Value, 4).ToString() + " *" + Math.Round(matrixV.Value, 4).ToString() + "+";
                                    count++;
                                }
                                else if (matrixU.Calculated)
                                {
                                    if (matrixU.Value == 0)
                                    {
                                        MyLUEquation[i, j].equationv[k].solved = true;
                                        count++;
                                    }
                                    mystring += Math.Round(matrixU.Value, 4).ToString() + " *" + matrixV.Variable.ToString() + "+";
                                }
                                else if (matrixV.Calculated)
                                {

                                    if (matrixV.Value == 0)
                                    {
                                        MyLUEquation[i, j].equationv[k].solved = true;
                                        count++;
                                    }
                                    mystring += Math.Round(matrixV.Value, 4).ToString() + " *" + matrixU.Variable.ToString() + "+";
                                }
                            }
                            // With n-1 settled terms, one term remains to solve. Example
                            // A=[[4,3],[6,3]]: (0,0) gives u11=4/1=4, (0,1) gives u12=3, (1,0)
                            // gives l21=6/4=1.5, and (1,1) reduces 3 by 1.5·3 to -1.5, giving
                            // u22=-1.5.
                            if (count == iMatrixOrderRow - 1)
                            {
                                mystring = mystring.Remove(mystring.Length - 1, 1);
                                mystring = mystring + "=" + Totalsum;
                                AddStringWithMouseMove(mystring, EColorName.Echartreuse, CellIds);
                                cAddString.AddString("Solve above equation we get.", EColorName.ECornflowerblue);
                                Loop = true;
                                // The first unsettled term holds the unknown. Dividing the reduced
                                // Constant by that term's known factor gives the unknown's value,
                                // and break stops after this one cell.
                                for (int k = 0; k < iMatrixOrderRow; k++)
                                {

                                    if (MyLUEquation[i, j].equationv[k].solved == false)
                                    {
                                        MatrixLU matrixU = MyCellValue[MyLUEquation[i, j].equationv[k].FirstVariable];
                                        MatrixLU matrixV = MyCellValue[MyLUEquation[i, j].equationv[k].secondVariable];
                                        MyLUEquation[i, j].EquationSolved = true;
                                        if (matrixV.Calculated)
                                        {
                                            matrixU.Calculated = true;
                                            matrixU.Value = (double)((MyLUEquation[i, j].Constant) / matrixV.Value);
                                            MyLUEquation[i, j].equationv[k].solved = true;
                                            cAddString.AddString(MyLUEquation[i, j].equationv[k].FirstVariable + "=" + Math.Round(matrixU.Value, 4), EColorName.EYellow_);
                                            break;
                                        }
                                        else if (matrixU.Calculated)
                                        {
                                            matrixV.Calculated = true;
                                            matrixV.Value = (double)((MyLUEquation[i, j].Constant) / matrixU.Value);
                                            MyLUEquation[i, j].equationv[k].solved = true;
                                            cAddString.AddString(MyLUEquation[i, j].equationv[k].secondVariable + "=" + Math.Round(matrixV.Value, 4), EColorName.EYellow_);
                                            break;
                                        }
                                    }
                                }
                                // The equation, the prompt and the solved value are rendered
                                // together as one step.
                                MySolution.Add(cAddString.AddStringToFinalStringArray(1, "AnswerTable"));

                            }
                        }
                    }
                }
            }
            // Renders whatever is still queued after the last sweep.
            return cAddString.AddStringToFinalStringArray(1, "AnswerTable");
        }

        /// <summary>
        /// Queues Info with mouse-over and mouse-out handler calls. Each call receives CellIDs
        /// joined by # to an entry of cAddString.sColorType.
        /// </summary>
        public void AddStringWithMouseMove(string Info, EColorName InfoColor, string CellIDs)
        {
            string CellId = CellIDs + "#" + cAddString.sColorType[2];
            string sMouseOver = "GetHighlightTextLUP(\"" + CellId + "\");";
            CellId = CellIDs + "#" + cAddString.sColorType[5];
            string sMouseOut = "GetHighlightTextOutLUP(\"" + CellId + "\");";
            cAddString.AddString(Info, InfoColor, sMouseOver, sMouseOut);
        }
        /// <summary>
        /// Builds one table of A, an equals column, L and U. iMatrixOrderCol is taken as three
        /// times iMatrixOrderRow, so the columns split into three blocks of n.
        /// </summary>
        private string GenerateMatrix<T>(int iMatrixOrderRow, int iMatrixOrderCol, string[] TopHeader, T[,] MatrixValue, MatrixLU[,] _LowerM, MatrixLU[,] _UpperM)
        {
            // Gives this rendering's cell ids a new first part.
            iCounter++;
            string sMatrixString = "";
            sMatrixString = "<table class=\"SolutionTable\">";
            sMatrixString += "<th colspan=" + iMatrixOrderRow + " class = \"TopHeader\"> " + TopHeader[0] + " </th>";
            sMatrixString += "<th class = \"TopHeader\">  </th>";
            sMatrixString += "<th colspan=" + iMatrixOrderRow + " class = \"TopHeader\"> " + TopHeader[1] + " </th>";
            sMatrixString += "<th colspan=" + iMatrixOrderRow + " class = \"TopHeader\"> " + TopHeader[2] + " </th>";
            sMatrixString += "</tr>";
            bool addEqualSignFlag = true;
            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                sMatrixString += "<tr>";
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    // Example n=3, j=7: this is column 1 of block 2, the U block. Block 0 reads
                    // MatrixValue directly, because j is below n there.
                    int iColCountinSubmatric = j % iMatrixOrderRow;
                    int iSubMatrixNumber = (j - iColCountinSubmatric) / iMatrixOrderRow;
                    string cellStyle = "";
                    string CellNumber = "";
                    if (iSubMatrixNumber == 0)
                    {

                        cellStyle = "InputMatrixvalue";
                        CellNumber = MatrixValue[i, j].ToString();
                    }
                    else if (iSubMatrixNumber == 1)
                    {
                        cellStyle = "AugmentedMatrix";
                        if (_LowerM[i, iColCountinSubmatric].Calculated)
                        {
                            CellNumber = Math.Round(_LowerM[i, iColCountinSubmatric].Value, 4).ToString();
                        }
                        else
                        {
                            CellNumber = _LowerM[i, iColCountinSubmatric].Variable.ToString();
                        }
                    }
                    else
                    {
                        cellStyle = "EquationVariable";
                        if (_UpperM[i, iColCountinSubmatric].Calculated)
                        {
                            CellNumber = Math.Round(_UpperM[i, iColCountinSubmatric].Value, 4).ToString();
                        }
                        else
                        {
                            CellNumber = _UpperM[i, iColCountinSubmatric].Variable.ToString();
                        }

                    }
                    string CellID = "\"txtvalue_" + iCounter + "_" + i + "_" + j + "\"";
                    sMatrixString += "<td id = " + CellID + "class = " + cellStyle + ">" + CellNumber + "</td>";
                    // After the first row's last A column, a single equals cell spanning all rows
                    // is inserted. The flag keeps it from repeating in later rows.
                    if (addEqualSignFlag && j == iMatrixOrderRow - 1)
                    {
                        addEqualSignFlag = false;
                        sMatrixString += "<td rowspan =" + iMatrixOrderRow + " class = \"EqualSign\"> = </td>";
                    }

                }
                sMatrixString += "</tr>";
            }
            // Previous and Next call FillMatrix with -1 and 1, and the middle spacer spans n+1
            // columns. The empty SolutionID div below spans 3n+1 columns: the three blocks plus
            // the equals column.
            if (AddNextPreviosButton)
            {
                int NextPrevousNumber = -1;
                sMatrixString += "<tr>";
                string OnClickFunction = "FillMatrix(\"" + NextPrevousNumber + "\");";
                sMatrixString += "<td colspan=" + iMatrixOrderRow + "><input class=\"CTestNextPrev\" type =\"button\" value =\"Previous\" onclick =" + OnClickFunction + "></td>";
                sMatrixString += "<td colspan=" + (iMatrixOrderRow + 1) + "></td>";
                NextPrevousNumber = 1;
                OnClickFunction = "FillMatrix(\"" + NextPrevousNumber + "\");";
                sMatrixString += "<td colspan=" + iMatrixOrderRow + "><input class=\"CTestNextPrev\" type =\"button\" value =\"Next\" onclick =" + OnClickFunction + "></td>";
                sMatrixString += "</tr>";

                string DivId = "SolutionID";
                sMatrixString += "<tr>";
                sMatrixString += "<td colspan=" + (iMatrixOrderRow * 3 + 1) + "><div id = " + DivId + "></div></td>";
                sMatrixString += "</tr>";
            }
            sMatrixString += "</table>";

            return sMatrixString;
        }


        #endregion
    }
}
