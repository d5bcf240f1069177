/*
 * Works out a fixed right-triangle figure and writes the reasoning that leads to similar
 * triangles. Solver drives everything. It builds triangles, lines and angles, labels each unknown
 * angle, finds parallel lines from equal corresponding angles on three-point lines, copies angle
 * values between angles that must be equal, and rebuilds each triangle's angle set. It then
 * compares every pair of triangles by angle-angle similarity. All steps share the class's lists
 * and dictionaries, so they only work in Solver's order, and every field except TriangleProp is
 * only added to, never cleared. Reasoning lines collect in Statement and become table text at the
 * end, with marker statements that Solver turns into ratio rows.
 */
using System.Collections.Generic ;
using MathAlgoLibrary ;
using MathWebsiteCommon.MatriX ;
using MathWebsiteDll.Common ;
using System ;
using System.Linq ;
using MathWebsiteDll.MathGLibrary ;
namespace nTriangle
{
    public class cTriangle
    {
        private string symbolAngle = "\u2220";

        private string symbolTriangle = "\u25B3";

        private string symbolSimilar = "~";

        /// <summary>
        /// Ordered reasoning lines for the output. Besides text, it can hold "AddSimilarRatio_n"
        /// markers, where n is a key of SimilarTriangleRatios; Solver turns each marker into a
        /// ratio row.
        /// </summary>
        private List<cstatement> Statement = new List<cstatement> ( );

        /// <summary>
        /// Labels for angles with no known value, handed out in order by AddAngles; once all twelve
        /// are used, later angles get "1", "2" and so on.
        /// </summary>
        private string[] GreekSymbol = new string [ ] { "α" , "β" , "γ" , " δ" , "θ" , "μ" , "ω" , "φ" , "ξ" , "λ" , "ρ" , "η" } ;

        /// <summary>
        /// Next unused index into GreekSymbol; it keeps counting past the end of the array to
        /// number the extra angles.
        /// </summary>
        int iGreekPos = 0 ;

        /// <summary>
        /// Two-letter sides of the added triangles, kept in the orientation CreateTriangleSide
        /// produced, so "AB" and "BA" are separate entries.
        /// </summary>
        private List<string> TriangleSides = new List<string> ( ) ;

        /// <summary>
        /// Triangle names as returned by sTriangle.SortedString, without repeats; CompareTriangle
        /// relies on their positions in this list.
        /// </summary>
        private List<string> TriangleName = new List<string> ( ) ;

        /// <summary>
        /// Angles keyed by a three-letter name with the vertex in the middle. The values are shared
        /// objects, so setting Angle or sAngle through one lookup changes what every later reader
        /// sees. An Angle of 0 means the value is held as a label in sAngle.
        /// </summary>
        private Dictionary<string , cAngleTriangle> GivenAngle = new Dictionary<string , cAngleTriangle> ( ) ;

        /// <summary>
        /// Straight lines of the figure. A line's position in this list is the number used in the
        /// keys built by UpdateAngleFinalTime, FillSameAngle, AddParrallelLine and
        /// UpdateAngleForParallelLine.
        /// </summary>
        List<cLine3Point> Line3Points = new List<cLine3Point> ( ) ;

        /// <summary>
        /// Each similar pair found, with vertices in matching order, plus the two-item combinations
        /// of the matched vertex letters in SideA and SideB.
        /// </summary>
        private List<cSimilarTriangle> SimilarTriangle = new List<cSimilarTriangle> ( ) ;

        /// <summary>
        /// Angle set of each triangle, rebuilt by FillTriangle and read by CompareTriangle.
        /// </summary>
        private Dictionary<string , cTriangleProp> TriangleProp = new Dictionary<string , cTriangleProp> ( ) ;

        /// <summary>
        /// Adjacency map: each point lists the other points it shares a triangle with, without
        /// repeats. FindParalleLine and UpdateAngleForParallelLine index it directly, so a point
        /// that was never part of a triangle makes them throw.
        /// </summary>
        private Dictionary<char , List<char>> TriangleVertex = new Dictionary<char , List<char>> ( ) ;

        /// <summary>
        /// Every side pair found parallel, repeats included; UpdateAngleForParallelLine walks all
        /// of them.
        /// </summary>
        private List<cParrallelLine> parallelLines = new List<cParrallelLine> ( ) ;

        /// <summary>
        /// Line-index pairs "i_j" already reported as parallel. They are checked in both orders so
        /// each pair of lines yields one statement.
        /// </summary>
        private List<string> UniqueParallelLine = new List<string> ( ) ;

        /// <summary>
        /// Pairs of angle names that UpdateCommonAngle keeps equal.
        /// </summary>
        private List<cCommonAngles> commonAngles = new List<cCommonAngles> ( ) ;

        /// <summary>
        /// Six side names per similar pair: three of the first triangle, then the matching three of
        /// the second. The key is the number in the pair's marker statement.
        /// </summary>
        private Dictionary<int , List<string>> SimilarTriangleRatios = new Dictionary<int , List<string>> ( ) ;

        /// <summary>
        /// Next key for SimilarTriangleRatios and for the marker text; it grows only when a similar
        /// pair is stored.
        /// </summary>
        int iSimilarTriangle = 0 ;

