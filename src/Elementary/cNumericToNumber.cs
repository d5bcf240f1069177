/*
 * Builds a worksheet for writing numbers in words, as an HTML table with two side-by-side halves
 * whose rows each hold a number, a text box and an X cell. GenerateMatrix lays out a run from a
 * start number to an end number, counting up or down. GenerateMatrixForRandom lays out random
 * numbers from a range instead. Both size the rows and then call Generate_Matrix, which in run
 * mode also records each shown number into iAnswer in display order. GetCountingAnswer returns
 * those numbers, and ConvertNumberToText turns a number into English words for prefilled boxes.
 */
using System;

namespace Elementary
{
    public class cNumericToNumber
    {
        private int iStartingNumber;
        private int iEndingNumber;
        /// <summary>
        /// True when counting down, including when the start equals the end.
        /// </summary>
        private bool bIsBackWard;
        private int iTotalNumber;
        private int iMaxRow;
        /// <summary>
        /// Numbers in display order: the left half first, then the right half.
        /// </summary>
        private int[] iAnswer;
        private bool IsTesting;
        private int iCounter;

        public string GenerateMatrix(int startNumber, int EndNumber)
        {
            iStartingNumber = startNumber;
            iEndingNumber = EndNumber;
            bIsRandomNummbers = false;

            bIsBackWard = ((iEndingNumber - iStartingNumber) <= 0) ? true : false;

            // Inclusive count: 3 to 9 gives 7 numbers, and so does 9 to 3.
            iTotalNumber = Math.Abs(iEndingNumber - iStartingNumber) + 1;

            iAnswer = new int[iTotalNumber];

            // Rows per half are half the count rounded up, so 7 numbers give 4 rows, with 4 on the
            // left and 3 on the right.
            iMaxRow = ((iTotalNumber % 2) == 0) ? (iTotalNumber / 2) : ((iTotalNumber + 1) / 2);

            iCounter = iStartingNumber;

            return(Generate_Matrix());
        }

        /// <summary>
        /// Scans only the first iEnding entries, which are the ones already filled.
        /// </summary>
        public bool CheckNumberAlreadyAssigned(int iEnding, int iNumberGenerated)
        {
            bool bRetVal = false;

            for( int i = 0; i < iEnding; i++ )
            {
                if( iAnswer[i] == iNumberGenerated )
                {
                    bRetVal = true;
                    break;
                }
            }

            return bRetVal;
        }
        /// <summary>
        /// Fills iAnswer with random numbers in [iMinRange, iMaxRange), the upper bound excluded by
        /// Random.Next; they are distinct unless more are asked for than the range holds.
        /// </summary>
        public void GenerateRandomNumbers()
        {
            Random rm = new Random();

            int iNumber = 0;
            for (int i = 0; i < iTotalNumber; i++)
            {
                bool bIsRepeat = true;
                // Redraws until the value is new; once every distinct value in the range is used,
                // repeats are accepted.
                while (bIsRepeat)
                {
                    bIsRepeat = false;

                    iNumber = rm.Next(iMinRange, iMaxRange);
                    bIsRepeat = (i < iMaxRange - iMinRange) && CheckNumberAlreadyAssigned(i, iNumber);
                }

                iAnswer[i] = iNumber;
            }
        }
       

        /// <summary>
        /// Random mode sets bIsRandomNummbers; a later GenerateMatrix call on the same instance
        /// clears it again.
        /// </summary>
        public string GenerateMatrixForRandom( int TotalQuestion, int iMinRange_, int iMaxRange_ )
        {
            bIsRandomNummbers = true;
            iMinRange = iMinRange_;
            iMaxRange = iMaxRange_;
            iTotalNumber = TotalQuestion;
            iAnswer = new int[iTotalNumber];
            
            iMaxRow = ((iTotalNumber % 2) == 0) ? (iTotalNumber / 2) : ((iTotalNumber + 1) / 2);

            iCounter = iStartingNumber;
             
            GenerateRandomNumbers();
            
            return (Generate_Matrix());
        }

        /// <summary>
        /// Returns the stored array itself, so a caller's changes alter the recorded answers; it
        /// holds the numbers only after a Generate call.
        /// </summary>
        public int[] GetCountingAnswer()
        {
            return iAnswer;
        }

