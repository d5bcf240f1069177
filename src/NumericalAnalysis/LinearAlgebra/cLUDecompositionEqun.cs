/*
 * Solves the linear system AX=B using one LU factorization. The inherited decomposition leaves L
 * and U in LowerM and UpperM. Forward substitution on [L|B] then gives Y, and back substitution on
 * [U|Y] gives X. The HTML from each stage is appended to Solution in that order. Static settings
 * on CMatrixNewDesign and cCommonMaths are changed before the renders that follow them, so the
 * calls must keep this order.
 */
using MathAlgoLibrary;

namespace NumericalAnalysis.LinearAlgebra
{
    public class cLUDecompositionEqun : cLUDecomposition
    {
        /// <summary>
        /// Accumulates the returned HTML and is emptied at the start of each LUSolver call.
        /// </summary>
        public string Solution;

        public string LUSolver(double[,] MatrixA, double[] MatrixRHS, int Equations)
        {
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.eMatrixtype = MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.eMatrixType.eEquationType_;
            MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.InitalizeZeroClass(Equations, Equations + 1);
            Solution = "";
            // false selects the short form: there is no stepping table or step list, only a link
            // to the full solution.
            Solution = SolveLUDecomposition(MatrixA, Equations, false);
            Solution += "<table class=\"SolutionTable\">";
            cAddString.AddString("AX=B, can we written as LUX=B", EColorName.EWhite_);
            cAddString.AddString("Let UX=Y,so LUX=B, can be written as LY=B", EColorName.EWhite_);
            cAddString.AddString("Now apply Forward substitution.", EColorName.EOrange_);
            Solution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            Solution += "</table>";

            // One n×(n+1) buffer that holds [L|B] first and is then overwritten in place with
            // [U|Y].
            double[,] MatrixLY = new double[Equations, Equations + 1];
            for (int i = 0; i < Equations; i++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    MatrixLY[i, j] = LowerM[i, j].Value;
                }
                MatrixLY[i, Equations] = MatrixRHS[i];
                // Set to true before the Y stage is rendered and reduced, and back to false before
                // the X stage.
                MathWebsiteDll.MathGLibrary.cCommonMaths.IsLU = true;
            }
            Solution += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix<double>(MatrixLY, Equations, Equations + 1, -1, "Y", 2);
            cGauusElimination iGauusElimination = new cGauusElimination();
            Solution += iGauusElimination.PerformForwardSubstitution(MatrixLY, Equations, Equations, "Y");


            Solution += "<table class=\"SolutionTable\">";
            cAddString.AddString("Now we have obtained the value of Y", EColorName.EWhite_);
            cAddString.AddString("since UX=Y ,solve this to get value of X", EColorName.EWhite_);
            Solution += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            Solution += "</table>";


            for (int i = 0; i < Equations; i++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    MatrixLY[i, j] = UpperM[i, j].Value;
                }

                // The solution array of the same cGauusElimination object, read after the forward
                // pass, supplies the right-hand column as Y.
                MatrixLY[i, Equations] = iGauusElimination.solution[i];
                MathWebsiteDll.MathGLibrary.cCommonMaths.IsLU = false;
            }

            Solution += MathWebsiteDll.NewTableMatrix.CMatrixNewDesign.GenerateMatrix<double>(MatrixLY, Equations, Equations + 1, -1, "X", 2);
            // The same elimination object performs both passes, so its state from the forward pass
            // is still present here.
            Solution += iGauusElimination.PerformBackSubstitution(MatrixLY, Equations, Equations + 1, "X", true);
            return Solution;
        }
    }
}