        /// <summary>
        /// Builds a figure right-angled at B in triangle ACB, with BD dropped onto AC and DM, DN
        /// dropped onto CB and AB. It then runs the passes in the order each one relies on: labels
        /// are assigned only after all triangles and 90° angles exist, and parallels are found
        /// before their angles are unified. FillTriangle runs again so CompareTriangle works from
        /// the updated values. Returns the solution text built through cAddString.
        /// </summary>
        public string Solver ( string Expression )
        {
            AddSides ( "ACB" ) ;

            // Added before AddAngles, and AddAngle never overwrites an existing key, so this right
            // angle keeps its numeric value instead of getting a label.
            AddAngle ( "ABC" , 90 ) ;

            AddSidesForPerpandicular ( "BD" , "AC" ) ;

            AddSidesForPerpandicular ( "DM" , "CB" ) ;
            AddSidesForPerpandicular ( "DN" , "AB" ) ;

            AddAngles ( ) ;

            FillTriangle ( ) ;

            FindParalleLine ( ) ;

            UpdateAngleForParallelLine ( ) ;

            UpdateAngleFinalTime ( ) ;

            // Rebuilds the triangle angle sets after the value-copying passes, so the comparison
            // below works from current values.
            FillTriangle ( ) ;

            // Marks repeated angles so the listing below skips them.
            FillSameAngle ( ) ;

            CompareTriangle ( ) ;

            string ans = cAddString.AddStartingTable ( "SolutionTable" ) ;

            string AV = "" ;

            // Lists each angle not marked Common as name=value followed by a comma, showing the
            // label from sAngle when Angle is 0; a known 90 prints 90, an unknown angle prints its
            // Greek label.
            foreach ( string str in GivenAngle.Keys )
            {

                cAngleTriangle info = GivenAngle [ str ] ;

                if ( ! info.Common )
                {
                    AV += symbolAngle + str + "=" + ( info.Angle == 0 ? info.sAngle : info.Angle.ToString ( ) ) + "," ;
                }
            }

            cAddString.AddString ( AV , EColorName.EPink_ , "" , "" ) ;

            foreach ( cstatement cs in Statement )
            {
                // A ratio marker closes the current solution table, emits the three side ratios of
                // the similar pair as one row, and opens a new table, so the ratio appears between
                // the statements around it.
                if ( cs.statement.Contains ( "AddSimilarRatio" ) )
                {
                    // The part after the underscore is the SimilarTriangleRatios key; for example,
                    // "AddSimilarRatio_0" reads entry 0.
                    int iIndex = int.Parse ( cs.statement.Split ( '_' ) [ 1 ] ) ;

                    ans += cAddString.AddStringToFinal ( "AnswerTable" ) ;

                    ans += cAddString.AddEndingTable ( ) ;

                    List<cMatrix.cDivisionRow> lFinalsideRaio = new List<cMatrix.cDivisionRow> ( ) ;
                    // Entries 0 to 2 are sides of the first triangle and entries 3 to 5 the
                    // matching sides of the second, so the row pairs entry k with entry k+3: XY
                    // with PQ, YZ with QR, ZX with RP.
                    List<string> lRatio = SimilarTriangleRatios [ iIndex ] ;

                    lFinalsideRaio.Add ( new cMatrix.cDivisionRow ( cMatrix.GenerateDenoNum ( lRatio [ 0 ] , EColorName.EWhite_ , lRatio [ 3 ] , cMatrix.BracketType_.eNone_ ) , 1 ) ) ;
                    lFinalsideRaio.Add ( new cMatrix.cDivisionRow ( cMatrix.GenerateDenoNum ( "=" , EColorName.EYellow_ , "" , cMatrix.BracketType_.eNone_ ) , 1 ) ) ;

                    lFinalsideRaio.Add ( new cMatrix.cDivisionRow ( cMatrix.GenerateDenoNum ( lRatio [ 1 ] , EColorName.EWhite_ , lRatio [ 4 ] , cMatrix.BracketType_.eNone_ ) , 1 ) ) ;
                    lFinalsideRaio.Add ( new cMatrix.cDivisionRow ( cMatrix.GenerateDenoNum ( "=" , EColorName.EYellow_ , "" , cMatrix.BracketType_.eNone_ ) , 1 ) ) ;

                    lFinalsideRaio.Add ( new cMatrix.cDivisionRow ( cMatrix.GenerateDenoNum ( lRatio [ 2 ] , EColorName.EWhite_ , lRatio [ 5 ] , cMatrix.BracketType_.eNone_ ) , 1 ) ) ;

                    ans += cMatrix.GenerateDivisionRow2 ( lFinalsideRaio , "MainAnswerTable" , true , true ) ;

                    ans += cAddString.AddStartingTable ( "SolutionTable" ) ;
                }
                else
                {
                    cAddString.AddString ( cs.statement , cs.color ) ;
                }
            }

            // Closes the table left open by the start of the method or by the last ratio marker.
            ans += cAddString.AddStringToFinal ( "AnswerTable" ) ;

            ans += cAddString.AddEndingTable ( ) ;

            return ans ;

        }

        /// <summary>
        /// Gives angles that are the same geometric angle one shared value. Each angle is keyed by
        /// the lines its two arms lie on and by its vertex. Every later angle with the same key, in
        /// either arm order, copies Angle and sAngle from the first angle enumerated with that key.
        /// Angles with neither arm on a recorded line are left unchanged.
        /// </summary>
        private void UpdateAngleFinalTime ( )
        {
            cLine3Point objLine = new cLine3Point ( ) ;

            Dictionary<string , cAngleTriangle> dKValue = new Dictionary<string , cAngleTriangle> ( ) ;

            foreach ( string str in GivenAngle.Keys )
            {
                cAngleTriangle Info = GivenAngle [ str ] ;

                // Index of the recorded line holding each arm, or -1 if none holds it.
                int Pos1 = objLine.GetPartofLine ( Info.Name [ 0 ].ToString ( ) + Info.Name [ 1 ].ToString ( ) , Line3Points ) ;
                int Pos2 = objLine.GetPartofLine ( Info.Name [ 1 ].ToString ( ) + Info.Name [ 2 ].ToString ( ) , Line3Points ) ;

                if ( Pos1 != - 1 || Pos2 != - 1 )
                {
                    string sKey = Pos1 == - 1 ? Info.Name [ 0 ].ToString ( ) + Info.Name [ 1 ].ToString ( ) : Pos1.ToString ( ) ;
                    sKey += "_" + Info.Name [ 1 ].ToString ( ) + "_" ;
                    sKey += Pos2 == - 1 ? Info.Name [ 1 ].ToString ( ) + Info.Name [ 2 ].ToString ( ) : Pos2.ToString ( ) ;

                    string sKey2 = Pos2 == - 1 ? Info.Name [ 0 ].ToString ( ) + Info.Name [ 1 ].ToString ( ) : Pos2.ToString ( ) ;
                    sKey2 += "_" + Info.Name [ 1 ].ToString ( ) + "_" ;
                    sKey2 += Pos1 == - 1 ? Info.Name [ 1 ].ToString ( ) + Info.Name [ 2 ].ToString ( ) : Pos1.ToString ( ) ;

                    // The first angle under a key becomes the reference and is never replaced, so
                    // its value wins over the later ones.
                    if ( ! dKValue.ContainsKey ( sKey ) && ! dKValue.ContainsKey ( sKey2 ) )
                    {
                        dKValue.Add ( sKey , Info ) ;
                    }
                    else if ( dKValue.ContainsKey ( sKey ) )
                    {
                        cAngleTriangle dVAlue = dKValue [ sKey ] ;

                        Info.Angle = dVAlue.Angle ;
                        Info.sAngle = dVAlue.sAngle ;

                    }
                    else
                    {
                        cAngleTriangle dVAlue = dKValue [ sKey2 ] ;

                        Info.Angle = dVAlue.Angle ;
                        Info.sAngle = dVAlue.sAngle ;

                    }

                }
            }
        }

