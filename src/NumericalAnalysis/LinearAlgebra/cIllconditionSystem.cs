/*
 * Writes an HTML step-by-step report that tests a linear system for ill-conditioning and then
 * solves it. FindSolution reads the values CheckillConditionedSystem leaves in
 * cCommonMaths.IllConditionSystem and prints them as determinant, row square roots, their product
 * and K. When the size of K is below 0.01 it runs SolveillSystem; otherwise it solves directly
 * with the inherited SolveLinearEquation. Text lines passed to cAddString.AddString reach the
 * returned HTML only through the later AddStringToFinalString calls, whose results are appended.
 */
using MathAlgoLibrary;
using MathWebsiteDll;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.NewTableMatrix;


namespace NumericalAnalysis.LinearAlgebra
{
    /// <summary>
    /// Inherits from cGaussJordan so both branches can call its SolveLinearEquation.
    /// </summary>
    public class cIllconditionSystem : cGaussJordan
    {
        int TotalColumn;
        /// <summary>
        /// A times the all-ones trial vector; a fresh zeroed array is allocated on each
        /// SolveillSystem call, which the += accumulation relies on.
        /// </summary>
        double[] UpdatedRHS;
        /// <summary>
        /// Copy of the coefficients whose last column first holds A times ones, then the residual,
        /// then what the method prints as the correction values.
        /// </summary>
        double[,] UpdatedAugmented;

        /// <summary>
        /// Corrects a trial solution of all ones: it computes the residual r = b - A*1, solves A*Z
        /// = r, and reports X = 1 + Z.
        /// </summary>
        private string SolveillSystem(double[,] AugmentedMatrix,int Equations)
        {
            CMatrixNewDesign.eMatrixtype = CMatrixNewDesign.eMatrixType.eEquationType_;
            CMatrixNewDesign.InitalizeZeroClass(Equations, Equations + 1);
            CMatrixNewDesign.eMatrixtype = CMatrixNewDesign.eMatrixType.eEquationType_;
            UpdatedRHS = new double[Equations];
            UpdatedAugmented = new double[Equations, Equations + 1];
            string Answer = "<table class=\"SolutionTable\">";
            cAddString.AddString("To Solve the Ill-Conditioned system.", EColorName.EYellow_, "", "");
           
            cAddString.AddString("Let the approximate solution of a the given system be given by ", EColorName.Echartreuse, "", "");
            string yValue = "";
            for (int i = 0; i < Equations; i++)
            {
               yValue += cCommonMaths.VariablesN(i, "Y") + "=1,";
            }
            cAddString.AddString(yValue, EColorName.EChocolate_, "", "");
            cAddString.AddString("Substitute these value in the equations and get new RHS values", EColorName.EPink_, "", "");
            for (int i = 0; i < Equations; i++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    // The factor 1 is the trial value Y = 1, so each new RHS is the row's
                    // coefficient sum; for rows [2,1|5] and [1,3|7] this gives 3 and 4.
                    UpdatedRHS[i] += AugmentedMatrix[i, j] * 1;
                    UpdatedAugmented[i, j] = AugmentedMatrix[i, j];
                }
                UpdatedAugmented[i , Equations] = UpdatedRHS[i];
            }
           
            Answer += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            Answer += "</table>";
            Answer += "<table class=\"SolutionTable\">";
            cAddString.AddString("Old Matrix.", EColorName.EYellow_, "", "");
            Answer += "</table>";
            Answer += cAddString.AddStringToFinalString(1, "AnswerTable");
            Answer += CMatrixNewDesign.GenerateMatrix<double>(AugmentedMatrix, Equations, Equations + 1, -21, "X", 2);
            Answer += "</table>";
            Answer += "<table class=\"SolutionTable\">";
            cAddString.AddString("Updated RHS Matrix after substitution.", EColorName.EYellow_, "", "");
            Answer += "</table>";
            Answer += cAddString.AddStringToFinalString(1, "AnswerTable");
            Answer += "</table>";

            // This rendering must come before the next loop, which overwrites the last column with
            // the residual.
            Answer += CMatrixNewDesign.GenerateMatrix<double>(UpdatedAugmented, Equations, Equations + 1, -20, "Y", 2);
            for (int i = 0; i < Equations; i++)
            {
                // Residual = original RHS minus A*1; in the example, 5-3=2 and 7-4=3.
                UpdatedAugmented[i, Equations] = AugmentedMatrix[i, Equations] - UpdatedAugmented[i, Equations];
            }
            Answer += "<table class=\"SolutionTable\">";
            cAddString.AddString("Subtract the Both Matrix.", EColorName.EYellow_, "", "");
           
            Answer += cAddString.AddStringToFinalString(1, "AnswerTable");
            Answer += CMatrixNewDesign.GenerateMatrix<double>(UpdatedAugmented, Equations, Equations + 1, -26, "Z", 2);
            Answer += "</table>";
            // The return value is discarded; the code afterwards reads the last column of
            // UpdatedAugmented as the Z values.
            SolveLinearEquation(UpdatedAugmented, Equations, false);
            Answer += "<table class=\"SolutionTable\">";
            // Label strings, for display only.
            string[]ZVar= UpdateVariable(Equations);
            cAddString.AddString("Solve above system of equations by Gauss elimination or any other method.", EColorName.EWhite_, "", "");
            cAddString.AddString("On solving above matrix we get following value.", EColorName.EYellow_, "", "");
            for (int i = 0; i < Equations; i++)
            {
                cAddString.AddString(ZVar[i] + "=" + UpdatedAugmented[i, Equations], EColorName.EAqua_, "", "");
            }
            cAddString.AddString("substitute back the approximate values to above equation", EColorName.EYellow_, "", "");
            yValue = "";
            for (int i = 0; i < Equations; i++)
            {
                yValue += cCommonMaths.VariablesN(i, "Y") + "=1,";
            }
            cAddString.AddString(yValue, EColorName.EChocolate_, "", "");
            cAddString.AddString("Solution of the given system is. ", EColorName.EYellow_,"","");
            for (int i = 0; i < Equations; i++)
            {
                // Adds back the trial value 1 because Z = X - Y; in the example, Z = (0.6, 0.8)
                // gives X = (1.6, 1.8), which satisfies both original rows.
                cAddString.AddString(cCommonMaths.Variable(i) +"="+ (UpdatedAugmented[i, Equations]+1), EColorName.EOrange_, "", "");
            }
            Answer += cAddString.AddStringToFinalString(1, "AnswerTable");
            Answer += "</table>";
            return Answer;
        }

