/*
 * Solves Equations linear equations given as an Equations by (Equations + 1) augmented matrix by
 * Gauss-Jordan elimination and returns the worked steps as HTML. SolveLinearEquation sets shared
 * flags and the output layout, gets rank steps from cRankOfMatrix, runs the inherited
 * ConvertLower, then ConverLeftSideToIdentity divides each row by its pivot, leaving the solutions
 * in the last column of the caller's array.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cGaussJordan : cConvertMatrixToLowerUpper
    {
        /// <summary>
        /// MaxColumn is the augmented width; sMaxstring is cleared before ConvertLower and appended
        /// after it, so the result is the rank text, this elimination's text, then the identity
        /// step.
        /// </summary>
        public string SolveLinearEquation(double[,] AugmentedMatrix,
            int Equations, bool fullSolution = true)
        {
            cMatrix.GaussInverse = false;
            MaxColumn = Equations + 1;
            CMatrixNewDesign.InitalizeZeroClass(Equations, Equations +1);
            CMatrixNewDesign.eMatrixtype = CMatrixNewDesign.eMatrixType.eEquationType_;
            IsGaussJordanMethod = true;
            cRankOfMatrix cRankOfMatrixV = new cRankOfMatrix();
            cRankOfMatrixV.MaxColumn = MaxColumn;
            string returnString = cRankOfMatrixV.GenerateRankMatrix(AugmentedMatrix,
                Equations, Equations + 1, fullSolution, true, true);
            sMaxstring = "";
            ConvertLower(AugmentedMatrix, Equations, Equations + 1, fullSolution, true);
            string retStringLast = ConverLeftSideToIdentity(AugmentedMatrix,
                Equations, Equations + 1, fullSolution);
            return returnString + sMaxstring + retStringLast;
        }
        /// <summary>
        /// Touches only the diagonal and the last column, so the left side ends as the identity
        /// only if its off-diagonal entries are already zero. Row [2, 0, 6] becomes [1, 0, 3],
        /// giving that variable 3. The quotient is taken before the pivot is set to 1; a zero pivot
        /// yields infinity or NaN under double division, not an exception.
        /// </summary>
        private string ConverLeftSideToIdentity(double[,] AugmentedMatrix, int Row, int Col, bool fullsolution)
        {
            string returnString_ = "";
            // With fullsolution false only the arithmetic runs and an empty string is returned.
            if (fullsolution == true)
            {
                returnString_ = "<table class=\"SolutionTable\">";
                cAddString.AddString("Now Convert Left Matrix to identity matrix", EColorName.EYellow_);
                returnString_ += cAddString.AddStringToFinalString(1, "AnswerTable");
                returnString_ += "</table>";
                returnString_ += "<table class=\"SolutionTable\">";
            }
            for (int i = 0; i < Row; i++)
            {
                if (fullsolution == true)
                {
                    cAddString.AddString("Divide " +
                    (i + 1).ToString() + " row by " + AugmentedMatrix[i, i],
                    EColorName.Echartreuse);
                }
                double divisionTemp = AugmentedMatrix[i, Col - 1] / AugmentedMatrix[i, i];
                AugmentedMatrix[i, Col - 1] = divisionTemp;
                AugmentedMatrix[i, i] = 1;
            }
            if (fullsolution == true)
            {
                returnString_ += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                returnString_ += "</table>";
            }
            if (fullsolution == true)
            {
                returnString_ += CMatrixNewDesign.GenerateMatrix<double>(AugmentedMatrix, Row, MaxColumn,
                 -1, "X", 2);
                returnString_ += "<table class=\"SolutionTable\">";
                cAddString.AddString("value are :", EColorName.ECornflowerblue);
                // Values are rounded to five places for display only; the array keeps full
                // precision.
                for (int i = 0; i < Row; i++)
                {
                    cAddString.AddString(cCommonMaths.Variable(i) + "=" +
                        Math.Round(AugmentedMatrix[i, Col - 1], 5).ToString(), EColorName.EYellow_);
                }
                returnString_ += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                returnString_ += "</table>";
            }
            return returnString_;
        }
    }
}
