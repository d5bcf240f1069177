/*
 * Runs classical Gram–Schmidt in place over the columns of a matrix and returns HTML showing the
 * result. GetOrthoNormalMatrix copies every column into OrthoNolmalSet. It then walks the columns
 * from the second on, subtracts each one's projections onto the earlier, already orthogonalized
 * columns, stores the new column back through UpdateOrthoNormalSet and records its squared length.
 * With FullSolution set it also builds step text, formula rows and tagged tables that share
 * numeric tags so hover handlers can link text to matrices. Finally it renders the orthogonal
 * matrix, scales each column to unit length in NormalizeColumn and renders it again.
 */
using System.Collections.Generic;
using System;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll;
using MathAlgoLibrary;
using MathWebsiteDll.NewTableMatrix;
using static MathAlgoLibrary.cAddString;
using MathWebsiteDll.MathGLibrary;

namespace NumericalAnalysis.LinearAlgebra
{
   public class cOrthogonalization
    {
        /// <summary>
        /// The CSS class names are picked by index: index 0 gives "TDNew" and index 1 gives
        /// "TDNewN", matching the values eDeno_ and eNum_ of the enum below. The code indexes them
        /// with literal numbers.
        /// </summary>
        string[] NumDenoCss = new string[] {"TDNew", "TDNewN"};
        enum eNumDenoCss{ eDeno_=0,eNum_}
        
        /// <summary>
        /// Holds one array per column of the matrix, in column order. Each entry starts as a copy
        /// of the input column and is replaced by the orthogonalized column once that column is
        /// processed. The display tables are built from these arrays.
        /// </summary>
        List<double[]> OrthoNolmalSet;