        /// <summary>
        /// Row i of the left half shows number i and the right half shows number i + iMaxRow, taken
        /// in counting order or from iAnswer. A local iCounter hides the field; it is incremented
        /// at column 0 of each row, so it equals i + 1 in the later columns of row i. IsTesting is
        /// cleared here, so the prefilled branches stay off.
        /// </summary>
        private string Generate_Matrix()
        {
            int iNumber = iStartingNumber;
            int iCounter = 0;
            string iRetVal = "";

            IsTesting = false;
            iRetVal = "<table class=\"SolutionTable\">";
            iRetVal = iRetVal + "<tr>";

            if( bIsRandomNummbers )
            {
                iRetVal = iRetVal + "<th  colspan=" + "6" + "  class = \"TopHeader\">Write in Words </th>";
            }
            else
            {
                iRetVal = iRetVal + "<th  colspan=" + "6" + "  class = \"TopHeader\">Write in Words From (" + iStartingNumber.ToString() + " to " + iEndingNumber.ToString() + ")</th>";
            }

            iRetVal = iRetVal + "</tr>";
            iRetVal = iRetVal + "<tr>";

            // Two header groups, one for each half.
            for( int i = 0; i < 2; i++ )
            {
                iRetVal = iRetVal + "<td" + " +  class = \"txtTo\">TO </td>"; ;
                iRetVal = iRetVal + "<td" + " +  class = \"txtWords\">Word </td>"; ;
                iRetVal = iRetVal + "<td"+ "  +  class = \"txtX\">"+"X"+"</td>";
            }

            iRetVal = iRetVal + "</tr>";

            for( int i = 0; i < iMaxRow; i++ )
            {
                iRetVal = iRetVal + "<tr>";
                
                // Columns 0 to 2 serve the left half and 3 to 5 the right; columns 2 and 5 fall
                // through to the X cells.
                for( int j = 0; j < 6; j++ )
                {
                    if (j == 0 )
                    {
                        if( bIsRandomNummbers )
                        {
                            string sIDvalue = "\"txtNumber_" + iAnswer[i].ToString() + "\"";
                            iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtIDvalue\"/>" + iAnswer[i].ToString() + "</td>";
                        }
                        else
                        {
                            if (bIsBackWard)
                            {
                                // Counting down subtracts the row offset, so start 9 gives 9, 8,
                                // 7, 6 on the left.
                                iNumber = iStartingNumber - iCounter;
                            }
                            else
                            {
                                iNumber = iStartingNumber + iCounter;
                            }

                            string sIDvalue = "\"txtNumber_" + iNumber.ToString() + "\"";
                            iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtIDvalue\"/>" + iNumber.ToString() + "</td>";
                        }
                       
                        iCounter++;
                    }
                    else if( j == 1 )
                    {
                        if (bIsRandomNummbers)
                        {
                            string sIDvalue = "\"txtNumberWord_" + iAnswer[i].ToString() + "\"";
                            iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"/></td>";
                        }
                        else
                        {
                            string sIndex = "tabindex = \" " + iNumber.ToString() + " \"";
                            string sIDvalue = "\"txtNumberWord_" + iNumber.ToString() + "\"";
                            // Records the left number at index i, since iCounter is i + 1 here.
                            iAnswer[iCounter - 1] = iNumber;

                            if( IsTesting == false )
                            {
                                iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"" + sIndex + "/></td>";
                            }
                            else
                            {
                                iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"" + sIndex + "value =" ;
                                string sTemp = "";
                                ConvertNumberToText(iAnswer[iCounter - 1], out sTemp);
                                string sAddStringWith = "\"" + sTemp + "\"";
                                iRetVal += sAddStringWith;
                                iRetVal += "></td>";
                                iRetVal += "></td>";
                            }
                        }
                    }
                    else if (j == 3)
                    {
                        if( bIsRandomNummbers )
                        {
                            // A right-half entry exists while (i + 1) + iMaxRow fits in the count.
                            // With 7 numbers and 4 rows, row 3 would give 8, so its right half is
                            // blank.
                            if( (iCounter + iMaxRow) <= iTotalNumber )
                            {
                                string sIDvalue = "\"txtNumber_" + iAnswer[i + iMaxRow].ToString() + "\"";
                                iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtIDvalue\"/>" + iAnswer[i + iMaxRow].ToString() + "</td>";
                            }
                            else
                            {
                                iRetVal += "<td" + " id = Empty class = \"txtIDvalue\"/></td>";
                            }
                        }
                        else
                        {
                            // The right-half number for row i is start + iMaxRow + i counting up,
                            // or start - iMaxRow - i counting down; for 1 to 7 this puts 5, 6, 7
                            // opposite 1, 2, 3.
                            if (bIsBackWard)
                            {
                                iNumber = iStartingNumber - iMaxRow - iCounter + 1;
                            }
                            else
                            {
                                iNumber = iStartingNumber + iMaxRow + iCounter - 1;
                            }

                            string sIDvalue = "\"txtNumber_" + iNumber.ToString() + "\"";

                            // A cell for a number past the end keeps its id but shows no value.
                            if ((iCounter + iMaxRow) <= iTotalNumber)
                            {
                                iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtIDvalue\"/>" + iNumber.ToString() + "</td>";
                            }
                            else
                            {
                                iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtIDvalue\"/></td>";
                            }
                        }
                    }
                    else if (j == 4)
                    {
                        if (bIsRandomNummbers)
                        {
                            if ((iCounter + iMaxRow) <= iTotalNumber)
                            {
                                string sIDvalue = "\"txtNumberWord_" + iAnswer[i + iMaxRow].ToString() + "\"";
                                iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"/></td>";
                            }
                            else
                            {
                                iRetVal += "<td" + " id = Empty class = \"txtEmptyNumber\"/></td>";
                            }
                        }
                        else
                        {
                            string sIndex = "tabindex = \" " + iNumber.ToString() + " \"";
                            string sIDvalue = "\"txtNumberWord_" + iNumber.ToString() + "\"";

                            if ((iCounter + iMaxRow) <= iTotalNumber)
                            {
                                // Stores the right number at index i + iMaxRow, so iAnswer ends up
                                // in counting order.
                                iAnswer[iCounter + iMaxRow - 1] = iNumber;

                                if (IsTesting == false)
                                {
                                    iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"" + sIndex + "/></td>";
                                }
                                else
                                {
                                    iRetVal = iRetVal + "<td>" + "<input type = \"text\"" + " id = " + sIDvalue + " class = \"txtNumberWord\"" + sIndex + "value =";
                                    string sTemp = "";
                                    ConvertNumberToText(iAnswer[iCounter + iMaxRow - 1], out sTemp);
                                    string sAddStringWith = "\"" + sTemp + "\"";
                                    iRetVal += sAddStringWith;
                                    iRetVal += "></td>";
                                }
                            }
                            else
                            {
                                iRetVal = iRetVal + "<td" + " id = " + sIDvalue + " class = \"txtEmptyNumber\"/></td>";
                            }
                        }
                    }
                    else
                    {
                        string sIDvalue = "\"txtXValue_" + i.ToString() + "_" + j.ToString() + "\"";
                        iRetVal = iRetVal + "<td"+ " id = " + sIDvalue  + " class = \"txtXValue\"/></td>";
                    }
                }
            }

            iRetVal += "</table >";

            return iRetVal;
        }

