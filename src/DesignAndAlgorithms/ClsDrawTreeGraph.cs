/*
 * Builds SVG markup as strings for algorithm views: node circles with centred labels, straight
 * connector lines, highlight rectangles and free text, plus a max-flow network view. In that view,
 * edges are dotted quadratic Bézier curves with arrowheads and flow labels. Each Draw method opens
 * an svg element, appends one child per input item in a fixed order (later items paint on top),
 * then closes it. Shared static fields steer the labels: the delete flag and value swap a node's
 * label for "-∞", and the source and sink indices rename nodes. GetPerpandicularValue returns its
 * results through four static fields, which each call overwrites.
 */
using System;

namespace DesignAndAlgorithms
{
    public static class ClsDrawTreeGraph
	{
		/// <summary>
		/// While true, every node whose value equals iDeleteValue is labelled "-∞" in
		/// DrawTreeGraph, DrawTreeGraphB and DrawTreeGraphC; if the value occurs more than once,
		/// each occurrence is relabelled. Callers set and clear both fields.
		/// </summary>
		public static bool IsDeletingElement = false;
        public static int iDeleteValue = 0;
        /// <summary>
        /// Node indices that DrawGraphMaxFlowNetwork labels "Source" and "Sink"; -1 matches no
        /// index, so no node is renamed until a caller sets them.
        /// </summary>
        public static int iSource = -1;
        public static int iSink = -1;

        private static string NegativeInfinity = "-∞";
        /// <summary>
        /// Node circle radius; DrawGraphMaxFlowNetwork also uses it as the arrowhead half-width and
        /// as the up-left shift of edge flow labels.
        /// </summary>
        public const int cRadius = 15;
        public const int cRadius2 = 5;

		/// <summary>
		/// Value.Length drives the node loop, so Pos and sCircleClass must have at least that many
		/// entries.
		/// </summary>
		public static string  DrawTreeGraph(int[] Value, CHeapSort.sElementPos_[] Pos , 
			CHeapSort.sLineInfo_[] GraphLine, string[] sCircleClass , double svgWidth , double svgHeight  )
		{
            string sReturnValue = "<svg height =\" " + svgHeight + "\" width = \" " + svgWidth + "\">";
          

            for (int Id = 0; Id < Value.Length; Id++)
			{
			    sReturnValue += "<circle cx  =\" " + Pos[Id].x + "\" cy =\" " + Pos[Id].y + "\"r  =\" " + cRadius + "\" class=\""+ sCircleClass[Id] + "\"/>";

				// Shifts the label left by about half its text width so it sits centred in the
				// circle: one character 3, two 7.5, three or more 10.5. For example, value 42 at
				// x=100 is written at x=92.5, and y+3 lowers the baseline toward the centre. The
				// width comes from the number even when "-∞" is shown.
				double iAdj = Value[Id].ToString().Length == 1 ? 3 : Value[Id].ToString().Length == 2 ?
							7.5 : 10.5;

                string sTemp = IsDeletingElement && iDeleteValue == Value[Id] ? NegativeInfinity : Value[Id].ToString() ;
                sReturnValue += "<text x =\"" + (Pos[Id].x - iAdj) + "\" y = \"" + (Pos[Id].y + 3) +
					"\"class=\"SVGElement\">"+ sTemp + "</text>";
			}
			 

			for (int Id = 0; Id < GraphLine.Length; Id++)
			{
				// A connector is drawn only when both endpoint node indices are below
				// Value.Length, so lines to nodes not yet in the array are skipped. The
				// coordinates come from FirstX..SecondY, not from Pos.
				if (GraphLine[Id].POSONE < Value.Length && GraphLine[Id].POSTWO < Value.Length)
				{
					string sPoints = GraphLine[Id].FirstX + "," + GraphLine[Id].FirstY +
						"," + GraphLine[Id].SecondX + "," + GraphLine[Id].SecondY;

					// A polygon with only two points renders as a straight segment, styled by the
					// SVGLine class.
					sReturnValue += "<polygon points =\" " + sPoints +"\"class=\"SVGLine\"/>";

				}
			} 

			 
			sReturnValue += "</svg>";
			return sReturnValue;
		}