        /// <summary>
        /// MatrixA is changed in place, so the caller's array ends up holding the normalized
        /// columns. The returned string always holds the two final matrix renderings, and holds the
        /// step-by-step HTML for each column only when FullSolution is true.
        /// </summary>
        public string GetOrthoNormalMatrix<T>(T[,] MatrixA, int MatrixRow, int matrixCol, bool FullSolution=false)
        {
            var StrRet = "";
            CreateOrthonormalInitialMatrix(MatrixA, MatrixRow, matrixCol);
            
            // Holds the squared Euclidean length of each column, indexed by column. Column 0 is
            // never changed by the projections, so its entry is summed here; every later entry is
            // summed after that column's subtraction. The method needs at least one column,
            // because magnitude[0] is indexed directly.
            var magnitude = new T[matrixCol];
            for (int RowI = 0; RowI < MatrixRow; RowI++)
                magnitude[0] += Math.Pow((dynamic)MatrixA[RowI, 0], 2);

            // Counts tag IDs across all columns so that every tagged table and the hover text that
            // refers to it get matching numbers. Each earlier column consumes four tags, and each
            // finished column consumes two more.
            int Cc = 0;
            for (int ColI = 1; ColI < matrixCol; ColI++)
            {
                string ColorString = "";
                string DotProductString = "", DotProductString2 = "";
                var VectorDivisionRow = new List<cMatrix.cDivisionRow>();

                if (FullSolution)
                {
                    // Builds the displayed formula for column k from left to right: "Ck = Ck −
                    // (projection term) Cj − …", one cell per token.
                    VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("C<sub>" + (ColI + 1).ToString() + "</sub>", EColorName.Echartreuse), 1));
                    VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EPink_), 1));
                    DotProductString = "C<sub>" + (ColI + 1).ToString() + "</sub>";
                    VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(DotProductString, EColorName.EYellow_), 1));
                    VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("−", EColorName.EPink_), 1));
                }

                List<cManyTableMatrix2_> manyTableMatrix2 = new List<cManyTableMatrix2_>();
                var manyTable = new cManyTableMatrix2_(1, 1);
                if (FullSolution)
                {
                    manyTable.AddMatrix(OrthoNolmalSet[ColI], MatrixRow, 1, 0, 0, NumDenoCss[0], "−");
                    manyTableMatrix2.Add(manyTable);
                }

                string str1 = "";
                string str2 = "";

                T[] vector = new T[MatrixRow];
                //Dot Product Vector
                if (FullSolution)
                {
                    // Opens a coloured text block. The AddString calls that follow are collected
                    // into it until the block is closed with AddEndingTable after the column is
                    // finished.
                    ColorString = AddStartingTable("");
                    AddString("To ortho normalize " + cCommonMaths.columnName(ColI) + "column", EColorName.EAqua_);
                }

                string PreCalSolution = "";

                // Each earlier column has already been orthogonalized in place, so the projections
                // are taken onto the new basis vectors, not onto the original columns.
                for (int PrevColI = 0; PrevColI < ColI; PrevColI++)
                {

                    if (FullSolution)
                    {
                        DotProductString = "(C<sub>" + (PrevColI + 1).ToString() + "</sub>.C<sub>" + (ColI + 1).ToString() + "</sub>)";
                        DotProductString2 = "(C<sub>" + (PrevColI + 1).ToString() + "</sub>.C<sub>" + (PrevColI + 1).ToString() + "</sub>)";
                        PreCalSolution = DotProductString2;
                        VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(DotProductString, EColorName.EYellow_, DotProductString2), 1));
                        VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("C<sub>" + (PrevColI + 1).ToString() + "</sub>", EColorName.EOrange_), 1));
                        // A minus sign goes only between terms, so none is added after the last
                        // earlier column.
                        if (PrevColI < ColI-1 )
                            VectorDivisionRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("−", EColorName.EPink_), 1));

                        // Lays out a 2×2 block that shows the two vectors of the numerator dot
                        // product in the top row and the earlier column twice in the bottom row.
                        // The block uses the tags Cc to Cc+3, the same IDs that the two
                        // dot-product lines reference.
                        manyTable = new cManyTableMatrix2_(2, 2);
                        manyTable.AddMatrixTag(OrthoNolmalSet[PrevColI], MatrixRow, 1, 0, 0, Cc, NumDenoCss[1]);
                        manyTable.AddMatrixTag(OrthoNolmalSet[ColI], MatrixRow, 1, 0, 1, Cc + 1, NumDenoCss[1]);
                        manyTable.AddMatrixTag(OrthoNolmalSet[PrevColI], MatrixRow, 1, 1, 0, Cc + 2, "TDNew");
                        manyTable.AddMatrixTag(OrthoNolmalSet[PrevColI], MatrixRow, 1, 1, 1, Cc + 3, "TDNew");
                        manyTableMatrix2.Add(manyTable);

                        manyTable = new cManyTableMatrix2_(1, 1);
                        // The last projection term is added with different options from the
                        // earlier ones and without a trailing minus sign, which closes the chain
                        // of terms.
                        if (PrevColI < ColI - 1)
                            manyTable.AddMatrix(OrthoNolmalSet[PrevColI], MatrixRow, 1, 0, 0, NumDenoCss[0], "−");
                        else
                            manyTable.AddMatrix(OrthoNolmalSet[PrevColI], MatrixRow, 1, 0, 0, "TDNew","",true);
                        
                        manyTableMatrix2.Add(manyTable);
                    }
                    //Calculate Vector Dot Product
                    T denoPreCol = (dynamic)0;
                    T numPreCol = (dynamic)0;
                    string str1_1 = "";
                    string str2_2 = "";
                    if (FullSolution)
                    {
                        str1 = "Dot Product of " + DotProductString + "=";
                        str2 = "Dot Product of " + PreCalSolution + "=";
                    }
                    for (int RowI = 0; RowI < MatrixRow; RowI++)
                    {
                        if (FullSolution)
                        {
                            str1_1 = Math.Round((dynamic)MatrixA[RowI, PrevColI], 3).ToString() + "*" + Math.Round((dynamic)MatrixA[RowI, ColI], 3).ToString();
                            str2_2 = Math.Round((dynamic)MatrixA[RowI, PrevColI], 3).ToString() + "*" + Math.Round((dynamic)MatrixA[RowI, PrevColI], 3).ToString();
                            str1 = str1 + str1_1 + "+";
                            str2 = str2 + str2_2 + "+";
                        }
                        // Both sums run over the current column's values as they were before this
                        // column is changed, because the subtraction happens only after the loop
                        // over every earlier column. This is what makes the method classical
                        // Gram–Schmidt rather than the modified form.
                        numPreCol += (dynamic)MatrixA[RowI, PrevColI] * MatrixA[RowI, ColI];
                        denoPreCol += (dynamic)MatrixA[RowI, PrevColI] * MatrixA[RowI, PrevColI];
                    }
                    if (FullSolution)
                    {
                        // Drops the trailing "+" left by the loop above.
                        str1 = str1.Remove(str1.Length - 1, 1);
                        str2 = str2.Remove(str2.Length - 1, 1);
                        str1 = str1 + "=" + Math.Round((dynamic)numPreCol, 4).ToString();
                        str2 = str2 + "=" + Math.Round((dynamic)denoPreCol, 4).ToString();
                    }
                    // numPreCol now holds the projection coefficient. Example: with earlier column
                    // [1,1] and current column [1,0], the numerator is 1 and the denominator is 2,
                    // so the coefficient is 0.5. If the earlier column is all zeros, the
                    // denominator is zero.
                    numPreCol /= (dynamic)denoPreCol;
                    if(FullSolution)
                    {
                        // A count of 2 ties this line to tags Cc and Cc+1, and the next line to
                        // tags Cc+2 and Cc+3, which are the two rows of the block built above.
                        AddStringWithMouseMove2(str1,EColorName.EYellow_,Cc,2);
                        AddStringWithMouseMove2(str2,EColorName.Eindianred_,Cc+2,2);
                        cAddString.AddString("Now Divide both and we get " + Math.Round((dynamic)numPreCol, 4).ToString(), EColorName.EOrange_);
                        AddString("After Dividing both Multiply it with C<sub>" + (PrevColI + 1).ToString() + "</sub>", EColorName.Echartreuse);
                        str1 = Math.Round((dynamic)numPreCol, 4).ToString() + "[";
                        str2 = "[";
                    }

                    // Advances past the four tags used by this earlier column's block.
                    Cc = Cc + 4;

                    for (int RowI = 0; RowI < MatrixRow; RowI++)
                    {

                        // Adds up the projections onto all earlier columns. In the example above,
                        // vector becomes 0.5·[1,1] = [0.5,0.5].
                        vector[RowI] += numPreCol * (dynamic)MatrixA[RowI, PrevColI];

                        if (FullSolution)
                        {
                            if (RowI == MatrixRow - 1)
                            {
                                str1 = str1 + Math.Round((dynamic)MatrixA[RowI, PrevColI], 4).ToString();
                                str2 = str2 + Math.Round(numPreCol * (dynamic)MatrixA[RowI, PrevColI], 4).ToString();
                            }
                            else
                            {
                                str1 = str1 + Math.Round((dynamic)MatrixA[RowI, PrevColI], 4).ToString() + "&nbsp;&nbsp;&nbsp;";
                                str2 = str2 + Math.Round(numPreCol * (dynamic)MatrixA[RowI, PrevColI], 4).ToString() + "&nbsp;&nbsp;&nbsp;";
                            }
                        }

                    }

                    if (FullSolution)
                    {
                        str1 = str1 + "]<sup>T</sup>";
                        str2 = str2 + "]<sup>T</sup>";
                        AddString(str1, EColorName.EWhite_);
                        AddString(str2, EColorName.EAqua_);
                    }
                }

                if (FullSolution)
                {
                    AddString("Now Subtract  Above Calculated Vectors from C<sub>" + (ColI + 1).ToString() + "</sub>", EColorName.EPink_);
                    AddString("We get ortho normal vector of Column C<sub>" + (ColI + 1).ToString() + "</sub>", EColorName.EWhite_);
                    str1 = "[";
                }

                for (int RowI = 0; RowI < MatrixRow; RowI++)
                {
                    // Subtracts the summed projections, so [1,0] becomes [0.5,−0.5]. The squared
                    // length, here 0.5, is accumulated at the same time for the later
                    // normalization.
                    MatrixA[RowI, ColI] -= (dynamic)vector[RowI];
                    magnitude[ColI] += Math.Pow((dynamic)MatrixA[RowI, ColI], 2);
                    if (FullSolution)
                    {
                        if (RowI == MatrixRow - 1)
                        {
                            str1 = str1 + Math.Round((dynamic)MatrixA[RowI, ColI], 4).ToString();
                        }
                        else
                        {
                            str1 = str1 + Math.Round((dynamic)MatrixA[RowI, ColI], 4).ToString() + "&nbsp;&nbsp;&nbsp;";
                        }
                    }
                }

                if (FullSolution)
                {
                    str1 = str1 + "]<sup>T</sup>";
                    AddStringWithMouseMove2(str1, EColorName.EYellow_, Cc+1,1);
                }

                // Copies the orthogonalized column into OrthoNolmalSet. This must happen before
                // the result table below is built from that set, and before later columns use it
                // for display.
                UpdateOrthoNormalSet(MatrixA, MatrixRow, ColI);

                if (FullSolution) { 

                    manyTable = new cManyTableMatrix2_(1, 1);
                    // The result table is tagged Cc+1, matching the hover line added above. Cc
                    // then advances by two so the next column starts on fresh tags.
                    manyTable.AddMatrix(OrthoNolmalSet[ColI], MatrixRow, 1, 0, 0, NumDenoCss[0], "=", true, true,Cc + 1);
                    Cc = Cc + 2;
                    manyTableMatrix2.Add(manyTable);
                    // Renders this column's collected tables, which are the starting column, one
                    // projection block and term for each earlier column, and the result, followed
                    // by the formula row.
                    StrRet = StrRet + CMatrixNewDesign.GenerateTableMatrixList(manyTableMatrix2, "OrthoNormal Column" + (ColI + 1).ToString() + "=", 2);
                    StrRet = StrRet + cMatrix.GenerateDivisionRow2(VectorDivisionRow, "DivisionDTD", true, true, false);

                    ColorString = ColorString + AddStringToFinalStringNoheading(1, TableName);
                    ColorString = ColorString + AddEndingTable();
                    StrRet = StrRet + ColorString;
                }

            }

            // At this point the columns are mutually orthogonal but not yet unit length.
            StrRet = StrRet + CMatrixNewDesign.GenerateMatrix2(MatrixA, MatrixRow, matrixCol, "Q", "MatrixName", CMatrixNewDesign.eDataType_.eDouble_,2);

            //NormalizeColumn                
            NormalizeColumn(ref MatrixA, MatrixRow, matrixCol, magnitude);

            // In the example, the columns become [0.707,0.707] and [0.707,−0.707].
            StrRet = StrRet + CMatrixNewDesign.GenerateMatrix2(MatrixA, MatrixRow, matrixCol, "Normalized Q", "MatrixName", CMatrixNewDesign.eDataType_.eDouble_,2);




            return StrRet;
        }

        /// <summary>
        /// Divides each column by the square root of its stored squared length. A column that
        /// became all zeros has a stored length of zero, so its values are divided by zero.
        /// </summary>
        private void NormalizeColumn<T>(ref T[,] MatrixA, int MatrixRow, int matrixCol, T[] magnitude)
        {
            for (int ColI = 0; ColI < matrixCol; ColI++)
            {
                T denom = Math.Sqrt((dynamic)magnitude[ColI]);
                for (int RowI = 0; RowI < MatrixRow; RowI++)
                    MatrixA[RowI, ColI] /= (dynamic)denom;
            }
        }

        void AddStringWithMouseMove2(string Info, EColorName InfoColor,int TagID,int Count=2)
        {
            // Builds the hover-in and hover-out calls from a prefix, the tag ID, the count and two
            // entries of sColorType. The script handler can then find the tagged tables and apply
            // a colour.
            var FunctionString = "txtortho_#" + TagID + "#"+ Count+"#" + sColorType[9];
            var ToCall = "GetHighlight"+"Ortho"+"Text2(\"" + FunctionString + "\");";

            FunctionString = "txtortho_#" + TagID + "#" + Count + "#" + sColorType[10];
            string ToCallOut = "GetHighlight" + "Ortho" + "TextOut2(\"" + FunctionString + "\");";

            AddString(Info, InfoColor, ToCall, ToCallOut);
        }

        /// <summary>
        /// Works like AddStringWithMouseMove2, but the argument string also carries a row and a
        /// column index and uses the "txtvalue_" prefix.
        /// </summary>
        void AddStringWithMouseMove(string Info, EColorName InfoColor, int TagID, int RowC, int ColC)
        {
            var FunctionString = "txtvalue_#" + TagID + "#" + RowC + "#" + ColC + "#" + sColorType[9];
            var ToCall = "GetHighlight" + "Ortho" + "Text(\"" + FunctionString + "\");";

            FunctionString = "txtvalue_#" + TagID + "#" + RowC + "#" + ColC + "#" + sColorType[10];

            string ToCallOut = "GetHighlight" + "Ortho" + "TextOut(\"" + FunctionString + "\");";

            AddString(Info, InfoColor, ToCall, ToCallOut);
        }

        private void UpdateOrthoNormalSet<T>(T[,] MatrixA, int MatrixRow, int CurrentCol)
        {
            var OrthoNolmalSetCol = new T[MatrixRow];
            for (int RowI = 0; RowI < MatrixRow; RowI++)
                OrthoNolmalSetCol[RowI] = (dynamic)MatrixA[RowI, CurrentCol];
            // Replaces the entry in place, so the list keeps one entry per column in column order.
            OrthoNolmalSet[CurrentCol] = (dynamic)OrthoNolmalSetCol;

        }

        /// <summary>
        /// Rebuilds the list on each call, so state from an earlier matrix does not carry over. The
        /// dynamic Add succeeds when the copied array is a double[].
        /// </summary>
        private void CreateOrthonormalInitialMatrix<T>(T[,] MatrixA, int MatrixRow, int MatrixCol)
        {
            OrthoNolmalSet = new List<double[]>();
            for (int ColI = 0; ColI < MatrixCol; ColI++)
            {
                var OrthoNolmalSetCol = new T[MatrixRow];
                for (int RowI = 0; RowI < MatrixRow; RowI++)
                    OrthoNolmalSetCol[RowI] = (dynamic)MatrixA[RowI, ColI];
                OrthoNolmalSet.Add((dynamic)OrthoNolmalSetCol);
            }
        }

    }
}
