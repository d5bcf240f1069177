/*
 * Solves right triangles from two known sides and builds HTML and SVG markup for them; it also
 * generates, renders, saves and reloads a randomized trigonometric-ratio quiz. Solve and
 * DrawTriangle parse side strings into the shared dHypotenuse, dBase and dPerpandicular fields,
 * CalculateValues fills the missing side, and CalculateTrigonometricRatios renders the six ratios
 * as a table. CreateTestYourself builds Pythagorean triples, GenerateTestinfo turns them into
 * objTestRatios, and TestYourself renders that array while rebuilding sSolutionBank with the
 * answers. Instances are stateful: GetFinalSolution needs objTestRatios from CreateTestYourself or
 * LoadSaveFile first, and several methods overwrite the shared TrianglePoints, sSide and sRatios
 * arrays.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Xml.Serialization;

public class cTrigonometry
{
    /// <summary>
    /// One triple from GeneratePythaTriplet; Euclid's formula guarantees Hypo² = Base² + Perp² for
    /// every entry.
    /// </summary>
    public class cTriangleSide
    {
        public int iTestHypo;
        public int iTestBase;
        public int iTestPerp;
    }

    /// <summary>
    /// One ratio sub-question: RatioNumber indexes sRatios, RatioName is its display text such as
    /// Tan(b), and SolutionName and SolutionValue hold the expected answer as side names and as
    /// numbers, each written numerator/denominator.
    /// </summary>
    public class cTestSolution
    {
        public int RatioNumber;
        public string RatioName;
        public string SolutionName;
        public string SolutionValue;
    }

    /// <summary>
    /// One quiz question and the unit that XmlSerializer saves and restores through its public
    /// fields. The three char fields name the right-angle vertex, the angle the question is built
    /// around and the remaining vertex; iFindSide selects the side the student must compute;
    /// RatioIndex records which objTriangleSide entry supplied the sides so GetIndex can avoid
    /// reuse.
    /// </summary>
    public class cTestRatios
    {
        public int iTestHypo;
        public int iTestBase;
        public int iTestPerp;
        public string TriangleName;
        public char cRightAngledAt;
        public char cRatioAngle;
        public char cThirdAngle;
        public int iFindSide;
        /// <summary>
        /// Indexed like sSide: 0 base, 1 hypotenuse, 2 perpendicular.
        /// </summary>
        public string[] SideName;
        public int RatioIndex;
        /// <summary>
        /// Base64 text; GetFinalSolution sets it only on the first question.
        /// </summary>
        public string StudentSolution;

        /// <summary>
        /// Always three sub-questions; GenerateTestinfo fills every slot and TestYourself reads all
        /// three.
        /// </summary>
        public cTestSolution[] objTestSolution = new cTestSolution[3];
    };
    /// <summary>
    /// GenerateTestinfo allocates iMaxQuestionCount entries; iTestRatiosCount counts how many are
    /// filled, and GetIndex only checks those.
    /// </summary>
    cTestRatios[] objTestRatios;
    int iTestRatiosCount;

    cTriangleSide[] objTriangleSide;
    /// <summary>
    /// Shared by Solve, CalculateValues and DrawTriangle: Solve parses them, CalculateValues
    /// replaces the missing one and rounds all three.
    /// </summary>
    double dHypotenuse;
    double dBase;
    double dPerpandicular;
    private string sSolutionBank = "";

    /// <summary>
    /// 1 after Solve accepted the input, 0 otherwise; DrawTriangle tests it after calling Solve.
    /// </summary>
    int IsSolved;
    /// <summary>
    /// Must equal the row count of cTriangleName, because GenerateTestinfo draws a row index below
    /// it.
    /// </summary>
    int iTotalTriangleType = 7;

    /// <summary>
    /// The six orderings of positions 0, 1 and 2; a row gives, within a cTriangleName row, the
    /// positions of the right-angle vertex, the ratio angle and the third vertex. Example: row {1,
    /// 2, 0} with letters p, q, r puts the right angle at q, the ratio angle at r and the third
    /// vertex at p.
    /// </summary>
    int[,] iVertex = {{ 0, 1, 2},
                                    {0, 2, 1 },
                                    {1, 2, 0 },
                                    { 1, 0, 2 },
                                    { 2, 1, 0 },
                                    { 2, 0, 1 } };



    char[,] cTriangleName = {   {'a', 'b', 'c'},
                                                {'x', 'y', 'z'},
                                                {'p', 'q', 'r'},
                                                {'r', 's', 't'},
                                                {'w', 'u', 'v'},
                                                { 'd', 'e', 'f'},
                                                { 'f', 'g', 'h'}
                                               };


    /// <summary>
    /// Question 0 is shown as a solved example, leaving ten for the student.
    /// </summary>
    int iMaxQuestionCount = 11;
    /// <summary>
    /// Index 0 is the side adjacent to the ratio angle (base), 1 the hypotenuse, 2 the opposite
    /// side (perpendicular); these defaults are overwritten with vertex letters before use.
    /// </summary>
    string[] sSide = { "AB", "AC", "BC" };
    string[] sSideName = { "Side adjacent to angle A", "hypotenuse", "Side opposite to angle A" };

    string[] sRatios = { "sin(A)", "cos(A)", "tan(A)", "cosec(A)", "sec(A)", "cot(A)" };
    string[] sRatiosName = { "sin", "cos", "tan", "cosec", "sec", "cot" };


    /// <summary>
    /// For ratio i in sin, cos, tan, cosec, sec, cot order, the side index (0 base, 1 hypotenuse, 2
    /// perpendicular) of its numerator and denominator for the angle at TrianglePoints[2]. Example:
    /// tan is i = 2, giving side 2 over side 0, perpendicular over base.
    /// </summary>
    int[] sNumSide = {2,0,2,1,1,0};
    int[] sDenoSide = {1,1,0,2,0,2};
    /// <summary>
    /// The same table for the angle at TrianglePoints[0], where base and perpendicular swap roles,
    /// so sin there is side 0 over side 1.
    /// </summary>
    int[] sNumSideA = { 0, 2, 0, 1, 1, 2 };
    int[] sDenoSideA = { 1, 1, 2, 0, 2, 0 };

    string OutputString = "";
    /// <summary>
    /// Vertex names in the order third vertex, right-angle vertex, ratio-angle vertex; so P1P2 is
    /// the base, P0P2 the hypotenuse and P0P1 the perpendicular.
    /// </summary>
    string[] TrianglePoints = new string[3];


    /// <summary>
    /// Encodes the UTF-8 bytes of the text; Base64Decode reverses it and throws FormatException on
    /// input that is not base64.
    /// </summary>
    private string Base64Encode(string plainText)
    {
        var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
        return System.Convert.ToBase64String(plainTextBytes);
    }

    public string Base64Decode(string base64EncodedData)
    {
        var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }


    /// <summary>
    /// Saves objTestRatios as XML under Downloads in the user profile; the name suffix joins day,
    /// month, year, hour, minute and second without padding or separators.
    /// </summary>
    void WriteTrigoXmlFile()
    {
        DateTime dd = DateTime.Now;
        string sFileSufix = dd.Day.ToString() + dd.Month.ToString() + dd.Year.ToString() +
                                    dd.Hour.ToString() + dd.Minute.ToString() + dd.Second.ToString();

        string sFileName = "TrigoRatioTest_" + sFileSufix + ".xml";
        string sfilepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                                    "Downloads\\" + sFileName);


        XmlSerializer writer = new XmlSerializer(typeof(cTestRatios[]));
        // File.Create replaces any existing file with the same name.
        FileStream file = File.Create(sfilepath);

        writer.Serialize(file, objTestRatios);
        file.Close();

    }

    /// <summary>
    /// Replaces objTestRatios with the stored array; iTestRatiosCount is not changed.
    /// </summary>
    void ReadTrigoXmlFile(string FilePath)
    {
        XmlSerializer reader = new XmlSerializer(typeof(cTestRatios[]));
        StreamReader file = new StreamReader(FilePath);
        objTestRatios = (cTestRatios[])reader.Deserialize(file);
        file.Close();

    }


    /// <summary>
    /// Returns the decoded student answer from the first question, the answer bank and the quiz
    /// HTML, joined by $::$. TestYourself runs before the return expression is built, so
    /// sSolutionBank already reflects the loaded quiz. The file must hold at least
    /// iMaxQuestionCount questions, since TestYourself reads that many.
    /// </summary>
    public string LoadSaveFile(string Filepath)
    {
        ReadTrigoXmlFile(Filepath);
        string gg = Base64Decode(objTestRatios[0].StudentSolution);
        string sSolution = TestYourself();
        return gg + "$::$" + sSolutionBank + "$::$" + sSolution;
    }

    /// <summary>
    /// Stores the answer in the first question so it is saved with the quiz, optionally writes the
    /// file, and returns the bank built by the last TestYourself call.
    /// </summary>
    public string GetFinalSolution(string StudentAnswer, bool bWriteXmlFile = false)
    {
        objTestRatios[0].StudentSolution = Base64Encode(StudentAnswer);
        if (bWriteXmlFile == true)
        {
            WriteTrigoXmlFile();
        } 
        return sSolutionBank;
    }


    /// <summary>
    /// Expects STrianglePoints as three vertex names separated by colons; each is HTML-encoded
    /// before it reaches markup, and later steps index all three. Returns IsSolved, then #$#, then
    /// an error heading or the CalculateValues result. Example: hypotenuse 5, base 3 and no
    /// perpendicular take the dBase branch and return 1#$#5$$4$$3$$ followed by the ratio table.
    /// </summary>
    public string Solve(string SHypotenuse, string SBase, string SPerpandicular, string STrianglePoints,bool bCalculateRatio = true)
    {
        TrianglePoints = STrianglePoints.Split(':').Select(p => WebUtility.HtmlEncode(p)).ToArray();
        OutputString = "";
        IsSolved = 0;
        // A failed parse leaves the field at 0, which the branches below read as a missing side.
        double.TryParse(SHypotenuse, out dHypotenuse);
        double.TryParse(SPerpandicular, out dPerpandicular);
        double.TryParse(SBase, out dBase);
        if (dHypotenuse == 0)
        {
            if ((dPerpandicular != 0) && (dBase != 0))
            {
                OutputString = CalculateValues(bCalculateRatio);
                IsSolved = 1;


            }
            else
            {
                OutputString = "<h1 class=\"ErrorText\" > At least two value's required</h1>";

            }
        }
        else if (dBase > 0)
        {
            if (dHypotenuse < dBase)
            {
                OutputString = "<h1 class=\"ErrorText\" >Hypotenuse cannot be less than Base </h1>";

            }
            else
            {
                OutputString = CalculateValues(bCalculateRatio);
                IsSolved = 1;
            }
        }
        else if (dPerpandicular > 0)
        {
            if (dHypotenuse < dPerpandicular)
            {
                OutputString = "<h1 class=\"ErrorText\" >Hypotenuse cannot be less than Perpandicular </h1>";

            }
            else
            {
                OutputString = CalculateValues(bCalculateRatio);
                IsSolved = 1;
            }
        }
        else
        {
            OutputString = "<h1 class=\"ErrorText\" > At least two value's required</h1>";

        }
        return IsSolved.ToString() + "#$#" + OutputString;
    }

    /// <summary>
    /// Renders all six ratios of the angle at TrianglePoints[2]; the parameters and the local
    /// OutputString shadow fields of the same names. The shared sSide, sSideName and sRatios arrays
    /// are rewritten first, so their defaults never appear. Each row has four cells: ratio label,
    /// fraction of side descriptions, fraction of side letters, numeric fraction.
    /// </summary>
    string CalculateTrigonometricRatios(double Hypo, double dPerpandicular, double dBase)
    {
        sSide[0] = TrianglePoints[1] + TrianglePoints[2];
        sSide[1] = TrianglePoints[0] + TrianglePoints[2];
        sSide[2] = TrianglePoints[0] + TrianglePoints[1];

        sSideName[0] = "Side adjacent to angle " + TrianglePoints[2];
        sSideName[1] = "hypotenuse";
        sSideName[2] = "Side opposite to angle " + TrianglePoints[2];

        sRatios[0] = "Sin(" + TrianglePoints[2] + ")";
        sRatios[1] = "Cos(" + TrianglePoints[2] + ")";
        sRatios[2] = "Tan(" + TrianglePoints[2] + ")";
        sRatios[3] = "Cosec(" + TrianglePoints[2] + ")";
        sRatios[4] = "Sec(" + TrianglePoints[2] + ")";
        sRatios[5] = "Cot(" + TrianglePoints[2] + ")";

        // Indexed like sSide, so sNumSide and sDenoSide select from it directly.
        double[] dRatios = new double[3];


        dRatios[0] = dBase; //AB
        dRatios[1] = Hypo; //AC
        dRatios[2] = dPerpandicular; //BC

        string OutputString = "";
        double dNumerator = 0, dDeno = 0;


        OutputString = "<table class=\"FractionInputNum\">";


        for (int i = 0; i < 6; i++)
        {



            OutputString += "<tr><td>";


            OutputString += "<table><tr>";

            // j runs 0 to 3, so j % 4 equals j. Cell 2 must come before cell 3 because it sets
            // dNumerator and dDeno, which cell 3 prints. Example: base 3, hypotenuse 5,
            // perpendicular 4 prints 4/5 for sin and 4/3 for tan.
            for (int j = 0; j < 4; j++)
            {


                OutputString += "<td>";
                if (j % 4 == 0)
                {
                    OutputString = OutputString + sRatios[i];
                }
                else if (j % 4 == 1 || j % 4 == 2)
                {
                    OutputString += "<table>";
                    for (int k = 0; k < 2; k++)
                    {
                        if (j % 4 == 1)
                        {
                            if (k % 2 == 0)
                            {
                                OutputString += "<tr><td  class=\"TdLower\">";
                                OutputString += sSideName[sNumSide[i]];

                            }
                            else
                            {
                                OutputString += "<tr><td  class=\"TdDeno\">";
                                OutputString += sSideName[sDenoSide[i]];
                            }
                        }
                        else
                        {
                            if (k % 2 == 0)
                            {
                                OutputString += "<tr><td  class=\"TdLower\">";
                                OutputString += sSide[sNumSide[i]];
                                dNumerator = dRatios[sNumSide[i]];

                            }
                            else
                            {
                                OutputString += "<tr><td  class=\"TdDeno\">";
                                OutputString += sSide[sDenoSide[i]];

                                dDeno = dRatios[sDenoSide[i]];
                            }
                        }

                        OutputString += "</td></tr>";
                    }
                    OutputString += "</table>";

                }
                else
                {

                    // Values appear as rounded by CalculateValues and unreduced, e.g. 4/5 rather
                    // than 0.8.
                    OutputString = OutputString + dNumerator.ToString() + "/" + dDeno.ToString();

                }

                OutputString += "</td>";
            }
            OutputString += "</tr></table >";
            OutputString += "</td>" + "<tr>";
        }

        OutputString += "</table >";

        return OutputString;
    }

    /// <summary>
    /// Runs Solve without the ratio table to fill the three sides, then appends an SVG triangle to
    /// Solve's result body. The right angle is drawn at the bottom-left, the ratio angle at the
    /// bottom-right and the third vertex at the top, matching the TrianglePoints order. An error
    /// result from Solve is returned unchanged.
    /// </summary>
    public string DrawTriangle(string SHypotenuse, string SBase, string SPerpandicular,string STrianglePoints)
    {

        Solve(SHypotenuse, SBase, SPerpandicular,STrianglePoints,false);
        if(IsSolved==0)
        {
            return IsSolved.ToString() + "#$#" + OutputString;
        }

        // Same split and encoding as in Solve, so the labels match TrianglePoints.
        string[] PointVertex = STrianglePoints.Split(':').Select(p => WebUtility.HtmlEncode(p)).ToArray();

        // Scales so the longer leg spans about 300 pixels with at most 30 pixels per unit; iMax is
        // truncated and held at 1 or more to avoid dividing by zero. Example: base 4,
        // perpendicular 3 gives 300/4 = 75, capped to 30, so X3 = 220 and Y3 = 190; base 40,
        // perpendicular 30 gives 7.5, so X3 = 400 and Y3 = 325.
        int iMax = (int)Math.Max(dBase, dPerpandicular);
        if (iMax < 1)
        {
            iMax = 1;
        }
       // Bigger Side 300 units

        double dChangeSizeRatio = 300.0 / iMax;

        if (dChangeSizeRatio > 30)
        {
            dChangeSizeRatio = 30;
        }

        int X3 = 100 + (int)(dBase * dChangeSizeRatio); //Right Side Angle
        int Y3 = 100 + (int)(dPerpandicular * dChangeSizeRatio); //Top angle




        string SvgString = "";

        // SVG y grows downward, so the points are bottom-left, bottom-right and the top vertex at
        // (100,100).
        string sPolygonPoint1 = "100," + Y3.ToString() + ",";

        sPolygonPoint1 = sPolygonPoint1 + X3.ToString() + "," + Y3.ToString() + ",";

        
        
        sPolygonPoint1 = sPolygonPoint1 + "100,100";


        // Leaves a 50-pixel margin beyond the farthest vertex for labels.
        int Height = (Y3 + 50);
        int Width = (X3 + 50);

        // A 20-pixel square in the bottom-left corner marks the right angle.
        string PolygonRect1 = "100," + Y3.ToString() + ",120," + Y3.ToString() +
            ",120," + (Y3 - 20).ToString() + ",100," + (Y3-20).ToString();


        SvgString = "<svg height =\" " + Height.ToString() + "\" width = \" " + Width.ToString() + "\">";

        SvgString = SvgString + "<polygon points =\" " + sPolygonPoint1 + "\"class=\"SVGTriangle\"/>";

        SvgString = SvgString + "<polygon points =\" " + PolygonRect1 + "\"class=\"SVGRectangle\"/>";

        #region TextAlign
        int PosX = 75;
        int PosY = Y3;
        SvgString = SvgString + "<text x =\"" + PosX.ToString() + "\" y = \"" + PosY.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + PointVertex[1] + "</text>"; //Left End B

        PosX = X3 + 10;
        SvgString = SvgString + "<text x =\"" + PosX.ToString() + "\" y = \"" + PosY.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + PointVertex[2] + "</text>"; // Right End C

        PosX = 90;
        PosY = 90;
        SvgString = SvgString + "<text x =\"" + PosX.ToString() + "\" y = \"" + PosY.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + PointVertex[0] + "</text>"; // Left top A

        //hypotenuse
        int X4 = ((X3 + 10) + 95) / 2 + 10;
        // Puts the hypotenuse length slightly right of and above the hypotenuse's midpoint.
        int Y4 = (Y3 + 90) / 2;
        SvgString = SvgString + "<text x =\"" + X4.ToString() + "\" y = \"" + Y4.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + dHypotenuse.ToString() + "</text>";


        //Orthorgonal
        double scaleRatio = (Math.Pow((Math.Pow((X3 - 100), 2) + Math.Pow((Y3 - 100), 2)), (0.5)) - 20) / 20;
        // scaleRatio s is (L − 20)/20 for the hypotenuse's pixel length L, and (s·(X3,Y3) +
        // (100,100))/(s + 1) is the point on the hypotenuse 20 pixels from the bottom-right
        // vertex, since that distance is L/(s + 1) = 20. Example: X3 = 220, Y3 = 190 gives L =
        // 150, s = 6.5 and (204, 178). With (X3 − 20, Y3) this forms a small wedge at the ratio
        // angle.
        double X5 = (scaleRatio * X3 + 100) / (scaleRatio + 1);
        double Y5 = (scaleRatio * Y3 + 100) / (scaleRatio + 1);

        string sPolygonPoint3 = X3.ToString() + "," + Y3.ToString() + "," + (X3 - 20).ToString() + "," + Y3.ToString() + ","
            + X5.ToString() + "," + Y5.ToString();




        SvgString = SvgString + "<polygon points =\" " + sPolygonPoint3 + "\"class=\"SVGRatioAngle\"/>";


        //Perpandicular
        int X6 = 65;
        // Puts the perpendicular length left of the vertical leg, near its middle.
        int Y6 = (Y3 + 90) / 2;
        SvgString = SvgString + "<text x =\"" + X6.ToString() + "\" y = \"" + Y6.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + dPerpandicular.ToString() + "</text>";

        // Puts the base length 30 pixels below the bottom edge; (Y3 + Y3)/2 is simply Y3.
        int X7 = (75 + X3) / 2;
        int Y7 = (Y3 + Y3) / 2 + 30;
        SvgString = SvgString + "<text x =\"" + X7.ToString() + "\" y = \"" + Y7.ToString() + "\"" +
            "class=\"SVGTriangleVertexName\">" + dBase.ToString() + "</text>";
        #endregion

        SvgString = SvgString + "</svg>";

        // The SVG directly follows the trailing $$ of OutputString, because the ratio part is
        // empty when Solve runs with bCalculateRatio false.
        return IsSolved.ToString() + "#$#" + OutputString + SvgString;
    }


    /// <summary>
    /// Fills the missing side by Pythagoras and relies on Solve's branch choice: without a
    /// hypotenuse it is computed from both legs; otherwise a zero perpendicular is computed from
    /// hypotenuse and base, and in every other case the base is recomputed. All three are rounded
    /// to three decimals before the optional ratio table. Example: perpendicular 1, base 1 gives
    /// hypotenuse 1.414.
    /// </summary>
    public string CalculateValues(bool CalculateRatio)
    {
        string Ratios = "";

        if (dHypotenuse == 0)
        {
            dHypotenuse = Math.Sqrt((dPerpandicular * dPerpandicular) + (dBase * dBase));
        }
        else
        {
            if (dPerpandicular == 0)
            {
                dPerpandicular = Math.Sqrt((dHypotenuse * dHypotenuse) - (dBase * dBase));
            }
            else
            {
                dBase = Math.Sqrt((dHypotenuse * dHypotenuse) - (dPerpandicular * dPerpandicular));

            }
        }
        dHypotenuse = Math.Round(dHypotenuse, 3);
        dPerpandicular = Math.Round(dPerpandicular, 3);
        dBase = Math.Round(dBase, 3);

        if (CalculateRatio == true)
        {
            Ratios = CalculateTrigonometricRatios(dHypotenuse, dPerpandicular, dBase);
        }

        string Output = dHypotenuse.ToString() + "$$" + "" +
                                dPerpandicular.ToString() + "$$" + "" +
                                Math.Round(dBase, 3).ToString() + "$$" + Ratios;

        return Output;
    }

    /// <summary>
    /// Draws random indexes into objTriangleSide until one is not the RatioIndex of the first
    /// iTestRatiosCount questions, so no triple repeats within a quiz. It needs more triples than
    /// questions already drawn, otherwise the loop never ends; GeneratePythaTriplet(90) supplies
    /// 28.
    /// </summary>
    int GetIndex()
    {
        Random rand = new Random();
        int index = -1;
        bool Found = false;
        while (Found == false)
        {
            Found = true;
            index = rand.Next(0, objTriangleSide.Length);
            for (int i = 0; i < iTestRatiosCount; i++)
            {
                if (objTestRatios[i].RatioIndex == index)
                {
                    Found = false;
                    break;
                }
            }

        }
        return index;
    }
    /// <summary>
    /// Builds iMaxQuestionCount questions, each from an unused triple, a random letter set, a
    /// random iVertex ordering and three distinct ratio sub-questions. objTriangleSide must be
    /// filled first, as ReadTestFile does.
    /// </summary>
    void GenerateTestinfo()
    {
        iTestRatiosCount = 0;
        objTestRatios = new cTestRatios[iMaxQuestionCount];
        string sr_indexe = "";
        Random rand = new Random();
        while (iTestRatiosCount < iMaxQuestionCount)
        {

            int RandIndex = GetIndex();

            objTestRatios[iTestRatiosCount] = new cTestRatios();
            objTestRatios[iTestRatiosCount].iTestBase = objTriangleSide[RandIndex].iTestBase;
            objTestRatios[iTestRatiosCount].iTestHypo = objTriangleSide[RandIndex].iTestHypo;
            objTestRatios[iTestRatiosCount].iTestPerp = objTriangleSide[RandIndex].iTestPerp;
            objTestRatios[iTestRatiosCount].RatioIndex = RandIndex;


            RandIndex = rand.Next(0, iTotalTriangleType);

            objTestRatios[iTestRatiosCount].TriangleName = cTriangleName[RandIndex, 0].ToString() +
                                                            cTriangleName[RandIndex, 1] + cTriangleName[RandIndex, 2];

            // Chooses one of the six iVertex rows, deciding which letter is the right angle, the
            // ratio angle and the third vertex.
            int RatioindexRightAngled = rand.Next(0, 6);

            sr_indexe = sr_indexe + RatioindexRightAngled.ToString() + ",";

            objTestRatios[iTestRatiosCount].cRightAngledAt = cTriangleName[RandIndex, iVertex[RatioindexRightAngled, 0]];
            objTestRatios[iTestRatiosCount].cRatioAngle = cTriangleName[RandIndex, iVertex[RatioindexRightAngled, 1]];
            objTestRatios[iTestRatiosCount].cThirdAngle = cTriangleName[RandIndex, iVertex[RatioindexRightAngled, 2]];

            // rand.Next(0, 2) yields 0 or 1: ask for the base or for the hypotenuse, as
            // TestYourself interprets it.
            objTestRatios[iTestRatiosCount].iFindSide = rand.Next(0, 2);




            // Same vertex order as elsewhere in the class, so SideName matches sSide: base,
            // hypotenuse, perpendicular.
            TrianglePoints[0] = objTestRatios[iTestRatiosCount].cThirdAngle.ToString();
            TrianglePoints[1] = objTestRatios[iTestRatiosCount].cRightAngledAt.ToString();
            TrianglePoints[2] = objTestRatios[iTestRatiosCount].cRatioAngle.ToString();

            objTestRatios[iTestRatiosCount].SideName = new string[3];
            objTestRatios[iTestRatiosCount].SideName[0] = TrianglePoints[1] + TrianglePoints[2];
            objTestRatios[iTestRatiosCount].SideName[1] = TrianglePoints[0] + TrianglePoints[2];
            objTestRatios[iTestRatiosCount].SideName[2] = TrianglePoints[0] + TrianglePoints[1];


            for (int i = 0; i < 3; i++)
            {
                int RatioIndex = 0;

                int SideIndex = -1;

                bool bAlreadyPresent = true;

                while (bAlreadyPresent == true)
                {


                    bAlreadyPresent = false;
                    // 0 or 1, mapped to TrianglePoints index 0 (third vertex) or 2 (ratio angle);
                    // sRatios is rebuilt with that letter so RatioName carries the angle.
                    SideIndex = rand.Next(0, 2);
                    if (SideIndex == 1) { SideIndex = 2; }
                    sRatios = new string[6] {"Sin(" + TrianglePoints[SideIndex]+")", "Cos(" + TrianglePoints[SideIndex] + ")",
                                "Tan(" + TrianglePoints[SideIndex] + ")","Cosec(" + TrianglePoints[SideIndex] + ")",
                                "Sec(" + TrianglePoints[SideIndex] + ")","Cot(" + TrianglePoints[SideIndex] + ")"};
                    objTestRatios[iTestRatiosCount].objTestSolution[i] = new cTestSolution();
                    RatioIndex = rand.Next(0, 6);
                    // Retries when an earlier sub-question has the same RatioName, meaning the
                    // same function of the same angle; Sin(b) and Sin(c) count as different.
                    for (int k = 0; k < i; k++)
                    {
                        if (objTestRatios[iTestRatiosCount].objTestSolution[k].RatioName == sRatios[RatioIndex])
                        {
                            bAlreadyPresent = true;
                            break;
                        }
                        else
                        {
                            bAlreadyPresent = false;
                        }
                    }
                }


                objTestRatios[iTestRatiosCount].objTestSolution[i].RatioNumber = RatioIndex;


                objTestRatios[iTestRatiosCount].objTestSolution[i].RatioName = sRatios[RatioIndex];

                // RatioValues orders lengths base, hypotenuse, perpendicular as seen from the
                // ratio angle; RatioValues1 swaps base and perpendicular because, seen from the
                // third vertex, the opposite side is the base and the adjacent side the
                // perpendicular. Both are indexed with sNumSide and sDenoSide.
                double[] RatioValues = new double[3];
                double[] RatioValues1 = new double[3];


                RatioValues[0] = objTestRatios[iTestRatiosCount].iTestBase; //AB
                RatioValues[1] = objTestRatios[iTestRatiosCount].iTestHypo; //AC
                RatioValues[2] = objTestRatios[iTestRatiosCount].iTestPerp; //BC

                RatioValues1[0] = objTestRatios[iTestRatiosCount].iTestPerp; //AB
                RatioValues1[1] = objTestRatios[iTestRatiosCount].iTestHypo; //AC
                RatioValues1[2] = objTestRatios[iTestRatiosCount].iTestBase; //BC


                // Example: base 3, perpendicular 4, hypotenuse 5 with letters a, b, c and iVertex
                // row 0 gives right angle a, ratio angle b, third vertex c, so SideName is ab, cb,
                // ca. Tan(b) yields ca/ab and 4/3; Tan(c) takes ab/ca from sNumSideA and
                // sDenoSideA and 3/4 from RatioValues1.
                if (SideIndex == 2)
                {
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName = objTestRatios[iTestRatiosCount].SideName[sNumSide[RatioIndex]];
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName += "/";
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName =
                        objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName + objTestRatios[iTestRatiosCount].SideName[sDenoSide[RatioIndex]];


                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionValue = RatioValues[sNumSide[RatioIndex]].ToString() + "/" +
                                                        RatioValues[sDenoSide[RatioIndex]].ToString();
                }
                else
                {
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName = objTestRatios[iTestRatiosCount].SideName[sNumSideA[RatioIndex]];
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName += "/";
                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName =
                        objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionName + objTestRatios[iTestRatiosCount].SideName[sDenoSideA[RatioIndex]];


                    objTestRatios[iTestRatiosCount].objTestSolution[i].SolutionValue = RatioValues1[sNumSide[RatioIndex]].ToString() + "/" +
                                                        RatioValues1[sDenoSide[RatioIndex]].ToString();
                }

            }

            iTestRatiosCount++;
        }
    }

    void ReadTestFile()
    {


        // Order matters: GenerateTestinfo draws from the triples built here, with hypotenuse limit
        // 90.
        GeneratePythaTriplet(90);
        GenerateTestinfo();

    }

    /// <summary>
    /// Euclid's formula with m &gt; n ≥ 1: base m² − n², perpendicular 2mn, hypotenuse m² + n²; m =
    /// 2, n = 1 gives 3, 4, 5. The limit is checked only after a whole m, against its last
    /// hypotenuse m² + (m − 1)², so limit 90 stops after m = 8 (last hypotenuse 113) with 28
    /// triples, including multiples such as 8, 6, 10.
    /// </summary>
    void GeneratePythaTriplet(int limit)
    {


        int iBase, iPerp, c = 0, m = 2, i = 0;

        while (c < limit)
        {
            for (int n = 1; n < m; n++)
            {
                iBase = (m * m) - (n * n);
                iPerp = 2 * m * n;
                c = (m * m) + (n * n);

                // Resizing from index 0 also shrinks an array left by an earlier call, so each
                // call rebuilds the list.
                Array.Resize(ref objTriangleSide, i + 1);
                objTriangleSide[i] = new cTriangleSide();
                objTriangleSide[i].iTestBase = iBase;
                objTriangleSide[i].iTestPerp = iPerp;
                objTriangleSide[i].iTestHypo = c;
                i++;
            }
            m = m + 1;
        }
    }

    /// <summary>
    /// Starts a fresh random quiz and returns its HTML; sSolutionBank then holds its answers for
    /// GetFinalSolution.
    /// </summary>
    public string CreateTestYourself()
    {
        ReadTestFile();
        return TestYourself();
    }

    /// <summary>
    /// Renders objTestRatios as a table and rebuilds sSolutionBank. Question 0 shows every answer
    /// filled in and adds only ##; each later question appends its side value, then for each
    /// sub-question the ratio's side names and its value, each followed by ::, then ##. So the bank
    /// starts with ## and holds seven entries per answered question.
    /// </summary>
    private string TestYourself()
    {
        string output = "";

        output = "<table class=\"TrigoTest\">";
        string Statement = "";
        string sOutputString = "";

        sSolutionBank = "";

        for (int i = 0; i < iMaxQuestionCount; i++)
        {
            TrianglePoints[0] = objTestRatios[i].cThirdAngle.ToString();
            TrianglePoints[1] = objTestRatios[i].cRightAngledAt.ToString();
            TrianglePoints[2] = objTestRatios[i].cRatioAngle.ToString();

            sSide[0] = TrianglePoints[1] + TrianglePoints[2];
            sSide[1] = TrianglePoints[0] + TrianglePoints[2];
            sSide[2] = TrianglePoints[0] + TrianglePoints[1];



            double[] RatioValue = new double[3];
            RatioValue[0] = objTestRatios[i].iTestBase;
            RatioValue[1] = objTestRatios[i].iTestHypo;
            RatioValue[2] = objTestRatios[i].iTestPerp;

            int Findindex = objTestRatios[i].iFindSide;


            Statement = "<b style=\"color:blue ;font-size:20px\">";
            sOutputString = "";
            string sSolutionValue = "";

            // Findindex selects the unknown side, and the other two go into the statement: 0 gives
            // hypotenuse and perpendicular and asks for the base, 1 asks for the hypotenuse from
            // base and perpendicular, 2 asks for the perpendicular from base and hypotenuse.
            switch (Findindex)
            {
                case 0:
                    Statement = Statement + sSide[1] + "=" + RatioValue[1].ToString() + " units";
                    Statement += "</b>";

                    Statement += " and <b style=\"color:blue ;font-size:20px\">";
                    Statement = Statement + sSide[2] + "=" + RatioValue[2].ToString() + " units.";


                    sOutputString = sSide[0];
                    sSolutionValue = RatioValue[0].ToString();
                    break;

                case 1:

                    Statement = Statement + sSide[0] + "=" + RatioValue[0].ToString() + " units";
                    Statement += "</b>";
                    Statement += " and <b style=\"color:blue ;font-size:20px\">";
                    Statement = Statement + sSide[2] + "=" + RatioValue[2].ToString() + " units.";


                    sOutputString = sSide[1];
                    sSolutionValue = RatioValue[1].ToString();
                    break;

                case 2:

                    Statement = Statement + sSide[0] + "=" + RatioValue[0].ToString() + " units";
                    Statement += "</b>";
                    Statement += " and <b style=\"color:blue ;font-size:20px\">";
                    Statement = Statement + sSide[1] + "=" + RatioValue[1].ToString() + " units.";


                    sOutputString = sSide[2];
                    sSolutionValue = RatioValue[2].ToString();
                    break;
            }


            Statement += "</b>";

            // Rows alternate between two style classes by question parity.
            if (i % 2 == 0)
            {
                output = output + "<tr class=\" InputTopStatementA\" + >";
            }
            else
            {
                output = output + "<tr class=\" InputTopStatementB\" + >";
            }

            output = output + "<td class=\" Inputserial\" + >";


            if (i == 0)
            {
                output = output + "<label>Solved</label>";
            }
            else
            {
                output = output + "<label>Ques " + i.ToString() + ")</label>";
            }


            output = output + "</td>";
            output = output + "<td colspan = " + 4.ToString() + ">";
            output = output + "<label>" + "Consider <b style=\"color:green ;font-size:30px\">∆   </b>" + objTestRatios[i].TriangleName +
            "  right angled at  <b style = \"color:crimson ;font-size:30px\">" + objTestRatios[i].cRightAngledAt.ToString() + "</b>,in which " + Statement +
            " Determine the following Values";
            output = output + "</label>";
            output = output + "</td>";
            output = output + "</tr>";

            output = output + "<tr class=\" InputSecondRow\" + >";


            output = output + "<td><table><tr>";

            output = output + "<td>";
            output = output + "<label>" + sOutputString + "</label>";
            output = output + "</td>";

            output = output + "<td>";

            // Ids are txtSolution plus the question number and 0 for the side, plus j+1 for a
            // ratio's side names, and plus j+1 twice for its value; question 3, sub-question 2
            // gives txtSolution30, txtSolution32 and txtSolution322.
            string TextBoxName = "\"txtSolution" + i.ToString() + "0\"";

            if (i == 0)
            {
                output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"  value=" + sSolutionValue + ">";
                output = output + "</input>";
            }
            else
            {
                output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"/>";
                sSolutionBank = sSolutionBank + sSolutionValue + "::";
            }


            output = output + "</td>";
            output = output + "</tr></table></td>";

            for (int j = 0; j < 3; j++)
            {
                output = output + "<td><table><tr>";

                output = output + "<td>";

                output = output + objTestRatios[i].objTestSolution[j].RatioName;


                output = output + "</td>";

                output = output + "<td>";
                TextBoxName = "\"txtSolution" + i.ToString() + (j + 1).ToString() + "\"";
                if (i == 0)
                {
                    output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"  value=" +
                        objTestRatios[i].objTestSolution[j].SolutionName + ">";
                    output = output + "</input>";
                }
                else
                {
                    output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"></>";
                    sSolutionBank = sSolutionBank + objTestRatios[i].objTestSolution[j].SolutionName + "::";
                }


                output = output + "</td>";

                output = output + "<td>";
                TextBoxName = "\"txtSolution" + i.ToString() + (j + 1).ToString() + (j + 1).ToString() + "\"";
                if (i == 0)
                {
                    output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"  value=" +
                        objTestRatios[i].objTestSolution[j].SolutionValue + ">";
                    output = output + "</input>";
                }
                else
                {
                    sSolutionBank = sSolutionBank + objTestRatios[i].objTestSolution[j].SolutionValue + "::";
                    output = output + "<input type = \"text\" id = " + TextBoxName + " class = \"TestSolution\"></>";
                }


                output = output + "</td>";

                output = output + "</tr></table></td>";

            }
            // Closes the question's group in the bank, including question 0's empty group.
            sSolutionBank += "##";

        }



        output = output + "</table >";


        return output;
    }
}
