/*
 * Builds HTML table markup with embedded MathML that draws matrices as bracketed grids, and
 * returns it as strings for a page to insert. GenerateMatrix picks a layout from the shared
 * eMatrixtype field. The list and table entry points check each item's runtime array type to
 * decide whether values print as rounded doubles, integers or strings. The cell writers walk each
 * array in row-major order and open or close MathML rows by counting elements against the column
 * count. The static bZeroMatrix and sClassName grids are shared by every caller, and
 * InitalizeZeroClass must size them before any path that reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;

namespace MathWebsiteDll.NewTableMatrix
{
    // This class is use to create matrix table format in the webpage //////////////
    // in order to maintain an uniform display ////
    public static class CMatrixNewDesign
    {
        /// <summary>
        /// Script position for one parsed piece of a string cell: ePostSub_ puts the value as a
        /// subscript after the base, and ePostSuperSub puts it as a superscript after the base.
        /// </summary>
        public enum eSubScriptType
        {
            ePostSub_,
            ePostSuperSub

        }
        /// <summary>
        /// One piece produced by PostSubSuperScript: the base text before a sub or sup tag, the
        /// text inside that tag, and which kind of tag it was.
        /// </summary>
        public class cEspressioType_
        { 
            public string sExpression;
            public string sPostPreValue;
            public eSubScriptType etype_;
            public cEspressioType_(string Express, string PostPre, eSubScriptType type_)
            {
                sExpression = Express;
                sPostPreValue = PostPre;
                etype_ = type_;
            }
        }

        /// <summary>
        /// Highlight flags indexed [row, column], read by both CreateMatrix overload paths that
        /// take Row and Col and by CreateMatrix2. Any index outside the size given to
        /// InitalizeZeroClass throws IndexOutOfRangeException.
        /// </summary>
        public static bool[,] bZeroMatrix;
        /// <summary>
        /// CSS class names for highlighted cells, indexed like bZeroMatrix. Only CreateMatrix2
        /// reads them, and only where the matching flag is true.
        /// </summary>
        public static string[,] sClassName;

        /// <summary>
        /// Allocates fresh highlight grids with every flag false and every class null. Call it
        /// before GenerateMatrix or NewCreateMatrix, with dimensions at least as large as the
        /// matrix those calls index.
        /// </summary>
        public static void InitalizeZeroClass(int Row, int Col)
        {
            bZeroMatrix = new bool[Row, Col];
            sClassName = new string[Row, Col];
        }

        /// <summary>
        /// Layout that GenerateMatrix draws: an augmented equation system, a side-by-side Gauss
        /// inverse, or a single matrix.
        /// </summary>
        public enum eMatrixType
        {
            eEquationType_,
            eGaussInverse_,
            eNone_
        }

        /// <summary>
        /// Decides how a cell value is formatted in CreateMatrixTest and CreateMatrixTest2: doubles
        /// are rounded, integers go through ToString, and strings are passed through
        /// PostSubSuperScript.
        /// </summary>
        public enum eDataType_
        {

            eInt32_,
            eString_,
            eDouble_
        }

        public static string[] GaussEqunHeader = new string[] { "A", "X", "I" };

        /// <summary>
        /// Static, so one setting is shared by every caller, and each GenerateMatrix call uses
        /// whatever value was set last.
        /// </summary>
        public static eMatrixType eMatrixtype = eMatrixType.eEquationType_;

        /// <summary>
        /// Dispatches on the shared eMatrixtype. Every branch ends in the first
        /// CreateMatrix&lt;T&gt; overload, which reads bZeroMatrix, so InitalizeZeroClass must
        /// already have run.
        /// </summary>
        public static  string GenerateMatrix<T>(T[,] MatrixA, int Row, int Col, int Counter, string Variable = "X", int DecimalPlace = 2)
        {

            
            string str = "";
            switch (eMatrixtype)
            {
                     
                // Treats the last column as the right-hand side. A 3x4 augmented array gives a 3x3
                // coefficient block, a column X0..X2, and "=" followed by column 3.
                case eMatrixType.eEquationType_:
                                                                            
                    str = CreateEquationMatrix<T>(MatrixA, Row, Col, Counter, Variable, DecimalPlace);
                    break;
                // Splits the columns in half. A 3x6 array [A|I] gives the left 3x3 block, a 3x3
                // grid X00..X22, and "=" followed by columns 3 to 5.
                case eMatrixType.eGaussInverse_:
                    str = CreateGaussInverseMatrix<T>(MatrixA, Row, Col, Counter, DecimalPlace);
                    break;
                // Draws the whole array as one matrix, labelled with Variable when it is not
                // empty.
                case eMatrixType.eNone_:

                    str = OnlySingleMatrix<T>(MatrixA, Row, Col, Counter, "MatrixNew", Variable, 2);
                    break;

            }

            return str;

        }

        /// <summary>
        /// Wraps one matrix in a single table row, with an optional name cell first. The matrix
        /// itself comes from the first CreateMatrix&lt;T&gt; overload, so diagonal cells get ids
        /// and flagged cells get the MatrixZero class.
        /// </summary>
        private static string OnlySingleMatrix<T>(T[,] MatrixA, int Row, int Col, int Counter, string cellClass, string Variable, int DecimalPlace=2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            string MatrixNameQR = "MatrixNameQR";

            str += "<tr>";
            // Null and empty both skip the label cell, so the row then holds only the matrix.
            if (Variable!="" && Variable!=null)
            {
                str += "<td class = " + MatrixNameQR + ">";
                str += Variable;
                str += "</td>";
            }
            str += "<td class = " + classT + ">" ;
            str += CreateMatrix<T>(MatrixA, Row, Col, Counter, "MatrixNew");
            str += "</td></tr>";
            str += cAddString.AddEndingTable();
            return str;

        }


        /// <summary>
        /// Lays out one table row with three cells: the coefficients, the unknowns vector, and the
        /// right-hand side.
        /// </summary>
        private static string CreateEquationMatrix<T>(T[,] MatrixA, int Row, int Col, int Counter, string Variable_, int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            // Col - 1 drops the last column, so only coefficient columns are drawn, and
            // bZeroMatrix must cover Row x (Col - 1).
            str += "<tr><td class = " + classT + ">" + CreateMatrix<T>(MatrixA, Row, Col - 1, Counter, "MatrixNew");
            // One unknown per row, so the vector is Row x 1 and its subscripts are single row
            // indices.
            str += "</td><td class = " + classT + ">" + CreateVariableMatrix(Variable_, Row, 1);
            // With seven arguments this binds to the range overload: rows 0 to Row-1 of column
            // Col-1 only, preceded by an "=" sign.
            str += "</td><td class = " + classT + ">" + CreateMatrix<T>(MatrixA, 0, Col - 1, Row, Col, Counter, "MatrixB");
            
            str += "</td></tr>";
            str += cAddString.AddEndingTable();
            return str;
        }

        /// <summary>
        /// Same three-cell layout as CreateEquationMatrix, but it assumes the array holds two
        /// square halves side by side.
        /// </summary>
        private static string CreateGaussInverseMatrix<T>(T[,] MatrixA, int Row, int Col, int Counter, int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            // Col/2 uses integer division, so an odd Col leaves its last column out of the left
            // block.
            str += "<tr><td class = " + classT + ">" + CreateMatrix<T>(MatrixA, Row, Col/2 , Counter, "MatrixNew");
            // The unknowns form a full Row x Col/2 grid of X with two-digit subscripts, unlike the
            // single column in the equation layout.
            str += "</td><td class = " + classT + ">" + CreateVariableMatrix("X", Row, Col/2);
            // Draws columns Col/2 to Col-1 after an "=", which is the right half of the array.
            str += "</td><td class = " + classT + ">" + CreateMatrix<T>(MatrixA, 0, Col/2, Row, Col, Counter, "MatrixB");
            
            str += "</td></tr>";
            str += cAddString.AddEndingTable();
            return str;

        }


        /// <summary>
        /// Draws a single named matrix through CreateMatrixTest with that method's defaults: both
        /// brackets, no symbol, no header and no ids. The caller must pass the element type,
        /// because nothing here inspects the array.
        /// </summary>
        public static string GenerateMatrix2(dynamic MatrixA, int Row, int Col, string MatrixName, string NameClass = "MatrixName", eDataType_ type = eDataType_.eDouble_, int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            str += "<tr><td class = " + NameClass + ">";
            str += MatrixName;
            str += "</td>";

            str += "<td class = " + classT + ">";

            str += CreateMatrixTest(MatrixA, Row, Col, "MatrixNew", type);

            str += "</td></tr>";
            str += cAddString.AddEndingTable();
            return str;
        }

        /// <summary>
        /// Draws several matrices or variable grids side by side in one row, each in its own cell,
        /// after an optional name cell. Each item supplies its own bracket, symbol, header and id
        /// settings.
        /// </summary>
        public static string GenerateMatrixList(List<CombineMatrix> MatrixX, string MatrixName, string MNameClass = "MatrixName", int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            str += "<tr>";
            // Null and empty names both skip the name cell.
            if (MatrixName!="" && MatrixName!=null)
            {
                str += "<td class = " + MNameClass + ">";
                str += MatrixName;
                str += "</td>";
            }
            foreach (CombineMatrix m in MatrixX)
            {
                str += "<td class = " + classT + ">";


                // The runtime type, not the declared one, decides how the item is drawn.
                Type tt = m.Matrix.GetType();


                // Anything that is not an array goes to CreateVariableMatrix, so it is used as the
                // variable text for a grid of subscripted names.
                if (tt.IsArray)
                {
                    eDataType_ type = eDataType_.eDouble_;

                    // Both sides are lowercased, so this is a case-insensitive match on the CLR
                    // type name. Int32 and String arrays of rank one or two are recognised, and
                    // every other element type (Double[,] for example) keeps the double default
                    // and is rounded.
                    if (tt.Name.ToLower() == "Int32[]".ToLower())
                    {
                        type = eDataType_.eInt32_;

                    }
                    else
                    if (tt.Name.ToLower() == "Int32[,]".ToLower())
                    {
                        type = eDataType_.eInt32_;

                    }
                    else
                    if (tt.Name.ToLower() == "String[,]".ToLower())
                    {
                        type = eDataType_.eString_;

                    }
                    else
                    if (tt.Name.ToLower() == "String[]".ToLower())
                    {
                        type = eDataType_.eString_;

                    }

                    // The literal true puts the item's symbol before the matrix.
                    str += CreateMatrixTest(m.Matrix, m.Row, m.col, "MatrixNew", type, m.eBracketType, m.symbol, true, m.bWithHeader, m.sHeaderName, m.bAddTag, m.iTagID);
                }
                else
                {
                    // m.Row and m.col become the size of the subscripted grid.
                    str += CreateVariableMatrix(m.Matrix, m.Row, m.col);
                }

                str += "</td>";

            }
            str += "</tr>";
            str += cAddString.AddEndingTable();
            return str;
        }

        /// <summary>
        /// Same flow as GenerateMatrixList, but cells are drawn by CreateMatrixTest2, which treats
        /// single-row matrices and two-row string matrices differently.
        /// </summary>
        public static string GenerateMatrixList2(List<CombineMatrix> MatrixX, string MatrixName, string MNameClass = "MatrixName", cMatrix.BracketType_ eBracketType = cMatrix.BracketType_.eNone_, int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            str += "<tr>";
            if (MatrixName!="" && MatrixName!=null)
            {
                str += "<td class = " + MNameClass + ">";
                str += MatrixName;
                str += "</td>";
            }
            foreach (CombineMatrix m in MatrixX)
            {
                str += "<td class = " + classT + ">";


                Type tt = m.Matrix.GetType();

                if (tt.IsArray)
                {
                    eDataType_ type = eDataType_.eDouble_;

                    if (tt.Name.ToLower() == "Int32[]".ToLower())
                    {
                        type = eDataType_.eInt32_;

                    }
                    else
                    if (tt.Name.ToLower() == "Int32[,]".ToLower())
                    {
                        type = eDataType_.eInt32_;

                    }
                    else
                    if (tt.Name.ToLower() == "String[,]".ToLower())
                    {
                        type = eDataType_.eString_;

                    }
                    else
                    if (tt.Name.ToLower() == "String[]".ToLower())
                    {
                        type = eDataType_.eString_;

                    }

                    // Only this call differs from GenerateMatrixList. Bracket type, symbol, header
                    // and tag all come from each list item.
                    str += CreateMatrixTest2(m.Matrix, m.Row, m.col, "MatrixNew", type, m.eBracketType, m.symbol, true, m.bWithHeader, m.sHeaderName, m.bAddTag, m.iTagID);
                }
                else
                {
                    str += CreateVariableMatrix(m.Matrix, m.Row, m.col);
                }

                str += "</td>";

            }
            str += "</tr>";
            str += cAddString.AddEndingTable();
            return str;
        }

        /// <summary>
        /// Draws a name cell followed by one cell per cManyTableMatrix2_. A 1x1 entry is drawn
        /// directly, and a larger one becomes a nested table of TableRow x TableCol sub-cells. Each
        /// sub-cell chooses its element type the same way GenerateMatrixList does.
        /// </summary>
        public static string GenerateTableMatrixList(List< cManyTableMatrix2_> MatrixX,string MatrixName_, int DecimalPlace = 2)
        {

            string str = cAddString.AddStartingTable("");
            string classT = "TDNew";
            string cellROWSPAN = "CellRowSpan";
            // This class name is fixed and quoted, unlike the caller-chosen class cells elsewhere.
            str += "<tr><td  class = \"MatrixName\">";
            str += MatrixName_;
            str += "</td>";
            foreach (cManyTableMatrix2_ m in MatrixX)
            {
                // A 1x1 entry skips the nested table and uses the CellRowSpan class, so a single
                // matrix can sit directly in the outer row.
                if (m.TableCol==1 && m.TableRow==1)
                {

                    // With AddTag set, the cell gets an id built from the prefix txtortho_ and
                    // TagID. A TagID of 4, for example, gives id "txtortho_4".
                    if (m.CombMatrixs[0,0].AddTag)
                    {
                        string snew = "\"txtortho_" + m.CombMatrixs[0, 0].TagID.ToString() + "\"";
                        str += "<td class = " + cellROWSPAN + " id = " + snew + " > ";
                    }
                    else
                    {
                        str += "<td class = " + cellROWSPAN + ">";
                    }



                    // Only the [0,0] entry's contents decide the type in this branch.
                    Type tt = m.CombMatrixs[0, 0].CombMatrixs.GetType();

                    if (tt.IsArray)
                    {
                        eDataType_ type = eDataType_.eDouble_;

                        if (tt.Name.ToLower() == "Int32[]".ToLower())
                        {
                            type = eDataType_.eInt32_;

                        }
                        else
                        if (tt.Name.ToLower() == "Int32[,]".ToLower())
                        {
                            type = eDataType_.eInt32_;

                        }
                        else
                        if (tt.Name.ToLower() == "String[,]".ToLower())
                        {
                            type = eDataType_.eString_;

                        }
                        else
                        if (tt.Name.ToLower() == "String[]".ToLower())
                        {
                            type = eDataType_.eString_;

                        }

                        // Unlike the list methods, the position of the symbol comes from the
                        // entry's SymbolFront, headers are always off, and DecimalPlace is passed
                        // through.
                        str += CreateMatrixTest(m.CombMatrixs[0, 0].CombMatrixs, m.CombMatrixs[0, 0].MatrixRow, m.CombMatrixs[0, 0].MatrixCol,
                           "MatrixNew", type, m.CombMatrixs[0, 0].eBracketType, m.CombMatrixs[0, 0].Symbol, m.CombMatrixs[0, 0].SymbolFront, false, "",
                           m.CombMatrixs[0, 0].AddTag, m.CombMatrixs[0, 0].TagID, DecimalPlace);

                    }
                    else
                    {

                        str += CreateVariableMatrix(m.CombMatrixs[0, 0].CombMatrixs, m.CombMatrixs[0, 0].MatrixRow, m.CombMatrixs[0, 0].MatrixCol);
                    }

                    str += "</td>";

                }
                else
                {

                    // Several sub-matrices are laid out as an inner table, row by row. The entry's
                    // CombMatrixs grid must have at least TableRow x TableCol elements.
                    str += "<td class = " + classT + ">";
                    str += cAddString.AddStartingTable("");
                    for (int r = 0; r < m.TableRow; r++)
                    {
                        str += "<tr>";
                        for (int c = 0; c < m.TableCol; c++)
                        {




                            // Each sub-cell carries its own CSS class from ClassName, and takes
                            // the same optional txtortho_ id as the 1x1 case.
                            if (m.CombMatrixs[r, c].AddTag)
                            {
                                string snew = "\"txtortho_" + m.CombMatrixs[r, c].TagID.ToString() + "\"";
                                str += "<td class = " + m.CombMatrixs[r, c].ClassName + " id = " + snew + " > ";
                            }
                            else
                            {
                                str += "<td class = " + m.CombMatrixs[r, c].ClassName + ">";
                            }



                            Type tt = m.CombMatrixs[r, c].CombMatrixs.GetType();

                            if (tt.IsArray)
                            {
                                eDataType_ type = eDataType_.eDouble_;

                                if (tt.Name.ToLower() == "Int32[]".ToLower())
                                {
                                    type = eDataType_.eInt32_;

                                }
                                else
                                if (tt.Name.ToLower() == "Int32[,]".ToLower())
                                {
                                    type = eDataType_.eInt32_;

                                }
                                else
                                if (tt.Name.ToLower() == "String[,]".ToLower())
                                {
                                    type = eDataType_.eString_;

                                }
                                else
                                if (tt.Name.ToLower() == "String[]".ToLower())
                                {
                                    type = eDataType_.eString_;

                                }


                                str += CreateMatrixTest(m.CombMatrixs[r, c].CombMatrixs, m.CombMatrixs[r, c].MatrixRow, m.CombMatrixs[r, c].MatrixCol,
                                    "MatrixNew", type, m.CombMatrixs[r, c].eBracketType, m.CombMatrixs[r, c].Symbol, m.CombMatrixs[r, c].SymbolFront, false, "",
                                    m.CombMatrixs[r, c].AddTag, m.CombMatrixs[r, c].TagID, DecimalPlace);
                            }
                            else
                            {

                                str += CreateVariableMatrix(m.CombMatrixs[r, c].CombMatrixs, m.CombMatrixs[r, c].MatrixRow, m.CombMatrixs[r, c].MatrixCol);
                            }

                            str += "</td>";

                        }
                        str += "</tr>";
                    }
                    str += cAddString.AddEndingTable();
                    str += "</td>";
                }
             }
            str += cAddString.AddEndingTable();
            return str;
        }

        /// <summary>
        /// Writes a MathML table from any enumerable, in enumeration order. For a rectangular array
        /// that order is row-major, with the last index varying fastest. Row is passed to
        /// PostSubSuperScript only as MaxRow, and cell ids combine Counter with the computed row
        /// and column.
        /// </summary>
        public static  string CreateMatrixTest(dynamic MatrixA, int Row, int Col, string cellClass, eDataType_ type,
            cMatrix.BracketType_ eBracketType = cMatrix.BracketType_.eBoth_, string symbol = "", bool SymbolPosF = true, bool WithHeader = false, string Header = "A",
            bool AddIdTag = false, int Counter = 0, int DecimalPlace = 2)
        {

            // The cellClass argument is replaced here, so every table this method writes uses
            // MatrixNew whatever the caller passes.
            cellClass = "MatrixNew";
            string str = "<math display=\"block\">";
            // A symbol such as "=" is written before the matrix when SymbolPosF is true, and after
            // the closing bracket when it is false. Null or empty writes none.
            if (symbol != null && symbol != "" && SymbolPosF == true)
            {
                str += "<mo class =\"MatrixEqual\">" + symbol + "</mo>";
            }

            // Bracket /////////
            if (eBracketType == cMatrix.BracketType_.eLeft_ || eBracketType == cMatrix.BracketType_.eBoth_)
            {
                str += "<mo>(</mo>";
            }

            str += "<mtable frame =\"solid\" rowlines=\"solid\" class =" + cellClass + ">";
            int Counter2 = 0;
            bool Flag = true;
            int Counter3 = 0;
            // Counter2 is the column within the current row and Counter3 the row. Both come from
            // counting elements, not from array indices, so flat arrays also work once Col is
            // given.
            foreach (var LT in MatrixA)
            {
                // The header row is written once, before the first element, because WithHeader is
                // cleared straight after.
                if (WithHeader)
                {
                    string s2 = "MatrixHeader";
                    str += "<mtr>";
                    for (int x = 0; x < Col; x++)
                    {
                        // Puts the header text in the middle column and leaves the rest blank. Col
                        // 4 puts it at index 2 and Col 3 at index 1.
                        string s = Col % 2 == 0 ? x == Col / 2 ? Header : "" : x == (Col - 1) / 2 ? Header : "";
                        str += "<mtd>" + "<mi class = " + s2 + ">" + s + "</mi></mtd>";

                    }
                    str += "</mtr>";
                    WithHeader = false;
                }

                if (Flag)
                {

                    str += "<mtr>";
                    Flag = false;
                }
                bool PostPreValue = false;
                string Vstrin = "";

                // Row is passed as -1, which never equals 1 or 2 in PostSubSuperScript, so string
                // cells here always open with a plain <mtd>.
                if (type == eDataType_.eString_)
                {
                    Vstrin = PostSubSuperScript(LT, -1, Row, out PostPreValue);
                }

                // PostSubSuperScript always sets its out flag to true. String cells therefore skip
                // this wrapper and the id tag, and the helper writes its own <mtd>. Only numeric
                // cells get "<mtd><mi>" or an id.
                if (AddIdTag == false && PostPreValue == false)
                {
                    str += "<mtd><mi>";
                }
                else
                if (PostPreValue == false)
                {
                    // The id is txtvalue_{Counter}_{row}_{column}. Counter 1, row 0, column 2
                    // gives "txtvalue_1_0_2".
                    string s = "\"txtvalue_" + Counter.ToString() + "_" + Counter3.ToString() + "_" + Counter2.ToString() + "\"";
                    str += "<mtd><mi id = " + s + " > ";
                }

                switch (type)
                {

                    // Math.Round binds at run time to the element's type, so DecimalPlace 2 turns
                    // 3.14159 into 3.14. The result is then printed with the current culture's
                    // ToString.
                    case eDataType_.eDouble_:
                        str += Math.Round(LT, DecimalPlace).ToString();
                        break;

                    case eDataType_.eInt32_:
                        str += LT.ToString();
                        break;

                    case eDataType_.eString_:
                        str += Vstrin;
                        break;

                }



                // Matches the opening condition above, so only cells this method opened are closed
                // here.
                if (PostPreValue == false)
                {

                    str += "</mi></mtd>";
                }

                Counter2++;

                // A row closes after every Col elements. With Col 3, the third element brings
                // Counter2 to 3, which closes the row and starts the next. The element count is
                // expected to be a multiple of Col, and a Col of 0 throws DivideByZeroException.
                if (Counter2 % Col == 0)
                {
                    Counter2 = 0;
                    Counter3++;
                    str += "</mtr>";
                    Flag = true;

                }

            }

            str += "</mtable>";

            // Bracket /////////
            if (eBracketType == cMatrix.BracketType_.eRight_ || eBracketType == cMatrix.BracketType_.eBoth_)
            {
                str += "<mo>)</mo>";
            }

            // Trailing position for the symbol, used when SymbolPosF is false.
            if (symbol != null && symbol != "" && SymbolPosF == false)
            {
                str += "<mo class =\"MatrixEqual\">" + symbol  + "</mo>";
            }
            return str;

        }

        /// <summary>
        /// Same cell writing as CreateMatrixTest, with two differences: a single-row matrix is not
        /// given its own &lt;math&gt; opening tag, and string cells learn which row they sit in.
        /// </summary>
        public static  string CreateMatrixTest2(dynamic MatrixA, int Row, int Col, string cellClass, eDataType_ type,
            cMatrix.BracketType_ eBracketType = cMatrix.BracketType_.eBoth_, string symbol = "", bool SymbolPosF = true, bool WithHeader = false, string Header = "A",
            bool AddIdTag = false, int Counter = 0, int DecimalPlace = 2)
        {

            cellClass = "MatrixNew";
            string str = "";
            // Row 1 skips the <math> opening tag. Everything else this method writes is the same
            // for one row.
            if(Row!=1)
            {
                str = "<math display=\"block\">";
            }
            
            if (symbol != null && symbol != "" && SymbolPosF == true)
            {
                str += "<mo class =\"MatrixEqual\">" + symbol + "</mo>";
            }

            // Bracket /////////
            if (eBracketType == cMatrix.BracketType_.eLeft_ || eBracketType == cMatrix.BracketType_.eBoth_)
            {
                str += "<mo>(</mo>";
            }

            str += "<mtable frame =\"solid\" rowlines=\"solid\" class =" + cellClass + ">";
            int Counter2 = 0;
            bool Flag = true;
            int Counter3 = 0;
            foreach (var LT in MatrixA)
            {
                if (WithHeader)
                {
                    string s2 = "MatrixHeader";
                    str += "<mtr>";
                    for (int x = 0; x < Col; x++)
                    {
                        string s = Col % 2 == 0 ? x == Col / 2 ? Header : "" : x == (Col - 1) / 2 ? Header : "";
                        str += "<mtd>" + "<mi class = " + s2 + ">" + s + "</mi></mtd>";

                    }
                    str += "</mtr>";
                    WithHeader = false;
                }

                if (Flag)
                {

                    str += "<mtr>";
                    Flag = false;
                }
                bool PostPreValue = false;
                PostPreValue = false;

                string Vstrin = "";
                if (type == eDataType_.eString_)
                {
                    // Row - Counter3 counts the rows left, including this one. In a two-row string
                    // matrix, the top row passes 2 and gets the DivisionMNTD class, and the bottom
                    // row passes 1 and gets a plain cell. A single-row matrix passes 1 with MaxRow
                    // 1 and gets DivisionMDNTD.
                    Vstrin = PostSubSuperScript(LT, Row-Counter3, Row,out PostPreValue);
                }

                if (AddIdTag == false && PostPreValue==false)
                {
                    str += "<mtd><mi>";
                }
                else
                if(PostPreValue == false)
                {
                    string s = "\"txtvalue_" + Counter.ToString() + "_" + Counter3.ToString() + "_" + Counter2.ToString() + "\"";
                    str += "<mtd><mi id = " + s + " > ";
                }


                 switch (type)
                {

                    case eDataType_.eDouble_:
                        str += Math.Round(LT, DecimalPlace).ToString(); 
                        break;

                    case eDataType_.eInt32_:
                        str += LT.ToString();
                        break;

                    case eDataType_.eString_:
                        str += Vstrin;
                        break;

                }

                if(PostPreValue==false)
                {
                    str += "</mi></mtd>";
                }
                
                Counter2++;

                if (Counter2 % Col == 0)
                {
                    Counter2 = 0;
                    Counter3++;
                    str += "</mtr>";
                    Flag = true;

                }

            }

            str += "</mtable>";

            // Bracket /////////
            if (eBracketType == cMatrix.BracketType_.eRight_ || eBracketType == cMatrix.BracketType_.eBoth_)
            {
                str += "<mo>)</mo>";
            }

            if (symbol != null && symbol != "" && SymbolPosF == false)
            {
                str += "<mo class =\"MatrixEqual\">" + symbol + "</mo>";
            }
            return str;

        }
        /// <summary>
        /// Highlights up to two cells in row CurrentRow, draws the whole array with CreateMatrix2,
        /// and then clears those two flags so the next call starts without them. A position of -1
        /// means no highlight. InitalizeZeroClass must have sized the grids to cover CurrentRow and
        /// both positions.
        /// </summary>
        public static  string NewCreateMatrix(dynamic iUnSortedArray, int Row, int Column, int CurrentRow, int Pos1, int Pos2, string classNamePos1 = "SortingComparision", string classNamePos2 = "SortingComparision")
        {



            // Pos2 is set before Pos1, so when both name the same cell, classNamePos1 is the class
            // that gets drawn.
            if (Pos2 != -1)
            {
                bZeroMatrix[CurrentRow, Pos2] = true;
                sClassName[CurrentRow, Pos2] = classNamePos2;

            }

            if (Pos1 != -1)
            {
                bZeroMatrix[CurrentRow, Pos1] = true;
                sClassName[CurrentRow, Pos1] = classNamePos1;

            }
            // The render has to happen between setting and clearing the flags, because
            // CreateMatrix2 reads them while it writes.
            string xxx = CreateMatrix2(iUnSortedArray, Row, Column);
            // Only the flags are cleared. The class names stay in sClassName but are ignored until
            // their flag is set again.
            if (Pos2 != -1)
            {
                bZeroMatrix[CurrentRow, Pos2] = false;
            }
            if (Pos1 != -1)
            {
                bZeroMatrix[CurrentRow, Pos1] = false;

            }
            return xxx;




        }

        /// <summary>
        /// Returns a &lt;tr&gt;&lt;td&gt; fragment holding a bracketed matrix, so the caller must
        /// supply the surrounding table. Elements are appended as they are, without rounding, in
        /// enumeration order.
        /// </summary>
        public static string CreateMatrix2(dynamic MatrixA, int Row, int Col, int DecimalPlace = 2)
        {

            string classT = "TDNew";
            string cellClass = "MatrixNew";
            // The fragment begins with a table row, unlike the other writers, which return bare
            // MathML.
            string str = "<tr><td class = " + classT + ">";
            str += "<math display=\"block\">";


            str += "<mo>(</mo>";
            str += "<mtable frame =\"solid\" rowlines=\"solid\" class =" + cellClass + ">";
            int Counter = 0;
            bool Flag = true;
            int Counter2 = 0;
            foreach (var LT in MatrixA)
            {

                if (Flag)
                {
                    str += "<mtr>";
                    Flag = false;
                }

                // Counter2 is the row and Counter the column, so bZeroMatrix must be at least as
                // large as the matrix being drawn.
                if (bZeroMatrix[Counter2, Counter])
                {
                    str += "<mtd>" + "<mi  class = "+sClassName[Counter2,Counter] +" > ";
                }
                else
                {
                    str += "<mtd><mi>";
                }
                // Concatenation calls the element's ToString, so any element type prints without
                // formatting.
                str += LT;
                str += "</mi></mtd>";

                Counter++;

                // Rows break every Col elements, and a Col of 0 throws DivideByZeroException.
                if (Counter % Col == 0)
                {
                    Counter = 0;
                    Counter2++;
                    str += "</mtr>";
                    Flag = true;

                }

            }


            str += "</mtable>";
            str += "<mo>)</mo>";
            str += "</td></tr>";


            return str;

        }


        /// <summary>
        /// Indexes the array directly over rows 0 to Row-1 and columns 0 to Col-1, so Col may be
        /// smaller than the array width. Diagonal cells get ids so they can be addressed, and cells
        /// flagged in bZeroMatrix get the MatrixZero class.
        /// </summary>
        private static string CreateMatrix<T>(T[,] MatrixA, int Row, int Col, int Counter, string cellClass, int DecimalPlace = 2)
        {
            // Prefix shared by every diagonal id. Counter 2 and cell (1,1) give "txtvalue_2_1_1".
            string ss = Counter.ToString() + "_";
            string classT = "MatrixNew";
            string str = "<math display=\"block\">";


            str += "<mo>(</mo>";
            str += "<mtable frame=\"solid\" rowlines=\"solid\" class =" + cellClass + ">";
            for (int i = 0; i < Row; i++)
            {

                str += "<mtr>";
                for (int j = 0; j < Col; j++)
                {

                    // Only cells where i == j get an id, so a non-square slice gives ids only up
                    // to the shorter side.
                    if (i == j)
                    {

                        string s = "\"txtvalue_" + ss + i.ToString() + "_" + j.ToString() + "\"";
                        // A flagged diagonal cell gets both the MatrixZero class and its id.
                        if (bZeroMatrix[i, j])
                        {
                            classT = "MatrixZero";
                            str += "<mtd>" + "<mi  class = " + classT + " id = " + s + " > ";
                        }
                        else
                        {

                            str += "<mtd>" + "<mi  id = " + s + ">";
                        }


                    }
                    else
                    if (bZeroMatrix[i, j])
                    {
                        // Once set, classT stays MatrixZero for the rest of the call. Its
                        // MatrixNew starting value is never written out.
                        classT = "MatrixZero";

                        str += "<mtd>" + "<mi  class = " + classT + ">";
                    }
                    else
                    {
                        str += "<mtd><mi>";
                    }
                    // The cast to dynamic lets Math.Round be chosen at run time for T, and the
                    // rounded value is converted back to T before printing.
                    T k = Math.Round((dynamic)MatrixA[i, j], DecimalPlace);
                    str += k.ToString();
                    str += "</mi></mtd>";

                }
                str += "</mtr>";

            }


            str += "</mtable>";
            str += "<mo>)</mo>";

            return str;

        }

        /// <summary>
        /// Draws the sub-block from rows startRow to EndRow-1 and columns startCol to Endcol-1,
        /// with "=" written first. It has no ids and no highlight, so bZeroMatrix is not needed
        /// here.
        /// </summary>
        private static string CreateMatrix<T>(T[,] MatrixA, int startRow, int startCol, int EndRow, int Endcol, int Counter, string cellClass, int DecimalPlace = 2)
        {
            string str = "<math display=\"block\">";
            // The "=" is always written, because this overload is only used for right-hand sides.
            str += "<mo class =\"MatrixEqual\">=</mo>";
            str += "<mo>(</mo>";
            str += "<mtable frame=\"solid\" rowlines=\"solid\" class =" + cellClass + ">";
            for (int i = startRow; i < EndRow; i++)
            {

                str += "<mtr>";
                for (int j = startCol; j < Endcol; j++)
                {

                    str += "<mtd><mi>";
                    T k = Math.Round((dynamic)MatrixA[i, j], DecimalPlace);
                    str += k.ToString();

                    str += "</mi></mtd>";




                }
                str += "</mtr>";

            }


            str += "</mtable>";
            str += "<mo>)</mo>";

            return str;

        }

        /// <summary>
        /// Turns a string that contains lowercase &lt;sub&gt; or &lt;sup&gt; tags into MathML
        /// multiscripts inside its own &lt;mtd&gt;. The cell class depends on Row and MaxRow.
        /// IsFound is always true, which tells the callers to skip their own cell wrapper.
        /// </summary>
        private static string PostSubSuperScript(string Expression, int Row, int MaxRow,out bool IsFound)
        {

            // Set before any branch and never cleared, so callers always see true, including for
            // plain strings.
            IsFound = true;
            string s = "";



            List<cEspressioType_> sSub = new List<cEspressioType_>();

            // This check is case-sensitive, so "<SUB>" alone falls to the plain branch, even
            // though the tag names are compared in upper case further down.
            if(Expression.Contains("<sub>") || Expression.Contains("<sup>"))
            {
                string sModifiedEx = "";
                string sEx = "";
                string sEx2 = "";
                bool IsSubFound = false;
                bool IsStart = false;

                // Single pass. Text outside tags builds the base, text between '<' and '>' builds
                // the tag name, and text after an opening sub or sup tag builds the script. For
                // "x<sub>1</sub>", the base is "x", the tag name is "sub" and the script is "1".
                foreach (var ty in Expression)
                {

                    if (ty == '<')
                    {
                        // A '<' inside script text begins the closing tag, so the piece is stored
                        // with the tag name still held from the opening tag. The buffers are then
                        // emptied for the next base.
                        if (IsStart)
                        {
                            if (sEx.ToUpper() == "SUB")
                            {
                                sSub.Add(new cEspressioType_(sModifiedEx, sEx2, eSubScriptType.ePostSub_));
                            }
                            else
                            if (sEx.ToUpper() == "SUP")
                            {
                                sSub.Add(new cEspressioType_(sModifiedEx, sEx2, eSubScriptType.ePostSuperSub));
                            }
                            sModifiedEx = "";
                            sEx = "";
                            sEx2 = "";
                            IsStart = false;
                        }

                        sEx = "";
                        IsSubFound = true;
                    }
                    else
                    if (ty == '>')
                    {
                        // A closing tag reads as "/sub", which matches neither name. The text
                        // after it therefore goes back to the base instead of the script.
                        if (sEx.ToUpper() == "SUB" || sEx.ToUpper() == "SUP")
                        {
                            IsStart = true;
                        }
                        IsSubFound = false;

                    }
                    else
                    if (IsStart)
                    {
                        // Script text such as "1" in "x<sub>1</sub>".
                        sEx2 += ty.ToString();
                    }
                    else
                    if (IsSubFound)
                    {
                        // Tag name, collected until '>'.
                        sEx += ty.ToString();
                    }
                    else
                    {
                        // Base text. It also collects anything inside an unknown tag such as <b>
                        // once its '>' has passed.
                        sModifiedEx += ty.ToString();
                    }

                }


                // Row 2 is the top row of a two-row matrix when called from CreateMatrixTest2, and
                // CreateMatrixTest passes -1, which always reaches the plain cell.
                if (Row == 2)
                {
                    s += "<mtd class =\"DivisionMNTD\">";
                }
                else
                if (Row == 1 && MaxRow == 1)
                {
                    s += "<mtd class =\"DivisionMDNTD\">";
                }
                else
                {

                    s += "<mtd>";
                }

                // Pieces are written in the order they appeared. "a<sub>1</sub>b<sup>2</sup>"
                // gives a with subscript 1, then b with superscript 2.
                foreach (cEspressioType_ c in sSub)
                {
                    if (c.etype_ == eSubScriptType.ePostSub_)
                    {
                        s += "<mmultiscripts><mi>";
                        s += c.sExpression;
                        s += "</mi><mi>" + c.sPostPreValue + "</mi></mmultiscripts>";
                    }
                    else
                    {
                        // The empty <mi> fills the subscript slot, so the value shows as a
                        // superscript.
                        s += "<mmultiscripts><mi>";
                        s += c.sExpression;
                        s += "</mi><mi></mi><mi>" + c.sPostPreValue + "</mi></mmultiscripts>";
                    }

                }

                // Text after the last tag, or the whole base when the tag did not close, is
                // written as a plain identifier.
                if (sModifiedEx != "")
                {
                    s += "<mi>" + sModifiedEx + "</mi>";
                }

                s += "</mtd>";
            }

            else
            {


                // Same cell-class rule as the tagged branch, with the expression written
                // unchanged.
                if (Row == 2)
                {
                    s += "<mtd class =\"DivisionMNTD\">";
                }
                else
                if (Row == 1 && MaxRow == 1)
                {
                    s += "<mtd class =\"DivisionMDNTD\">";
                }
                else
                {

                    s += "<mtd>";
                }

                s += Expression;
                s += "</mtd>";





            }



            return s;
        }

        /// <summary>
        /// Draws a Row x Col bracketed grid of Variable with index subscripts. It stands for the
        /// unknowns between the coefficient and result matrices.
        /// </summary>
        private static string CreateVariableMatrix(string Variable, int Row, int Col)
        {

            string classT = "MatrixVar";
            string str = "<math display=\"block\">";


            str += "<mo>(</mo>";
            str += "<mtable frame=\"solid\" rowlines=\"solid\">";
            for (int i = 0; i < Row; i++)
            {

                str += "<mtr>";
                for (int j = 0; j < Col; j++)
                {

                    str += "<mtd" + " " + " class = " + classT + ">";
                    str += "<mmultiscripts><mi>";
                    str += Variable;
                    // A single column uses only the row index, giving X0, X1 and so on. Wider
                    // grids join the row and column indices with no separator, so Row 2 and Col 2
                    // give X00, X01, X10 and X11.
                    string mi = Col == 1 ? i.ToString() : i.ToString() + j.ToString();
                    str += "</mi><mi>" + mi + "</mi></mmultiscripts>";

                    str += "</mtd>";

                }
                str += "</mtr>";

            }


            str += "</mtable>";
            str += "<mo>)</mo>";

            return str;

        }
    }
}