        private int iMinRange;
        /// <summary>
        /// Default upper bound for random numbers until GenerateMatrixForRandom sets it.
        /// </summary>
        private int iMaxRange = 30;
        private bool bIsRandomNummbers = false;

        /// <summary>
        /// Spells 0 to 1000 as hundreds, tens and units words, each followed by a space: 215 gives
        /// "Two Hundred Fifteen ", and 13 gives "Thirteen " straight from the ones table. Values
        /// above 1000 return false with an empty buf, and 0 returns true with an empty buf.
        /// </summary>
        private bool HelperConvertNumberToText(int num, out String buf)
        {
            String[] ones = new string[]
            {
                "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
                "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen",
                "Eighteen", "Nineteen"
            };

            String[] tens = new string[]
            { "Ten", "Twenty", "Thirty", "Fourty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety", "Hundred" };


            String result = "";
            buf = "";

            // 1000 itself passes this check and is spelled "Ten Hundred ", since hundreds is 10.
            if (num > 1000)
            {
                return false;
            }

            int remainder;
            int tensNumber;

            // After this, num keeps only the last two digits.
            int hundreds = num / 100;
            num -= hundreds * 100;

            // Below 20 the ones table holds the whole word, since 11 to 19 are not built from
            // tens.
            if (num < 20)
            {
                tensNumber = 0;
                remainder = num;
            }
            else
            {
                tensNumber = num / 10;
                num -= tensNumber * 10;
                remainder = num;
            }

            result = "";

            if (hundreds > 0)
            {
                result += ones[hundreds - 1];
                result += " Hundred ";
            }

            if (tensNumber > 0)
            {
                // 20 to 99 use tens entries 1 to 8; entry 0 is not reached because 10 to 19 go
                // through the ones table.
                result += tens[tensNumber - 1];
                result += " ";
            }

            if (remainder > 0)
            {
                result += ones[remainder - 1];
                result += " ";
            }

            buf = result;
            return true;
        }


        /// <summary>
        /// Spells 1 to 100000. For 0 and for values outside the range it writes a line to the
        /// console and returns false with an empty result. From 1000 up it spells the thousands and
        /// the remainder separately, so 12215 gives "Twelve Thousand Two Hundred Fifteen ".
        /// </summary>
        private bool ConvertNumberToText(int num, out String result)
        {
            String buf = "";
            result = "";

            if (num < 0 || num > 100000)
            {
                Console.WriteLine(num.ToString() + " \tNot Supported");
                return false;
            }

            else if (num == 0)
            {
                Console.WriteLine(num.ToString() + " \tZero");
                return false;
            }

            else if (num < 1000)
            {
                HelperConvertNumberToText(num, out buf);
                result = result + buf;
            }
            else
            {
                // 100000 splits into 100 thousands and a remainder of 0, giving "One Hundred
                // Thousand ".
                int Thousands = (num / 1000);
                int remainderValue = num - (Thousands * 1000);

                HelperConvertNumberToText(Thousands, out buf);
                result = result + buf;
                result = result + "Thousand ";

                HelperConvertNumberToText(remainderValue, out buf);
                result = result + buf;
            }

            return true;
        }
    }
}
