/*
 * Builds the HTML and MathML strings that show step-by-step matrix and algebra answers: stacked
 * fractions, bracketed terms, summation symbols, eigenvalue listings and matrix tables. A cNumDeno
 * holds parallel per-term lists that the GenerateDenoNum and GenerateSymbol helpers fill. Wrapping
 * it in a cDivisionRow computes each term's display length. The GenerateDivisionRow variants then
 * turn lists of rows into nested tables, either inline, through CombineMatrix, or as compound
 * fractions through cDivisionRow5 and cDivisionRow4. The static fields RemovePlusSign and
 * MaxCharacterinLine are shared by every caller in the process and change how later renders wrap
 * lines and place signs. The eigen printers queue lines through cAddString before collecting them
 * into the returned table, so those calls must run in that order.
 */
using MathAlgoLibrary;
using MathWebsiteDll.NewTableMatrix;
using System;
using System.Collections.Generic;
using static MathAlgoLibrary.cAddString;
using static MathAlgoLibrary.CommonClass;



namespace MathWebsiteCommon.MatriX
{
 public static class  cMatrix
 {


        /// <summary>
        /// When true, GenerateDivisionRow emits no " + " cells between rows, whatever IsLHS and
        /// IsFinalSolution say. Because it is static, setting it affects every later render until
        /// it is reset.
        /// </summary>
        public static bool RemovePlusSign = false;
        public static bool GaussInverse = false;

        /// <summary>
        /// Selects the parentheses drawn around a term. In GenerateDivisionRow and
        /// GenerateDivisionRow2, eLeft_ or eBoth_ draws "(" before the term and eRight_ or eBoth_
        /// draws ")" after it. The list overload of GenerateDivisionRow4 checks only eLeft_ and
        /// eRight_, so eBoth_ draws nothing there.
        /// </summary>
        public enum BracketType_
        {
            eBoth_ = 0,
            eLeft_ = 1,
            eRight_ = 2,
            eNone_ = 3
        }

        /// <summary>
        /// The integer values index sDenoNum_ and the local TAG arrays, so eDivisionDTD_ selects
        /// "DivisionDTD", the class used for denominator cells.
        /// </summary>
        public enum eDenoNum_
        {
            eDivisionNTD_=0,
            eDivisionDTD_=1
        }

        /// <summary>
        /// CSS class names for a term's numerator cell. GenerateDenoNum stores index 0 when the
        /// term has a denominator and index 1 when it does not.
        /// </summary>
        public static string[] sDenoNum_ = { "DivisionNTD", "DivisionDTD" };



        /// <summary>
        /// Entry i of every list describes term i. Renderers check MyDValues against its count, but
        /// they index MyTAG, BracketType, MyFontColor and length directly, so those lists need at
        /// least as many entries as MyNValues.
        /// </summary>
        public class cNumDeno
        {



            public List<string> MyNValues;

            /// <summary>
            /// Display width per term, appended by the cDivisionRow constructor and summed by
            /// GenerateDivisionRow and GenerateDivisionRow2 to decide where lines wrap.
            /// </summary>
            public List<int> length;
            public List<string> MyDValues;

            /// <summary>
            /// One value per object, not per term. When it is non-null, GenerateDivisionRow2 and
            /// the list overload of GenerateDivisionRow4 replace every term's numerator with
            /// GenerateMathTable(Symbol, Below, sAbove).
            /// </summary>
            public string Symbol;

            public string sAbove;

            public string Below;

            public List<string> MyTAG;

            public List<EColorName> MyFontColor;
            public List<BracketType_> BracketType;
            /// <summary>
            /// Starts every list empty so the generators below can Add to them, and so collection
            /// initializers can add to them as well.
            /// </summary>
            public cNumDeno()
            {
                MyNValues = new List<string>();
                MyDValues = new List<string>();
                BracketType = new List<BracketType_>();
                MyTAG = new List<string>();
                MyFontColor = new List<EColorName>();
                length = new List<int>();
            }
            /// <summary>
            /// This constructor leaves MyFontColor null and length empty. The renderers read both, so
            /// length must be filled by passing the object to cDivisionRow, and MyFontColor must be
            /// assigned before rendering.
            /// </summary>
            public cNumDeno(List<string> Num, List<string> Deno, List<BracketType_> Bracket_,List<string> Tag)
            {
                length = new List<int>();
                MyNValues = Num;
                MyDValues = Deno;
                BracketType = Bracket_;
                MyTAG = Tag;
            }
        }



        /// <summary>
        /// Builds a one-term object with HighLightString as the denominator. A denominator of "1"
        /// or null becomes "", so for example 5 over 1 renders as plain 5. A null numerator becomes
        /// "1". Example: ("x", color, "2") gives MyNValues ["x"], MyDValues ["2"] and MyTAG
        /// ["DivisionNTD"].
        /// </summary>
        public static cNumDeno GenerateDenoNum(string sNume, EColorName EColorName_, string HighLightString = "",BracketType_ eBracket = BracketType_.eNone_)
        {
            if(HighLightString =="1" || HighLightString==null)
            {
                HighLightString = "";
            }

            if (sNume ==  null)
            {
                sNume = "1";
            }

            cNumDeno cdn = new cNumDeno();
            cdn.BracketType.Add(eBracket);
            cdn.MyFontColor.Add(EColorName_);
            cdn.MyNValues.Add(sNume);
            cdn.MyDValues.Add(HighLightString);
            // The tag follows the normalised denominator, so an input of "1" is tagged
            // "DivisionDTD" like a term without a denominator.
            if (HighLightString == "")
            {
                cdn.MyTAG.Add(sDenoNum_[1]);
            }
            else {
                                
                cdn.MyTAG.Add(sDenoNum_[0]);
            }
            return cdn;

        }


