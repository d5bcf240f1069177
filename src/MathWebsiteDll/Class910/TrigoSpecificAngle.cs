/*
 * Holds a table of exact trigonometric values at 0, 30, 45, 60 and 90 degrees, loaded from a
 * comma-separated file and looked up by function name and angle. ReadTrigonometryFile must run
 * first: it reads the header row, finds each column by name through GetHeaderIndex, and appends
 * one entry per data row to the shared static list. FindTrigoValue then returns the numerator and
 * denominator of a match as cNumDenoSpecial values, each with a power of 1 or 2.
 */
using System.Collections.Generic;
using static MathAlgoLibrary.CommonClass;

namespace MathWebsiteDll.Class910
{
    public static class TrigoSpecificAngle
    {
        /// <summary>
        /// Values are kept as the file's text; Num and Deno are parsed only at lookup.
        /// </summary>
        class cAngle_
        {
            public string Angle;
            public string Deno;
            public string Num;
            public string DenoPow;
            public string NumPow;
            public cAngle_ (string AName, string Deno_, string Num_, string DenoPow_, string NumPow_ )
            {
                this.Angle = AName;
                this.Deno = Deno_;
                this.Num = Num_;
                this.DenoPow = DenoPow_;
                this.NumPow = NumPow_;
            }
        }
        class cTrigonoMeteryAngle
        {
            public string TrigoName;
            public List<cAngle_> AngleInfo = new List<cAngle_>();
        }
        /// <summary>
        /// Shared by all callers; each file read appends, so when a name is loaded twice the first
        /// entry is the one found.
        /// </summary>
        private static List<cTrigonoMeteryAngle> TrigonometryAngles = new List<cTrigonoMeteryAngle>();
        /// <summary>
        /// Only the first entry with the given name is searched; if none of its angles match, the
        /// result is false even when a later entry would match. Angle is compared as text, so "30"
        /// matches but "30.0" does not. On false both outputs stay new, empty objects.
        /// </summary>
        public static bool FindTrigoValue (string TrigoType, string Angle, out cSolvePostFixTrigo2.cNumDenoSpecial NumSpecial, out cSolvePostFixTrigo2.cNumDenoSpecial DenoSpecial)
        {
            NumSpecial = new cSolvePostFixTrigo2.cNumDenoSpecial();
            DenoSpecial = new cSolvePostFixTrigo2.cNumDenoSpecial();
            bool isFound = false;
            foreach (var Trigo in TrigonometryAngles )
            {
                if ( Trigo.TrigoName == TrigoType )
                {
                    foreach (var TrigoAngle in Trigo.AngleInfo )
                    {
                        if ( TrigoAngle.Angle == Angle )
                        {
                            // A power of "1" maps to 1 and any other text to 2. Num and Deno must
                            // parse as doubles, so an empty cell from a missing column throws.
                            NumSpecial.AddValue(double.Parse(TrigoAngle.Num), TrigoAngle.NumPow == "1" ? 1 : 2);
                            DenoSpecial.AddValue(double.Parse(TrigoAngle.Deno), TrigoAngle.DenoPow == "1" ? 1 : 2);
                            isFound = true;
                            break;
                        }
                    }
                    break;
                }
            }
            return isFound;
        }
        /// <summary>
        /// A missing file loads nothing and raises no error. The first line is the header, and each
        /// later line is one function, where a cell of the form value_power gives both parts.
        /// </summary>
        public static void ReadTrigonometryFile(string FileName)
        {
            var FSO = new Scripting.FileSystemObject();
            if (FSO.FileExists(FileName))
            {
                // Opened for reading as ASCII text (TristateFalse), without creating the file.
                var PFile = FSO.OpenTextFile(FileName, Scripting.IOMode.ForReading, false, Scripting.Tristate.TristateFalse);
                string[] strLine;
                
                strLine = PFile.ReadLine().Split(',');
                while (!PFile.AtEndOfStream)
                {
                    var Line = PFile.ReadLine().Split(',');
                    cTrigonoMeteryAngle Trigo = new cTrigonoMeteryAngle();
                    int iPOS = -1;
                    if (GetHeaderIndex(strLine, "Angle", ref iPOS))
                    {
                        Trigo.TrigoName = Line[iPOS];
                    }
                    var Header = new string[] { "0", "30", "45", "60", "90" };
                    foreach ( var h in Header )
                    {
                        var headerStr = "Degree" + h + "Num";
                        var DegreeName = h;
                        var Num = "";
                        var Deno = "";
                        var NumPow = "1";
                        var DenoPow = "1";
                        if ( GetHeaderIndex(strLine,headerStr, ref iPOS))
                        {
                            var Values = Line[iPOS].Split('_');
                            Num = Values[0];
                            if (Values.Length == 2) NumPow = Values[1];
                        }
                        headerStr = "Degree" + h + "Deno";
                        if (GetHeaderIndex(strLine, headerStr, ref iPOS))
                        {
                            var Values = Line[iPOS].Split('_');
                            Deno = Values[0];
                            if (Values.Length == 2) DenoPow = Values[1];
                        }
                        Trigo.AngleInfo.Add( new cAngle_ (DegreeName, Deno, Num, DenoPow, NumPow ));
                    }
                    TrigonometryAngles.Add(Trigo);
                }
            }
        }


    }
}
