namespace MathAlgoLibrary
{
    /// <summary>
    /// The elimination step of the LUP rounds. RowCounter - 1 is the pivot row after
    /// PermutationValue and SwapRowValue; the multipliers of L are kept below the diagonal of A and
    /// the reduced sub-matrix on and above it, as CreateLowerAndUpperMatrix reads them.
    /// </summary>
    public partial class cLUPDecomposition
    {
        private void DividePivotColumnn()
        {
            int iPivot = RowCounter - 1;
            for (int i = RowCounter; i < iMatrixRow; i++)
                AMatrix[i, iPivot] = AMatrix[i, iPivot] / AMatrix[iPivot, iPivot];
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Divide the values of column " + RowCounter + " below the pivot by the pivot " + AMatrix[iPivot, iPivot], EColorName.EAqua_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
            }
        }

        private void UpdateSubMatrix()
        {
            int iPivot = RowCounter - 1;
            for (int i = RowCounter; i < iMatrixRow; i++)
            {
                for (int j = RowCounter; j < iMatrixCol; j++)
                    AMatrix[i, j] = AMatrix[i, j] - AMatrix[i, iPivot] * AMatrix[iPivot, j];
            }
            if (SolType_ == eSolutionType_.EStepWise_)
            {
                cAddString.AddString("Update the sub matrix below and right of the pivot: a(i,j) = a(i,j) - a(i,pivot) * a(pivot,j)", EColorName.EAqua_);
                Matrixstring += cAddString.AddStringToFinal("AnswerTable");
                CreatePivotElementMatrix2(-1, -1);
            }
        }
    }
}