        /// <summary>
        /// Looks up an angle under either of two spellings, such as a name and its reverse, and
        /// returns null when neither is stored.
        /// </summary>
        private cAngleTriangle AngleExist ( string A , string B )
        {
            if ( GivenAngle.ContainsKey ( A ) )
            {
                return GivenAngle [ A ] ;
            }

            if ( GivenAngle.ContainsKey ( B ) )
            {
                return GivenAngle [ B ] ;
            }

            return null ;
        }
        /// <summary>
        /// Looks for corresponding angles along each three-point line, using it as a transversal.
        /// For each middle point it gathers angles at the middle point toward the earlier points
        /// (T1) and angles at the later points (T2), passes both to AddParrallelLine, then repeats
        /// in the opposite direction. If GetMidPoint returns just P1 of points P0, P1, P2, the
        /// first pass compares V-P1-P0 with Pi-P2-V and the second compares V-P1-P2 with Pi-P0-V,
        /// where V runs over the neighbours from TriangleVertex.
        /// </summary>
        private void FindParalleLine ( )
        {
            foreach ( cLine3Point Line in Line3Points )
            {
                // Only lines holding exactly three points are used, such as a base with a
                // perpendicular's foot inserted.
                if ( Line.PointOnLine.Count == 3 )
                {
                    List<char> Despose = Line.GetMidPoint ( ) ;
                    int index = 1 ;

                    List<cAngleTriangle> T1 = new List<cAngleTriangle> ( ) ;
                    List<cAngleTriangle> T2 = new List<cAngleTriangle> ( ) ;

                    for ( int m = 0 ; m < Despose.Count ; m++ )
                    {
                        for ( int i = 0 ; i < index ; i++ )
                        {
                            foreach ( char V in TriangleVertex [ Despose [ m ] ] )
                            {
                                string Angle = V.ToString ( ) + Despose [ m ] + Line.GetPoint ( i ) ;
                                string sOppAngle = Line.GetPoint ( i ).ToString ( ) + Despose [ m ] + V.ToString ( ) ;

                                // Both spellings are tried because the angle may be stored with
                                // its outer letters in either order.
                                cAngleTriangle dAngelLeft = AngleExist ( Angle , sOppAngle ) ;

                                if ( dAngelLeft != null )
                                {
                                    T1.Add ( dAngelLeft ) ;
                                }
                            }

                        }

                        for ( int i = 0 ; i <= Despose.Count ; i++ )
                        {

                            char OldLinePoint = Line.GetPoint ( i ) ;
                            for ( int j = Despose.Count + 1 ; j < Line.PointOnLine.Count ; j++ )
                            {

                                foreach ( char V in TriangleVertex [ Line.GetPoint ( j ) ] )
                                {
                                    string Angle = OldLinePoint.ToString ( ) + Line.GetPoint ( j ) + V.ToString ( ) ;

                                    string sOppAngle = V.ToString ( ) + Line.GetPoint ( j ) + OldLinePoint ;

                                    cAngleTriangle dAngelLeft = AngleExist ( Angle , sOppAngle ) ;

                                    if ( dAngelLeft != null )
                                    {
                                        T2.Add ( dAngelLeft ) ;
                                    }
                                }

                            }
                        }
                        AddParrallelLine ( Line , T1 , T2 ) ;
                        int iIndex = Despose.Count ;

                        // Fresh lists for the reverse direction; the first pair of lists has
                        // already been passed on.
                        T1 = new List<cAngleTriangle> ( ) ;
                        T2 = new List<cAngleTriangle> ( ) ;

                        for ( int i = Line.PointOnLine.Count - 1 ; i > iIndex ; i-- )
                        {
                            foreach ( char V in TriangleVertex [ Despose [ m ] ] )
                            {
                                string Angle = V.ToString ( ) + Despose [ m ] + Line.GetPoint ( i ) ;
                                string sOppAngle = Line.GetPoint ( i ).ToString ( ) + Despose [ m ] + V.ToString ( ) ;
                                cAngleTriangle dAngelLeft = AngleExist ( Angle , sOppAngle ) ;

                                if ( dAngelLeft != null )
                                {
                                    T1.Add ( dAngelLeft ) ;
                                }
                            }

                        }

                        for ( int i = Line.PointOnLine.Count - 1 ; i >= Despose.Count ; i-- )
                        {
                            char OldLinePoint = Line.GetPoint ( i ) ;
                            for ( int j = Despose.Count - 1 ; j >= 0 ; j-- )
                            {

                                foreach ( char V in TriangleVertex [ Line.GetPoint ( j ) ] )
                                {
                                    string Angle = OldLinePoint.ToString ( ) + Line.GetPoint ( j ) + V.ToString ( ) ;

                                    string sOppAngle = V.ToString ( ) + Line.GetPoint ( j ) + OldLinePoint ;

                                    cAngleTriangle dAngelLeft = AngleExist ( Angle , sOppAngle ) ;

                                    if ( dAngelLeft != null )
                                    {
                                        T2.Add ( dAngelLeft ) ;
                                    }
                                }

                            }
                        }
                        AddParrallelLine ( Line , T1 , T2 ) ;

                        iIndex -- ;
                        index += 1 ;
                    }
                }

            }

        }

