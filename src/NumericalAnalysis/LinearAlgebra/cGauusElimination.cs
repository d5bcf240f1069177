/*
 * Solves a linear system given as an augmented matrix and returns the steps as HTML.
 * SolveLinearEquation sets shared static display state, shows the row reduction through
 * cRankOfMatrix and then calls PerformBackSubstitution, which reads the matrix as upper
 * triangular. It writes each equation and solves from the last row upward.
 * PerformForwardSubstitution does the same for a lower-triangular matrix, working from the top
 * down. Both methods overwrite the shared solution array, so it holds the result of the most
 * recent call.
 */
using MathAlgoLibrary;
using MathWebsiteDll;
using MathWebsiteDll.MathGLibrary;
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cGauusElimination: cConvertMatrixToLowerUpper
    {
        /// <summary>
        /// Overwritten by each substitution call. After a call, entry k holds the value of the
        /// (k+1)-th unknown.
        /// </summary>
        public double[] solution;
        /// <summary>
        /// Expects Col = Row + 1 with the right-hand side in the last column. Row r is read from
        /// column r onward, as for an echelon form.
        /// </summary>
        public string PerformBackSubstitution(double[,] AugmentedMatrix, int Row, int Col, string Variable = "X", bool FullSolution = true)
        {
            solution = new double[Row];
            string output = "";
            if (FullSolution)
            {
                output += "<table class=\"SolutionTable\">";
                cAddString.AddString("Matrix is now reduced to echelon form.", EColorName.EChocolate_);
                cAddString.AddString("Now We will perform Backward Substitution", EColorName.ECornflowerblue);
                output += cAddString.AddStringToFinalStringNoheading();
                output += cAddString.AddEndingTable();
                output += "<table class=\"SolutionTable\">";
            }
            // Starts each printed equation at the diagonal, so the terms to the left of it are
            // left out.
            int Col2 = 0;
            bool CopyStep;
            for (int r = 0; r < Row; r++)
            {
                string LHS = "";
                bool Firstrun = true;
                for (int c = Col2; c < Col; c++)
                {
                    if (c == Col - 1)
                    {
                        LHS += "=" + Math.Round((AugmentedMatrix[r, c]), 4).ToString();
                    }
                    else
                    {
                        // The first term gets no sign. Later positive terms get "+", and negative
                        // terms carry their own "-" from ToString.
                        string mult = (Firstrun) ? "" : (AugmentedMatrix[r, c] > 0) ? "+" : "";
                        // A coefficient of 1 or -1 prints as just the variable or "-" plus the
                        // variable. Other values print rounded to four places.
                        string Value = (Math.Abs(AugmentedMatrix[r, c]) == 1) ? (AugmentedMatrix[r, c] > 0) ? "" : "-" : Math.Round(AugmentedMatrix[r, c], 4).ToString();

                        LHS += mult + Value + cCommonMaths.VariablesN(c, Variable);
                        Firstrun = false;
                    }
                }
                if (FullSolution)
                {
                    cAddString.AddString(LHS, EColorName.EYellow_);
                    cAddString.AddString("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;→(" + (r + 1).ToString() + ")", EColorName.EPink_);
                    output += cAddString.AddStringToFinalStringOneLine();
                }
                Col2++;
            }
            if (FullSolution)
            {
                output += cAddString.AddEndingTable();
                output += cAddString.AddStartingTable("");
            }
            // Col2 tracks the pivot column of the current row as r moves upward, starting at the
            // last coefficient column.
            Col2 = Col - 2;
            CopyStep = true;
            for (int r = Row - 1; r >= 0; r--)
            {
                double subSum = 0;
                // Sums the known terms to the right of the pivot. For the bottom row, the range is
                // empty.
                for (int j = Col - 2; j > Col2; j--)
                {
                    subSum = subSum + ((solution[j]) * AugmentedMatrix[r, j]);
                }
                // Example with rows [2,1|5] and [0,3|6]: row 1 gives 6/3 = 2, and row 0 gives (5 -
                // 1·2)/2 = 1.5. A zero pivot gives Infinity or NaN under double division.
                solution[r] = (AugmentedMatrix[r, Col - 1] - subSum) / AugmentedMatrix[r, Col2];
                // The bottom row is solved directly. Each row above it is described as
                // substituting the values already found.
                if (CopyStep && FullSolution)
                {
                    cAddString.AddString("on solving eqution " + (r + 1).ToString() + " we get the value of " + cCommonMaths.VariablesN(r, Variable) + "=" + Math.Round(solution[r], 4).ToString(), EColorName.Echartreuse);
                    CopyStep = false;
                }
                else
                  if (FullSolution)
                {
                    string String = "Substitute the value of ";
                    for (int j = Col - 2; j > Col2; j--)
                    {
                        String += cCommonMaths.VariablesN(j, Variable) + ",";
                    }
                    // Drops the trailing comma after the last listed variable.
                    String = String.Remove(String.Length - 1, 1);
                    String += " in eqution " + (r + 1).ToString() + " we get the value of " + cCommonMaths.VariablesN(r, Variable) + "=" + Math.Round(solution[r], 4).ToString();
                    cAddString.AddString(String, EColorName.Echartreuse);
                }

                Col2--;
            }
            if (FullSolution)
            {
                output += cAddString.AddStringToFinalString();
                output += cAddString.AddEndingTable();
            }
            else
            {
                // In compact mode only the final values are returned, one line per unknown.
                output = cAddString.AddStartingTable("");
                for (int i = 0; i < solution.Length; i++)
                {
                    cAddString.AddString(Variable + "<sub>" + (i + 1).ToString() + "</sub>=" + Math.Round(solution[i], 4).ToString(), EColorName.EAqua_);
                }
                output += cAddString.AddStringToFinalString();
                output += cAddString.AddEndingTable();
            }

            return output;
        }
        /// <summary>
        /// Expects a lower-triangular matrix with the right-hand side in column Row. It prints each
        /// equation and then solves from the first row downward.
        /// </summary>
        public string PerformForwardSubstitution(double[,] Augmented, int Row, int Col, string Variable = "X")
        {
           
            solution = new double[Row];
            string SolPrint = "";
            SolPrint += "<table class=\"SolutionTable\">";
            cAddString.AddString("Now We will perform Forward Substitution", EColorName.ECornflowerblue);
            SolPrint += cAddString.AddStringToFinalStringNoheading();
            int Col2 = 0;
            bool CopyStep;
            for (int r = 0; r < Row; r++)
            {
                string LHS = "";
                bool Firstrun = true;
                // Row r prints columns 0 to r only, which are the lower-triangular terms.
                for (int c = 0; c < Col2 + 1; c++)
                {
                    string mult = (Firstrun) ? "" : (Augmented[r, c] > 0) ? "+" : "";
                    string Value = (Math.Abs(Augmented[r, c]) == 1) ? (Augmented[r, c] > 0) ? "" : "-" : Math.Round(Augmented[r, c], 4).ToString();

                    LHS += mult + Value + cCommonMaths.VariablesN(c, Variable);
                    Firstrun = false;
                }

                LHS += "=" + Math.Round(Augmented[r, Row], 4).ToString();
                cAddString.AddString(LHS, EColorName.EYellow_);
                cAddString.AddString("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;→(" + (r + 1).ToString() + ")", EColorName.EPink_);
                SolPrint += cAddString.AddStringToFinalStringOneLine();
                Col2++;
            }
            CopyStep = true;           
            for (int r = 0; r < Row; r++)
            {
                double subSum = 0;
                for (int j = 0; j < r; j++)
                {
                    subSum = subSum + ((solution[j]) * Augmented[r, j]);
                }
                // Example with rows [2,0|4] and [1,3|8]: x1 = 4/2 = 2, then x2 = (8 - 1·2)/3 = 2.
                solution[r] = (Augmented[r, Row] - subSum) / Augmented[r, r];
                if (CopyStep)
                {
                    cAddString.AddString("on solving eqution " + (r + 1).ToString() + " we get the value of " + cCommonMaths.VariablesN(r, Variable) + "=" + Math.Round(solution[r], 4).ToString(),EColorName.EOrange_);
                  
                    CopyStep = false;
                }
                else
                {
                    string String = "Substitute the value of ";
                    for (int j = 0; j < r; j++)
                    {
                        String += cCommonMaths.VariablesN(j, Variable) + ",";
                    }
                    String = String.Remove(String.Length - 1, 1);
                    String += " in eqution " + (r + 1).ToString() + " we get the value of " + cCommonMaths.VariablesN(r, Variable) + "=" + Math.Round(solution[r], 4).ToString();
                    cAddString.AddString(String, EColorName.EOrange_);
                }
            }
            SolPrint += cAddString.AddStringToFinalString();           
            SolPrint += "</table>";
            return SolPrint;
        }    
       
        /// <summary>
        /// Shows the reduction, then back-substitutes. PerformBackSubstitution reads
        /// AugmentedMatrix as if it were already in echelon form.
        /// </summary>
        public string SolveLinearEquation(double[,] AugmentedMatrix, int Equations, bool FullSolution = true, string Variable = "X")
        {
            MathWebsiteCommon.MatriX.cMatrix.GaussInverse = false;
            // The augmented width is one column for each unknown plus the right-hand side.
            MaxColumn = Equations + 1;
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(Equations, Equations + 1);
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.eMatrixtype = MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.eMatrixType.eEquationType_;
            cRankOfMatrix cr = new cRankOfMatrix() { MaxColumn = MaxColumn, AugmentedMatrix = true };
            string output = cr.GenerateRankMatrix(AugmentedMatrix, Equations, Equations + 1, FullSolution);
            // The reduction steps are discarded for more than six equations or in compact mode,
            // leaving only the substitution output.
            if (Equations > 6 ||!FullSolution)
            {
                output = "";
            }
            output += PerformBackSubstitution(AugmentedMatrix, Equations, Equations + 1, Variable,FullSolution);
            return output;
        }
    }
}
