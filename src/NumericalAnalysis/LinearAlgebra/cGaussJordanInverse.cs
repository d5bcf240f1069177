using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll.NewTableMatrix;
using NumericalAnalysis.LinearAlgebra;
using System;
using MathWebsiteDll.MathGLibrary;
namespace NumericalAnalysis.LinearAlgebra
{
    public class cGaussJordanInverse : cConvertMatrixToLowerUpper
    {
        /// <summary>
        /// Replaced with a new array on every FindInverse call and filled from the right half of
        /// the augmented matrix.
        /// </summary>
        public double[,] MatrixInverse;
        /// <summary>
        /// MaxColumn is set to Equations here, not to the augmented width. The result is the
        /// optional explanation, the rank steps, the elimination text in sMaxstring, then the
        /// identity step.
        /// </summary>
        public string FindInverse(double[,] AugmentedMatrix,
            int Equations, bool Fullsolution = true)
        {
            MatrixInverse = new double[Equations, Equations];
            cMatrix.GaussInverse = true;
            MaxColumn = Equations;
            string returnString = "";
            IsGaussJordanMethod = true;
            IsGaussJordanInverse = true;
            CMatrixNewDesign.InitalizeZeroClass(Equations, Equations * 2);
            CMatrixNewDesign.eMatrixtype = CMatrixNewDesign.eMatrixType.eGaussInverse_;
            if (Fullsolution == true)
            {
                returnString = "<table class=\"SolutionTable\">";
                cAddString.AddString("We know that X will be the inverse oa A if ", EColorName.EPink_);
                cAddString.AddString("AX=I ,where is an identity matrix.", EColorName.EPink_);
                returnString += cAddString.AddStringToFinalString(1, "AnswerTable");
                returnString += "</table>";
            }
            cRankOfMatrix cRankOfMatrixV = new cRankOfMatrix();
            returnString += cRankOfMatrixV.GenerateRankMatrix(AugmentedMatrix, Equations, Equations * 2, Fullsolution, false, true);
            sMaxstring = "";
            ConvertLower(AugmentedMatrix, Equations, Equations * 2, Fullsolution, true);
            string retStringLast = ConverLeftSideToIdentity(ref AugmentedMatrix,
                Equations, Equations * 2, Fullsolution);
            // The inverse is copied out of the right half whether or not the full solution is asked
            // for.
            for (int row = 0; row < Equations; row++)
            {
                for (int col = 0; col < Equations; col++)
                {
                    MatrixInverse[row, col] = AugmentedMatrix[row, Equations + col];
                }
            }
            // Cleared again so that later rank and elimination calls update only their own columns.
            cMatrix.GaussInverse = false;
            return returnString + sMaxstring + retStringLast;
        }
        /// <summary>
        /// Divides only columns Col/2 to Col - 1, then sets the pivot to 1; the left off-diagonal
        /// entries are left as they are, so they must already be zero. Those columns all lie right
        /// of the pivot, so the divisor stays unchanged across the row: [2, 0 | 1, 0] becomes [1, 0
        /// | 0.5, 0]. A zero pivot gives infinity or NaN, not an exception.
        /// </summary>
        private string ConverLeftSideToIdentity(ref double[,] AugmentedMatrix, int Row, int Col,
            bool Fullsolution)
        {
            string returnString_ = "";
            if (Fullsolution == true)
            {
                returnString_ = "<table class=\"SolutionTable\">";
                cAddString.AddString("Now Convert Left Matrix to identity matrix", EColorName.EYellow_);
                returnString_ += cAddString.AddStringToFinalString(1, "AnswerTable");
                returnString_ += "</table>";
                returnString_ += "<table class=\"SolutionTable\">";
            }
            for (int i = 0; i < Row; i++)
            {
                if (Fullsolution == true)
                {
                    cAddString.AddString("Divide " +
                    (i + 1).ToString() + " row by " + AugmentedMatrix[i, i],
                    EColorName.EPink_);
                }
                for (int col = Col / 2; col < Col; col++)
                {
                    AugmentedMatrix[i, col] = AugmentedMatrix[i, col] / AugmentedMatrix[i, i];

                }
                AugmentedMatrix[i, i] = 1;
            }
            if (Fullsolution == true)
            {
                returnString_ += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                returnString_ += "</table>";
                // Shown only with the full solution; Col here is the full augmented width.
                returnString_ += CMatrixNewDesign.GenerateMatrix<double>(AugmentedMatrix, Row, Col,
                    -2, "X", 2);

                returnString_ += "<table class=\"SolutionTable\">";
                cAddString.AddString("Left Hand side in converted to Identity matrix", EColorName.ECornflowerblue);
                cAddString.AddString("Right Hand side of Matrix is the inverse of Matrix A.", EColorName.Echartreuse);
                returnString_ += cAddString.AddStringToFinalString(1, "AnswerTable");
                returnString_ += "</table>";
            }
            return returnString_;
        }
    }
}