        /// <summary>
        /// Paints highlight rectangles first, then node circles and labels, then free text, then
        /// lines, so lines sit over circles and rectangles sit under everything. GraphLine may be
        /// null; the other arrays are read without a null check.
        /// </summary>
        public static string DrawTreeGraphB(GraphInfo_[] Graph, sLineInfo_[] GraphLine ,
            Rect_[] MyRect,TextInfo_[] MainText, double svgWidth , double svgHeight  )
        {
            string sReturnValue = "<svg height =\" " + svgHeight + "\" width = \" " + svgWidth + "\">";
            for (int Id = 0; Id < MyRect.Length; Id++)
            {
                // The verbatim string carries its own quotes because the class attribute below is
                // written without them.
                string sClassName = @"""SVGRectagle""";
                if (MyRect[Id].IsUpdated)
                {
                    sClassName = @"""SVGRectagleUpdated""";
                }

                sReturnValue += "<rect  x  =\" " + MyRect[Id].PosX + "\" y =\" " + MyRect[Id].PosY + "\" height =\" " + MyRect[Id].Height + "\" width = \" " + MyRect[Id].width + "\"  class=" + sClassName + "/>";
            }

            for (int Id = 0; Id < Graph.Length; Id++)
            {
                // A null or empty ClassName falls back to SVGCircleColor.
                string sClassName = Graph[Id].ClassName == "" ||  Graph[Id].ClassName == null  ?  "SVGCircleColor" :  Graph[Id].ClassName;

                sReturnValue += "<circle cx  =\" " + Graph[Id].PosX + "\" cy =\" " + Graph[Id].PosY + "\"r  =\" " + cRadius + "\" class=\"" + sClassName + "\"/>";

                string sDeleteValue = IsDeletingElement && iDeleteValue == Graph[Id].Element ? NegativeInfinity : Graph[Id].Element.ToString();
                double iAdj = Graph[Id].Element.ToString().Length == 1 ? 3 : Graph[Id].Element.ToString().Length == 2 ?
                            7.5 : 10.5;

                sReturnValue += "<text x =\"" + (Graph[Id].PosX - iAdj) + "\" y = \"" + (Graph[Id].PosY + 3) +
                    "\"class=\"SVGElement\">"+ sDeleteValue + "</text>";
            }

            for (int Id = 0; Id < MainText.Length; Id++)
            {
                sReturnValue += "<text x =\"" + (MainText[Id].PosX ) + "\" y = \"" + (MainText[Id].PosY ) +
                    "\"class=\"SVGElement\">" + MainText[Id].Text +"</text>" ;
            }

            if (GraphLine != null)
            {
                for (int Id = 0; Id < GraphLine.Length; Id++)
                {
                    string sPoints = GraphLine[Id].FirstX + "," + GraphLine[Id].FirstY +
                        "," + GraphLine[Id].SecondX + "," + GraphLine[Id].SecondY;

                    sReturnValue += "<polygon points =\" " + sPoints + "\"class=\"SVGLine\"/>";
                }
            }
            sReturnValue += "</svg>";
            return sReturnValue;
        }

