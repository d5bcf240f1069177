/*
 * Solves a square linear system by Cramer's rule and returns the worked steps as HTML.
 * SolveLinearEquation computes the determinant of A, then replaces each column of a working copy
 * in turn with the right-hand side, highlights that column through static arrays on
 * CMatrixNewDesign, takes its determinant and restores the copy and the highlighting. The
 * determinants are kept in SolutionX, and FinalSolution uses them to build the closing rows that
 * divide each one by the determinant of A. SolveLinearEquation must run first, because
 * FinalSolution reads only the fields it fills.
 */
using MathAlgoLibrary;
using System.Collections.Generic;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cCramersRule
    {
        /// <summary>
        /// Working copy of A. Each pass overwrites one column with RHS, and the copy is then
        /// rebuilt from the caller's matrix.
        /// </summary>
        public double[,] DeterminnantMatrix;
        /// <summary>
        /// Holds the caller's MatrixB array itself, not a copy.
        /// </summary>
        public double[] RHS;
        /// <summary>
        /// Index 0 holds det A. Index i+1 holds the determinant with column i replaced, so the
        /// array has Equations + 1 entries.
        /// </summary>
        public double[] SolutionX;
        /// <summary>
        /// Builds one division row per unknown in the form x = D_x / D_A = value / detA = quotient,
        /// using the determinants already stored in SolutionX.
        /// </summary>
        string FinalSolution(int Equations)
        {
            string output="";
            // Sets a static flag on cMatrix; it is cleared again below so later callers draw their
            // signs as before.
            MathWebsiteCommon.MatriX.cMatrix.RemovePlusSign = true;
            
            for (int i = 0; i < Equations; i++)
            {
                // Each row is six pieces laid out left to right and rendered together by
                // GenerateDivisionRow.
                List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> cDivisionRows = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(MathWebsiteDll.MathGLibrary.cCommonMaths.Variable(i) + "=", EColorName.EOrange_), 1f));
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(@"D<sub>" + MathWebsiteDll.MathGLibrary.cCommonMaths.Variable(i) + "</sub>", EColorName.EWhite_, "D<sub>A</sub>"), 1f));
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum("=", EColorName.EPink_), 1f));
                // Pairs this variable's determinant with det A. For A = [[2,1],[1,3]] and B =
                // [3,5], the first row shows 4 over 5.
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(SolutionX[i + 1].ToString(), EColorName.EYellow_, SolutionX[0].ToString()), 1f));
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum("=", EColorName.EPink_), 1f));
                // The result is a double division, so a det A of zero prints Infinity or NaN
                // rather than throwing. In the example, 4/5 gives 0.8 and 7/5 gives 1.4.
                cDivisionRows.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum((SolutionX[i + 1] / SolutionX[0]).ToString(), EColorName.Echartreuse), 1f));
                output += MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow(cDivisionRows, "DivisionDTD", true, true, false);
            }
            MathWebsiteCommon.MatriX.cMatrix.RemovePlusSign = false;
            return output;
        }
        public string SolveLinearEquation(double[,] MatrixA, double[] MatrixB, int Equations)
        {
            // Sets up the static zero-flag and class-name grids used when matrices are drawn. They
            // are cloned straight away so that each column's highlighting can be undone
            // afterwards.
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(Equations, Equations);
            bool[,] BoolTemp = MathWebsiteDll.Common.DeepCopy_.DeepClone(MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix);
            string[,] sClassTemp = MathWebsiteDll.Common.DeepCopy_.DeepClone(MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName);
            // Cloned so that replacing columns never changes MatrixA, which stays the clean source
            // for every reset inside the loop.
            DeterminnantMatrix = MathWebsiteDll.Common.DeepCopy_.DeepClone(MatrixA);
            SolutionX = new double[Equations + 1]; RHS = MatrixB;
            // Computed before any column is replaced, so it is the determinant of the unchanged A.
            SolutionX[0] = MathWebsiteDll.MathGLibrary.cCommonMaths.FindDeterminant(DeterminnantMatrix, Equations, false);
            string output = "<table class=\"SolutionTable\">";
            cAddString.AddString("Calculate the Determinant Matrix A", EColorName.EPink_);
            output += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            output += "</table>";
            List<MathWebsiteDll.NewTableMatrix.CombineMatrix> Matricx = new List<MathWebsiteDll.NewTableMatrix.CombineMatrix>();
            // Lays out A, the unknown vector X and B side by side as the equation A·X = B.
            Matricx.Add(new MathWebsiteDll.NewTableMatrix.CombineMatrix(DeterminnantMatrix, Equations, Equations, ""));
            Matricx.Add(new MathWebsiteDll.NewTableMatrix.CombineMatrix("X", Equations, 1, "", true));
            Matricx.Add(new MathWebsiteDll.NewTableMatrix.CombineMatrix(MatrixB, Equations, 1, "="));
            output += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrixList(Matricx, "", "MatrixNameQR", 2);
            output += @"<table class=""SolutionTable"">";
            cAddString.AddString("The Determinant of Matrix A  D<sub>A</sub> = " + (SolutionX[0]).ToString(), EColorName.EYellow_);
            cAddString.AddString("<a  href = \"/Models/WebPages/Matrices/Determinant.aspx?DeterminantS=" + MathWebsiteDll.MathGLibrary.cCommonMaths.DeterminnantMatrixV(DeterminnantMatrix, Equations) + "\" target =\"_blank\" > Click For FullSolution  </a>", EColorName.EOrange_);
            output += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            output += "</table>";
            // One pass per unknown i. Each pass produces D_i for Cramer's rule.
            for (int i = 0; i < Equations; i++)
            {
                output += @"<table class=""SolutionTable"">";
                cAddString.AddString("Replace Column " + (i + 1).ToString() + " With RHS Value then calculate the Determinant.", EColorName.Echartreuse);
                output += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                output += "</table>";
                for (int j = 0; j < Equations; j++)
                {
                    // Column i takes the right-hand side. With A = [[2,1],[1,3]] and B = [3,5],
                    // the first pass gives [[3,1],[5,3]], whose determinant is 9 - 5 = 4.
                    DeterminnantMatrix[j, i] = RHS[j];
                    // Marks the replaced cells in the shared static grids so that CreateMatrix2
                    // draws that column as selected.
                    MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix[j, i] = true;
                    MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName[j, i] = "MatrixSelected";
                }
                SolutionX[i + 1] = MathWebsiteDll.MathGLibrary.cCommonMaths.FindDeterminant(DeterminnantMatrix, Equations, false);
                output += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.CreateMatrix2(DeterminnantMatrix, Equations, Equations, 2);
                output += @"<table class=""SolutionTable"">";
                cAddString.AddString("The Determinant Matrix D<sub>" + MathWebsiteDll.MathGLibrary.cCommonMaths.Variable(i) + "</sub> = " + (SolutionX[i + 1]).ToString(), EColorName.EYellow_);
                cAddString.AddString("<a class=\"SolutionTable\" href = \"/Models/WebPages/Matrices/Determinant.aspx?DeterminantS=" + MathWebsiteDll.MathGLibrary.cCommonMaths.DeterminnantMatrixV(DeterminnantMatrix, Equations) + "\" target =\"_blank\" > Click For FullSolution  </a>", EColorName.EOrange_);
                output += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                output += "</table>";
                // Resetting all three values makes the next pass start from the original A with no
                // column selected. Without this, earlier replacements and highlights would carry
                // into later determinants.
                DeterminnantMatrix = MathWebsiteDll.Common.DeepCopy_.DeepClone(MatrixA);
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.bZeroMatrix = MathWebsiteDll.Common.DeepCopy_.DeepClone(BoolTemp);
                MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.sClassName = MathWebsiteDll.Common.DeepCopy_.DeepClone(sClassTemp);
            }
            output += @"<table class=""SolutionTable"">";
            cAddString.AddString("value are :", EColorName.ECornflowerblue);
            output += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            output += "</table>";
            // Runs only after every SolutionX entry has been filled by the loop above.
            output += FinalSolution(Equations);
            return output;
        }
    }
}