        /// <summary>
        /// Makes one term per numerator, all sharing one bracket type and one color. sDeno is read
        /// at the same index, so it needs at least as many entries as sNume or an
        /// ArgumentOutOfRangeException is thrown. An empty sNume yields an object with empty lists.
        /// </summary>
        public static cNumDeno GenerateDenoNum(List<string> sNume, List<string> sDeno, EColorName ecolor, BracketType_ eBracket = BracketType_.eNone_)
        {

            
            cNumDeno cdn = new cNumDeno();
            int iIndex = 0;
            foreach (string sNumeTemp in sNume)
            {
                cdn.BracketType.Add(eBracket);
                cdn.MyFontColor.Add(ecolor);
                cdn.MyNValues.Add(sNumeTemp);
                cdn.MyDValues.Add(sDeno[iIndex]);
                if (sDeno[iIndex] == "")
                {
                    cdn.MyTAG.Add(sDenoNum_[1]);
                }
                else
                {
                    cdn.MyTAG.Add(sDenoNum_[0]);
                }
                iIndex++;
            }
           
            return cdn;

        }

        /// <summary>
        /// Same as the overload above, but each term takes its own bracket from eBracket, which
        /// must also be at least as long as sNume.
        /// </summary>
        public static cNumDeno GenerateDenoNum(List<string> sNume, List<string> sDeno, List< BracketType_> eBracket, EColorName ecolor)
        {


            cNumDeno cdn = new cNumDeno();
            int iIndex = 0;
            foreach (string sNumeTemp in sNume)
            {
                cdn.BracketType.Add(eBracket[iIndex]);
                cdn.MyFontColor.Add(ecolor);
                cdn.MyNValues.Add(sNumeTemp);
                cdn.MyDValues.Add(sDeno[iIndex]);
                if (sDeno[iIndex] == "")
                {
                    cdn.MyTAG.Add(sDenoNum_[1]);
                }
                else
                {
                    cdn.MyTAG.Add(sDenoNum_[0]);
                }
                iIndex++;
            }

            return cdn;

        }


        /// <summary>
        /// Makes a one-term object with empty numerator and denominator that carries only a symbol
        /// with text above and below. Renderers that honour Symbol replace the empty numerator with
        /// the MathML from GenerateMathTable.
        /// </summary>
        public static cNumDeno GenerateSymbol(string symbol, string Above,string Below, EColorName ecolor)
        {



            // These collection initializers add one entry to each list the parameterless
            // constructor already created, keeping the per-term lists the same length. The literal
            // tag equals sDenoNum_[1].
            cNumDeno cdn = new cNumDeno{BracketType = { BracketType_.eNone_  },
                                                MyFontColor ={ ecolor },
                                                MyNValues = { "" },
                                                MyDValues = { "" },
                                                Symbol = symbol,
                sAbove = Above, 
                                                Below = Below,
                                                MyTAG ={"DivisionDTD"} };
            
            return cdn;

        }

        /// <summary>
        /// Column is both the number of eigenpairs and the length of each vector; EigenVectors[i]
        /// belongs to Eigen_values[i]. Lines are queued in this order: a heading, one line listing
        /// every λ, then for each pair a caption followed by its vector. Vector components are
        /// rounded to 4 places through dynamic, so T must be a runtime type Math.Round accepts,
        /// while eigenvalues are printed unrounded.
        /// </summary>
        public static string PrintEigenValueVecor<T>(List<T[]> EigenVectors,T[] Eigen_values, int Column,string MatrixName = "A" )
        {

            string Table = "<table class=\"SolutionTable\">";

            cAddString.AddString("Calculate the eigen value and eigen vector of matrix " + MatrixName, EColorName.EYellow_, "", "");

            
            string Ans = "";
            string[] sBrakcet = new string[Column];    

            // One pass builds both the λ list, for example "λ<sub>1</sub>=3,λ<sub>2</sub>=1,", and
            // each vector's bracket text.
            for (int i =0; i < Column; i++ )
            {

                Ans += "λ<sub>" + (i + 1) + "</sub>=" + Eigen_values[i] + ",";
                var eigen_vector = EigenVectors[i];

                sBrakcet[i] = "[";
                for (int j = 0; j < Column; j++)
                {
                    // Three non-breaking spaces separate the components, with none after the last,
                    // for example "[0.7071&nbsp;&nbsp;&nbsp;0.7071".
                    if (j == Column - 1)
                        sBrakcet[i] += Math.Round((dynamic)eigen_vector[j], 4).ToString() ;
                    else
                        sBrakcet[i] += Math.Round((dynamic)eigen_vector[j], 4).ToString()  + "&nbsp;&nbsp;&nbsp;";


                }

                // The superscript T marks the row as transposed, so it reads as a column vector.
                sBrakcet[i] += "]<sup>T</sup>";

            }

            // Drops the trailing comma. With Column 0, Ans is empty and Remove(-1, 1) throws
            // ArgumentOutOfRangeException, so at least one pair is required.
            Ans = Ans.Remove(Ans.Length-1,1);
            cAddString.AddString(Ans, EColorName.EOrange_, "", "");



            for (int i = 0; i < Column; i++)
            {

                cAddString.AddString("eigen vector to coreesponding " + "λ<sub>" + (i + 1) + "</sub>=" + Eigen_values[i] + " is"  , EColorName.ECornflowerblue, "", "");

                cAddString.AddString(sBrakcet[i], EColorName.EWhite_, "", "");
                



            }


            // Nothing else is appended to Table, so the AddString lines above reach the result
            // only through this call, which must come after them.
            Table += AddStringToFinalStringNoheading(1, "AnswerTable");

            Table += "</table>";

            return Table;

        }
        /// <summary>
        /// Lists eigenvalues only, each rounded to 3 places through dynamic; for example 2.34567
        /// prints as 2.346. This version collects the lines with AddStringToFinalString rather than
        /// the Noheading variant. Column 0 throws at the Remove call, as in PrintEigenValueVecor.
        /// </summary>
        public static string PrintEigenValue<T>(T[] Eigen_values, int Column, string MatrixName = "A")
        {

            string Table = "<table class=\"SolutionTable\">";

            cAddString.AddString("The eigen value of Matrix " + MatrixName + " are as follow:-", EColorName.EYellow_, "", "");


            string Ans = "";
            string[] sBrakcet = new string[Column];

            for (int i = 0; i < Column; i++)
            {

                Ans += "λ<sub>" + (i + 1) + "</sub>=" + Math.Round((dynamic)Eigen_values[i],3).ToString() + ",";
                
            }

            Ans = Ans.Remove(Ans.Length - 1, 1);
            cAddString.AddString(Ans, EColorName.EAqua_, "", "");

            Table += AddStringToFinalString(1, "AnswerTable");

            Table += "</table>";

            return Table;

        }