        /// <summary>
        /// Takes the first pair of angles, one from T1 and one from T2, with equal value and label,
        /// and treats them as corresponding angles. For each angle it looks up the line through the
        /// vertex and the first point Cline.RemoveVertexOnLine returns. Every pair of triangle
        /// sides lying on those two lines goes into parallelLines. One statement, prefixed with the
        /// equal-angle reason, is written for each new pair of line indices.
        /// </summary>
        private void AddParrallelLine ( cLine3Point Cline , List<cAngleTriangle> T1 , List<cAngleTriangle> T2 )
        {
            cLine3Point Line = new cLine3Point ( ) ;
            bool bFound = false ;
            int i = 0 ;
            int j = 0 ;

            string sAngleNO = "" ;
            foreach ( cAngleTriangle First in T1 )
            {
                j = 0 ;
                foreach ( cAngleTriangle Second in T2 )
                {
                    // Angle and sAngle must both agree, so two angles known only by label match
                    // only when they carry the same label.
                    if ( First.sAngle == Second.sAngle && First.Angle == Second.Angle )
                    {
                        sAngleNO = symbolAngle + First.Name + "=" + symbolAngle + Second.Name +
                            "=" ;

                        if ( Second.Angle != 0 )
                        {
                            sAngleNO += Second.Angle.ToString ( ) ;
                        }
                        else
                        {
                            sAngleNO += Second.sAngle ;
                        }

                        sAngleNO += ",Corresponding Angle \u2234" ;
                        bFound = true ;
                        break ;
                    }
                    j ++ ;
                }
                // The loops stop at the match, so i and j keep its positions; without a match
                // nothing below runs.
                if ( bFound )
                    break ;
                i ++ ;
            }
            if ( bFound )
            {
                List<char> L1 = Cline.RemoveVertexOnLine ( T1 [ i ].Name ) ;
                List<char> L2 = Cline.RemoveVertexOnLine ( T2 [ j ].Name ) ;

                List<char> Temp1 = new List<char> ( ) { L1 [ 0 ] , T1 [ i ].Name [ 1 ] } ;
                List<char> Temp2 = new List<char> ( ) { L2 [ 0 ] , T2 [ j ].Name [ 1 ] } ;

                int PointPos1 = Cline.GetPartofLine ( Temp1 , Line3Points ) ;
                int PointPos2 = Cline.GetPartofLine ( Temp2 , Line3Points ) ;

                List<string> MLine1 = new List<string> ( ) ;
                List<string> MLine2 = new List<string> ( ) ;

                // Candidate names for the first line: every two-point arrangement from
                // GetAllPermutation when the line is recorded, otherwise only that point joined to
                // the transversal's first point.
                if ( PointPos1 != - 1 )
                {
                    MLine1 = sPermutation.GetAllPermutation ( sString.ConvertCharTostring ( Line3Points [ PointPos1 ].PointOnLine ) , 2 ) ;
                }
                else
                {
                    MLine1.Add ( L1 [ 0 ].ToString ( ) + Cline.GetPoint ( 0 ).ToString ( ) ) ;
                }

                // The second line has no fallback: if it is not recorded, MLine2 stays empty and
                // no parallel is added.
                if ( PointPos2 != - 1 )
                {
                    MLine2 = sPermutation.GetAllPermutation ( sString.ConvertCharTostring ( Line3Points [ PointPos2 ].PointOnLine ) , 2 ) ;
                }

                foreach ( string str in MLine1 )
                {
                    // A name counts only as a triangle side in its stored orientation, since
                    // TriangleSides keeps "AB" and "BA" apart.
                    if ( TriangleSides.Contains ( str ) )
                    {

                        foreach ( string str2 in MLine2 )
                        {
                            if ( TriangleSides.Contains ( str2 ) )
                            {
                                int Pos1 = Line.GetPartofLine ( str , Line3Points ) ;
                                int Pos2 = Line.GetPartofLine ( str2 , Line3Points ) ;

                                // Added for every matching side pair, even when this pair of lines
                                // was already reported; UpdateAngleForParallelLine works from
                                // these entries.
                                parallelLines.Add ( new cParrallelLine ( str , str2 ) ) ;

                                if ( ! UniqueParallelLine.Contains ( Pos1 + "_" + Pos2 ) && ! UniqueParallelLine.Contains ( Pos2 + "_" + Pos1 ) )
                                {
                                    UniqueParallelLine.Add ( Pos1 + "_" + Pos2 ) ;
                                    Statement.Add ( new cstatement ( sAngleNO + " ,Line " + Line3Points [ Pos1 ].GetLineName ( ) + " is parallel to " + Line3Points [ Pos2 ].GetLineName ( ) + "," , EColorName.ECornflowerblue ) ) ;
                                }

                            }
                        }

                    }
                }

            }
        }

