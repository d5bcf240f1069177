/*
 * Builds a worksheet of consecutive-number rows in which a few positions show their value and the
 * rest are input boxes. GenerateMatrix draws a random start value and the shown positions for each
 * question, then Generate_Matrix renders the HTML table, with position p holding start + p.
 * GetMatrixAnswer reads the same fields afterwards to report each start value and its shown
 * positions.
 */
using System;

namespace Elementary
{
    public class cMissingNumberS
    {
        private int iTotalQuestion;
        private int iTotalElement;
        private int[,] iMatrixValue;
        private int[] iAnswer;
        /// <summary>
        /// How many positions to show, indexed by element count minus one: 1 to 3 elements show
        /// one, and 4 or more use the last entry, two. The count never exceeds the element count,
        /// which SetFilledPositions relies on to finish.
        /// </summary>
        private int[] iMissingValues = new int[] { 1, 1, 1, 2 };
        private int[,] FilledELementPos;
        private int iMaxFilledPlace;
        /// <summary>
        /// Writes one group per question: the start value and then the shown positions, each
        /// followed by a colon, and finally "##". Start 12 with positions 3 and 0 gives
        /// "12:3:0:##".
        /// </summary>
        public string GetMatrixAnswer()
        {
            string sRetValue = "";

            for(int i = 0; i < iTotalQuestion; i++ )
            {
                sRetValue = sRetValue + iAnswer[i].ToString() + ":";

                for (int j = 0; j < iMaxFilledPlace; j++ )
                {
                    sRetValue = sRetValue + FilledELementPos[i, j] +":";
                }

                sRetValue += "##";
            }

            return sRetValue;
        }

        /// <summary>
        /// An element count of 0 indexes -1 and throws.
        /// </summary>
        private void InitalizeFilledPos( )
        {
            if( iTotalElement <= iMissingValues.Length )
                iMaxFilledPlace = iMissingValues[iTotalElement-1];
            else
            {
                iMaxFilledPlace = iMissingValues[iMissingValues.Length - 1];
            }

            FilledELementPos = new int[iTotalQuestion, iMaxFilledPlace];
        }

        /// <summary>
        /// Draws distinct positions per question, redrawing any value already taken earlier in the
        /// same row.
        /// </summary>
        private void SetFilledPositions( )
        {
            Random rm = new Random();
            
            for( int i = 0; i < iTotalQuestion; i++ )
            {
                for( int j = 0; j < iMaxFilledPlace; j++ )
                {
                    bool bIsRepeat = true;
                    
                    while( bIsRepeat )
                    {
                        bIsRepeat = false;
                        FilledELementPos[i, j] = rm.Next(0, iTotalElement);
                        
                        for (int k = 0; k < j; k++ )
                        {
                            if( FilledELementPos[i, j] == FilledELementPos[i,k] )
                            {
                                bIsRepeat = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        private bool IsPositionFilled(int Pos, int iQuestion)
        {
            bool bRetValue = false;

            for( int i = 0; i < iMaxFilledPlace; i++ )
            {
                if (FilledELementPos[iQuestion,i] == Pos)
                {
                    bRetValue = true;
                    break;
                }
            }

            return bRetValue;
        }

        /// <summary>
        /// Sizing must come before drawing positions, because SetFilledPositions writes into the
        /// array that InitalizeFilledPos creates.
        /// </summary>
        public string GenerateMatrix(int iQuestion, int iElements, int MinRange, int MaxRange)
        {
            iTotalQuestion = iQuestion;
            iTotalElement = iElements;
            iMatrixValue = new int[iQuestion, iElements];
            iAnswer = new int[iQuestion];
            Random rm = new Random();

            InitalizeFilledPos();
            SetFilledPositions();
            
            for( int i = 0; i < iTotalQuestion; i++ )
            {
                // Start is drawn from [MinRange, MaxRange - iElements + 1), so MaxRange must be at
                // least MinRange + iElements - 1 or Random.Next throws.
                iAnswer[i] = rm.Next(MinRange, MaxRange - iElements + 1);
            }

            return Generate_Matrix();
        }

        /// <summary>
        /// Column 0 shows the 1-based question number and columns 1 to iTotalElement show the
        /// elements; the last loop value matches neither branch and adds nothing.
        /// </summary>
        private string Generate_Matrix( )
        {
            string sRetValue = "";

            sRetValue = "<table class=\"SolutionTable\">";
            sRetValue += "<tr>";
            sRetValue += "<th class = \"TopHeader\">S No A</th>";

            sRetValue = sRetValue + "<th colspan=" + iTotalElement.ToString() + " class = \"TopHeader\">Element A</th>";

            sRetValue += "</tr>";

            for( int i = 0; i < iTotalQuestion; i++ )
            {
                sRetValue += "<tr>";

                for( int j = 0; j < iTotalElement+2; j++ )
                {
                    if( j == 0 )
                    {
                        string sId = "\"txtIDvalue_" + i.ToString() + "\"";
                        sRetValue = sRetValue + "<td" + " id = " + sId + " class = \"txtIDvalue\"/>" + (i+1).ToString() + "</td>";
                    }
                    else if( j <= iTotalElement )
                    {
                       string sId = "\"txtAvalue_" + i.ToString() + "_" + (j-1).ToString() + "\"";


                        if( IsPositionFilled( j-1, i) == true )
                        {
                            // Element p of question i is its start value plus p, so start 12 shows
                            // 15 at position 3.
                            int iAnswer_ = iAnswer[i] + (j - 1);
                            sRetValue = sRetValue + "<td" + " id = " + sId + " class = \"AMatrixvalue\"/>" + iAnswer_.ToString() + "</td>";
                        }
                        else
                        {
                            sRetValue = sRetValue + "<td>" + "<input type = \"text\"" + " id = " + sId + " class = \"AnswerMissingCell\"/>";
                            sRetValue += "</td>";
                        }
                    }
                }
            }

            sRetValue += "</table >";

            return sRetValue;
        }
    }
}