        /// <summary>
        /// Pairs a cNumDeno with the widths the renderers use for line wrapping. The constructor
        /// writes those widths into the cNumDeno it is given.
        /// </summary>
        public class cDivisionRow
        {

            public cNumDeno MyValues;
           
            public float Constant;
            /// <summary>
            /// For each term, the width is the larger of the RemoveSpecialWord results for the
            /// numerator and the denominator, where a denominator exists. Example: numerator "12"
            /// gives 2 and denominator "345" gives 3, so 3 is stored. A numerator width of 0 stores
            /// 0 even if the denominator is wider. Widths are appended, so wrapping the same
            /// cNumDeno twice adds a second set after the first, and only the first set is read.
            /// </summary>
            public cDivisionRow(cNumDeno MyNDV, float Constant_ = 1)
            {
                MyValues = MyNDV;
                Constant = Constant_;
                int iIndex = 0;
                foreach (string sTemp in MyNDV.MyNValues)
                {
                    int len = RemoveSpecialWord(MyNDV.MyNValues[iIndex]);
                    int len2 = 0;
                    if(MyNDV.MyDValues.Count > iIndex)
                        len2 = RemoveSpecialWord(MyNDV.MyDValues[iIndex]);
                    if (len > len2 || len == 0)
                        MyNDV.length.Add(len);
                    else
                        MyNDV.length.Add(len2);
                    iIndex++;
                }
                    

            }
            /// <summary>
            /// The empty cNumDeno has no terms, so renderers loop over it zero times even though
            /// length is empty.
            /// </summary>
            public cDivisionRow()
            {
                MyValues = new cNumDeno();
            }
            
        }

