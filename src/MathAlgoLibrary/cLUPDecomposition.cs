/*
 * Solves a square linear system A·X = B by LU decomposition with partial pivoting. In step-wise
 * mode it also appends rendered explanation tables to Matrixstring. Either Solver overload sets
 * the mode, sizes the work arrays through Initalize and fills A and B, then StartSolver drives the
 * work: for each column it picks the row with the largest absolute pivot, swaps it into place,
 * records the move in the 1-based order vector P, and runs DividePivotColumnn and UpdateSubMatrix.
 * Afterwards A is split into a unit-lower L and an upper U, P·B is formed, L·Y = PB is solved
 * forward and U·X = Y backward. RowCounter, iMaxPos and iTagId are shared state that the step
 * methods read and advance in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathWebsiteDll.NewTableMatrix;
namespace MathAlgoLibrary
{
    public partial class cLUPDecomposition
    {
        int iMatrixRow, iMatrixCol, iMatrixOrder;
        /// <summary>
        /// X receives the solution, Y the forward-substitution result and B the right-hand side.
        /// </summary>
        Double[] X, Y, B;
        /// <summary>
        /// Holds 1-based original row numbers in their current pivoted order;
        /// CreatePermutationMatrix turns it into PMatrix.
        /// </summary>
        int[] P;
        Double[,] AMatrix, LMatrix, UMatrix;
        int[,] PMatrix;
        string[,] SubMatrixSolution;

        /// <summary>
        /// Pivot row chosen by PermutationValue and consumed by SwapRowValue in the same step.
        /// </summary>
        int iMaxPos;
        /// <summary>
        /// Count of pivot steps done so far; after PermutationValue it is one past the current
        /// pivot row.
        /// </summary>
        int RowCounter;
        /// <summary>
        /// Accumulated output text; StartSolver resets it to empty before each solve.
        /// </summary>
        string Matrixstring;
        /// <summary>
        /// Running tag number for rendered tables; each rendered A table and the mouse-over ids
        /// that point into it share a tag.
        /// </summary>
        int iTagId;
        eSolutionType_ SolType_;
        int MinimumDecimalPlace = 5;

        public cLUPDecomposition()
        { }
        
        /// <summary>
        /// Returns the accumulated text. The final X table is appended in every mode, so it is not
        /// empty after a solve even outside step-wise mode.
        /// </summary>
        public string sFinalSolution()
        {
            return Matrixstring;
        }
        /// <summary>
        /// X is null until a Solver overload has run.
        /// </summary>
        public double[] FinalSolution() { return X; }

        public void Solver(int MatrixOrder,int iDecimalPlace, double[,] MatrixA, double[] MatrixB, eSolutionType_ SolutionType)
        {
            SolType_ = SolutionType;
            MinimumDecimalPlace = iDecimalPlace;
            Initalize(MatrixOrder);
            // These are the caller's arrays, not copies, so the row swaps made during solving
            // rewrite MatrixA in place. The lengths are not checked against MatrixOrder.
            AMatrix = MatrixA; B = MatrixB;
            StartSolver();
        }

        public void Initalize(int MatrixOrder)
        {            
            iMatrixCol = MatrixOrder;
            iMatrixRow = MatrixOrder;
            iMatrixOrder = MatrixOrder;
            // Array.Resize creates the array when the field is still null and keeps existing
            // values on a repeated call; SolveUX_Y later replaces X anyway.
            Array.Resize(ref X, iMatrixRow);
            Array.Resize(ref B, iMatrixRow);
            SubMatrixSolution = new string[iMatrixRow, iMatrixCol];
            // Fresh zeroed arrays per call: L and U only get their own triangles written, and
            // PMatrix only its ones, so the zeros elsewhere come from here.
            LMatrix= new double[iMatrixRow, iMatrixCol];
            UMatrix = new double[iMatrixRow, iMatrixCol];
            PMatrix = new int[iMatrixRow, iMatrixCol];
            P = new int[iMatrixRow];            
        }

        public void Solver(int MatrixOrder, int iDecimalPlace, string MatrixA, string MatrixB, eSolutionType_ SolutionType)
        {
            SolType_ = SolutionType;
            MinimumDecimalPlace = iDecimalPlace;

            Initalize(MatrixOrder);
            AMatrix = new double[iMatrixRow, iMatrixRow];
            B = new double[iMatrixRow];

            // Both inputs are colon-separated lists, A given row by row.
            string[] arrMatrixA = MatrixA.Split(':');
            string[] arrMatrixB = MatrixB.Split(':');
            int iRowCntr = 0;
            int iColCntr = 0;
            // The last token is skipped, so input is expected to end with a colon. Example:
            // "1:2:3:4:" with order 2 splits into five tokens, the four numbers fill A =
            // [[1,2],[3,4]] and the trailing empty token is ignored.
            for (int i = 0; i < arrMatrixA.Length-1; i++)
            {
                // Only whole numbers are accepted; tokens that do not parse as Int32, such as
                // "1.5", are silently dropped and do not advance the column.
                if (Int32.TryParse(arrMatrixA[i], out int iReadNum))
                {
                    AMatrix[iRowCntr, iColCntr] = iReadNum;
                    iColCntr++;
                }
                // Wraps to the next row after MatrixOrder values. More than order×order numbers
                // would index past the last row.
                if (iColCntr == MatrixOrder)
                {
                    iColCntr = 0;
                    iRowCntr++;
                }
            }
            iRowCntr = 0;
          
            // B is filled in order from the parsed integers, again ignoring the final token.
            for (int i = 0; i < arrMatrixB.Length-1; i++)
            {
                if (Int32.TryParse(arrMatrixB[i], out int iReadNum))
                {
                    B[iRowCntr] = iReadNum;                    
                    iRowCntr++;
                }
            }
            StartSolver();
        }
        
        private void StartSolver()
        {
            // Starts P as the identity order 1..n.
            for (int i = 0; i < iMatrixRow; i++)
                P[i] = i + 1;
            RowCounter = 0;
            Matrixstring = "";

            // Runs n−1 pivot steps, since the last column has nothing below it. PermutationValue
            // must come first because it advances RowCounter, which SwapRowValue uses to locate
            // the pivot row.
            while (RowCounter < (iMatrixRow - 1))
            {
                PermutationValue();
                SwapRowValue();
                DividePivotColumnn();
                UpdateSubMatrix();               
            }
            // After the loop AMatrix holds both factors together; they are separated only here,
            // after the permutation matrix is built.
            CreatePermutationMatrix();
            CreateLowerAndUpperMatrix();
            Y = Solve_Ly_PB();
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Solve Matrix U * X =Y", EColorName.EAqua_);
                cAddString.AddString("Get Matrix X Value by Backward Substitution", EColorName.Echartreuse);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
            }
            X = SolveUX_Y(UMatrix, Y);
        }

        private void PermutationValue()
        {
            // Scans column RowCounter from the diagonal down. iMaxPos moves only when a strictly
            // larger absolute value appears, so ties keep the earliest row. Example: the column
            // reads 2, −5, 5 → the maximum becomes 2, then 5 at the second row, and the third
            // row's 5 changes nothing.
            double dMax = 0;
            iMaxPos = 0;
            double dPrevMax = 0;
            for (int k = RowCounter; k < iMatrixRow; k++)
            {
                dMax = Math.Max(Math.Abs(AMatrix[k, RowCounter]), dMax);
                if (dMax != dPrevMax)
                {
                    iMaxPos = k;
                    dPrevMax = dMax;
                }
            }
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Find The Max Value in column  " + (RowCounter + 1) + "  Starting with Row  " + (RowCounter + 1)
                    + " Neglect The negative Sign", EColorName.EAqua_);
                // The id combines the tag of the table rendered next with the pivot cell (iMaxPos,
                // RowCounter), so mouse-over highlights that cell.
                AddStringWithMouseMove("Maximum Value Found in Column " + (RowCounter + 1) + "  is " + dPrevMax + "   at Row Pos " + (iMaxPos + 1), EColorName.Echartreuse, iTagId + "_" + iMaxPos
                    + "_" + RowCounter);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
                CreatePivotElementMatrix2(iMaxPos, RowCounter);                
            }
            // Mirrors the row swap in P so P keeps tracking where each original row went.
            int iTemp;                  //Change Permutation Values
            iTemp = P[RowCounter];
            P[RowCounter] = P[iMaxPos];
            P[iMaxPos] = iTemp;
            // Advanced here rather than in StartSolver; every later step of this iteration refers
            // to the pivot row as RowCounter − 1.
            RowCounter++;          
        }

        private void SwapRowValue()
        {
            // Exchanges the pivot row with row RowCounter − 1 in AMatrix. B is not swapped; the
            // reordering reaches B later through P·B. When iMaxPos is already that row the swap
            // changes nothing.
            int i = iMaxPos;                        //Swap Row Values
            var dSwap = new double[iMatrixRow];
            for (int j = 0; j < iMatrixCol; j++)
            {
                dSwap[j] = AMatrix[i, j];
                AMatrix[i, j] = AMatrix[RowCounter - 1, j];
            }
            for (int j = 0; j < iMatrixCol; j++)            
                AMatrix[RowCounter - 1, j] = dSwap[j];
           
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Swap the Row " + (RowCounter + 1) + " with the Pivot Row " + (RowCounter) + ", Swap only P and A Matrix", EColorName.EAqua_);
                cAddString.AddString("Matrix A & P After Sorting as follow", EColorName.EAqua_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
                CreatePivotElementMatrix2(-1, -1);
            }          
        }
        /// <summary>
        /// Builds JavaScript handler strings
        /// "GetHighlightTextArray(\"txtvalue_&lt;id&gt;#&lt;colour&gt;\");" for mouse-in and the
        /// matching "Out" call for mouse-out, using sColorType entries 2 and 6. Here MouseOverId is
        /// a '#'-separated list of cells.
        /// </summary>
        private void AddStringWithMouseMoveArray(string Info, EColorName InfoColor, string MouseOverId)
        {
            string txtInfoHighLight = "txtvalue_" + MouseOverId + "#" + cAddString.sColorType[2];
            string JavaToHighlight = "GetHighlightTextArray(\"" + txtInfoHighLight + "\");";
            txtInfoHighLight = "txtvalue_" + MouseOverId + "#" + cAddString.sColorType[6];
            string JavaOutHighlight = "GetHighlightTextOutArray(\"" + txtInfoHighLight + "\");";
            cAddString.AddString(Info, InfoColor, JavaToHighlight, JavaOutHighlight);
        }
        /// <summary>
        /// Same as the array variant but for a single cell id, calling GetHighlightText and
        /// GetHighlightTextOut.
        /// </summary>
        private void AddStringWithMouseMove(string Info, EColorName InfoColor, string MouseOverId)
        {
            string txtInfoHighLight = "txtvalue_" + MouseOverId + "#" + cAddString.sColorType[2];
            string JavaToHighlight = "GetHighlightText(\"" + txtInfoHighLight + "\");";
            txtInfoHighLight = "txtvalue_" + MouseOverId + "#" + cAddString.sColorType[6];
            string JavaOutHighlight = "GetHighlightTextOut(\"" + txtInfoHighLight + "\");";
            cAddString.AddString(Info, InfoColor, JavaToHighlight, JavaOutHighlight);            
        }
        private void CreatePermutationMatrix()
        {
            // Row i gets its 1 in column P[i]−1. Example: P = [3,1,2] sets (0,2), (1,0) and (2,1),
            // so (P·B)[i] = B[P[i]−1].
            for (int i = 0; i < iMatrixRow; i++)
                PMatrix[i, P[i]-1] = 1;
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Generate Permutation Matrix.", EColorName.EWhite_);
                cAddString.AddString("It is created using P Matrix,1 correspond to the enter in P matrix.Rest are 0.", EColorName.EWhite_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
                Matrixstring += CMatrixNewDesign.GenerateMatrix2(PMatrix, iMatrixOrder, iMatrixOrder, "Permutation Matrix =", "MatrixName", CMatrixNewDesign.eDataType_.eInt32_,2);
            }            
        }

        private  void CreateLowerAndUpperMatrix()
        {
            // Cell-id lists for highlighting, prefixed with the tags that the A, L and U tables
            // below are given.
            string sA = iTagId + "#"; string sL = (iTagId + 1) + "#"; string sU = (iTagId + 2) + "#";
            int iNegCntr = 0;

            for (int i = 0; i < iMatrixRow; i++)
            {
                for (int j = 0; j < iMatrixCol; j++)
                {
                    sA = sA + i + "_" + j + "#";
                    // iNegCntr always equals i here, so this reduces to j ≥ i: the diagonal and
                    // above go to U, and the part below it goes to L.
                    if (j >= iNegCntr && i >= iNegCntr)
                    {
                        UMatrix[i, j] = (AMatrix[i, j]);
                        sU = sU + i + "_" + j + "#";
                    }
                    else
                    {
                        LMatrix[i, j] = (AMatrix[i, j]);
                        sL = sL + i + "_" + j + "#";
                    }
                    // The diagonal value already went to U, so L gets the unit 1 there instead.
                    if (j == iNegCntr && i == iNegCntr)
                    {                        
                        LMatrix[i, j] = 1.0;
                        sL = sL + i + "_" + j + "#";                      
                    }
                }
                iNegCntr++;
            }
            if (SolType_ == eSolutionType_.EStepWise_)
            {                
                AddStringWithMouseMoveArray("Decompose Matrix A into  Lower  and Upper Matrix", EColorName.EAqua_,sA);
                AddStringWithMouseMoveArray("Lower Matrix contains value of Matrix A below diagnol and 1 at diagonal,rest are zero", EColorName.Echartreuse,sL);
                AddStringWithMouseMoveArray("Similarly Upper Matrix contain value of Matrix A at diagonal and above,rest are zero", EColorName.Echartreuse, sU);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");                

                List<CombineMatrix> cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix(AMatrix, iMatrixOrder, iMatrixOrder,"",true,
                        "A",true,iTagId),
                        new CombineMatrix(LMatrix, iMatrixOrder, iMatrixOrder, "=",true,
                        "L",true,iTagId+1),
                        new CombineMatrix(UMatrix, iMatrixOrder, iMatrixOrder,"",true,
                        "U",true,iTagId+2)
                       };

                // Three tags were used by the A, L and U tables, so the counter skips past all of
                // them.
                iTagId = iTagId + 3;
                Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);               
            }
        }
        

        private Double[] Solve_Ly_PB()
        {
            // Applies the row reordering to B so the system becomes L·U·X = P·B.
            var dPB = MultiplyMatrix(PMatrix, B);
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Multiply Matrix P by B and Get Matrix PB ", EColorName.EOrange_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");

                List<CombineMatrix> cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix(PMatrix, iMatrixOrder, iMatrixOrder,"",true,"P"), new CombineMatrix(B, iMatrixOrder, 1, "",true,"B"),
                        new CombineMatrix(dPB, iMatrixOrder, 1, "=",true,"PB")                        
                       };
                Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
                cAddString.AddString("Solve Matrix L * Y =PB ", EColorName.EOrange_);
                cAddString.AddString("Get Matrix Y Value by Forward Substitution", EColorName.EOrange_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
            }
            return SolveLY_PB(LMatrix, dPB);
        }

        private void CreateLY_PBMatrix(Double[] YMatrix, Double[] PB)
        {
            string[] sY = new string[iMatrixOrder];
            for (int i = 0; i < iMatrixOrder; i++)
                sY[i] = "Y" + i;

            List<CombineMatrix> cmbList = new List<CombineMatrix>(){
                        new CombineMatrix(sY, iMatrixOrder, 1,""),                      
                        new CombineMatrix(YMatrix, iMatrixOrder, 1, "=",true)
                       };
            Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
        }

        private double[] MultiplyMatrix(int[,] A, double[] B)
        {
            // Entries start at zero, so the sum accumulates directly.
            Double[] MultiplyB = new Double[iMatrixRow];

            for (int i = 0; i < iMatrixRow; i++)
            {
                for (int j = 0; j < iMatrixCol; j++)
                {
                    MultiplyB[i] += A[i, j] * B[j];
                }
            }
            return MultiplyB;
        }
        private double[] SolveLY_PB(double[,] A, Double[] B)
        {
            Double[] Y = new Double[iMatrixRow];

            // L has a unit diagonal, so the first unknown equals the first right-hand value with
            // no division.
            Y[0] = B[0];
            int iCount = 1;
            for (int i = 1; i < iMatrixRow; i++)
            {
                // iCount equals i, so only the already-solved Y[0..i−1] below the diagonal are
                // summed.
                for (int j = 0; j < iCount; j++)
                {
                    Y[i] += A[i, j] * Y[j];
                }
                // The unit diagonal again removes the need to divide. Example: L = [[1,0],[0.5,1]]
                // and PB = [4,6] → Y0 = 4, Y1 = 6 − 0.5·4 = 4.
                Y[i] = B[i] - Y[i];
                iCount++;
            }
            if (SolType_ == eSolutionType_.EStepWise_)
            {                
                List<CombineMatrix> cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix(A, iMatrixOrder, iMatrixOrder,"",true,"L"),
                        new CombineMatrix("Y",iMatrixOrder,1,"",true,"Y"),
                        new CombineMatrix(B,iMatrixOrder,1,"=",true,"PB")
                       };
                Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
                cAddString.AddString("After Solving Above matrix we get the value of Y",EColorName.EOrange_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");

                cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix("Y",iMatrixOrder,1,""),
                        new CombineMatrix(Y,iMatrixOrder,1,"=")
                       };
                Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
            }
            return Y;
        }
        private double[] SolveUX_Y(double[,] A, Double[] B)
        {
            List<CombineMatrix> cmbList=new List<CombineMatrix>();
            Double[] X = new Double[iMatrixRow];
            // The last unknown comes straight from the last row of U. A zero diagonal entry gives
            // an infinite or NaN result under double division rather than an exception.
            X[iMatrixRow - 1] = B[iMatrixRow - 1] / A[iMatrixRow - 1, iMatrixRow - 1];
            int k = 1;
            for (int i = iMatrixRow - 2; i >= 0; i--)
            {
                // k = n−1−i, so j runs from the last column down to i+1 and covers exactly the
                // already-solved X values to the right of the diagonal.
                for (int j = iMatrixCol - 1; j > (iMatrixCol - 1 - k); j--)
                {
                    X[i] = X[i] + A[i, j] * X[j];
                }
                // Example: U = [[4,2],[0,1]] and Y = [4,4] → X1 = 4, X0 = (4 − 2·4)/4 = −1.
                X[i] = (B[i] - X[i]) / A[i, i];
                k++;
            }
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cmbList = new List<CombineMatrix>(){
                        new CombineMatrix(A,iMatrixOrder,iMatrixOrder,"",true,"U"),
                        new CombineMatrix("X",iMatrixOrder,1,"",true,"X"),
                        new CombineMatrix(B,iMatrixOrder,1,"=",true,"Y")
                       };

                Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
            }
            // This block sits outside the step-wise check, so the final X table is appended in
            // every mode.
            cAddString.AddString("Matrix X Value also the Final Solution as Follows", EColorName.EOrange_);
            Matrixstring += cAddString.AddStringToFinal("AnswerTable");

            cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix("X",iMatrixOrder,1,""),
                        new CombineMatrix(X,iMatrixOrder,1,"=",true)
                       };
            Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
            return X;
        }
     
        /// <summary>
        /// Renders the current P, A (tagged with iTagId), a symbolic X and B as one equation. It is
        /// called after the pivot message, so the mouse-over id built beforehand matches this
        /// table's tag.
        /// </summary>
        private void CreatePivotElementMatrix2(int Pos, int RowCol)
        {
            
            List<CombineMatrix> cmbList = new List<CombineMatrix>(){                
                        new CombineMatrix(P, iMatrixOrder, 1, "",true,"P"),
                        new CombineMatrix(AMatrix,iMatrixOrder,iMatrixOrder,"",true,"A",true,iTagId),
                        new CombineMatrix("X",iMatrixOrder,1,"",true,"X"),
                        new CombineMatrix(B,iMatrixOrder,1, "=",true,"B")
                       };
            Matrixstring += CMatrixNewDesign.GenerateMatrixList(cmbList, "", "MatrixNameQR",2);
            // Gives each rendered A table its own tag, so later highlight ids do not collide with
            // earlier tables.
            iTagId++;
        }

    }

}
