/*
 * Reads comma-separated table descriptions into the shared sTableInfo array and turns them into an
 * HTML form of input boxes, submit cells and answer cells, kept in the shared Matrixstring. The
 * order of calls matters: iTableCounter and sTableInfo are emptied first, the data file is read
 * (for conic pages the caption file before the rows), and the HTML is generated last. The
 * Initalize methods do these steps in that order and return Matrixstring. Because all state is
 * static, each such call replaces what the previous page loaded. Smaller helpers keep a visitor
 * count in a text file, read a highlight file, wrap text in bold colored font tags, write a
 * decimal as an HTML fraction and reshape a flat array into a two-dimensional one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Scripting;

// Class to read text files and build matrixes 

namespace MathAlgoLibrary
{
    public static class CommonClass
    {
        /// <summary>
        /// Holds one formula cell. sText is filled only when the cell has the form "text:formula";
        /// otherwise the whole cell goes into Formula and sText stays null.
        /// </summary>
        public struct FormulaInfo
        {
            public string sText; // This is shown in text area 
            public string Formula; // Formula to calculage 
        }
        /// <summary>
        /// Filled from two consecutive cells of a data row: the label first, then the id given to
        /// the generated input box.
        /// </summary>
        public struct InputTextInfo
        {
            public string sText; // Text to print 
            public string sTextID; // Text box ID 
        }
        /// <summary>
        /// Parsed from a cell of the form "statement$type$value?true:false" or
        /// "statement$type$value?true#EXIT". For the "#" form, IFStatementFalse is left null.
        /// </summary>
        public struct SConditionInfo_
        {
            public string sStatement;
            public string sConditionType;
            public string sConditionValue;
            public string IFStatementTrue;
            public string IFStatementFalse;
            public bool bExitNow; // When this condition is true or if don't want to run this condition
        }
        /// <summary>
        /// Describes one data row, that is, one block of the generated form. Each count field holds
        /// the number read from its count column, and the readers allocate the matching array with
        /// exactly that length. The count then decides how many trailing cells are consumed for
        /// that array. When a count column is missing or does not parse, the count stays 0 and the
        /// array stays null.
        /// </summary>
        public struct TableInfo
        {
            public string sFirstColumn;
            public FormulaInfo[] SFormula;
            public int iFormulaCount;
            public string[] SFormulaWithEqual;
            public int iFormulaCountEqual;
            public UpdateEquationInfo[] sUpdateEquation;
            public int iUpdateEquation;
            public bool bIsSeries;
            public SConditionInfo_[] sCondition;
            public int iConditionCount;
            public string[] sRatioEquation;
            public int iRatioEquation;
            public string SFormulaText;
            public InputTextInfo[] sInputTextInfo;
            public int iInputTextInfoCount;
            public string[] InputMaxCol;
            public string[] InputPattern;
            public string[] sFunctionName;
            public int iFunctionNameCount;
            public bool OnlyOnces; // Will Consider That Table Only Once 
            public List<string> VariableName; // Given Name 
            public string[] sStepCounts;
            public int iStepCount;
            public string sPattren;
            public int[] iFindingPatternValue;
            public int iPatternID;
            public bool DrawTable;
        }
        /// <summary>
        /// Parsed from a cell of the form "equation:variable:infinity$zero". A cell that does not
        /// split into exactly three parts on ':' is stored whole in sUpdateEquation.
        /// </summary>
        public struct UpdateEquationInfo
        {
            public string sUpdateEquation; // This Equation Should be Updated When Some Situation should be there
            public string sVariableTocheck;
            public string InfinityString; // That Should be Printed
            public string ZeroString; // That Should be Printed 
        }
        /// <summary>
        /// Shared by every reader and generator. Only the first iTableCounter entries are
        /// meaningful, and each load rebuilds it.
        /// </summary>
        public static TableInfo[] sTableInfo;
        /// <summary>
        /// Filled by ReadConicSectionCaption. The nth conic table takes the nth caption as its
        /// first column.
        /// </summary>
        public static string[] sTableCaption; // When Conic Section Do not have first column
        /// <summary>
        /// Parallel to SymbolName: UpdateSymbol replaces SymbolName[i] with Symbols[i], so both
        /// arrays must keep the same length and order.
        /// </summary>
        public static string[] Symbols =
            {
                 "√",

                 };
        public static string[] SymbolName =
            {
                 "?sqr?",

                 };

        /// <summary>
        /// Number of filled entries in sTableInfo. The readers increment it once per accepted row
        /// and resize the array to match it.
        /// </summary>
        public static int iTableCounter = 0;
        /// <summary>
        /// Finds Header in sHeader ignoring case and leaves its position in Index. The comparison
        /// is exact apart from case, so "FormulaCount" does not match a "FormulaCountEqual" column.
        /// For the header ["SubHeading","FormulaText"] and "formulatext", Index becomes 1 and the
        /// method returns true. When there is no match, Index is set to -1 and the method returns
        /// false. With duplicate headers, the first one wins.
        /// </summary>
        public static bool GetHeaderIndex(string[] sHeader, string Header, ref int Index)
        {
            bool bFound = false;
            Index = 0;
            foreach (string line in sHeader)
            {
                if (line.ToUpper() == Header.ToUpper())
                {
                    bFound = true;
                    break;
                }
                Index++;
            }
            if (!bFound)
            {
                Index = -1;
            }
            return bFound;
        }
        /// <summary>
        /// Returns the whole text of HighLightText.csv, read through the Scripting
        /// FileSystemObject, or a fixed message when the file does not exist.
        /// </summary>
        public static string ReadHighLightTextFile()
        {
            string data = "Not Found";
            // The folder is resolved with Server.MapPath against the current request, so this
            // needs a live HttpContext.
            string FileName = HttpContext.Current.Server.MapPath("Data\\CSV") + "\\" + "HighLightText.csv";
            if (System.IO.File.Exists(FileName))
            {
                FileSystemObject fsystem = new FileSystemObject();
                data = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse).ReadAll();
            }
            else
            {
                data = "Hight Light File Not Found";
            }

            return data;
        }
        /// <summary>
        /// Drops the final character in place. For "a,b," the result is "a,b". A null or empty
        /// string is left unchanged.
        /// </summary>
        public static void RemoveLastChar(ref string StrValue)
        {
            if (StrValue != null && StrValue != "")
            {

                StrValue = StrValue.Remove(StrValue.Length - 1, 1);
            }
        }

        /// <summary>
        /// Builds the form for a page whose table file uses the header-named layout. The parameter
        /// iFileType is not read by this body.
        /// </summary>
        public static string InitalizeAP_GPPage(string FileName, string sHeader, string SMouseOver, int iFileType)
        {
            iTableCounter = 0;
            // Shrinking the array to zero entries matters here. The readers grow it with
            // Array.Resize, which keeps existing elements, so without this step fields a row does
            // not set would carry over from the previously loaded page.
            Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
            Matrixstring = "";

            CommonClass.ReadMensurationFile2(FileName);

            // GenerateNewMatrix writes its HTML into the shared Matrixstring, which is what this
            // method returns.
            CommonClass.GenerateNewMatrix(SMouseOver, sHeader);

            return Matrixstring;
        }
        /// <summary>
        /// Performs the same steps as InitalizeAP_GPPage. DataFolder and iFileType are not read by
        /// this body.
        /// </summary>
        public static string Initalize(string DataFolder, string FileName, string sHeader, string SMouseOver, int iFileType)
        {
            iTableCounter = 0;
            Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
            Matrixstring = "";

            CommonClass.ReadMensurationFile2(FileName);

            CommonClass.GenerateNewMatrix(SMouseOver, sHeader);

            return Matrixstring;
        }
        /// <summary>
        /// Builds the form for a conic-section page from two positional files: a caption file and a
        /// rows file.
        /// </summary>
        public static string InitalizeConicPage(string FileName, string CaptionFileName, string sHeader, string SMouseOver, int iFileType)
        {
            iTableCounter = 0;
            Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
            Matrixstring = "";
            // Captions must be loaded first, because ReadConicSection looks up sTableCaption by
            // the table counter for every row it accepts.
            CommonClass.ReadConicSectionCaption(CaptionFileName);
            CommonClass.ReadConicSection(FileName);

            CommonClass.GenerateNewMatrix(SMouseOver, sHeader);

            return Matrixstring;
        }
        /// <summary>
        /// Reads the first line of FileName as a long. It returns 0 when the file is missing or the
        /// line is not a number.
        /// </summary>
        public static long GetVisitorsCount(string FileName)
        {
            long VisitorNumber = 0;
            if (System.IO.File.Exists(FileName))
            {
                FileSystemObject fsystem = new FileSystemObject();
                TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
                // TryParse leaves VisitorNumber at 0 when parsing fails, so a damaged file
                // restarts the count from zero.
                long.TryParse(tstream.ReadLine(), out VisitorNumber);
                tstream.Close();
            }
            return VisitorNumber;
        }
        /// <summary>
        /// Writes VisitorNumber as a single line. The third argument of OpenTextFile (true) creates
        /// the file when it does not exist.
        /// </summary>
        public static void SetVisitorsCount(string FileName, long VisitorNumber)
        {
            ITextStream tstream = (ITextStream)new FileSystemObject().OpenTextFile(FileName, IOMode.ForWriting, true, Tristate.TristateFalse);
            tstream.WriteLine(VisitorNumber.ToString());
            tstream.Close();
        }
        //*************************************************
        private static void ReadConicSectionCaption(string FileName)
        {
            // Loads every line after two header lines into sTableCaption, one entry per line,
            // blank lines included. The array is resized as each line arrives, so it ends with
            // exactly as many entries as lines were read.
            FileSystemObject fsystem = new FileSystemObject();
            TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
            tstream.ReadLine();
            tstream.ReadLine();
            int iTc = 0;
            while (!tstream.AtEndOfStream)
            {
                string data = tstream.ReadLine();
                iTc++;
                Array.Resize(ref CommonClass.sTableCaption, iTc);
                CommonClass.sTableCaption[iTc - 1] = data;
            }
        }
        /// <summary>
        /// Reads the positional conic rows file into sTableInfo. After two header lines, each line
        /// with more than one comma field becomes a table. Column 1 is the formula text. Columns 2
        /// to 9 hold, in order, the counts of equal formulas, formulas, conditions and update
        /// equations, the series flag, and the counts of ratio equations, function names and
        /// inputs. Column 0 is not read.
        /// </summary>
        private static void ReadConicSection(string FileName)
        {
            FileSystemObject fsystem = new FileSystemObject();
            TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
            // The two header lines are skipped without looking at them.
            tstream.ReadLine();
            tstream.ReadLine();

            while (!tstream.AtEndOfStream)
            {
                string[] line = tstream.ReadLine().Split(',');

                // A line without a comma gives a single field and is skipped, so blank lines do
                // not create tables.
                if (line.Length > 1)
                {
                    iTableCounter++;
                    Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
                    // Each table takes the caption at the same position, so caption lines and
                    // accepted rows must correspond one to one.
                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFirstColumn = CommonClass.sTableCaption[CommonClass.iTableCounter - 1];
                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaText = line[1];
                    // The conic file has no DrawTable column, so every row is drawn.
                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].DrawTable = true;

                    int iTotalequation = 0;
                    // Every count below follows one pattern: a number that parses sets the count
                    // and allocates an array of that size, and anything else leaves the count at 0
                    // and the array null.
                    if (int.TryParse(line[2], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual = new string[iTotalequation];

                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[3], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula = new FormulaInfo[iTotalequation];
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[4], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iConditionCount = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition = new SConditionInfo_[iTotalequation];
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[5], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iUpdateEquation = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation = new UpdateEquationInfo[iTotalequation];
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[6], out iTotalequation))
                    {
                        // Only the value 1 marks the table as a series. Any other number, or text,
                        // leaves it false.
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].bIsSeries = iTotalequation == 1 ? true : false;
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[7], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iRatioEquation = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sRatioEquation = new string[iTotalequation];
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[8], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFunctionNameCount = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFunctionName = new string[iTotalequation];
                    }
                    iTotalequation = 0;
                    if (int.TryParse(line[9], out iTotalequation))
                    {
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount = iTotalequation;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo = new InputTextInfo[iTotalequation];
                    }
                    iTotalequation = 0;
                    // The variable cells start at column 10 in this order: function names, equal
                    // formulas, formulas, conditions, update equations, ratio equations, then
                    // input label and id pairs. For example, with 1 function name and 2 equal
                    // formulas, the name is at column 10, the equal formulas at 11 and 12, and the
                    // formulas start at 13.
                    int ix = 9;
                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFunctionNameCount; i++)
                    {
                        ix++;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFunctionName[i] = line[ix];
                    }

                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual; i++)
                    {
                        ix++;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual[i] = line[ix];
                    }

                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount; i++)
                    {
                        ix++;
                        // A cell "Area:a*b" gives sText "Area" and Formula "a*b". A cell with no
                        // colon, or with more than one, is stored whole as Formula.
                        string[] ftxt = line[ix].Split(':');
                        if (ftxt.Length == 2)
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].sText = ftxt[0];
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = ftxt[1];
                        }
                        else
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = line[ix];
                        }
                    }
                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iConditionCount; i++)
                    {
                        ix++;
                        // Exactly one '?' is required; otherwise the condition keeps its default
                        // empty fields. The cell "x$>$0?pos:neg" gives statement "x", type ">",
                        // value "0", true branch "pos" and false branch "neg".
                        string[] ftxt = line[ix].Split('?');
                        if (ftxt.Length == 2)
                        {
                            string[] if_ = ftxt[0].Split('$');
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sStatement = if_[0];
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sConditionType = if_[1];
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sConditionValue = if_[2];
                            if_ = ftxt[1].Split(':');
                            // If the part before the first ':' holds a '#', its text before the
                            // '#' is the true branch, and bExitNow is set when the text after it
                            // equals EXIT in any case. For example, "done#exit" sets bExitNow.
                            string[] cFT = if_[0].Split('#');
                            if (cFT.Length == 2)
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementTrue = cFT[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].bExitNow = cFT[1].ToUpper() == "EXIT" ? true : false; ;
                            }
                            else
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementTrue = if_[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementFalse = if_[1];
                            }

                        }
                    }

                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iUpdateEquation; i++)
                    {
                        ix++;
                        // A three-part cell also needs exactly one '$' in its last part to set
                        // InfinityString and ZeroString; otherwise those two stay null.
                        string[] eq = line[ix].Split(':');
                        if (eq.Length == 3)
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation[i].sUpdateEquation = eq[0];
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation[i].sVariableTocheck = eq[1];
                            string[] eq2 = eq[2].Split('$');
                            if (eq2.Length == 2)
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation[i].InfinityString = eq2[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation[i].ZeroString = eq2[1]; ;
                            }
                        }
                        else
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sUpdateEquation[i].sUpdateEquation = line[ix];
                        }
                    }
                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iRatioEquation; i++)
                    {
                        ix++;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sRatioEquation[i] = line[ix];
                    }
                    // Each input uses two consecutive cells, the label and then the id, so an
                    // input count of 3 consumes 6 cells.
                    for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount; i++)
                    {
                        ix++;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sText = line[ix];
                        ix++;
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sTextID = line[ix];
                    }
                }
            }
        }
        /// <summary>
        /// Set once the color file has been found and read. After that, ReadColorFile returns at
        /// once for the rest of the process.
        /// </summary>
        public static bool bReadColorFile = false;
        public static List<string> ColorNamesF = new List<string>();
        /// <summary>
        /// Adds the second comma field of every line after the header to ColorNamesF. The flag is
        /// set only when the file exists, so a missing file is checked again on the next call.
        /// </summary>
        private static void ReadColorFile(string FileName)
        {
            if (bReadColorFile)
            {
                return;
            }
            FileSystemObject fsystem = new FileSystemObject();
            if (fsystem.FileExists(FileName))
            {
                bReadColorFile = true;
                TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
                tstream.ReadLine();
                while (!tstream.AtEndOfStream)
                {
                    string[] line = tstream.ReadLine().Split(',');
                    ColorNamesF.Add(line[1]);
                }
            }
        }
        /// <summary>
        /// Replaces each placeholder in SymbolName with the Symbols entry at the same index. For
        /// example, "?sqr?" in a data line becomes "√".
        /// </summary>
        public static string UpdateSymbol(string line)
        {
            int i = 0;
            foreach (var sym in SymbolName)
            {
                line = line.Replace(sym, Symbols[i]);
                i++;
            }

            return line;
        }
        /// <summary>
        /// Reads a data file whose first line names the columns, so the fixed columns can appear in
        /// any order and missing ones keep their defaults. Each later line is passed through
        /// UpdateSymbol and split on commas. Lines with more than one field become tables. Only the
        /// counter is reset here, and the array is grown with Array.Resize, so callers should empty
        /// sTableInfo first, as the Initalize methods do. Nothing happens when the file does not
        /// exist.
        /// </summary>
        public static void ReadMensurationFile2(string FileName)
        {
            iTableCounter = 0;

            FileSystemObject fsystem = new FileSystemObject();
            if (fsystem.FileExists(FileName))
            {
                TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
                // The header row is kept and searched by name for every data row.
                string[] HeaderLine = tstream.ReadLine().Split(',');
                while (!tstream.AtEndOfStream)
                {
                    // Symbols are substituted before splitting, so placeholders can appear in any
                    // column.
                    string[] line = UpdateSymbol(tstream.ReadLine()).Split(',');

                    if (line.Length > 1)
                    {
                        iTableCounter++;
                        Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
                        int index = -1;
                        // Each lookup below runs only when its column exists in the header;
                        // otherwise the field keeps its default.
                        if (GetHeaderIndex(HeaderLine, "SubHeading", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFirstColumn = line[index];
                        }
                        if (GetHeaderIndex(HeaderLine, "FormulaText", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaText = line[index];
                        }
                        if (GetHeaderIndex(HeaderLine, "Pattern", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sPattren = line[index];
                        }
                        int iTotalequation = 0;

                        // GetHeaderIndex and TryParse are joined with &&, so an unparsable count
                        // behaves the same as a missing column.
                        if (GetHeaderIndex(HeaderLine, "FormulaCountEqual", ref index) && int.TryParse(line[index], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual = iTotalequation;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual = new string[iTotalequation];

                        }
                        // Matched exactly apart from case, so this finds only the column named
                        // FormulaCount and not FormulaCountEqual.
                        if (GetHeaderIndex(HeaderLine, "FormulaCount", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula = new FormulaInfo[iTotalequation];
                            }
                        }

                        if (GetHeaderIndex(HeaderLine, "ConditionCheck", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iConditionCount = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition = new SConditionInfo_[iTotalequation];
                            }
                        }

                        if (GetHeaderIndex(HeaderLine, "FindRaio", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iRatioEquation = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sRatioEquation = new string[iTotalequation];
                            }
                        }
                        if (GetHeaderIndex(HeaderLine, "StepCount", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iStepCount = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sStepCounts = new string[iTotalequation];
                            }
                        }
                        // The cell is split on '#', and each part that parses is stored at the
                        // same position. "2#x#5" gives [2, 0, 5].
                        if (GetHeaderIndex(HeaderLine, "FindingPatternValue", ref index))
                        {
                            iTotalequation = 0;
                            string[] PFindValue = line[index].Split('#');
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFindingPatternValue = new int[PFindValue.Length];
                            for (int i = 0; i < PFindValue.Length; i++)
                            {
                                int PosValue = 0;
                                if (int.TryParse(PFindValue[i], out PosValue))
                                {

                                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFindingPatternValue[i] = PosValue;

                                }
                            }
                        }
                        if (GetHeaderIndex(HeaderLine, "PatternID", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iPatternID = iTotalequation;
                            }
                        }
                        if (GetHeaderIndex(HeaderLine, "InputCount", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo = new InputTextInfo[iTotalequation];
                            }
                        }
                        // An empty cell leaves these arrays null, and GenerateNewMatrix then uses
                        // 1 box per row and no column span. A cell "2:1" gives the entries "2" and
                        // "1".
                        if (GetHeaderIndex(HeaderLine, "InputMaxCol", ref index) && line[index] != "")
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].InputMaxCol = line[index].Split(':');
                        }
                        if (GetHeaderIndex(HeaderLine, "InputPattern", ref index) && line[index] != "")
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].InputPattern = line[index].Split(':');
                        }
                        if (GetHeaderIndex(HeaderLine, "FunctionName", ref index))
                        {
                            iTotalequation = 0;
                            if (int.TryParse(line[index], out iTotalequation))
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFunctionNameCount = iTotalequation;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFunctionName = new string[iTotalequation];
                            }
                        }
                        // DrawTable defaults to true when the column is absent. When present, only
                        // "1" keeps it true.
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].DrawTable = true;
                        if (GetHeaderIndex(HeaderLine, "DrawTable", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].DrawTable = line[index] == "1" ? true : false;
                        }
                        if (GetHeaderIndex(HeaderLine, "OnlyOnces", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].OnlyOnces = line[index] == "1" ? true : false;
                        }
                        // For example, "a_b_c" becomes the list [a, b, c].
                        if (GetHeaderIndex(HeaderLine, "GivenVariable", ref index))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].VariableName = line[index].Split('_').ToList();
                        }

                        // The variable cells start at the OtherValue column. Starting ix one
                        // before it makes the first ix++ land on that column.
                        GetHeaderIndex(HeaderLine, "OtherValue", ref index);

                        int ix = index - 1;
                        // The variable cells come in this order: equal formulas, formulas,
                        // function names, input label and id pairs, conditions, ratio equations,
                        // then steps. This differs from the order in the conic file. For example,
                        // with OtherValue at column 15, 1 equal formula, 2 formulas and 1 input,
                        // the cells are 15, then 16 and 17, then 18 and 19.
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual[i] = line[ix];
                        }
                        iTotalequation = 0;
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount; i++)
                        {
                            ix++;
                            string[] ftxt = line[ix].Split(':');
                            if (ftxt.Length == 2)
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].sText = ftxt[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = ftxt[1];
                            }
                            else
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = line[ix];
                            }
                        }

                        if (CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFunctionNameCount > 0)
                        {
                            for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFunctionNameCount; i++)
                            {
                                ix++;
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFunctionName[i] = line[ix];
                            }
                        }
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sText = line[ix];
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sTextID = line[ix];
                        }


                        // Conditions use the same '?', '$', ':' and '#' format as in
                        // ReadConicSection.
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iConditionCount; i++)
                        {
                            ix++;
                            string[] ftxt = line[ix].Split('?');
                            if (ftxt.Length == 2)
                            {
                                string[] if_ = ftxt[0].Split('$');
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sStatement = if_[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sConditionType = if_[1];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].sConditionValue = if_[2];
                                if_ = ftxt[1].Split(':');
                                string[] cFT = if_[0].Split('#');
                                if (cFT.Length == 2)
                                {
                                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementTrue = cFT[0];
                                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].bExitNow = cFT[1].ToUpper() == "EXIT" ? true : false; ;
                                }
                                else
                                {
                                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementTrue = if_[0];
                                    CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sCondition[i].IFStatementFalse = if_[1];
                                }

                            }
                        }

                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iRatioEquation; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sRatioEquation[i] = line[ix];
                        }

                        // Step cells are stored as plain strings, one per count.
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iStepCount; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sStepCounts[i] = line[ix];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads an older positional layout: first column, formula text, pattern, the
        /// equal-formula, formula and step counts, '#'-separated pattern values, pattern id and
        /// input count in columns 0 to 8. This reader does not reset iTableCounter, so its rows are
        /// appended after any that are already loaded.
        /// </summary>
        private static void ReadMensurationFile(string FileName)
        {

            FileSystemObject fsystem = new FileSystemObject();
            if (fsystem.FileExists(FileName))
            {
                TextStream tstream = fsystem.OpenTextFile(FileName, IOMode.ForReading, false, Tristate.TristateFalse);
                tstream.ReadLine();
                while (!tstream.AtEndOfStream)
                {
                    string[] line = tstream.ReadLine().Split(',');

                    if (line.Length > 1)
                    {
                        iTableCounter++;
                        Array.Resize(ref CommonClass.sTableInfo, CommonClass.iTableCounter);
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sFirstColumn = line[0];
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaText = line[1];
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sPattren = line[2];
                        int iTotalequation = 0;

                        if (int.TryParse(line[3], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual = iTotalequation;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual = new string[iTotalequation];

                        }
                        iTotalequation = 0;
                        if (int.TryParse(line[4], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount = iTotalequation;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula = new FormulaInfo[iTotalequation];
                        }
                        iTotalequation = 0;
                        if (int.TryParse(line[5], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iStepCount = iTotalequation;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sStepCounts = new string[iTotalequation];
                        }
                        iTotalequation = 0;
                        string[] PFindValue = line[6].Split('#');
                        CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFindingPatternValue = new int[PFindValue.Length];
                        for (int i = 0; i < PFindValue.Length; i++)
                        {
                            int PosValue = 0;
                            if (int.TryParse(PFindValue[i], out PosValue))
                            {

                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFindingPatternValue[i] = PosValue;

                            }
                        }
                        iTotalequation = 0;
                        if (int.TryParse(line[7], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iPatternID = iTotalequation;
                        }
                        iTotalequation = 0;
                        if (int.TryParse(line[8], out iTotalequation))
                        {
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount = iTotalequation;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo = new InputTextInfo[iTotalequation];
                        }

                        // The variable cells begin at column 9 in this order: equal formulas,
                        // formulas, input pairs, then steps.
                        int ix = 8;
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCountEqual; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormulaWithEqual[i] = line[ix];
                        }

                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iFormulaCount; i++)
                        {
                            ix++;
                            string[] ftxt = line[ix].Split(':');
                            if (ftxt.Length == 2)
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].sText = ftxt[0];
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = ftxt[1];
                            }
                            else
                            {
                                CommonClass.sTableInfo[CommonClass.iTableCounter - 1].SFormula[i].Formula = line[ix];
                            }
                        }
                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iInputTextInfoCount; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sText = line[ix];
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sInputTextInfo[i].sTextID = line[ix];
                        }

                        for (int i = 0; i < CommonClass.sTableInfo[CommonClass.iTableCounter - 1].iStepCount; i++)
                        {
                            ix++;
                            CommonClass.sTableInfo[CommonClass.iTableCounter - 1].sStepCounts[i] = line[ix];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Holds the HTML most recently built by GenerateNewMatrix or GenerateCMatrix. The
        /// Initalize methods return it.
        /// </summary>
        private static string Matrixstring = "";
        private static string InputTable()
        {

            return Matrixstring;
        }
        /// <summary>
        /// Builds one outer table with a header cell spanning 3 columns. A row with no inputs
        /// becomes a subheading row. A row with inputs and DrawTable set becomes a caption, a
        /// nested table of labelled input boxes, a submit cell and an empty answer cell. A row with
        /// inputs and DrawTable false adds nothing.
        /// </summary>
        private static string GenerateNewMatrix(string SMouseOver, string Header)
        {
            Matrixstring = "";
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += "<tr>";
            Matrixstring = Matrixstring + "<th colspan=" + 3.ToString() + " class = \"TopHeader\"> " + Header + " </th>";
            Matrixstring += "</tr>";

            int iSubHeading = 0;
            for (int i = 0; i < CommonClass.iTableCounter; i++)
            {
                // Rows with no inputs serve as section headings showing only their first column.
                if (CommonClass.sTableInfo[i].iInputTextInfoCount == 0)
                {
                    Matrixstring += "<tr>";
                    Matrixstring = Matrixstring + "<th colspan=" + 3.ToString() + " class = \"HeaderTxt\"> " + CommonClass.sTableInfo[i].sFirstColumn + " </th>";
                    Matrixstring += "</tr>";
                }
                else if (CommonClass.sTableInfo[i].DrawTable)
                {

                    // In the caption, semicolons become commas, since a comma in the CSV would
                    // have split the cell. SFormulaText can be null when no FormulaText column
                    // exists, so it is checked first.
                    Matrixstring += "<tr>";



                    // The index i is appended to every generated id, so ids stay distinct across
                    // tables on one page.
                    string txtName = "\"txtFirstColumn_" + i.ToString() + "\"";
                    string css = "";
                    css = "\"HeaderTxt\"";
                    iSubHeading++;
                    string Sfirst = CommonClass.sTableInfo[i].sFirstColumn.Replace(';', ',');
                    string SsceND = "";
                    if (CommonClass.sTableInfo[i].SFormulaText != null)
                    {
                        SsceND = CommonClass.sTableInfo[i].SFormulaText.Replace(';', ',');
                    }
                    Matrixstring = Matrixstring + "<td colspan =2  type = \"text\" id = " + txtName + " class = " + css + ">" + Sfirst + SsceND + "</td></tr>";


                    Matrixstring += "<tr><td>";

                    Matrixstring += "<table>";
                    string sxMaxin = "";
                    int icounter = 0;
                    int j = 0;
                    // icounter counts the input boxes emitted so far and j counts the visual rows.
                    // Each row shows the label of its first input, followed by InputPattern[j]
                    // boxes, each taking the id of the next input. With 4 inputs and InputPattern
                    // "2:2", row 0 shows the label of input 0 with the boxes for inputs 0 and 1,
                    // and row 1 shows the label of input 2 with inputs 2 and 3. The InputPattern
                    // entries must add up to the input count.
                    while (icounter < CommonClass.sTableInfo[i].iInputTextInfoCount)
                    {
                        Matrixstring += "<tr>";
                        txtName = CommonClass.sTableInfo[i].sInputTextInfo[icounter].sText.Replace(';', ',');

                        css = "\"InputID\"";
                        Matrixstring = Matrixstring + "<td type = \"text\" id = Empty class = " + css + ">" + txtName + "</td>";
                        int iMaxV = 1;
                        int iMaxCol = 1;
                        if (CommonClass.sTableInfo[i].InputPattern != null)
                        {
                            // int.Parse is used, so every InputPattern and InputMaxCol entry must
                            // be a number, with one entry for each visual row.
                            iMaxV = int.Parse(CommonClass.sTableInfo[i].InputPattern[j]);

                        }
                        if (CommonClass.sTableInfo[i].InputMaxCol != null)
                        {
                            iMaxCol = int.Parse(CommonClass.sTableInfo[i].InputMaxCol[j]);
                        }
                        for (int m = 0; m < iMaxV; m++)
                        {
                            string sColspan = iMaxCol > 1 ? "colspan = " + iMaxCol.ToString() : "";
                            txtName = CommonClass.sTableInfo[i].sInputTextInfo[icounter].sTextID;
                            Matrixstring = Matrixstring + "<td " + sColspan + ">";
                            css = "\"InputText\"";
                            Matrixstring = Matrixstring + "<input type = \"text\" id = " + txtName + " class = " + css + "/>";

                            Matrixstring += "</td>";

                            // The input ids are joined with '_', and the table index follows the
                            // last one. For ids a and b in table 3, the result is "a_b_3", which
                            // becomes the id of the submit cell.
                            if (icounter == CommonClass.sTableInfo[i].iInputTextInfoCount - 1)
                            {
                                sxMaxin = sxMaxin + txtName + "_" + i.ToString();
                            }
                            else
                            {
                                sxMaxin = sxMaxin + txtName + "_";
                            }
                            icounter++;
                        }
                        Matrixstring += "</tr>";
                        j++;
                    }

                    Matrixstring += "</table >";

                    Matrixstring += "<tr>";
                    txtName = "Submit";
                    css = "\"SubmitBtnAB\"";
                    // SMouseOver is inserted as the onclick value as given, so the caller supplies
                    // the handler text.
                    Matrixstring = Matrixstring + "<td colspan = 2  type = \"text\" id = " + sxMaxin + " class = " + css + "  onclick =" + SMouseOver + ">" + txtName + "</td>";
                    Matrixstring += "</tr>";
                    // The answer cell gets the id txtAnswer_ followed by the table index. The
                    // index that closes the submit cell's id is the same one.
                    txtName = "\"txtAnswer_" + i.ToString() + "\"";


                    css = "\"Solution\"";
                    Matrixstring = Matrixstring + "<tr><td colspan = 2   id = " + txtName + " class = " + css + "></td>";
                    Matrixstring += "</tr>";
                }
            }
            Matrixstring += "</table>";
            return Matrixstring;
        }
        /// <summary>
        /// Works like GenerateNewMatrix but puts one label and one box on each row, and places the
        /// caption, inputs and answer side by side in one row. Heading rows use the TopHeader
        /// class, and DrawTable is not checked.
        /// </summary>
        private static string GenerateCMatrix(string SMouseOver, string Header)
        {
            Matrixstring = "";
            Matrixstring = "<table class=\"SolutionTable\">";
            Matrixstring += "<tr>";
            Matrixstring = Matrixstring + "<th colspan=" + 3.ToString() + " class = \"TopHeader\"> " + Header + " </th>";
            Matrixstring += "</tr>";

            for (int i = 0; i < CommonClass.iTableCounter; i++)
            {
                if (CommonClass.sTableInfo[i].iInputTextInfoCount == 0)
                {
                    Matrixstring += "<tr>";
                    Matrixstring = Matrixstring + "<th colspan=" + 3.ToString() + " class = \"TopHeader\"> " + CommonClass.sTableInfo[i].sFirstColumn + " </th>";
                    Matrixstring += "</tr>";
                }
                else
                {

                    Matrixstring += "<tr>";

                    string txtName = "\"txtFirstColumn_" + i.ToString() + "\"";
                    // With one argument, this call resolves to the single-parameter overload,
                    // because the other overloads would need default values. The formula text is
                    // therefore shown in the fixed color.
                    string TempVar = UpdateFontColor(CommonClass.sTableInfo[i].SFormulaText);
                    Matrixstring = Matrixstring + "<td type = \"text\" id = " + txtName + " class = \"LeftStringCss\">" + CommonClass.sTableInfo[i].sFirstColumn + " :: " + TempVar + "</td>";

                    Matrixstring += "<td>";

                    Matrixstring += "<table>";
                    string sxMaxin = "";
                    // The submit cell's id is built the same way as in GenerateNewMatrix: input
                    // ids joined with '_', followed by the table index.
                    for (int j = 0; j < CommonClass.sTableInfo[i].iInputTextInfoCount; j++)
                    {
                        Matrixstring += "<tr>";
                        txtName = CommonClass.sTableInfo[i].sInputTextInfo[j].sText;

                        Matrixstring = Matrixstring + "<td type = \"text\" id = Empty class = \"MatrixOrder\">" + txtName + "</td>";
                        Matrixstring += "<td>";
                        txtName = CommonClass.sTableInfo[i].sInputTextInfo[j].sTextID;
                        Matrixstring = Matrixstring + "<input type = \"text\" id = " + txtName + " class = \"MensurationInput\"/>";
                        Matrixstring += "</td>";
                        Matrixstring += "</tr>";
                        if (j == CommonClass.sTableInfo[i].iInputTextInfoCount - 1)
                        {
                            sxMaxin = sxMaxin + txtName + "_" + i.ToString();
                        }
                        else
                        {
                            sxMaxin = sxMaxin + txtName + "_";
                        }
                    }

                    Matrixstring += "<tr>";
                    txtName = "Submit";
                    Matrixstring = Matrixstring + "<td colspan=" + 2.ToString() + "  type = \"text\" id = " + sxMaxin + " class = \"CalculateAnswerA\"  onclick =" + SMouseOver + ">" + txtName + "</td>";
                    Matrixstring += "</tr>";

                    Matrixstring += "</table >";

                    Matrixstring += "</td>";
                    txtName = "\"txtAnswer_" + i.ToString() + "\"";
                    Matrixstring = Matrixstring + "<td type = \"text\" id = " + txtName + " class = \"txtSolution\"></td>";
                    Matrixstring += "</tr>";
                }
            }
            Matrixstring += "</table>";
            return Matrixstring;
        }
        public static void WriteFile()
        {

        }

        /// <summary>
        /// Replaces in place every entry that does not parse as a double with "0". ["3","x","2.5"]
        /// becomes ["3","0","2.5"].
        /// </summary>
        public static void UpdateMatrixNumber(string[] Matrix)
        {
            for (int i = 0; i < Matrix.Length; i++)
            {
                double dTest = 0;
                if (double.TryParse(Matrix[i], out dTest) == false)
                {
                    Matrix[i] = "0";
                }

            }

        }
        /// <summary>
        /// Wraps Statement in bold and a font tag with a fixed color.
        /// </summary>
        public static string UpdateFontColor(string Statement)
        {
            return "<b><font color=#d99521>" + Statement + "</font></b>";

        }
        /// <summary>
        /// Same wrapping with a caller-chosen color string, which is inserted into the color
        /// attribute as given.
        /// </summary>
        public static string UpdateFontColor(string Statement, string ColorHexa = "#d99521")
        {
            return "<b><font color=" + ColorHexa + ">" + Statement + "</font></b>";
        }
        /// <summary>
        /// Looks up the color in cAddString.sColorType at the integer value of the enum.
        /// </summary>
        public static string UpdateFontColor(string Statement, EColorName ColorHexa = EColorName.EAqua_)
        {
            return "<b><font color=" + cAddString.sColorType[(int)ColorHexa] + ">" + Statement + "</font></b>";
        }
        /// <summary>
        /// Same wrapping as the string-color overload, with an underline added inside the bold tag.
        /// </summary>
        public static string UpdateFontColorUnderLine(string Statement, string ColorHexa = "#d99521")
        {
            return "<b><u><font color=" + ColorHexa + ">" + Statement + "</font></u></b>";
        }


        /// <summary>
        /// Writes a number as an HTML fraction and removes the factor returned by
        /// FenvaLix.cHCF.FindHCF from both parts. The sign is taken off first and added back at the
        /// end. A whole number, 0 included, is returned as its plain string.
        /// </summary>
        public static string ConvertDecimalToFraction(double Number)
        {
            string ReturnValue = "";
            int iSign = Math.Sign(Number);
            Number = Math.Abs(Number);
            // Comparing the text lengths of the number and its floor detects a fractional part.
            // For 2.5, "2.5" has 3 characters and "2" has 1, so there is 1 decimal place and the
            // denominator is 10.
            int sizeOfNumber = Number.ToString().Length;
            int sizeOfFloor = Math.Floor(Number).ToString().Length;
            if (sizeOfNumber != sizeOfFloor)
            {
                int Decimalplaces = sizeOfNumber - sizeOfFloor - 1;
                double iiu = Math.Pow(10, Decimalplaces);
                // Removing the separator at index sizeOfFloor joins the digits: "2.5" becomes 25.
                // For 0.75 the result is 75 over 100.
                double ImlItfx = double.Parse(Number.ToString().Remove(sizeOfFloor, 1));
                FenvaLix.cHCF o_cHCF = new FenvaLix.cHCF();
                // Both parts are divided by the value FindHCF returns. If it returns 5 for 25 and
                // 10, the fraction becomes 5/2.
                double HDF = double.Parse(o_cHCF.FindHCF(ImlItfx.ToString() + "," + iiu.ToString(), true, true));
                ImlItfx = ImlItfx / HDF;
                iiu = iiu / HDF;
                long itao1 = 0;
                long c_Remainder = 0;
                // DivRem splits the fraction into a whole part and a remainder. 5/2 gives 2
                // remainder 1.
                itao1 = Math.DivRem(long.Parse(ImlItfx.ToString()), long.Parse(iiu.ToString()), out c_Remainder);
                ReturnValue = ImlItfx.ToString() + "/" + iiu.ToString() + ",";
                // A whole part above zero gives a mixed number, "2<sup>1</sup>/<sub>2</sub>".
                // Otherwise only the proper fraction is written, so 3/4 gives
                // "<sup>3</sup>/<sub>4</sub>".
                if (itao1 > 0)
                {
                    ReturnValue = itao1.ToString() == "0" ? "" : itao1.ToString() + "<sup>" + c_Remainder.ToString() + "</sup>/<sub>" + iiu.ToString() + "</sub>";
                }
                else
                {
                    ReturnValue = "<sup>" + c_Remainder.ToString() + "</sup>/<sub>" + iiu.ToString() + "</sub>";
                }
            }
            else
            {
                ReturnValue = Number.ToString();
            }

            // Math.Sign gives -1 only for negative input, so -2.5 comes back as
            // "-2<sup>1</sup>/<sub>2</sub>".
            if (iSign == -1)
            {
                ReturnValue = "-" + ReturnValue;
            }
            return ReturnValue;
        }
        /// <summary>
        /// Passes the text of Number1 to cSolvePostFix.SolvePostFix and returns its double result
        /// through Solution.
        /// </summary>
        public static void ConvertStringToNumber<T>(T Number1, out double Solution)
        {
            Solution = 0;
            cSolvePostFix ecalSol = new cSolvePostFix();
            Solution = ecalSol.SolvePostFix(Number1.ToString(), "", 1);
        }
        /// <summary>
        /// Fills output row by row from the flat array. With row 2 and col 3, [a,b,c,d,e,f] becomes
        /// [[a,b,c],[d,e,f]]. output must be at least row by col, and singlMatrix must hold at
        /// least row*col items.
        /// </summary>
        public static void ConvertArrayTo2Dimension<T>(int row, int col, T[] singlMatrix, ref T[,] output)
        {
            int index = 0;
            for (int i = 0; i < row; i++)
            {

                for (int j = 0; j < col; j++)
                {
                    output[i, j] = singlMatrix[index];
                    index++;
                }
            }
        }
    }
}
