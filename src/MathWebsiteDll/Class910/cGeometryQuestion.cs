/*
 * Reads an English word problem about lines meeting a circle and turns it into named segments with
 * known and unknown lengths for CAutoFileGeneration.GetCIValue. cStatmentToken lowercases the
 * text, splits it into sentences and words, drops filler words and sets units aside.
 * cCircleSecantTangent.FindValue walks each sentence and matches words against sEnglishRules to
 * build cLineinfo records, recording "name = value" pairs and bare numbers in VarandValue.
 * SetValues expands the lines into segment variables, moves the given ones into knownVariables and
 * writes all of them in a fixed order into underscore-separated strings. FindValue returns the
 * intersection type, a secant name and the GetCIValue result, joined by "###".
 */
using MathAlgoLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using FenvaLix;

namespace MathWebsiteDll.Class910
{
    /// <summary>
    /// TokenStatement fills three things: Statement with the sentences, StatementTokens with each
    /// sentence's kept words, and UnitType with every unit found across all sentences, in reading
    /// order.
    /// </summary>
    public class cStatmentToken
    {
        public List<string> UnitType = new List<string>();

        /// <summary>
        /// True when First is in SkipWord, unless First plus the next word forms an UnskipWord
        /// entry. In "a and b" the "a" is kept, while in "a circle" it is dropped. Matching is
        /// exact and case-sensitive, which works because TokenStatement lowercases the text first.
        /// </summary>
        bool ContainSkipWord(string First,string second)
        {
            bool result = false;
            foreach (var item in SkipWord)
            {
                if (item == First)
                {
                    result = true;
                    break;
                }
            }
            foreach (var item in UnskipWord)
            {
                if (item == First+" "+second)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Units are tried in array order, and the first one found anywhere in str decides the
        /// result. A word equal to the unit is esplit. A word that is a number once every copy of
        /// the unit is removed is ecombine, with SplitValue holding the number and then the unit.
        /// Anything else is enone. "cm" is tried before "m", so "12cm" gives "12" and "cm" instead
        /// of failing on "12c". "mean" contains "m", but "ean" is not a number, so it stays a word.
        /// </summary>
        eUnitType ContainUnit(String str,out List<String>SplitValue)
        {
            SplitValue = null;
            foreach (string item in Unit)
            {
                if (str.Contains(item))
                {
                    if (str.Length == item.Length)
                        return eUnitType.esplit;
                    else {
                        SplitValue = new List<String>();
                        float result = 0;
                        if (float.TryParse(str.Replace(item,""),out result))
                        {
                            SplitValue.Add(str.Replace(item, ""));
                            SplitValue.Add(item);
                            return eUnitType.ecombine;
                        }
                        else
                        return eUnitType.enone;
                    }
                }
            }
            return eUnitType.enone;
        }
        public List<String> Statement = new List<string>();
        public void TokenStatement(String statement)
        {
            // Commas are stripped and text is lowercased before splitting into sentences on '.'.
            // A '.' between digits, as in "2.5", does not end a sentence.
            statement = statement.Replace(",","");
            Statement = System.Text.RegularExpressions.Regex.Split(statement.ToLower(), @"(?<!\d)\.|\.(?!\d)").ToList();
            // Pos numbers the sentences from 0 in Statement's order, so FindValue can read
            // StatementTokens[i] for Statement[i].
            int Pos = 0;
            foreach (var item in Statement)
            {
                List<string> words = new List<string>();
                int i = 0;
                // Each word is judged together with the one after it; the last word gets "" as its
                // next. The empty string left by a leading space, as in a sentence that followed
                // ". ", contains no unit and is kept as a token.
                foreach (var current in item.Split(' '))
                {
                    var next = i + 1 < item.Split(' ').Length ? item.Split(' ')[i + 1] : "";
                    // A skipped word adds nothing. An ordinary word is kept. A number fused with a
                    // unit keeps only the number and records the unit. A unit standing alone is
                    // only recorded.
                    if (ContainSkipWord(current, next) == false)
                        switch (ContainUnit(current, out List<string> SplitValueUnit))
                        {
                            case eUnitType.enone:
                                words.Add(current);
                                break;
                            case eUnitType.ecombine:
                                words.Add(SplitValueUnit[0]);
                                UnitType.Add(SplitValueUnit[1]);
                                break;
                            case eUnitType.esplit:
                                UnitType.Add(current);
                                break;
                            default:
                                break;
                        }
                    
                    i++;
                }
                StatementTokens.Add(Pos++, words);
            }
        }
        public Dictionary<int,List<string>> StatementTokens = new Dictionary<int, List<string>>();
        public string[] Unit = { "cm","m"};
        public string[] SkipWord = { "a", "if", "the",",","its","are"};
        public string[] UnskipWord = { "a and"};
    }
    /// <summary>
    /// One line or point read from the problem. value comes from a bare number after its name. The
    /// three point letters are filled by UpdateLineInfo or, for secants, taken from the name by
    /// AddUnknownVariable.
    /// </summary>
    public class cLineinfo
    {
        public eLineType linetype ;
        public float value ;
        public string name;
        public string PointA;
        public string PointB;
        public string PointC;
        public cLineinfo()
        {

        }
        public cLineinfo(eLineType linetype,string name)
        {
            this.linetype = linetype;
            this.name = name;
        }
        public cLineinfo(eLineType linetype, float value)
        {
            this.linetype = linetype;
            this.value = value;
        }
        public cLineinfo(eLineType linetype, float value, string name)
        {
            this.linetype = linetype;
            this.value = value;
            this.name = name;
        }
    }
    /// <summary>
    /// A length the text gives by name, such as "ab = 5". RemoveKnownVar matches Variable against
    /// segment names.
    /// </summary>
    public class cVariableAndValue
    {
        public string Variable;
        public float Value;
        public bool Filled;
        public cVariableAndValue(string Variable, float Value)
        {
            this.Variable = Variable;
            this.Value = Value;
        }
    }
    /// <summary>
    /// One segment length. LineID is its line's index in cLineinfos. SegmentPos (1 or 2) keeps a
    /// secant's two lengths measured from PointA in order. Value is set only when RemoveKnownVar
    /// finds the segment given.
    /// </summary>
    public class cVariableType
    {
        public int LineID;
        public int SegmentPos;
        public eLineType linetype;
        public string name;
        public float Value;
        public cVariableType(int LineID,int SegmentPos,eLineType linetype,string name)
        {
            this.LineID = LineID;
            this.linetype = linetype;
            this.name = name;
            this.SegmentPos = SegmentPos;
        }
    }
    public class cCircleSecantTangent
    {
        /// <summary>
        /// Set only by the "lasttwochord" and "Outside" rules and otherwise left at the enum's
        /// default. Its integer value leads FindValue's result.
        /// </summary>
        elineIntersect lineIntersectType;

        Dictionary<eLineType, List<cVariableAndValue>> FillValValues = new Dictionary<eLineType, List<cVariableAndValue>>();
        Dictionary<eLineType, List<String>> UnknownVar = new Dictionary<eLineType, List<string>>();
        /// <summary>
        /// Puts Point in the first empty slot of A, B and C; when all three are set, nothing
        /// changes.
        /// </summary>
        void UpdateLineInfo(cLineinfo lineinfo, string Point)
        {
            if (string.IsNullOrEmpty(lineinfo.PointA))
                lineinfo.PointA = Point;
            else if (string.IsNullOrEmpty(lineinfo.PointB))
                lineinfo.PointB = Point;
            else if (string.IsNullOrEmpty(lineinfo.PointC))
                lineinfo.PointC = Point;
        }
        void UpdateLineInfo(cLineinfo lineinfo, string PointB,string PointC)
        {
            lineinfo.PointB = PointB;
            lineinfo.PointC = PointC;
        }
        void UpdateLineInfo(cLineinfo linetype, eLineType eLineType = eLineType.enone, string Point = "")
        {
            linetype.PointA = Point;
            linetype.linetype = eLineType;
        }
        /// <summary>
        /// For each given value, moves the first unknown variable with the same name into
        /// knownVariables and copies the value into it. Removal waits until the inner foreach has
        /// ended, because a List cannot change while it is being enumerated. A name given twice
        /// moves a second same-named unknown only if one exists.
        /// </summary>
        void RemoveKnownVar()
        {
            foreach (var item in VarandValue)
            {
                int index = 0;
                bool Removed = false;
                foreach (var item2 in UnknownVariables)
                {
                    if (item.Variable == item2.name)
                    {
                        item2.Value = item.Value;
                        knownVariables.Add(item2);
                        Removed = true;
                        break;
                    }
                    index++;
                }
                if (Removed)
                    UnknownVariables.RemoveAt(index);
            }
        }
        /// <summary>
        /// LineID counts every line, including types that add no variable, so it always equals the
        /// line's index in cLineinfos. RemoveKnownVar runs last, once every variable exists.
        /// </summary>
        void AddUnknownVariable()
        {
            int LineID = 0;
            foreach (var item in cLineinfos)
            {
                switch (item.linetype)
                {
                    case eLineType.eTangent:
                        UnknownVariables.Add(new cVariableType(LineID, 1, item.linetype, item.name));
                        break;
                    case eLineType.elinetocenter:
                        UnknownVariables.Add(new cVariableType(LineID, 1, item.linetype, item.name));
                        break;
                    case eLineType.eChord:
                        UnknownVariables.Add(new cVariableType(LineID, 1, item.linetype, item.name));
                        break;
                    // A secant yields AB at position 1, AC at position 2 and BC as ePartOfSecant.
                    // Missing points are taken from the name's first three letters, so "pab" gives
                    // "pa", "pb" and "ab". A shorter name with a point missing throws on the
                    // index.
                    case eLineType.eSecant:
                        if (!string.IsNullOrEmpty(item.name))
                        {
                            if (string.IsNullOrEmpty(item.PointA))
                                item.PointA = item.name[0].ToString();
                            if (string.IsNullOrEmpty(item.PointB))
                                item.PointB = item.name[1].ToString();
                            if (string.IsNullOrEmpty(item.PointC))
                                item.PointC = item.name[2].ToString();
                            UnknownVariables.Add(new cVariableType(LineID, 1, item.linetype, item.PointA + item.PointB));
                            UnknownVariables.Add(new cVariableType(LineID, 2, item.linetype, item.PointA + item.PointC));
                            UnknownVariables.Add(new cVariableType(LineID, 1, eLineType.ePartOfSecant, item.PointB + item.PointC));
                        }
                        break;
                    default:
                        break;
                }
                LineID++;
            }

            RemoveKnownVar();
        }
        public string sTangentName = "";
        public string sSecantName = "";
        /// <summary>
        /// Writes one slot per segment into Values and VarName, by type in the order tangent,
        /// secant, line to centre and part of secant, with lines in list order within each type. A
        /// known slot holds its value and an unknown slot is left empty. A type with no segments
        /// still adds one empty slot. For example, tangent "pt" = 6 and secant "pab" with "pa" = 4
        /// give Values "6_4___" and VarName "pt_pa_pb__ab_p".
        /// </summary>
        void SetValues()
        {
            AddUnknownVariable();
            CAutoFileGeneration AutoFile = new CAutoFileGeneration();
            eLineType[] _linetypes = {eLineType.eTangent,eLineType.eSecant,eLineType.elinetocenter,eLineType.ePartOfSecant };
            int[] MaxSegmentCounts = { 1, 2, 1, 1 };
            string Values = "";
            string VarName = "";
            int VarLineCount = 0; 
            string VarName2 = "";
            foreach (var current in _linetypes)
            {
                int LineID = 0;
                bool VarFound = false;
                foreach (var item in cLineinfos)
                {
                    // Only the VarName2 assignment depends on this test; the segment loop below
                    // runs for every line. VarName2 ends up as point A of the last secant.
                    if (current == eLineType.eSecant && item.linetype == eLineType.eSecant)
                        VarName2 = item.PointA;
                        for (int i = 1; i <= MaxSegmentCounts[VarLineCount]; i++)
                    {
                        foreach (var item2 in knownVariables)
                        {
                            if (item2.LineID == LineID && item2.linetype == current && item2.SegmentPos == i)
                            {
                                Values += item2.Value.ToString() +"_";
                                VarName += item2.name + "_";

                                VarFound = true;
                              
                            }
                        }
                        foreach (var item2 in UnknownVariables)
                        {
                            
                            if (item2.LineID == LineID && item2.linetype == current && item2.SegmentPos == i)
                            {
                                Values +="_";
                                VarName += item2.name + "_";
                                VarFound = true;
                            }
                        }
                    }
                    LineID++;
                }
                if (!VarFound)
                {
                    Values += "_";
                    VarName += "_";
                }
                VarLineCount++;
            }
            VarName += VarName2;
            // Only Values loses its trailing separator. VarName keeps its own and gets VarName2
            // after it, so Variables always has one more entry than Values has slots.
            Values=Values.Remove(Values.Length - 1, 1);

            List<String> Variables = VarName.Split('_').ToList();
           FinalMatrix= AutoFile.GetCIValue(Values, (int)lineIntersectType, -1, Variables, false);
        }
        /// <summary>
        /// Returns the letters the two names share, in the order of the longer name (the second
        /// name when the lengths are equal), keeping repeats as they occur there. FindCommon("pt",
        /// "pab") gives "p", and an empty argument gives "".
        /// </summary>
        private string FindCommon(string First, string Second)
        {
            if (First.Length> Second.Length)
                return FindCommonA(First, Second);
            else
                return FindCommonA(Second, First);
        }
        private string FindCommonA(string First, string Second)
        {
            string Result = "";
            foreach (var item in First)
            {
                bool found = false;
                foreach (var item2 in Second)
                {
                    if (item == item2)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    Result += item.ToString();
            }
            return Result;
        }
        /// <summary>
        /// Every name and value read from the text, in reading order, duplicates included.
        /// </summary>
        List<cVariableAndValue> VarandValue = new List<cVariableAndValue>();
        /// <summary>
        /// Nothing clears these lists, so an instance holds one problem; a second FindValue call
        /// adds to what the first one left.
        /// </summary>
        List<cLineinfo> cLineinfos = new List<cLineinfo>();
        /// <summary>
        /// Segment variables split by whether the text gave their value. RemoveKnownVar moves
        /// entries from UnknownVariables to knownVariables.
        /// </summary>
        List<cVariableType> UnknownVariables = new List<cVariableType>();
        List<cVariableType> knownVariables = new List<cVariableType>();
        string FinalMatrix = "";
        /// <summary>
        /// For a rule whose LineorPontType has a ':' followed by an offset n, the token n places
        /// ahead picks tangent or secant, and the token at offset Values[0] names the line. Any
        /// other case returns a cLineinfo with every field at its default, and FindValue still adds
        /// it.
        /// </summary>
        cLineinfo AddFindValue(cEnglishRules t, int ID, List<string> tokenvalue)
        {
            cLineinfo result = new cLineinfo();
            string[] Values = t.LineorPontType.Split(':');
            if (Values.Length > 1) {
                int ItemSkip = int.Parse(Values[1]);

                switch (tokenvalue[ID + ItemSkip])
                {
                    case "tangent":
                        result.linetype = eLineType.eTangent;
                        result.name = tokenvalue[ID + t.Values[0]];
                        break;
                    case "secant":
                        result.linetype = eLineType.eSecant;
                        result.name = tokenvalue[ID + t.Values[0]];
                        break;
                    default:
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// A rule's Values are offsets from the current token index ID to the tokens that hold
        /// names. SectionLineInfos starts empty for each sentence, so rules such as "last" act only
        /// on lines found earlier in the same sentence.
        /// </summary>
        public string FindValue(String Statement)
        {
            cStatmentToken tokens = new cStatmentToken();
            tokens.TokenStatement(Statement);
            
            for (int i = 0; i < tokens.Statement.Count; i++)
            {
                List<cLineinfo> SectionLineInfos = new List<cLineinfo>();
                int ID = 0;
                List<String> tokenvalue = tokens.StatementTokens[i];
                foreach (var item in tokenvalue)
                {
                    float result = 0;
                    
                    if (float.TryParse(item, out result))
                    {
                        // A bare number is assigned to the most recent line in the same sentence.
                        // Numbers before any line are dropped, and so is the value of a spaced
                        // "AB = 5" or "AB= 5", which the "=" token before it has already read.
                        if (SectionLineInfos.Count > 0 && !(ID > 0 && tokenvalue[ID - 1].EndsWith("=")))
                        {
                            VarandValue.Add(new cVariableAndValue(SectionLineInfos[SectionLineInfos.Count - 1].name, result));
                                SectionLineInfos[SectionLineInfos.Count - 1].value = result;
                            }
                        
                    }
                    else if (item == "=")
                    {
                        // A lone "=" takes the token before it as the name and parses the token
                        // after it. A missing or non-numeric next token makes the index or
                        // float.Parse throw.
                        VarandValue.Add(new cVariableAndValue(tokenvalue[ID - 1], float.Parse(tokenvalue[ID + 1])));

                    }
                    else if (item.Contains("="))
                    {
                        // "=5" is rejoined with the previous token into "ab=5". An empty right
                        // side, as in "ab= 5", takes the next token. A right side that is not a
                        // number records nothing.
                        string[] Arrays; 
                        if(item[0]=='=')
                            Arrays = (tokenvalue[ID-1]+ item).Split('=');
                        else
                        Arrays = item.Split('=');

                        if (string.IsNullOrEmpty(Arrays[1]))
                        {
                            VarandValue.Add(new cVariableAndValue(Arrays[0], float.Parse(tokenvalue[ID + 1])));
                        }
                        else
                        {
                            float Results = 0;
                            if (float.TryParse(Arrays[1], out Results))
                            {
                                VarandValue.Add(new cVariableAndValue(Arrays[0], Results));
                            }
                        }
                    }
                    else {
                        // Any other word is matched against the rules at this position; a word
                        // that matches no rule adds nothing.
                        var ID2 = sEnglishRules.GetConditionIndex(tokenvalue, ID);
                        if (ID2 != null)
                        {
                            string Mode = ID2.LineorPontType;

                        switch (Mode)
                        {
                            case "center":
                                SectionLineInfos.Add(new cLineinfo(eLineType.eCenterpoint, tokenvalue[ID + ID2.Values[0]]));
                                break;
                            case "tangent":
                                SectionLineInfos.Add(new cLineinfo(eLineType.eTangent, tokenvalue[ID + ID2.Values[0]]));
                                break;
                            case "none":
                                SectionLineInfos.Add(new cLineinfo(eLineType.enone, tokenvalue[ID + ID2.Values[0]]));
                                break;
                            case "chord":
                                if (ID2.Values.Count == 2) { 
                                    SectionLineInfos.Add(new cLineinfo(eLineType.eChord, tokenvalue[ID + ID2.Values[0]]));
                                    SectionLineInfos.Add(new cLineinfo(eLineType.eChord, tokenvalue[ID + ID2.Values[1]]));
                                }
                                else
                                    SectionLineInfos.Add(new cLineinfo(eLineType.eChord, tokenvalue[ID + ID2.Values[0]]));
                                break;
                            case "Secant":
                                // A secant mention right after a secant adds points to that secant
                                // instead of a new line. Two offsets overwrite B and C; one fills
                                // the next empty point.
                                if (SectionLineInfos.Count > 0
                                    && SectionLineInfos[SectionLineInfos.Count - 1].linetype == eLineType.eSecant)
                                {
                                    if (ID2.Values.Count == 2)
                                        UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1], tokenvalue[ID + ID2.Values[0]], tokenvalue[ID + ID2.Values[1]]);
                                    else
                                        UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1], tokenvalue[ID + ID2.Values[0]]);
                                }
                                else
                                SectionLineInfos.Add(new cLineinfo(eLineType.eSecant, tokenvalue[ID + ID2.Values[0]]));
                                break;
                            case "last":
                                // Needs a line earlier in the same sentence; with none, the index
                                // -1 throws.
                                if (ID2.Values.Count == 2)
                                    UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1], tokenvalue[ID + ID2.Values[0]], tokenvalue[ID + ID2.Values[1]]);
                                else
                                    UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1], tokenvalue[ID + ID2.Values[0]]);
                                break;
                            case "lasttwochord":
                                // Turns the last two lines into secants through one shared point.
                                // For example, chords "ab" and "cd" with point "p" become "pab"
                                // and "pcd", each with point A "p". This needs two lines earlier
                                // in the same sentence.
                                int id = 0;
                                while (id < 2)
                                {
                                    UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1 - id], tokenvalue[ID + ID2.Values[0]]);

                                    SectionLineInfos[SectionLineInfos.Count - 1 - id].name = tokenvalue[ID + ID2.Values[0]] + SectionLineInfos[SectionLineInfos.Count - 1 - id].name;
                                    SectionLineInfos[SectionLineInfos.Count - 1 - id].linetype = eLineType.eSecant;
                                    id++;
                                }
                                
                                if (ID2.Conditions[4] == "outside")
                                {
                                    lineIntersectType = elineIntersect.elineIntersectsOut;
                                }
                                else
                                {
                                    lineIntersectType = elineIntersect.elineIntersectsin;
                                }
                                break;
                            case "linetocenter":
                                SectionLineInfos[SectionLineInfos.Count - 1].linetype = eLineType.elinetocenter;
                                break;
                            case "Outside":
                                // A one-letter name gets "o" appended, so a line "a" becomes "ao".
                                UpdateLineInfo(SectionLineInfos[SectionLineInfos.Count - 1], eLineType.epointOutsideCircle, tokenvalue[ID + ID2.Values[0]]);
                                lineIntersectType = elineIntersect.eLineFromOutside;
                                if (SectionLineInfos[SectionLineInfos.Count - 1].name.Length == 1)
                                    SectionLineInfos[SectionLineInfos.Count - 1].name += "o";
                                break;
                            default: SectionLineInfos.Add(AddFindValue(ID2, ID, tokenvalue));
                                break;
                        }
                        }
                    }
                    ID++;
                }
                cLineinfos.AddRange(SectionLineInfos);
            }

            // SecantLineName joins every secant name, while LineName keeps only the last
            // tangent's. When both exist and share letters, the shared part becomes point A of
            // every secant and tangent; tangent "pt" and secant "pab" both get "p".
            bool found = false;
            string LineName = "";
            string SecantLineName = "";
            foreach (var item in cLineinfos)
            {
                switch (item.linetype)
                {
                    case eLineType.eSecant:
                        SecantLineName += item.name;
                        found = true;
                        break;
                    case eLineType.eTangent:
                        LineName = item.name;
                        found = true;
                        break;
                    default:
                        break;
                }
            }
            if (found)
            {
                LineName = FindCommon(LineName, SecantLineName);
                if (!string.IsNullOrEmpty(LineName))
                    foreach (var item in cLineinfos)
                    {
                       switch (item.linetype)
                        {
                            case eLineType.eSecant:
                                item.PointA = LineName;
                                break;
                            case eLineType.eTangent:
                                item.PointA = LineName;
                                break;
                            default:
                                break;
                        }
                    }
                    
            }

            // Must follow the point assignment above, because AddUnknownVariable builds the secant
            // segment names from those points.
            SetValues();
            // The two intersect cases put the joined secant names in the middle field; every other
            // case puts "PTAB" there.
            switch (lineIntersectType)
            {
                case elineIntersect.elineIntersectsOut:
                    return ((int)lineIntersectType) + "###" + SecantLineName + "###" + FinalMatrix;
                case elineIntersect.elineIntersectsin:
                    return ((int)lineIntersectType) + "###" + SecantLineName + "###" + FinalMatrix;
                default:
                    return ((int)lineIntersectType) + "###"+"PTAB###" +FinalMatrix;
            }
            
        }
    }
}