        /// <summary>
        /// Each term becomes a cell holding a nested table with the numerator over an optional
        /// denominator, plus optional bracket cells. When IsLHS is cleared, " + " cells are placed
        /// between rows. Widths are summed across all terms of all rows into one running total.
        /// Once it exceeds MaxCharacterinLine, the open table is closed and a new one with class
        /// AnswerTableFloatRight starts, so one call can return several tables.
        /// </summary>
        public static string GenerateDivisionRow(List<cDivisionRow> MyValues, string Class, bool IsFormula = false, bool IsLHS = true, bool IsFinalSolution = false)
        {
            string[] TAG = new string[] { "DivisionNTD", "DivisionDTD" };
            string sBackTickLeft = "DivisionBracketLeft";
            string sBackTickright = "DivisionBracketright";

            bool IsFirst = true;
            int iLenght = 0;
            int iRowCounter = 0;
            bool isColume = false;
            string sSolution = "";
            foreach (cDivisionRow divisionRow in MyValues)
            {
                string sClass = "AnswerTable";
                bool IsExponent = false;

                // The wrap check runs before a term is drawn, so the term that crosses the limit
                // starts the new table. The total is reset to 0 without counting that term.
                // Example with the limit 100 and widths 60, 50, 30: the second term makes 110 and
                // starts a new table, and the third brings the total to 30.
                for (int i = 0; i < divisionRow.MyValues.MyNValues.Count; i++)
                {
                    iLenght += divisionRow.MyValues.length[i];
                    if (IsFirst || iLenght > MaxCharacterinLine)
                    {
                        if (iLenght > MaxCharacterinLine)
                        {
                            iLenght = 0;
                            sSolution += "</tr>";
                            sSolution += "</table>";
                        }
                        // Only the first table uses class AnswerTable; isColume stays true
                        // afterwards, so every continuation table floats right.
                        if (isColume)
                        {
                            sSolution += "<table class=\"AnswerTableFloatRight\">";
                        }
                        else
                        {
                            sSolution += "<table class=\"AnswerTable\">";
                        }

                        sSolution += "<tr class=\"AnswerTable\">";
                        IsFirst = false;
                        isColume = true;
                    }
                    string sNum = divisionRow.MyValues.MyNValues[i];
                    // The enum value indexes sColorType to get the color name passed to
                    // UpdateFontColor.
                    string sColor = sColorType[(int)divisionRow.MyValues.MyFontColor[i]];
                    string sDeno = "";
                    // A missing denominator entry and an empty one both leave sDeno as "", and
                    // both render as no denominator.
                    if (divisionRow.MyValues.MyDValues.Count - 1 >= i)
                    {
                        sDeno = divisionRow.MyValues.MyDValues[i];
                    }
                    string sTAG = divisionRow.MyValues.MyTAG[i];

                    cMatrix.BracketType_ eBraket = divisionRow.MyValues.BracketType[i];

                    // "(" is drawn for eLeft_ or eBoth_. It is skipped when the previous term
                    // already emitted a combined ")(" cell, which sets IsExponent.
                    if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eRight_)
                    {
                        if (!IsExponent)
                        {
                            sSolution += "<td class=" + sClass + ">";
                            sSolution += "<table class=" + sClass + ">" + "<tr class=" + sClass + ">";
                            sSolution += "<td rowspan= 2  class=" + sBackTickLeft + ">" + "(" + "</td>";
                            sSolution += "</tr></table>";
                            sSolution += "</td>";
                        }
                    }
                    // IsExponent is cleared right after use, so the look-ahead below affects only
                    // the next term. It is also declared per row, so it never carries across rows.
                    IsExponent = false;
                    sSolution += "<td class=" + sClass + ">";
                    // Print One Column for matrix
                    int iSpan = 1;
                    // A term without a denominator, when IsFormula is false, spans two rows so it
                    // matches the height of neighbouring two-row fractions.
                    if (sDeno == "" && !IsFormula)
                    {
                        iSpan = 2;
                    }

                    sSolution += "<table class=" + sClass + ">" + "<tr class=" + sClass + ">";
                    sSolution += "<td rowspan=" + iSpan + " class=" + sTAG + ">" + UpdateFontColor(sNum, sColor) + "</td>";

                    sSolution += "</tr>";

                    if (sDeno != "")
                    {
                        sSolution += "<tr class=" + sClass + ">" + "<td class=" + TAG[(int)eDenoNum_.eDivisionDTD_] + ">" + UpdateFontColor(sDeno, sColor) + "</td>";
                        sSolution += "</tr>";
                    }
                    sSolution += "</table>";
                    sSolution += "</td>";

                    string Value = ")";
                    // When this term closes a bracket and the next term opens one, a single cell
                    // prints ")(" and IsExponent stops the next term adding its own "(".
                    // sBackTickright then stays "DivisionBracketLeftRight" for every later closing
                    // bracket in this call, since it is not reset.
                    if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eLeft_)
                    {
                        if ((i + 1) < divisionRow.MyValues.MyNValues.Count && divisionRow.MyValues.BracketType[i + 1] == BracketType_.eLeft_)
                        {
                            Value += "(";
                            IsExponent = true;
                            sBackTickright = "DivisionBracketLeftRight";
                        }
                    }

                    if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eLeft_)
                    {
                        sSolution += "<td class=" + sBackTickright + ">";
                        sSolution += "<table class=" + sBackTickright + ">" + "<tr class=" + sBackTickright + ">";
                        sSolution += "<td rowspan= 2 class=" + sBackTickright + ">" + Value + "</td>";
                        sSolution += "</tr></table>";
                        sSolution += "</td>";
                    }
                }

                bool PutSign = false;
                // A sign follows a row only after IsLHS is cleared. When IsFinalSolution is set,
                // no sign follows the last two rows; otherwise none follows the last row. Example
                // with 4 rows and IsLHS true: normally rows 1 and 2 get "+", and with
                // IsFinalSolution only row 1 does.
                if (IsFinalSolution && MyValues.Count - 2 > iRowCounter && !IsLHS)
                    PutSign = true;
                else if (MyValues.Count - 1 != iRowCounter && !IsLHS && !IsFinalSolution)
                    PutSign = true;

                if (RemovePlusSign)
                {
                    PutSign = !RemovePlusSign;
                }

                if (PutSign)
                {
                    string sSigntag = "signSymbol";
                    sSolution += "<td class=" + sClass + ">";
                    sSolution += "<table class=" + sClass + ">" + "<tr class=" + sClass + ">";
                    sSolution += "<td rowspan= 2  class=" + sSigntag + ">" + " + " + "</td>";

                    sSolution += "</tr></table>";
                    sSolution += "</td>";
                }

