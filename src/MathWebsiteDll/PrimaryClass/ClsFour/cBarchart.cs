/*
 * Builds the HTML input form for a bar chart: a one-row table with a caption text box, then an
 * empty grid of Length rows and three columns headed index, X and Y.
 */
using MathWebsiteCommon.MatriX;
using MathWebsiteDll.Elementary;
using MathAlgoLibrary;

namespace MathWebsiteDll.PrimaryClass.ClsFour
{
    public class cBarchart
    {
        public string GenerateTable(int Length)
        {
            string[] Header = new string[3] { "index", "X", "Y" };

            string Matrix = "<table class=\"SolutionTable\">";

            string Value = "\"txtCaption\"";

            Matrix += ("<tr>" + "<td  class = \"Headerlabel\"/>Header Title</td>" + "<td colspan=2>" + "<input type = \"text\" id = " + Value + " class = \"HeaderCaption\"/>" + "</td>" + "</tr>" + "<tr>");
            Matrix += ("</table>");

            Matrix += cMatrix.GenerateEmptyMatrixWithIndex(Length, 3, "INPUT VALUE MATRIX", Header);

            return Matrix;
        }
    }
}