        /// <summary>
        /// Builds one label "Zi=Xi-Yi" per equation, for equation indices 0 to equation-1.
        /// </summary>
        static string[] UpdateVariable(int equation)
        {
            string[] sray = new string[equation];
            for (int i = 0; i < equation; i++)
            {
                sray[i] = cCommonMaths.VariablesN(i, "Z") +"="+ cCommonMaths.VariablesN(i, "X")+"-"+ cCommonMaths.VariablesN(i, "Y");
            }
            return sray;
        }
        /// <summary>
        /// AugmentedMatrix is expected to be Equations rows by Equations+1 columns, with the RHS in
        /// the last column.
        /// </summary>
        public string FindSolution(double[,] AugmentedMatrix, int Equations)
        {
            TotalColumn = Equations * 3;
            string FinalMatrix = "";
            // Square copy without the RHS column, so the determinant in the link uses only the
            // coefficients.
            double[,] FinalAugmentedMatrix = new double[Equations, Equations];
            for (int i1 = 0; i1 < Equations; i1++)
            {
                for (int j = 0; j < Equations; j++)
                {
                    FinalAugmentedMatrix[i1, j] = AugmentedMatrix[i1, j];
                }
            }
            
            // Must run before any read of IllConditionSystem below, since every printed value
            // comes from that array.
            cCommonMaths.CheckillConditionedSystem(AugmentedMatrix, Equations, true);
            FinalMatrix += "<table class=\"SolutionTable\">";
            cAddString.AddString("To Determine the system is well condition or not,we do following steps",EColorName.EYellow_,"","");

            cAddString.AddString("The Determinant of Matrix is "+cCommonMaths.IllConditionSystem[0],EColorName.EYellow_,"","");
            // The value DeterminnantMatrixV returns is inserted into the link's query string.
            cAddString.AddString("<a class=\"SolutionTable\" href = \"/Models/WebPages/Matrices/Determinant.aspx?DeterminantS=" + cCommonMaths.DeterminnantMatrixV<double>(FinalAugmentedMatrix, Equations) + "\" target =\"_blank\" > Click For FullSolution  </a>", EColorName.EOrange_, "", "");

            cAddString.AddString("Square the Values of the rows and find  the squre root ", EColorName.ECornflowerblue, "", "");
            FinalMatrix += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            // Starts at 1 because index 0 holds the determinant; i-1 gives the zero-based row
            // label.
            for (int i = 1; i <= Equations; i++)
            {
                string SquareRoot = cCommonMaths.IllConditionSystem[i];
                cAddString.AddString("=>square root of " +cCommonMaths.columnName(i-1) +" row=", EColorName.EYellow_, "", "");
                cAddString.AddString(SquareRoot, EColorName.Echartreuse, "", "");
                FinalMatrix += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            }
            // Index Equations+1 is printed as the product of the row square roots and Equations+2
            // as K, the determinant divided by that product.
            cAddString.AddString("Multiply all the above square root calculate =" + cCommonMaths.IllConditionSystem[Equations+1], EColorName.EOrange_, "", "");
            cAddString.AddString("Now divide Determinant by above calculate value to get ill-conditioned Value K=" + cCommonMaths.IllConditionSystem[0]+"/"+ cCommonMaths.IllConditionSystem[Equations + 1]+"=" + cCommonMaths.IllConditionSystem[Equations + 2], EColorName.EOrange_, "", "");
            // K below 0.01 in size counts as ill-conditioned, whatever the sign of the determinant.
            // double.Parse uses the current culture, so the stored text must be in a format that
            // culture can read.
            if (System.Math.Abs(double.Parse(cCommonMaths.IllConditionSystem[Equations + 2])) < 0.01)
            {
                cAddString.AddString("Value of K ="+ cCommonMaths.IllConditionSystem[Equations + 2]+ " is very small to unity", EColorName.EYellow_, "", "");
                cAddString.AddString("∴ the System is ill-conditioned", EColorName.EYellow_, "", "");
                FinalMatrix += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                FinalMatrix += "</table>";
                // The table is closed before the ill-conditioned solution, since SolveillSystem
                // opens its own tables.
                FinalMatrix += SolveillSystem(AugmentedMatrix, Equations);

            }
            else
            {
                cAddString.AddString("Value of K =" + cCommonMaths.IllConditionSystem[Equations + 2] + " is very close to unity", EColorName.Echartreuse, "", "");
               cAddString.AddString("∴ the System is well-conditioned", EColorName.EPink_, "", "");
                FinalMatrix += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
                // The well-conditioned branch solves the original augmented matrix directly,
                // passing true, unlike the false passed in SolveillSystem.
                FinalMatrix += SolveLinearEquation(AugmentedMatrix, Equations, true);
                FinalMatrix += "</table>";
            }
            return FinalMatrix;
        }
    }
}