                iRowCounter++;
                // Only the first row can be treated as the left-hand side; later rows always
                // qualify for a sign.
                IsLHS = false;
            }
            // Closes the last table. If no term was drawn, no table was opened and only these
            // closing tags are returned.
            sSolution += "</tr>";
            sSolution += "</table>";

            return sSolution;
        }

        /// <summary>
        /// Turns each term into a one-column CombineMatrix with one row for the numerator and a
        /// second for a non-empty denominator, keeping the term's bracket. Layout is then left to
        /// CMatrixNewDesign.GenerateMatrixList2. Colors, tags and widths are not passed on, so no
        /// line wrapping happens here.
        /// </summary>
        public static string GenerateDivisionRow3( List<cMatrix.cDivisionRow> MyValues, string Class, bool IsFormula = false, bool IsLHS = true, bool IsFinalSolution=false)
        {
            string sTable = "";
            List<CombineMatrix> matrix = new List<CombineMatrix>();
            foreach (cMatrix.cDivisionRow divisionRow in MyValues)
            {
                for (int i = 0; i < divisionRow.MyValues.MyNValues.Count; i++)
                {
                    int iRow = 1;
                    string sNum = "";
                    if (divisionRow.MyValues.MyNValues.Count - 1 >= i)
                        sNum = divisionRow.MyValues.MyNValues[i];

                    string sDeno = "";
                    if (divisionRow.MyValues.MyDValues.Count - 1 >= i)
                    {
                        if (divisionRow.MyValues.MyDValues[i] != "")
                        {
                            iRow = 2;
                        }

                        sDeno = divisionRow.MyValues.MyDValues[i];
                    }
                    


                    // Numerator "3" with denominator "4" gives a 2x1 array {"3","4"}; an empty
                    // denominator gives a 1x1 array holding just the numerator.
                    string[,] aStrings = new string[iRow, 1];
                    aStrings[0, 0] = sNum;
                    if(iRow == 2)
                        aStrings[1,0]= sDeno;
                    string sSymbol = divisionRow.MyValues.Symbol;
                    string sUpperShow = divisionRow.MyValues.sAbove;
                    string sLowerShow = divisionRow.MyValues.Below;

                    cMatrix.BracketType_ eBraket = divisionRow.MyValues.BracketType[i];

                    matrix.Add(new CombineMatrix(aStrings, iRow, 1, eBraket));
                }
            }

            sTable+= CMatrixNewDesign.GenerateMatrixList2(matrix, "", "MatrixNameQR", BracketType_.eNone_, 2);



            return sTable;

        }

        /// <summary>
        /// Builds a MathML munderover with the operator as the base, BelowValue as the underscript
        /// and AboveValue as the overscript, the child order MathML expects. For example "∑",
        /// "i=1", "n" shows a sum from i=1 to n.
        /// </summary>
        public static string GenerateMathTable(string symbol, string BelowValue,string AboveValue)
        {
                
            return @"<math display= ""block""><munderover>" + "<mo>" + symbol + "</mo>"+
                                  @" <mrow><mi>" + BelowValue+ "</mi></mrow>" +
                                  @" <mrow><mi>" + AboveValue+ "</mi></mrow>"+
                                       @"</munderover>";

          
        }
        /// <summary>
        /// Renders one side of a compound fraction as a single cell holding a table with up to two
        /// rows: sRow1 takes numerators and sRow2 takes denominators. PutBottomBorder picks class
        /// DivisionDD for the outer cell. bSwapIT picks class DivisionDTD for top-row cells and,
        /// together with PutBottomBorder, moves each numerator down into the second row.
        /// </summary>
        private static string GenerateDivisionRow4(List<cMatrix.cDivisionRow> MyValues,
                                                   bool PutBottomBorder = false,  
                                                   bool bSwapIT = false)
            {
            


            string[] TAG = new string[] { "DivisionNTD", "DivisionDTD" };
            
            string sSolution = "";
            
            string sClass = PutBottomBorder ? "DivisionDD" : "AnswerTable";


            sSolution += "<td class=" + sClass + ">";
            sSolution += "<table>";
           

            string sRow1 = "";
            string sRow2 = "";
            foreach (cMatrix.cDivisionRow divisionRow in MyValues)
            {
                for (int i = 0; i < divisionRow.MyValues.MyNValues.Count; i++)
                {

                    string sNum = "";
                    if (divisionRow.MyValues.MyNValues.Count - 1 >= i)
                        sNum = divisionRow.MyValues.MyNValues[i];
                    string sDeno = "";
                    if (divisionRow.MyValues.MyDValues.Count - 1 >= i)
                    {
                        sDeno = divisionRow.MyValues.MyDValues[i];
                    }

                    string TAG_ = TAG[bSwapIT ? 1 : 0];
                    // The non-short-circuit & gives the same result as && for two bools. After the
                    // swap sNum is "", so the top-row cell is empty and the text sits in the lower
                    // row.
                    if (bSwapIT & PutBottomBorder)
                    {
                        sDeno = sNum;
                        sNum = "";
                    }

                    string sSymbol = divisionRow.MyValues.Symbol;
                    string sUpperShow = divisionRow.MyValues.sAbove;
                    string sLowerShow = divisionRow.MyValues.Below;
                    string sTAG = divisionRow.MyValues.MyTAG[i];

                    cMatrix.BracketType_ eBraket = divisionRow.MyValues.BracketType[i];
                    
                    string sColor = sColorType[(int)divisionRow.MyValues.MyFontColor[i]];

                    int iSpan = 2;

                    // A symbol replaces the numerator text with MathML for every term, because
                    // Symbol is stored per object.
                    if (sSymbol != null)
                    {
                        sNum = GenerateMathTable(sSymbol, sLowerShow, sUpperShow);
                    }
                    // This reads as (no symbol and a denominator) or bSwapIT. Those terms use the
                    // two-row layout, with white brackets for eLeft_ or eRight_ only. All other
                    // terms become one cell spanning two rows, without brackets.
                    if (sSymbol == null && sDeno != "" || bSwapIT)
                    {
                        if(eBraket == BracketType_.eLeft_)
                            sNum = UpdateFontColor("(","white") + sNum;
                        if(eBraket == BracketType_.eRight_)
                            sNum += UpdateFontColor(")", "white");
                        sRow1 += "<td  class=" + TAG_ + ">" + UpdateFontColor(sNum, sColor) + "</td>";
                        if (sDeno != "")
                        {
                            sRow2 += "<td>" + UpdateFontColor(sDeno, sColor) + "</td>";
                        }
                    }
                    else
                    {
                        sRow1 += "<td rowspan =" + iSpan + ">" + UpdateFontColor(sNum, sColor) + " </td>";
                    }

                    


                }
            }



           
            sSolution += "<tr>" + sRow1 + "</tr>";
            // The second row is added only if some term put text in it, so a side with no
            // denominators is one row high.
            if (sRow2 != "")
            {
                sSolution += "<tr>" + sRow2 + "</tr>";

            }
            


            sSolution += "</table></td>";

            return sSolution;

        }

        /// <summary>
        /// Returns true when some row has exactly one denominator entry and that entry is
        /// non-empty. Rows with two or more entries are not checked, and an empty list returns
        /// false.
        /// </summary>
        private static bool CheckDenoExist(List<cMatrix.cDivisionRow> TExpression)
        {
            bool Ans = false;
            foreach (cMatrix.cDivisionRow ex in TExpression)
            {
                if (ex.MyValues.MyDValues.Count == 1)
                {
                    
                    if(ex.MyValues.MyDValues[0] !="")
                    {
                        Ans = true;
                        break;
                    }
                }
            }



            return Ans;
        }



        /// <summary>
        /// One compound fraction: numerator rows over denominator rows. An empty MyDenoValues means
        /// no fraction, and only the numerator side is drawn.
        /// </summary>
        public class cDivisionRow5
        {
            // Num
            public List<cMatrix.cDivisionRow> MyNumValues;
            // Deno
            
            public List<cMatrix.cDivisionRow> MyDenoValues;
            public cDivisionRow5()
            {
                MyNumValues = new List<cDivisionRow>();
                MyDenoValues = new List<cDivisionRow>();
            }

        }
        /// <summary>
        /// One line of compound fractions, drawn left to right as cells of a single table row.
        /// </summary>
        public class cDivisionRow4
        {
            public List<cDivisionRow5> Expression;
            public cDivisionRow4()
            {
                Expression = new List<cDivisionRow5>();
            }

            public cDivisionRow4(List<cDivisionRow5> Expression_)
            {
                Expression = Expression_;
            }

        }
        /// <summary>
        /// Emits one table row with a cell per cDivisionRow5. When a denominator exists, the
        /// numerator side is drawn with PutBottomBorder and the denominator side without it. Each
        /// side sets bSwapIT only when it contains no simple fraction, so its text moves into the
        /// lower inner row. Without a denominator, the numerator side is drawn with both flags
        /// false.
        /// </summary>
        private static string GenerateDivisionRow4(cDivisionRow4 MyValues, string Class, bool IsFormula = false, bool IsLHS = true, bool IsFinalSolution = false)
        {
            string[] TAG = new string[] { "DivisionNTD", "DivisionDTD" };
            
            
            string sSolution = "";
            
            sSolution += "<tr>";
            foreach (cDivisionRow5 cDRD in MyValues.Expression) {
                bool Denoexist = cDRD.MyDenoValues.Count !=0;
                bool DrawLine = false;
                sSolution += "<td>";

                if (Denoexist)
                {
                    sSolution += "<table>";
                    sSolution += "<tr>";
                    // Example: numerator "x+1" with no inner fraction over denominator "2".
                    // DrawLine is true, so "x+1" is moved into the lower row of the top cell
                    // inside a DivisionDD cell.
                    DrawLine = !CheckDenoExist(cDRD.MyNumValues);
                }
                 sSolution += GenerateDivisionRow4(cDRD.MyNumValues, Denoexist, DrawLine);
                 if (Denoexist)
                {
                    sSolution += "<tr>";
                    DrawLine = !CheckDenoExist(cDRD.MyDenoValues);
                    sSolution += GenerateDivisionRow4(cDRD.MyDenoValues, false, DrawLine);
                    sSolution += "</tr>";
                    sSolution += "</tr>";                    
                    sSolution+= "</table>";
                }

                sSolution += "</td>";
            }
            
            

            sSolution += "</tr>";
            
            

            return sSolution;
        }
        /// <summary>
        /// Wrap budget in the summed width units that GenerateDivisionRow and GenerateDivisionRow2
        /// compare against. It is static, so changing it affects every caller.
        /// </summary>
        public static int MaxCharacterinLine = 100;
        /// <summary>
        /// Each cDivisionRow4 becomes its own table with class MainAnswerTable, so lines stack
        /// vertically in the returned string.
        /// </summary>
        public static string GenerateDivisionRow4(List<cDivisionRow4> MyValues2,string MainAnswerTable = "MainAnswerTable",bool IsFormula = false, bool IsLHS = true, bool IsFinalSolution = false)
        {

            

            string sSolution = "";
            
            foreach (cDivisionRow4 MyValues in MyValues2)
            {
                sSolution += "<table class=" + MainAnswerTable + ">";
                sSolution += GenerateDivisionRow4(MyValues,"DivisionDTD", true);
                sSolution += "</table>";

            }
            
            return sSolution;
            
            
        }


        /// <summary>
        /// Uses the same width-based wrapping and bracket look-ahead as GenerateDivisionRow, and
        /// also honours Symbol. Terms without a denominator are written as a single cell directly
        /// in the row rather than as a nested table. No " + " cells are emitted, whatever IsLHS and
        /// IsFinalSolution say.
        /// </summary>
        public static string GenerateDivisionRow2(List<cDivisionRow> MyValues, string Class = "DivisionDTD", bool IsFormula = false, bool IsLHS = true, bool IsFinalSolution=false)
    {
        string[] TAG = new string[] { "DivisionNTD", "DivisionDTD" };
        string sBackTickLeft = "DivisionBracketLeft";
        string sBackTickright = "DivisionBracketright";

        bool IsFirst = true;
        int iLenght = 0;
        int iRowCounter = 0;
        bool isColume = false;
        string sSolution = "";
        foreach (cDivisionRow divisionRow in MyValues)
        {
            string sClass = "AnswerTable";
            int iRow = 0;
            bool IsExponent = false;
            


            for (int i = 0; i < divisionRow.MyValues.MyNValues.Count; i++)
            {
                iLenght += divisionRow.MyValues.length[i];
                if (IsFirst  || iLenght > MaxCharacterinLine)
                {
                    if(iLenght > MaxCharacterinLine)
                    {
                        iLenght = 0;
                        sSolution += "</tr>";
                        sSolution += "</table>";
                    }
                    if (isColume)
                    {
                        sSolution += "<table class=\"AnswerTableFloatRight\">";
                    }
                    else
                    {
                        sSolution += "<table class=\"AnswerTable\">";
                    }
                    
                    sSolution += "<tr class=\"AnswerTable\">";
                    IsFirst = false;
                    isColume = true;
                }
                string sNum = "";
                if (divisionRow.MyValues.MyNValues.Count - 1 >= i)
                    sNum = divisionRow.MyValues.MyNValues[i];

                string sColor = sColorType[(int)divisionRow.MyValues.MyFontColor[i]];
                string sDeno = "";
                if (divisionRow.MyValues.MyDValues.Count -1 >= i)
                {
                    sDeno = divisionRow.MyValues.MyDValues[i];
                }

                string sSymbol = divisionRow.MyValues.Symbol;
                string sUpperShow = divisionRow.MyValues.sAbove;
                string sLowerShow = divisionRow.MyValues.Below;
                string sTAG = divisionRow.MyValues.MyTAG[i];

                cMatrix.BracketType_ eBraket = divisionRow.MyValues.BracketType[i];



                if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eRight_)
                {
                    if (!IsExponent)
                    {
                        sSolution += "<td class=" + sClass + ">";
                        sSolution += "<table class=" + sClass + ">" + "<tr class=" + sClass + ">";
                        sSolution += "<td rowspan= 2  class=" + sBackTickLeft + ">" + "(" + "</td>";
                        sSolution += "</tr></table>";
                        sSolution += "</td>";
                    }
                }
                IsExponent = false;

                // Print One Column for matrix
                int iSpan = 1;
                if (sDeno == "" && !IsFormula)
                {
                    iSpan = 2;
                }
                // A symbol term always spans two rows. It never takes the fraction path below,
                // which requires a null Symbol, so any denominator it holds is not drawn.
                if(sSymbol != null)
                {
                    iSpan = 2;
                    sNum = GenerateMathTable(sSymbol, sLowerShow, sUpperShow);
                }
                // Only plain fractions get the nested numerator-over-denominator table.
                if (sSymbol == null && sDeno != "")
                {

                    sSolution += "<td class=" + sClass + ">";
                    // Print One Column for matrix
                    sSolution += "<table class=" + sClass + ">" + "<tr class=" + sClass + ">";
                    sSolution += "<td rowspan=" + iSpan + " class=" + sTAG + ">" + UpdateFontColor(sNum, sColor) + "</td>";

                    sSolution += "</tr>";

                    if (sDeno != "")
                    {
                        sSolution += "<tr class=" + sClass + ">" + "<td class=" + TAG[(int)eDenoNum_.eDivisionDTD_] + ">" + UpdateFontColor(sDeno, sColor) + "</td>";
                        sSolution += "</tr>";
                    }
                    sSolution += "</table>";
                    sSolution += "</td>";
                }
                else
                {
                    // This cell spans one row only when IsFormula is set, there is no symbol and
                    // there is no denominator; otherwise it spans two.
                    sSolution += "<td rowspan=" + iSpan + " class=" + sTAG + ">" + UpdateFontColor(sNum, sColor) + "</td>";
                }

                string Value = ")";
                if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eLeft_)
                {
                    if ((i + 1) < divisionRow.MyValues.MyNValues.Count && divisionRow.MyValues.BracketType[i + 1] == BracketType_.eLeft_)
                    {
                        Value += "(";
                        IsExponent = true;
                        sBackTickright = "DivisionBracketLeftRight";
                        // Show ) in end and start with ) show
                    }
                }

                if (eBraket != BracketType_.eNone_ && eBraket != BracketType_.eLeft_)
                {
                    sSolution += "<td class=" + sBackTickright + ">";
                    sSolution += "<table class=" + sBackTickright + ">" + "<tr class=" + sBackTickright + ">";
                    sSolution += "<td rowspan= 2 class=" + sBackTickright + ">" + Value + "</td>";
                    sSolution += "</tr></table>";
                    sSolution += "</td>";
                }

            }
                iRowCounter++;
                
                
            IsLHS = false;
        }
        sSolution += "</tr>";
        sSolution += "</table>";


        return sSolution;



        }






        /// <summary>
        /// Builds an input form: a header across all columns, a row of column names, then data
        /// rows. Column 0 of each data row shows the row number, and every other cell is a text
        /// input with id txtvalue_row_col. iMatrixOrderCol includes the index column, so a 3x3
        /// matrix needs 4, and ColumnName needs at least that many entries. Numbering starts at 1
        /// unless IndexStartwithzero is set.
        /// </summary>
        public static string GenerateEmptyMatrixWithIndex(int iMatrixOrderRow, int iMatrixOrderCol, string TopHeader, string[] ColumnName,bool IndexStartwithzero = false)
        {
            string tblmat = "";


            tblmat = "<table class=\"SolutionTable\">";

            // Topheader
            tblmat += "<tr>";
            tblmat += "<th colspan=" + iMatrixOrderCol + " class = \"TopHeader\"> " + TopHeader + " </th>";
            tblmat += "</tr>";

            // column name

            tblmat += "<tr>";

            for (int i = 0; i < iMatrixOrderCol; i++)
            {
                tblmat += "<td  class = \"txtIDvalue\"/>" + ColumnName[i] + "</td>";
            }

            tblmat += "</tr>";

            for (int iRow = 0; iRow < iMatrixOrderRow; iRow++)
            {
                tblmat += "<tr>";
                for (int icol = 0; icol < iMatrixOrderCol; icol++)
                {

                    // Built with its quotes so it can be placed directly after "id =", for example
                    // "txtvalue_0_2" for row 0, column 2.
                    string IDTable = "\"" + "txtvalue_" + iRow + "_" + icol + "\"";
                    if (icol == 0)
                    {
                        // Set index
                        tblmat += "<td id = " + IDTable + " class = \"Index\"/>" + (!IndexStartwithzero ? (iRow + 1) :iRow) + "</td>";
                    }
                    else
                    {
                        tblmat += "<td>" + "<input type = \"text\" id = " + IDTable + " class = \"AMatrixvalue\"/>" + "</td>";


                    }

                }

                tblmat += "</tr>";
            }



            tblmat += "</table>";






            return tblmat;
        }

        /// <summary>
        /// Draws "Variable =" beside a Row by Column grid of values rounded to 4 places through
        /// dynamic, so T must be a runtime type Math.Round accepts.
        /// </summary>
        public static string GenerateTable<T>(string Variable, T[,] MatrixValue, int Row, int Column)
        {

            string TableClass = "InputMatrixvalue";
            string Table = "<table class=\"SolutionTable\">";
            


            bool IsFirstRow = true;
            for (int i = 0; i < Row; i++)
            {

                Table += "<tr>";
                

                // The label and "=" cells appear only in the first row, with rowspan equal to Row,
                // so later rows hold just the value cells and still line up.
                if (IsFirstRow)
                {
                    
                    Table += "<td rowspan =" + Row + " class = \"CayleyHamilton\"> " + Variable + " </td>";
                    Table += "<td rowspan =" + Row + " class = \"EqualSign\"> = </td>";
                    
                }

                
                    for (int j = 0; j < Column; j++)
                    {
                    
                    string ID = "\"" + "txtvalue" +" _"+ i + "_" + j + "\"";
                    Table += "<td id = "+ID + "class = " + TableClass + ">" + Math.Round((dynamic)MatrixValue[i, j], 4).ToString() + "</td>";
                }
                Table += "</tr>";

                IsFirstRow = false;
            }
            Table += "</table>";

            return Table;
        }


        /// <summary>
        /// Column-vector form of the overload above: the same label cells, then one value per row
        /// rounded to 4 places.
        /// </summary>
        public static string GenerateTable<T>(string Variable, T[] MatrixValue, int Row)
        {
            string TableClass = "InputMatrixvalue";
            string Table = "<table class=\"SolutionTable\">";



            bool IsFirstRow = true;
            for (int i = 0; i < Row; i++)
            {

                Table += "<tr>";
                if (IsFirstRow)
                {
                    Table += "<td rowspan =" + Row + " class = \"CayleyHamilton\"> " + Variable + " </td>";
                    Table += "<td rowspan =" + Row + " class = \"EqualSign\"> = </td>";

                }
                string ID = "\"" + "txtvalue" + " _" + i+ "\"";
                Table += "<td id = " + ID + "class = " + TableClass + ">" + Math.Round((dynamic)MatrixValue[i], 4).ToString() + "</td>";
                Table += "</tr>";
                IsFirstRow = false;
            }
            Table += "</table>";

            return Table;
        }

        /// <summary>
        /// Same layout as GenerateEmptyMatrixWithIndex, but showing values instead of inputs.
        /// Column includes the index column, so MatrixValue needs Column - 1 columns. Values are
        /// printed with their default string form, without rounding.
        /// </summary>
        public static string GenerateMatrixWithIndex<T>(string TopHeader, string[] ColumnName, T[,] MatrixValue, int Row, int Column, bool IndexStartwithzero = false)
        {
            string tblmat = "";


            tblmat = "<table class=\"SolutionTable\">";
            
            // Topheader
            tblmat += "<tr>";
            tblmat += "<th colspan=" + Column + " class = \"TopHeader\"> " + TopHeader + " </th>";
            tblmat += "</tr>";

            // column name
            
            tblmat += "<tr>";

            for(int i = 0; i< Column; i++)
            {
                tblmat += "<td  class = \"txtIDvalue\"/>"+ ColumnName[i] + "</td>";
            }

            tblmat += "</tr>";

            for (int iRow = 0; iRow < Row; iRow++)
            {
                tblmat += "<tr>";
                for (int icol = 0; icol < Column; icol++)
                {

                    string IDTable = "\"" + "txtvalue_" + iRow + "_" + icol + "\"";
                    if (icol == 0)
                    {
                        // Set index
                        tblmat += "<td id = " + IDTable + " class = \"txtIDindex\"/>" + (!IndexStartwithzero ?(iRow+1) : iRow) + "</td>";
                    }
                    else
                    {
                        // The shift by one keeps data aligned after the index cell; for example,
                        // with Column 3 a row shows MatrixValue[r, 0] and MatrixValue[r, 1].
                        tblmat += "<td class = \"txtIDSolution\"/>" + MatrixValue[iRow, icol-1] + "</td>";

                      
                    }

                }

                tblmat += "</tr>";
            }



            tblmat += "</table>";






            return tblmat;
        }


    }
}