        /// <summary>
        /// For the same inputs this produces exactly the output of DrawTreeGraphB; the two bodies
        /// match step for step.
        /// </summary>
        public static string DrawTreeGraphC(GraphInfo_[] Graph, sLineInfo_[] GraphLine,
            Rect_[] MyRect, TextInfo_[] MainText, double svgWidth, double svgHeight)
        {
            string sReturnValue = "<svg height =\" " + svgHeight + "\" width = \" " + svgWidth + "\">";
            for (int Id = 0; Id < MyRect.Length; Id++)
            {
                string sClassName = @"""SVGRectagle""";
                if (MyRect[Id].IsUpdated)
                {
                    sClassName = @"""SVGRectagleUpdated""";
                }

                sReturnValue += "<rect  x  =\" " + MyRect[Id].PosX + "\" y =\" " + MyRect[Id].PosY + "\" height =\" " + MyRect[Id].Height + "\" width = \" " + MyRect[Id].width + "\"  class=" + sClassName + "/>";
            }

            for (int Id = 0; Id < Graph.Length; Id++)
            {
                string sClassName = Graph[Id].ClassName == "" || Graph[Id].ClassName == null ? "SVGCircleColor" : Graph[Id].ClassName;

                sReturnValue += "<circle cx  =\" " + Graph[Id].PosX + "\" cy =\" " + Graph[Id].PosY + "\"r  =\" " + cRadius + "\" class=\"" + sClassName + "\"/>";

                string sDeleteValue = IsDeletingElement && iDeleteValue == Graph[Id].Element ? NegativeInfinity : Graph[Id].Element.ToString();
                double iAdj = Graph[Id].Element.ToString().Length == 1 ? 3 : Graph[Id].Element.ToString().Length == 2 ?
                            7.5 : 10.5;

                sReturnValue += "<text x =\"" + (Graph[Id].PosX - iAdj) + "\" y = \"" + (Graph[Id].PosY + 3) +
                    "\"class=\"SVGElement\">" + sDeleteValue + "</text>";
            }

            for (int Id = 0; Id < MainText.Length; Id++)
            {
                sReturnValue += "<text x =\"" + (MainText[Id].PosX) + "\" y = \"" + (MainText[Id].PosY) +
                    "\"class=\"SVGElement\">" + MainText[Id].Text + "</text>";
            }

            if (GraphLine != null)
            {
                for (int Id = 0; Id < GraphLine.Length; Id++)
                {
                    string sPoints = GraphLine[Id].FirstX + "," + GraphLine[Id].FirstY +
                        "," + GraphLine[Id].SecondX + "," + GraphLine[Id].SecondY;

                    sReturnValue += "<polygon points =\" " + sPoints + "\"class=\"SVGLine\"/>";
                }
            }
            sReturnValue += "</svg>";
            return sReturnValue;
        }

        
        /// <summary>
        /// Output of GetPerpandicularValue: (normalX, normalY) and (normalX1, normalY1) are two
        /// points on the segment's perpendicular bisector, one on each side of the midpoint. Read
        /// them before the next call replaces them.
        /// </summary>
        static double normalX = 0;
        static double normalY = 0;
        static double normalX1 = 0;
        static double normalY1 = 0;

