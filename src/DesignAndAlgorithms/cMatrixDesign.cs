/*
 * Builds HTML table rows as strings for step-by-step displays: text rows, rows of values with
 * per-cell or highlight classes, and ordinal labels. Each row method opens a tr, appends one td
 * per item in array order and closes it. Attribute values are written without quotes, so a class
 * or id containing a space would end the attribute early. Parallel arrays passed with the values
 * are read at the same index and must be at least as long as the value array.
 */
namespace DesignAndAlgorithms
{
    public static class cMatrixDesign
    {
        public enum EHeadingColor
        {
            EOrangeRed_,

            EMaroon_,

            EDarkOliveGreen_,

            EDeepPink_,

            EDarkmagenta_
        }

		public static string[] sHeadingColor = { "INFO1 ", "INFO2", "INFO3", "INFO4", "INFO5" };	

		/// <summary>
		/// Holds four parallel arrays in the same shape as the parameters of the array overload of
		/// GenerateText.
		/// </summary>
		public class TextClass
        {
            public string[] TextValue;
            public int[] iColspan;
            public string[] className;
            public string[] ID;
        }
		
        public static string[] sDigitPos = {"one","two","Three",
            "Four","Fife","Six",
        "Seven","Eight","nine","Ten",
        "eleven","twelve","thirteen"};

        public static string[] sDigitPosPlace = {"one's","ten's",
            "hundered","thousand","ten thousand","hundred thousand",
            "million","ten million","hundred million","billion"};


        /// <summary>
        /// Makes a single-cell row spanning GreaterOfColumnCount columns; the colspan value is written as a
        /// bare number.
        /// </summary>
        public static string GenerateText(string TextValue, int GreaterOfColumnCount ,string sClass = "TextInfo")
        {
            string sReturnValue = "<tr>";
            sReturnValue += "<td colspan="+ GreaterOfColumnCount + " class = "+sClass+"  >"+ TextValue + "</td>";
            sReturnValue += "</tr>";

            return sReturnValue;
        }

        /// <summary>
        /// Turns a zero-based Id into a one-based ordinal with a superscript suffix: 0 gives 1st, 1
        /// gives 2nd, 2 gives 3rd. Every other Id gets th, for example 4 gives 5th.
        /// </summary>
        public static string Position(int Id)
        {
            switch (Id)
            {
                case 0:
                    return (Id + 1).ToString() + "<sup>st</sup>";
                case 1:
                    return (Id + 1).ToString() + "<sup>nd</sup>";
                case 2:
                    return (Id + 1).ToString() + "<sup>rd</sup>";
                default:
                    return (Id + 1).ToString() + "<sup>th</sup>";
            }
        }

         /// <summary>
         /// Each TextValue entry becomes a cell with its own colspan, id and class. An empty class
         /// name falls back to TextInfo, while a null one is written as nothing.
         /// </summary>
         public static string GenerateText(string[] TextValue, int[] iColspan, string[] className, string[] sID)
        {
            string sReturnValue = "<tr>";
            for (int Id = 0; Id < TextValue.Length; Id++)
            {
                string sCalssName = className[Id] == "" ?  "TextInfo" : className[Id];

                sReturnValue += "<td colspan=" + iColspan[Id] + " id = " + sID[Id] + " class = " + sCalssName + "  >" + TextValue[Id] + "</td>";
            }
            sReturnValue += "</tr>";

            return sReturnValue;
        }


        /// <summary>
        /// Every cell gets the same colspan, iLastColSpan, not only the last cell. An empty
        /// cPosClass entry uses DefaultClass, and values are rendered through string concatenation.
        /// </summary>
        public static string GenerateNumRow<T>(T[] iValues, string[] cPosClass, string DefaultClass =  "SortingValue",int iLastColSpan = 0)
        {
            string sReturnValue = "<tr>";

            for (int Id = 0; Id < iValues.Length; Id++)
            {
                if (cPosClass[Id] != "")
                    sReturnValue += "<td colspan="+ iLastColSpan + " class = "+ cPosClass[Id] + ">" + iValues[Id] + "</td>";
                else
                    sReturnValue += "<td colspan=" + iLastColSpan + " class = " + DefaultClass + " >" + iValues[Id] + "</td>";
            }
            sReturnValue += "</tr>";

            return sReturnValue;
        }

        /// <summary>
        /// Cells at swapPosA or swapPosB get classNameA and the rest get classNameB; with the
        /// default -1, no cell matches. For example, {4,7,2} with positions 0 and 2 marks the first
        /// and last cells.
        /// </summary>
        public static string GenerateNumRow<T>(T[] iValues,int LastColSpan = 0, int  swapPosA = -1, int swapPosB = -1, string classNameA ="SortingValueSwap",string classNameB ="SortingValue")
        {
            string sReturnValue = "<tr>";

            for (int Id = 0; Id < iValues.Length; Id++)
            {
                // Only the final cell receives LastColSpan; all earlier cells get colspan 0.
                int iColSpan = Id == iValues.Length - 1 ? LastColSpan : 0;
                if(swapPosA == Id || swapPosB == Id)
                    sReturnValue += "<td colspan="+ iColSpan + " class = "+ classNameA + ">" + iValues[Id] + "</td>";
                else
                    sReturnValue += "<td colspan=" + iColSpan + " class = " +classNameB +" >" + iValues[Id] + "</td>";
            }
            sReturnValue += "</tr>";
            return sReturnValue;
        }

        /// <summary>
        /// One cell per value, each with the class at the same index; there is no colspan and no
        /// default class.
        /// </summary>
        public static string GenerateNumRow<T>(T[] iValues, string[] classNameA)
        {
            string sReturnValue = "<tr>";

            for (int Id = 0; Id < iValues.Length; Id++)
            {
                sReturnValue += "<td  class = " + classNameA[Id] + ">" + iValues[Id] + "</td>";
            }
            sReturnValue += "</tr>";
            return sReturnValue;
        }


        /// <summary>
        /// Works like the array overload of GenerateText but without colspan: each cell gets an id
        /// and a class, and an empty class name becomes TextInfo.
        /// </summary>
        public static string GenerateNumRow<T>(T[] TextValue, string[] className, string[] sID)
        {
            string sReturnValue = "<tr>";
            for (int Id = 0; Id < TextValue.Length; Id++)
            {
                string sCalssName = className[Id] == "" ? "TextInfo" : className[Id];

                sReturnValue += "<td  id = " + sID[Id] + " class = " + sCalssName + "  >" + TextValue[Id] + "</td>";
            }
            sReturnValue += "</tr>";

            return sReturnValue;
        }


    }
}