        private void UpdateAngleForParallelLine ( )
        {
            List<string> KeyValue = new List<string> ( ) ;
            Dictionary<string , List<string>> First = new Dictionary<string , List<string>> ( ) ;
            Dictionary<string , List<string>> Second = new Dictionary<string , List<string>> ( ) ;
            cLine3Point Line = new cLine3Point ( ) ;

            foreach ( cParrallelLine T in parallelLines )
            {
                string F = T.FirstLine ;
                string S = T.SecondLine ;
                List<char> FirstLetters = TriangleVertex [ F [ 0 ] ] ;
                List<char> SecondLetter = TriangleVertex [ F [ 1 ] ] ;
                List<char> TFirstLetters = TriangleVertex [ S [ 0 ] ] ;
                List<char> TSecondLetters = TriangleVertex [ S [ 1 ] ] ;

                List<int> pos = new List<int> ( ) ;

                foreach ( char c in FirstLetters )
                {
                    // Vertex at F[0] with one arm along F; for example, neighbour 'X' and F "DM"
                    // give "XDM".
                    string str = c + F ;

                    if ( GivenAngle.ContainsKey ( str ) )
                    {

                        pos = Line.GetPartofLine ( str [ 1 ] , Line3Points ) ;

                        if ( pos.Count != 0 )
                        {
                            string sKeyValue = F + "_" + S ;

                            foreach ( int k in pos )
                            {
                                sKeyValue += "_" + k ;
                            }

                            // KeyValue keeps keys in first-seen order for the comparison step,
                            // without repeats.
                            if ( ! KeyValue.Contains ( sKeyValue ) )
                                KeyValue.Add ( sKeyValue ) ;

                            if ( ! First.ContainsKey ( sKeyValue ) )
                            {
                                First.Add ( sKeyValue , new List<string> { str } ) ;
                            }
                            else
                            {
                                List<string> TempList = First [ sKeyValue ] ;

                                if ( ! TempList.Contains ( str ) )
                                {
                                    TempList.Add ( str ) ;
                                    First [ sKeyValue ] = TempList ;
                                }
                            }
                        }
                    }
                }

                foreach ( char c in SecondLetter )
                {
                    // Vertex at F[1]: the side is reversed so the vertex stays in the middle,
                    // giving for example "XMD".
                    string str = c + F [ 1 ].ToString ( ) + F [ 0 ].ToString ( ) ;

                    if ( GivenAngle.ContainsKey ( str ) )
                    {
                        pos = Line.GetPartofLine ( str [ 1 ] , Line3Points ) ;

                        if ( pos.Count != 0 )
                        {
                            string sKeyValue = F + "_" + S ;

                            foreach ( int k in pos )
                            {
                                sKeyValue += "_" + k ;
                            }

                            if ( ! KeyValue.Contains ( sKeyValue ) )
                                KeyValue.Add ( sKeyValue ) ;

                            if ( ! First.ContainsKey ( sKeyValue ) )
                            {
                                First.Add ( sKeyValue , new List<string> { str } ) ;
                            }
                            else
                            {
                                List<string> TempList = First [ sKeyValue ] ;

                                if ( ! TempList.Contains ( str ) )
                                {
                                    TempList.Add ( str ) ;
                                    First [ sKeyValue ] = TempList ;
                                }
                            }
                        }
                    }

                }

                foreach ( char c in TFirstLetters )
                {
                    string str = c + S ;

                    if ( GivenAngle.ContainsKey ( str ) )
                    {

                        pos = Line.GetPartofLine ( str [ 1 ] , Line3Points ) ;

                        if ( pos.Count != 0 )
                        {
                            string sKeyValue = F + "_" + S ;

                            foreach ( int k in pos )
                            {
                                sKeyValue += "_" + k ;
                            }

                            if ( ! KeyValue.Contains ( sKeyValue ) )
                                KeyValue.Add ( sKeyValue ) ;

                            if ( ! Second.ContainsKey ( sKeyValue ) )
                            {
                                Second.Add ( sKeyValue , new List<string> { str } ) ;
                            }
                            else
                            {
                                List<string> TempList = Second [ sKeyValue ] ;

                                if ( ! TempList.Contains ( str ) )
                                {
                                    TempList.Add ( str ) ;
                                    Second [ sKeyValue ] = TempList ;
                                }
                            }
                        }
                    }
                }

                foreach ( char c in TSecondLetters )
                {
                    string str = c + S [ 1 ].ToString ( ) + S [ 0 ].ToString ( ) ;

                    if ( GivenAngle.ContainsKey ( str ) )
                    {
                        pos = Line.GetPartofLine ( str [ 1 ] , Line3Points ) ;

                        if ( pos.Count != 0 )
                        {
                            string sKeyValue = F + "_" + S ;

                            foreach ( int k in pos )
                            {
                                sKeyValue += "_" + k ;
                            }

                            if ( ! KeyValue.Contains ( sKeyValue ) )
                                KeyValue.Add ( sKeyValue ) ;

                            if ( ! Second.ContainsKey ( sKeyValue ) )
                            {
                                Second.Add ( sKeyValue , new List<string> { str } ) ;
                            }
                            else
                            {
                                List<string> TempList = Second [ sKeyValue ] ;

                                if ( ! TempList.Contains ( str ) )
                                {
                                    TempList.Add ( str ) ;
                                    Second [ sKeyValue ] = TempList ;
                                }
                            }
                        }
                    }
                }
            }

            CompareUpdatedParallelLine ( KeyValue , First , Second ) ;

        }

        /// <summary>
        /// Copies a new value to the partner of sAngle in the first commonAngles pair that names
        /// it, then stops; later pairs naming it are not touched. The partner must be a key of
        /// GivenAngle.
        /// </summary>
        private void UpdateCommonAngle ( string sAngle , cAngleTriangle cAngle )
        {
            foreach ( cCommonAngles com in commonAngles )
            {
                if ( com.FirstAngle == sAngle )
                {
                    GivenAngle [ com.SecondAngle ].Angle = cAngle.Angle ;
                    GivenAngle [ com.SecondAngle ].sAngle = cAngle.sAngle ;
                    return ;
                }
                else if ( com.SecondAngle == sAngle )
                {
                    GivenAngle [ com.FirstAngle ].Angle = cAngle.Angle ;
                    GivenAngle [ com.FirstAngle ].sAngle = cAngle.sAngle ;
                    return ;

                }
            }
        }