        /// <summary>
        /// Places two points at distance ALength from the midpoint of (X1,Y1)-(X2,Y2), along the
        /// perpendicular, on opposite sides. For example, (0,0)-(0,100) with ALength 70 gives
        /// midpoint (0,50), theta3 0 and len 4, so the results are (-70,50) and (70,50).
        /// </summary>
        private static void GetPerpandicularValue(double X1, double Y1, double X2, double Y2, float distance,int ALength)
        {
            double midX = X1 + (X2 - X1) * .5;
            double midY = Y1 + (Y2 - Y1) * .5;

            // A horizontal segment has a vertical perpendicular, which has no finite slope.
            if (Y2 == Y1)
            {
                normalX = midX;
                normalY = midY - ALength;
                normalX1 = midX;
                normalY1 = midY + ALength;
                return;
            }

            // Slope of the perpendicular, the negative reciprocal of dy/dx. The branch above rules
            // out dy of zero; a vertical segment gives slope 0.
            double theta3 = -(X2 - X1) / (Y2 - Y1);
            // These are y-values on the perpendicular at x = midX-4 and x = midX+4. They give
            // direction vectors (-4, normalEndX-midY) and (4, normalEndY-midY).
            double normalEndX = theta3 * (midX - 4 - midX) + midY;
            double normalEndY = theta3 * (midX + 4 - midX) + midY;



            // Each direction vector is scaled to length ALength, so both points lie exactly
            // ALength from the midpoint whatever the slope. For positive ALength, the first point
            // is on the smaller-x side.
            double len = Math.Sqrt(4 * 4 + (normalEndX - midY) * (normalEndX - midY));
            normalX = midX + ALength * (-1 * 4) / len;
            normalY = midY + ALength * (normalEndX - midY) / len;

            double len1 = Math.Sqrt(4 * 4 + (normalEndY - midY) * (normalEndY - midY));
            normalX1 = midX + ALength * (1 * 4) / len1;
            normalY1 = midY + ALength * (normalEndY - midY) / len1;
        }


        
        /// <summary>
        /// Uses a fixed 1000x400 canvas. Edges are drawn before nodes, so node circles cover the
        /// curve ends. Each edge's FirstElement and each CNodes NodeId are used as indices into
        /// Graph.
        /// </summary>
        public static string DrawGraphMaxFlowNetwork(AlgoDesign.Cormen.cGraph.Graphs_[] Graph,
            AlgoDesign.Cormen.cGraph.LineInFo_[] MyLine_)
        {
            double svgWidth = 1000;
            double svgHeight = 400;

            string sReturnValue = "<svg height =\" " + svgHeight + "\" width = \" " + svgWidth + "\">";
            sReturnValue += "<rect  x  =\" " + 0 + "\" y =\" " + 0 + "\" height =\" " + 800 + "\" width = \" " + 1000 + "\"  class=\"SVGRectagle\"/>";


            // Legend for the three-part label written on each edge further down.
            sReturnValue += "<text x =\"" + (750) + "\" y = \"" + (25) +
                    "\"class=\"SVGElementH\">MaxFlow-RemainingFlow-UsedFlow</text>";

            if (MyLine_ != null)
            {
                for (int Id = 0; Id < MyLine_.Length; Id++)
                {
                    // Deleted edges are skipped entirely; deleted nodes are skipped the same way
                    // below.
                    if (!MyLine_[Id].IsDeleted)
                    {
                        

                        // The curve's control point is the first perpendicular point, 70 from the
                        // straight midpoint. The curve therefore bows to the smaller-x side, or
                        // upward when the edge is horizontal.
                        GetPerpandicularValue(MyLine_[Id].Xpos1, MyLine_[Id].Ypos1,
                       MyLine_[Id].XPos2, MyLine_[Id].Ypos2, .5f, 70);

                        double arrowStartX = 0;
                        double arrowStartY = 0;
                        double arrowEndX = 0;
                        double arrowEndY = 0;
                        double arrowTipX = 0;
                        double arrowTipY = 0;
                        int iStep = 0;
                        string sPoints;

                        // Samples B(t) with the edge start as P0, the control point as P1 and the
                        // edge end as P2. t grows by 0.01 per pass, about 100 passes, and iStep
                        // counts them.
                        for (double t = 0; t < 1.0; t+=.01)
                        {

                            // B(t) = (1-t) * (1-t)* P0 + 2 * (1-t) * t * P1 + t * t * P2
                            // 0<= t <=1
                            double f1t = Math.Pow(1 - t, 2);
                            double f2t = 2 * (1 - t) * t;
                            double f3t = t * t;
                            double x = f1t * MyLine_[Id].Xpos1 + f2t * normalX + f3t * MyLine_[Id].XPos2;
                            double y = f1t * MyLine_[Id].Ypos1 + f2t * normalY + f3t * MyLine_[Id].Ypos2;
                            
                            // Every tenth sample (t≈0, 0.1, …, 0.9) becomes a radius-2 dot, giving
                            // a dotted curve; the t=0 dot lies under the start node's circle.
                            if (iStep % 10 == 0)
                            {
                                // Dots take the class of the edge's FirstElement node, or
                                // SVGCircleColor if it is null or empty. With Graph null, ?.
                                // yields null, the test is true, and Graph is never indexed.
                                string sClassName = Graph?[MyLine_[Id].FirstElement].ClassName == "" || Graph?[MyLine_[Id].FirstElement].ClassName == null ? "SVGCircleColor" : Graph[MyLine_[Id].FirstElement].ClassName;

                                sReturnValue += "<circle cx  =\" " + x + "\" cy =\" " + y + "\"r  =\" " + 2 + "\" class=\"" + sClassName + "\"/>";
                            }

                            // Records curve points near t=0.45, 0.55 and 0.60 for the arrowhead.
                            if (iStep == 45)
                            {
                                arrowStartX = x;
                                arrowStartY = y;
                            }
                            else if (iStep == 55)
                            {
                                arrowEndX = x;
                                arrowEndY = y;
                            }
                            else if (iStep == 60)
                            {
                                arrowTipX = x;
                                arrowTipY = y;
                            }
                            iStep++;
                        }

                        // Takes the chord from t≈0.45 to 0.55 and finds two points cRadius (15)
                        // either side of its midpoint, near t≈0.5. This overwrites the control
                        // point, which the finished curve no longer needs.
                        GetPerpandicularValue(arrowStartX, arrowStartY, arrowEndX, arrowEndY, .5f, cRadius);

                        // Two strokes from the tip at t≈0.6 back to those points form a V pointing
                        // toward the edge's second endpoint, coloured by lineColor.
                        sPoints = arrowTipX + "," + arrowTipY + "," + normalX + "," + normalY;
                        sReturnValue += "<polygon points =\" " + sPoints + "\"class=\"SVGLine1\" stroke =\"" + MyLine_[Id].lineColor + "\"/>";

                        sPoints = arrowTipX + "," + arrowTipY + "," + normalX1 + "," + normalY1;
                        sReturnValue += "<polygon points =\" " + sPoints + "\"class=\"SVGLine1\" stroke =\"" + MyLine_[Id].lineColor + "\"/>";
                    }
                }
            }

            if (Graph != null)
            {
                for (int Id = 0; Id < Graph.Length; Id++)
                {
                    if (!Graph[Id].IsDeleted)
                    {
                        // Unlike the tree views, the node's ClassName is used as is, with no
                        // default.
                        sReturnValue += "<circle cx  =\" " + Graph[Id].XPos + "\" cy =\" " + Graph[Id].Ypos + "\"r  =\" " + cRadius + "\" class=\"" + Graph[Id].ClassName + "\"/>";

                        // The label is the node index, not a stored value. It uses the same width
                        // offsets as DrawTreeGraph, except that "Source" and "Sink" get a fixed
                        // 15.
                        double iAdj = Id.ToString().Length == 1 ? 3 : Id.ToString().Length == 2 ?
                                    7.5 : 10.5;
                        string sTemp = Id.ToString();
                        
                        
                        if (Id == iSource)
                        {
                            sTemp = "Source";
                            iAdj = 15;
                        }
                        else if (Id == iSink)
                        {
                            sTemp = "Sink";
                            iAdj = 15;
                        }

                        sReturnValue += "<text x =\"" + (Graph[Id].XPos - iAdj) + "\" y = \"" + (Graph[Id].Ypos + 3) +
                            "\"class=\"SVGElement\">" + sTemp + "</text>";

                        // Only the first NCount entries of CNodes are read.
                        for (int jId = 0; jId < Graph[Id].NCount; jId++)
                        {
                            int iAdjPos = Graph[Id].CNodes[jId].NodeId;

                            // Reads max rate, flow rate, then their difference; for example,
                            // MaxFlowRate 10 and FlowRate 4 give "10-4-6".
                            string sTextFlow = Graph[Id].CNodes[jId].MaxFlowRate + "-" + Graph[Id].CNodes[jId].FlowRate + "-" + (Graph[Id].CNodes[jId].MaxFlowRate - Graph[Id].CNodes[jId].FlowRate);

                            // Placed at the midpoint of the straight line between the two node
                            // centres, shifted cRadius up and left, not on the bowed curve.
                            sReturnValue += "<text x =\"" + ((Graph[Id].XPos + Graph[iAdjPos].XPos) / 2 - cRadius) + "\" y = \"" + ((Graph[Id].Ypos + Graph[iAdjPos].Ypos) / 2 - cRadius) +
                                "\"class=\"SVGElement\">" + sTextFlow + "</text>";
                        }

                    }
                }
            }

            sReturnValue += "</svg>";
            return sReturnValue;
        
        }
    }
}
