using MathAlgoLibrary;
using MathWebsiteDll;
using System;
/// Description 	    :   Rank of Matrix
namespace NumericalAnalysis.LinearAlgebra
{
    public class cRankOfMatrix : cConvertMatrixToLowerUpper
    {
        bool IsAugmented = false;
        int nullity;
        int Rank;
        int Augmentednullity;
        int AugmentedRank;
        string Solution = "";
        /// Description		:	Gets the Rank of the Matrix
        /// Parameters		:	None
        /// Return Value	:	int
        public int GetRank()
        {
            return Rank;
        }
        /// Description		:	Gets the Augmented Rank of the Matrix
        /// Parameters		:	None
        /// Return Value	:	int
        public int GetAugmentedRank()
        {
            return AugmentedRank;
        }
        /// Description		:	Calculate the Rank of the Matrix
        /// Parameters		:	T Type Matrix,Row ,Col
        /// Return Value	:	No return type
        private void RankAndNullityOfMatrix<T>(T[,] Matrix, int Row, int Col, bool FullSolution)
        {
            // Both counters are reset so that repeated calls on the same instance start from zero.
            Augmentednullity = 0;
            nullity = 0;
            for (int i = 0; i < Row; i++)
            {
                bool value = false;
                for (int j = 0; j < Col; j++)
                {
                    // In augmented mode the last column is kept out of the zero-row test, so a row
                    // whose coefficients are all zero still adds to nullity even when its
                    // right-hand value is non-zero.
                    if (IsAugmented && j == Col - 1)
                    {
                        if ((dynamic)Matrix[i, j] == 0)
                        {
                            Augmentednullity++;
                        }
                    }
                    else
                    {
                        if ((dynamic)Matrix[i, j] != 0)
                        {
                            value = true;
                            // Stopping at the first non-zero coefficient also skips the augmented
                            // column for that row, so Augmentednullity only counts zeros in rows
                            // that reach the last column.
                            break;
                        }

                    }



                }
                if (!value)
                {
                    nullity++;
                }
            }
            // Rank is Row minus the all-zero rows, e.g. 3 rows with 1 zero row give rank 2. This
            // only holds after the matrix has been reduced to upper form.
            Rank = Row - nullity;
            // The augmented rank is Row minus the rows that are zero in every column, the last
            // (augmented) one included, e.g. 4 rows with 1 such row give 3.
            AugmentedRank = Row - Augmentednullity;
            // The HTML steps are built only for a plain matrix; augmented calls return the
            // reduction steps without this table.
            if (FullSolution && !(IsAugmented))
            {
                this.Solution = "<table class=\"SolutionTable\">";
                cAddString.AddString("There are total " + nullity.ToString() + " row with all zero value, so Nullity of matrix is =" + nullity.ToString(), EColorName.EChocolate_, "", "");
                this.Solution += cAddString.AddStringToFinalStringNoheading(1, "FinalAnswer");
                cAddString.AddString("∴ Rank of matrix =", EColorName.Echartreuse, "", "");
                cAddString.AddString(" TotalRow- nullity=", EColorName.ECornflowerblue, "", "");
                cAddString.AddString(Row.ToString() + "-" + nullity.ToString() + "=", EColorName.EOrange_, "", "");
                cAddString.AddString((Row - nullity).ToString(), EColorName.EYellow_, "", "");
                this.Solution += cAddString.AddStringToFinalStringOneLine(1, "FinalAnswer");
                this.Solution += "</table>";

            }


        }

        /// Description		:	Find the Rank of the Matrix and also print the solution if FullSolution is true
        /// Parameters		:	T Type Matrix,Row ,Col,FullSolution
        /// Return Value	:	Rank or full solution string
        public string GenerateRankMatrix<T>(T[,] Matrix, int Row, int Col, bool FullSolution = true, bool DoPivoting = true, bool AugmentedMatrix = false)
        {
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(Row, Col);
            IsAugmented = AugmentedMatrix || this.AugmentedMatrix;
            // ConvertUpper reads the field and the rank count reads IsAugmented, so a call made
            // augmented through either of the two sets both.
            this.AugmentedMatrix = IsAugmented;
            // Pivot and swap tables are drawn MaxColumn wide, so it is the matrix's own width.
            MaxColumn = Col;
            sMaxstring = "";
            Solution = "";
            FindRankMethod = false;
            // The reduction must run first, because the row counting assumes zero rows already
            // exist in upper form.
            Matrix = ConvertUpper(Matrix, Row, Col, FullSolution, DoPivoting);
            FindRankMethod = false;
            this.RankAndNullityOfMatrix(Matrix, Row, Col, FullSolution);
            if (!FullSolution)
            {
                return Rank.ToString();
            }
            return sMaxstring + Solution;
        }

    }
}