        /// <summary>
        /// Handles each key that has angles on both parallel sides, working on copies of the two
        /// lists. It drops from the first list every angle whose first letter is the vertex of the
        /// first angle in the second list. It then gives every angle of the second list the first
        /// list's value and marks it Common. When several first-list angles remain, the last one in
        /// the list decides the value.
        /// </summary>
        private void CompareUpdatedParallelLine ( List<string> KeyValue , Dictionary<string , List<string>> First , Dictionary<string , List<string>> Second )
        {
            cLine3Point Line = new cLine3Point ( ) ;
            foreach ( string str in KeyValue )
            {
                if ( First.ContainsKey ( str ) && Second.ContainsKey ( str ) )
                {

                    // The removals below act on these copies, not on the lists held in First and
                    // Second.
                    List<string> lFirst = DeepCopy_.DeepClone ( First [ str ] ) ;
                    List<string> lSecond = DeepCopy_.DeepClone ( Second [ str ] ) ;

                    bool bRepeat = true ;

                    while ( bRepeat )
                    {
                        bRepeat = false ;
                        for ( int i = 0 ; i < lFirst.Count ; i++ )
                        {
                            // The scan restarts after each removal because RemoveAt shifts the
                            // later items. lSecond[0] always exists, because a key is only created
                            // together with one name.
                            if ( lFirst [ i ] [ 0 ] == lSecond [ 0 ] [ 1 ] )
                            {
                                lFirst.RemoveAt ( i ) ;
                                bRepeat = true ;
                                break ;
                            }
                        }

                    }

                    List<char> lCharacterList = new List<char> ( ) ;

                    foreach ( string s in lFirst )
                    {
                        lCharacterList.Add ( s [ 0 ] ) ;
                    }

                    foreach ( string s in lSecond )
                    {
                        lCharacterList.Add ( s [ 0 ] ) ;
                    }

                    if ( lFirst.Count != 0 )
                    {
                        List<int> pos = Line.FindPointNotLine ( lFirst [ 0 ] [ 1 ] , lCharacterList , Line3Points ) ;

                        pos.Sort ( ) ;

                        foreach ( string s in lFirst )
                        {
                            if ( GivenAngle.ContainsKey ( s ) )
                            {
                                cAngleTriangle cTemp = GivenAngle [ s ] ;

                                foreach ( string ss in lSecond )
                                {
                                    if ( GivenAngle.ContainsKey ( ss ) )
                                    {
                                        // The partner pair in commonAngles is updated first, then
                                        // the angle itself; Common hides the angle from Solver's
                                        // listing.
                                        UpdateCommonAngle ( ss , cTemp ) ;
                                        GivenAngle [ ss ].Angle = cTemp.Angle ;
                                        GivenAngle [ ss ].sAngle = cTemp.sAngle ;
                                        GivenAngle [ ss ].Common = true ;
                                    }


                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces TriangleProp with a fresh map from each triangle name to the angles
        /// sTriangle.GetTriangleAngles picks from GivenAngle. Starting from a new dictionary lets
        /// the method run twice without Add throwing on existing names.
        /// </summary>
        private void FillTriangle ( )
        {
            TriangleProp = new Dictionary<string , cTriangleProp> ( ) ;

            foreach ( string str in TriangleName )
            {
                TriangleProp.Add ( str , new cTriangleProp ( sTriangle.GetTriangleAngles ( str , GivenAngle ) ) ) ;
            }

        }

        /// <summary>
        /// Gives each triangle a one-letter index ('A' for position 0, 'B' for 1 and so on), takes
        /// all two-letter combinations from sCombination, and turns each back into list positions.
        /// For example, with three triangles the combination "AC" compares triangles 0 and 2.
        /// </summary>
        private void CompareTriangle ( )
        {
            List<string> Dic = new List<string> ( ) ;

            int iTemp = 'A' ;

            foreach ( string str in TriangleName )
            {
                Dic.Add ( Convert.ToChar ( iTemp ++ ).ToString ( ) ) ;
            }

            foreach ( string S in sCombination.GenerateAllCombination ( Dic , 2 ) )
            {
                cTriangleProp First = TriangleProp [ TriangleName [ S [ 0 ] - 'A' ] ] ;
                cTriangleProp Second = TriangleProp [ TriangleName [ S [ 1 ] - 'A' ] ] ;

                IsSimilarTriangle ( TriangleName [ S [ 0 ] - 'A' ] , TriangleName [ S [ 1 ] - 'A' ] , First , Second ) ;

            }
        }

        /// <summary>
        /// Matches each angle of the first triangle to the first angle of the second with the same
        /// value and label. Matched vertices are collected in order and deleted from the two names,
        /// leaving only the unmatched ones. Two or more matches make the triangles similar: the
        /// leftovers are appended to complete the vertex correspondence, the reason and a ratio
        /// marker are queued, and the side lists are stored. For example, if X, Y match P, Q and Z,
        /// R are left over, the names become XYZ and PQR.
        /// </summary>
        private bool IsSimilarTriangle ( string sFirst , string sSecond , cTriangleProp First , cTriangleProp Second )
        {
            List<cstatement> cStatement = new List<cstatement> ( ) ;

            // Statements are collected here and copied into Statement only when similarity holds,
            // so a failed comparison adds nothing to the output.
            cStatement.Add ( new cstatement ( "In " + symbolTriangle + sFirst + " and " + symbolTriangle + sSecond , EColorName.Echartreuse ) ) ;

            string sTriangleOne = "" ;
            string sTriangleTwo = "" ;

            int iCount = 0 ;
            List<string> lFirst = new List<string> ( ) ;
            List<string> lSecond = new List<string> ( ) ;

            foreach ( cAngleTriangle cFirst in First.Angle )
            {
                int jCount = 0 ;
                foreach ( cAngleTriangle cSecond in Second.Angle )
                {
                    if ( cFirst.sAngle == cSecond.sAngle && cFirst.Angle == cSecond.Angle )
                    {

                        lFirst.Add ( cFirst.Name [ 1 ].ToString ( ) ) ;
                        lSecond.Add ( cSecond.Name [ 1 ].ToString ( ) ) ;

                        sTriangleOne += cFirst.Name [ 1 ] ;

                        sTriangleTwo += cSecond.Name [ 1 ] ;

                        // Deleting the matched vertex leaves only unmatched vertices, which are
                        // appended after the loop.
                        sFirst = sFirst.Replace ( cFirst.Name [ 1 ].ToString ( ) , "" ) ;
                        sSecond = sSecond.Replace ( cSecond.Name [ 1 ].ToString ( ) , "" ) ;

                        // The label is printed when both angles carry the same non-empty one;
                        // otherwise the number is printed.
                        if ( cFirst.sAngle == cSecond.sAngle && ! string.IsNullOrEmpty ( cSecond.sAngle ) )
                        {
                            cStatement.Add ( new cstatement ( "     " + symbolAngle + cFirst.Name + "=" + symbolAngle + cSecond.Name + "=" + cFirst.sAngle ,
                                                             EColorName.EAqua_ ) ) ;
                        }
                        else
                        {
                            cStatement.Add ( new cstatement ( "     " + symbolAngle + cFirst.Name + "=" + symbolAngle + cSecond.Name + "=" + cFirst.Angle.ToString ( ) ,
                                                             EColorName.EAqua_ ) ) ;

                        }

                        break ;
                    }
                    jCount ++ ;
                }
                iCount ++ ;
            }

            if ( sTriangleOne.Length >= 2 )
            {

                sTriangleOne += sFirst ;
                sTriangleTwo += sSecond ;

                lFirst.Add ( sFirst ) ;
                lSecond.Add ( sSecond ) ;

                // One vertex left over means two angles matched (AA); three matches leave an empty
                // remainder (AAA).
                if ( sFirst.Length == 1 )
                {
                    cStatement.Add ( new cstatement ( "by AA similarity: " , EColorName.EOrange_ ) ) ;
                }
                else
                {
                    cStatement.Add ( new cstatement ( "by AAA similarity: " , EColorName.EOrange_ ) ) ;
                }
                cStatement.Add ( new cstatement ( symbolTriangle + sTriangleOne + " " + symbolSimilar + " " + symbolTriangle + sTriangleTwo , EColorName.Echartreuse ) ) ;

                // Marker that Solver replaces with the side ratios stored under the same number.
                cStatement.Add ( new cstatement ( "AddSimilarRatio_" + iSimilarTriangle.ToString ( ) , EColorName.ERed_ ) ) ;

                // The first triangle's three sides, then the second's, in matching vertex order:
                // XY, YZ, ZX, PQ, QR, RP.
                List<string> lTemp = CreateTriangleSide ( sTriangleOne ) ;

                lTemp.AddRange ( CreateTriangleSide ( sTriangleTwo ) ) ;

                SimilarTriangleRatios.Add ( iSimilarTriangle ++ , lTemp ) ;

                SimilarTriangle.Add ( new cSimilarTriangle ( sTriangleOne , sTriangleTwo ) ) ;

                // SideA and SideB get the two-item combinations of the vertex letters; in the AAA
                // case the appended remainder is an empty string.
                SimilarTriangle [ SimilarTriangle.Count - 1 ].SideA = sCombination.GenerateAllCombination ( lFirst , 2 ) ;
                SimilarTriangle [ SimilarTriangle.Count - 1 ].SideB = sCombination.GenerateAllCombination ( lSecond , 2 ) ;

                Statement.AddRange ( cStatement ) ;

                return true ;
            }

            return false ;

        }

        /// <summary>
        /// Adds b and c to a's neighbour list, creating the list if needed and skipping letters
        /// already present.
        /// </summary>
        private void FillVertex2 ( char a , char b , char c )
        {
            List<char> Temp ;

            if ( TriangleVertex.ContainsKey ( a ) )
            {
                Temp = ( TriangleVertex [ a ] ) ;
                if ( ! Temp.Contains ( b ) )
                {
                    Temp.Add ( b ) ;
                }

                if ( ! Temp.Contains ( c ) )
                {
                    Temp.Add ( c ) ;
                }
                TriangleVertex [ a ] = Temp ;
            }
            else
            {
                List<char> lTemp = new List<char> ( ) ;
                lTemp.Add ( b ) ;
                lTemp.Add ( c ) ;
                TriangleVertex.Add ( a , lTemp ) ;
            }
        }

        /// <summary>
        /// Records a triangle in the adjacency map so each corner lists the other two. For example,
        /// A, C, B gives A {C, B}, C {A, B} and B {A, C}, merged with earlier entries.
        /// </summary>
        private void FillVeretex ( char a , char b , char c )
        {
            FillVertex2 ( a , b , c ) ;
            FillVertex2 ( b , a , c ) ;
            FillVertex2 ( c , a , b ) ;
        }
        /// <summary>
        /// Splits a three-letter name into its sides in cyclic order, so "XYZ" gives XY, YZ, ZX;
        /// the name needs at least three characters.
        /// </summary>
        private List<string> CreateTriangleSide ( string TriangleName )
        {
            List<string> lSide = new List<string> ( ) ;

            lSide.Add ( TriangleName [ 0 ] + "" + TriangleName [ 1 ] ) ;
            lSide.Add ( TriangleName [ 1 ] + "" + TriangleName [ 2 ] ) ;
            lSide.Add ( TriangleName [ 2 ] + "" + TriangleName [ 0 ] ) ;

            return lSide ;
        }

        /// <summary>
        /// Registers a triangle: its adjacency, its sorted name, and each side not yet in
        /// TriangleSides. New sides also become lines: all of them when SideToADD is null, only the
        /// listed ones when it is given, and none when AddSide is false. The sides come from the
        /// last name in TriangleName, which is the name just added when it was new.
        /// </summary>
        private void AddSides ( string sTriangleName , bool AddSide = true , List<string> SideToADD = null )
        {
            List<int> LIn = new List<int> ( ) ;

            LIn.Add ( sTriangleName [ 0 ] ) ;
            LIn.Add ( sTriangleName [ 1 ] ) ;
            LIn.Add ( sTriangleName [ 2 ] ) ;

            FillVeretex ( sTriangleName [ 0 ] , sTriangleName [ 1 ] , sTriangleName [ 2 ] ) ;
            LIn.Sort ( ) ;

            AddTriangle ( sTriangle.SortedString ( sTriangleName ) ) ;

            foreach ( string str in CreateTriangleSide ( TriangleName [ TriangleName.Count - 1 ] ) )
            {

                if ( ! TriangleSides.Contains ( str ) )
                {
                    TriangleSides.Add ( str ) ;

                    if ( SideToADD == null & AddSide )
                    {
                        Line3Points.Add ( new cLine3Point ( str [ 0 ] , str [ 1 ] ) ) ;
                    }
                    else if ( SideToADD != null & AddSide )
                    {
                        foreach ( string t in SideToADD )
                        {
                            if ( str == t )
                            {
                                Line3Points.Add ( new cLine3Point ( str [ 0 ] , str [ 1 ] ) ) ;
                                break ;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the two right triangles formed by a perpendicular from PerpendicularSide[0] that
        /// meets Base at PerpendicularSide[1]. For example, "BD" onto "AC" gives triangles BDA and
        /// BDC with 90 at D. Only BD becomes a new line; D is inserted into the existing Base line
        /// instead, so DA and DC stay parts of that line rather than separate lines.
        /// </summary>
        private void AddSidesForPerpandicular ( String PerpendicularSide , string Base )
        {

            AddSides ( PerpendicularSide + Base [ 0 ] , true , new List<string> { PerpendicularSide , PerpendicularSide [ 1 ] + "" + PerpendicularSide [ 0 ] } ) ;

            // The second triangle adds no lines; its sides are either lines already or lie on Base
            // or on the perpendicular.
            AddSides ( PerpendicularSide + Base [ 1 ] , false ) ;

            AddAngle ( PerpendicularSide + Base [ 0 ] , 90 ) ;
            AddAngle ( PerpendicularSide + Base [ 1 ] , 90 ) ;

            cLine3Point LineObj = new cLine3Point ( ) ;

            // Index of the line holding Base, or -1, in which case the foot point is not inserted.
            int pos = LineObj.RemoveVertexOnLine ( Base , Line3Points ) ;

            if ( pos != - 1 )
            {
                // Inserting the foot turns Base into a three-point line, which FindParalleLine can
                // then use as a transversal.
                Line3Points [ pos ].AddPoint ( Line3Points [ pos ].GetPoint ( 0 ) , PerpendicularSide [ 1 ] ) ;
            }
        }

        private void FillSameAngle ( )
        {
            List<string> lTemp = new List<string> ( ) ;

            cLine3Point obj = new cLine3Point ( ) ;

            foreach ( string s in GivenAngle.Keys )
            {

                int iValue = obj.GetPartofLine ( s [ 0 ] + "" + s [ 1 ] , Line3Points ) ;
                int iValue2 = obj.GetPartofLine ( s [ 1 ] + "" + s [ 2 ] , Line3Points ) ;

                if ( iValue != - 1 && iValue2 != - 1 )
                {
                    string sKey = iValue + "_" + iValue2 ;

                    if ( lTemp.Contains ( sKey ) )
                    {
                        GivenAngle [ s ].Common = true ;
                    }
                    else
                    {
                        lTemp.Add ( sKey ) ;
                    }
                }
            }
        }

        /// <summary>
        /// Stores an angle under the name sTriangle.SortedStringWithPos builds from it with
        /// position 1 kept. An existing key is left as it is, so the first value stored for an
        /// angle wins. An Angle of 0 with sAngle set holds an unknown angle's label.
        /// </summary>
        private void AddAngle ( string AngleName , float Angle , string sAngle = "" )
        {
            string Temp = "" ;

            Temp = sTriangle.SortedStringWithPos ( AngleName , 1 ) ;

            List<char> SKey = new List<char> ( ) ;
            for ( int i = 0 ; i < Temp.Length ; i ++ )
            {
                SKey.Add ( Temp [ i ] ) ;
            }



            if ( ! GivenAngle.ContainsKey ( Temp ) )
            {
                if ( ! GivenAngle.ContainsKey ( Temp ) )
                {
                    GivenAngle.Add ( Temp , new cAngleTriangle ( Temp , sAngle , Angle ) ) ;
                }

            }
        }

        /// <summary>
        /// Gives every corner of every triangle an angle entry: the rotations XYZ, YZX and ZXY put
        /// each vertex in the middle in turn. A rotation not yet in GivenAngle gets the next label:
        /// the twelve Greek letters first, then "1", "2" and onward. For example, iGreekPos 12
        /// yields "1" and 13 yields "2".
        /// </summary>
        private void AddAngles ( )
        {
            foreach ( string str in TriangleName )
            {
                int iFirstPos = 0 ;

                for ( int i = 0 ; i < 3 ; i ++ )
                {
                    string Temp = "" ;
                    for ( int j = 0 ; j < 3 ; j ++ )
                    {
                        int iAngle ;
                        // Wraps the index past the end of the name; for example, iFirstPos 2 and j
                        // 1 read position 0.
                        iAngle = j + iFirstPos > 2 ? j + iFirstPos - 3 : j + iFirstPos ;
                        Temp += str [ iAngle ] + "" ;
                    }

                    if ( ! GivenAngle.ContainsKey ( Temp ) )
                    {
                        if ( iGreekPos >= GreekSymbol.Length )
                        {
                            AddAngle ( Temp , 0 , ( iGreekPos - GreekSymbol.Length + 1 ).ToString ( ) ) ;
                        }
                        else
                        {
                            AddAngle ( Temp , 0 , GreekSymbol [ iGreekPos ] ) ;
                        }
                        iGreekPos ++ ;

                    }

                    iFirstPos ++ ;
                }
            }
        }

        /// <summary>
        /// Keeps TriangleName free of repeats, so CompareTriangle meets each pair of triangles only
        /// once.
        /// </summary>
        private void AddTriangle ( string sName )
        {
            if ( ! TriangleName.Contains ( sName ) )
            {
                TriangleName.Add ( sName ) ;
            }


        }
    }
}
