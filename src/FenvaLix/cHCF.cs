/*
 * Finds the highest common factor of a comma-separated list of numbers and renders the working as
 * HTML. FindHCF parses the positive numbers into sHCFFACTORS, can reorder them, and gets each
 * number's factor list from cLCM.FindFACTOR. HCFSolution then matches the factors shared by every
 * number, and CalulateHCFAnswer multiplies the matches into FullAnswer; for exactly two numbers,
 * product divided by LCM is also shown. The ISFound flags set during matching drive the
 * highlighting in GenerateMatrix and GetFactorString, so those readers, like GetNumFactors and
 * GetHCFFactors, need FindHCF to have run. Running products start at 1 and are never reset, so
 * each instance serves one call.
 */
using MathAlgoLibrary;
using System;
using System.Linq;
using System.Web;

namespace FenvaLix
{
    public class cHCF
    {
        private string[] sHCFStrings;
        private HCFFACTORS_[] sHCFFACTORS;
        /// <summary>
        /// Factors common to all numbers, one entry per match, so a factor present twice in every
        /// list is recorded twice.
        /// </summary>
        private double[] iHCF_FINAL_FACTORS;
        private int iHCF_FINAL_FACTORS_COUNT;
        long FullAnswer = 1;

        /// <summary>
        /// The LCM of the two numbers as text, returned by cLCM and parsed when dividing.
        /// </summary>
        private string sLCMOFNUMBERS;
        private string sPROCUCT_OF_NUMBERS;
        double lPROCUCT_OF_NUMBERS = 1;
        private double HCFOFNUMBER = 1 ;

        /// <summary>
        /// Builds the text "a*b*c" and the numeric product together. The last number is handled
        /// after the loop so the text has no trailing "*", which means at least one number is
        /// needed.
        /// </summary>
        private void FINDPRODUCTOFNUMBER()
        {
            for (int i = 0; i < sHCFFACTORS.Length - 1; i++)
            {
                sPROCUCT_OF_NUMBERS += sHCFFACTORS[i].Number.ToString() + "*";
                lPROCUCT_OF_NUMBERS *= sHCFFACTORS[i].Number;
            }

            lPROCUCT_OF_NUMBERS *= sHCFFACTORS[sHCFFACTORS.Length - 1].Number;
            sPROCUCT_OF_NUMBERS += sHCFFACTORS[sHCFFACTORS.Length - 1].Number.ToString();
        }

        /// <summary>
        /// Uses a * b = HCF * LCM for two numbers: for 18 and 12 the product is 216 and the LCM is
        /// 36, giving 6.
        /// </summary>
        private void FindHCFUSINGLCM()
        {
            cLCM lcm_ = new cLCM();
            sLCMOFNUMBERS = lcm_.FindLCM(sHCFFACTORS[0].Number + "," + sHCFFACTORS[1].Number, 0, true, false);
            FINDPRODUCTOFNUMBER();
            HCFOFNUMBER = lPROCUCT_OF_NUMBERS / long.Parse(sLCMOFNUMBERS);

        }

        public string FindHCF(string HCFStr, bool IsForTesting = false , bool ArangeInOrder = true)
        {
            SplitStringToNumbers(HCFStr);

            if (ArangeInOrder)
            {
                ArrangeNumberInAscendingOrder();
            }

            FindHCFFactors();
            HCFSolution();
            CalulateHCFAnswer();


            // Testing returns the factor-matching answer before the two-number formula is
            // computed.
            if (IsForTesting)
            {
                return FullAnswer.ToString();
            }



            // The formula values are computed only for exactly two numbers, matching the section
            // GenerateMatrix draws.
            if (sHCFFACTORS.Length == 2)
            {
                FindHCFUSINGLCM();
            }

            return GenerateMatrix(sHCFFACTORS.Length, 2, "HCF CALCULATOR", "GetAddSubTextsInput(this.id);");
        }

        public double[] GetHCFFactors()
        {
            return iHCF_FINAL_FACTORS;
        }

        private void CalulateHCFAnswer()
        {
            foreach (double Ittr in iHCF_FINAL_FACTORS)
            {
                // Each factor is truncated to int before it is multiplied into the long total.
                int iNUmber = (int)Ittr;
                FullAnswer *= iNUmber;
            }
        }

        
        
        /// <summary>
        /// Joins the common factors with "*" and appends the product, for example "2*3 =6".
        /// </summary>
        private string GETHCFAnswerSTRING()
        {
            string sAnswer = "";
            for (int Ittr = 0; Ittr < iHCF_FINAL_FACTORS_COUNT - 1; Ittr++)
            {
                sAnswer += iHCF_FINAL_FACTORS[Ittr].ToString() + "*";
            }
            sAnswer += iHCF_FINAL_FACTORS[iHCF_FINAL_FACTORS_COUNT - 1].ToString();
            sAnswer += " =" + FullAnswer.ToString();
            return sAnswer;
        }

        /// <summary>
        /// Walks the first number's factor list. For each factor it searches every other number for
        /// an equal factor whose ISFound flag is still clear and saves its index in iCounter; a
        /// miss in any number abandons that factor. When every number matches, the factor is
        /// recorded and all matched entries are flagged, so no entry is used twice. Lists 2,3,3 and
        /// 2,2,3 would match 2 and 3, giving 6.
        /// </summary>
        private void HCFSolution()
        {
            for (int iittr = 0; iittr < sHCFFACTORS[0].iFactors.Length; iittr++)
            {
                double iValue = sHCFFACTORS[0].iFactors[iittr];
                // Entry 0 is never set; only entries 1 onward are checked below, and entries after
                // an early miss stay false.
                bool[] bFoundflag = new bool[sHCFFACTORS.Length];

                for (int Ittr = 1; Ittr < sHCFFACTORS.Length; Ittr++)
                {
                    int iTestLength = sHCFFACTORS[Ittr].iFactors.Length;
                    bool bMaxFound = false;

                    for (int Itt2r = 0; Itt2r < sHCFFACTORS[Ittr].iFactors.Length; Itt2r++)
                    {
                        if ((iValue == sHCFFACTORS[Ittr].iFactors[Itt2r]) && (!sHCFFACTORS[Ittr].ISFound[Itt2r]))
                        {
                            bFoundflag[Ittr] = true;
                            sHCFFACTORS[Ittr].iCounter = Itt2r;
                            bMaxFound = true;
                            break;
                        }
                    }

                    if (!bMaxFound)
                    {
                        break;
                    }
                }

                bool bFound = true;

                for (int Ittr = 1; Ittr < sHCFFACTORS.Length; Ittr++)
                {
                    if (!bFoundflag[Ittr])
                    {
                        bFound = false;
                    }

                    if (!bFound)
                    {
                        break;
                    }
                }

                if (bFound)
                {
                    iHCF_FINAL_FACTORS_COUNT++;
                    Array.Resize(ref iHCF_FINAL_FACTORS, iHCF_FINAL_FACTORS_COUNT);
                    iHCF_FINAL_FACTORS[iHCF_FINAL_FACTORS_COUNT - 1] = iValue;


                    // The first number's entry is flagged by the loop index and the others by the
                    // index saved in iCounter.
                    sHCFFACTORS[0].ISFound[iittr] = true;
                    for (int Ittr = 1; Ittr < sHCFFACTORS.Length; Ittr++)
                    {
                        int iCounter = sHCFFACTORS[Ittr].iCounter;
                        int Length = sHCFFACTORS[Ittr].iFactors.Length;
                        sHCFFACTORS[Ittr].ISFound[iCounter] = true;
                    }


                }
            }
        }

        private void FindHCFFactors()
        {
            for (int Ittr = 0; Ittr < sHCFFACTORS.Length; Ittr++)
            {
                cLCM lcm_ = new cLCM();
                sHCFFACTORS[Ittr].iFactors = lcm_.FindFACTOR(sHCFFACTORS[Ittr].Number);

                // One flag per factor, all false, running parallel to iFactors.
                Array.Resize(ref sHCFFACTORS[Ittr].ISFound, sHCFFACTORS[Ittr].iFactors.Length);
            }
        }

        /// <summary>
        /// Moves the largest remaining value into each position in turn, so the numbers end in
        /// non-increasing order: 2,5,3 becomes 5,2,3 and then 5,3,2. MaxNumber starting at 0 works
        /// because only positive numbers are kept. Only Number is swapped, since the factors are
        /// filled in later.
        /// </summary>
        private void ArrangeNumberInAscendingOrder()
        {
            for (int i = 0; i < sHCFFACTORS.Length; i++)
            {
                int Pos = 0;
                double MaxNumber = 0;
                double OldValue = 0;

                for (int j = i + 1; j < sHCFFACTORS.Length; j++)
                {
                    MaxNumber = Math.Max(MaxNumber, sHCFFACTORS[j].Number);
                    if ((MaxNumber != OldValue) && (MaxNumber > sHCFFACTORS[i].Number))
                    {
                        Pos = j;
                        OldValue = MaxNumber;
                    }
                }

                if (Pos > 0)
                {
                    sHCFFACTORS[Pos].Number = sHCFFACTORS[i].Number;
                    sHCFFACTORS[i].Number = MaxNumber;
                }
            }
        }

        private void SplitStringToNumbers(string HCFStr)
        {
            char[] charSeparators = new char[] { ',' };
            sHCFStrings = HCFStr.Split(charSeparators);
            int iSignificantNumberNo = 0;
            foreach (string Itter in sHCFStrings)
            {
                double Actual;

                // Blank, non-numeric, zero and negative entries are skipped, so "12, ,18,-4" keeps
                // 12 and 18.
                if ((Double.TryParse(Itter.Trim(), out Actual)) && (Actual > 0))
                {
                    iSignificantNumberNo++;
                    Array.Resize(ref sHCFFACTORS, iSignificantNumberNo);
                    sHCFFACTORS[iSignificantNumberNo - 1].Number = Actual;
                }
            }
        }

        /// <summary>
        /// Draws a header, one row per number with its factors (matched ones highlighted), and the
        /// answer row. For two numbers it also draws a product and LCM section using the values set
        /// by FindHCFUSINGLCM.
        /// </summary>
        private string GenerateMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string TopHeader, string SMouseOver)
        {
            string sHTML = "";
            sHTML = "<table class=\"SolutionTable\">";
            sHTML += "<tr>";
            sHTML += "<th colspan=" + iMatrixOrderCol.ToString() + " class = \"TopHeader\"> " + TopHeader + " </th>";
            sHTML += "</tr>";

            sHTML += "<tr>";
            sHTML += "<td   class = \"SubHeader\"> HCF NUMBERS </td>";
            for (int j = 0; j < iMatrixOrderCol - 1; j++)
            {
                sHTML += "<td   class = \"SubHeader\"> FACTORS Of Numbers  </td>";
            }
            sHTML += "</tr>";

            for (int Itter = 0; Itter < iMatrixOrderRow; Itter++)
            {
                sHTML += "<tr>";
                string id_of_A_Textbox = "\"txtNumberValue_" + Itter.ToString() + "\"";
                sHTML += "<td type = \"text\" id = " + id_of_A_Textbox + " class = \"AMatrixvalue\">" + sHCFFACTORS[Itter].Number.ToString() + "</td>";

                id_of_A_Textbox = "\"txtFactorValue_" + Itter.ToString() + "_\"";
                string sFormTxt = "";
                for (int IttrJ = 0; IttrJ < sHCFFACTORS[Itter].iFactors.Length; IttrJ++)
                {
                    if (sHCFFACTORS[Itter].ISFound[IttrJ])
                    {
                        sFormTxt += "<b><font color='#d99521'>" + sHCFFACTORS[Itter].iFactors[IttrJ].ToString() + "</font></b>,";
                    }
                    else 
                    {
                        sFormTxt += sHCFFACTORS[Itter].iFactors[IttrJ].ToString() + ",";
                    }
                }

                sHTML += "<td type = \"text\" id = " + id_of_A_Textbox + " class = \"AMatrixvalue\"  onmouseover =" + SMouseOver + ">" + sFormTxt + "</td>";
                sHTML += "</tr>";
            }

            sHTML += "<tr>";
            sHTML += "<td colspan=" + iMatrixOrderCol.ToString() + " class = \"SOLUTION\">";
            sHTML += "Answer is : " + GETHCFAnswerSTRING();
            sHTML += "</td></tr>";

            if (sHCFFACTORS.Length == 2)
            {
                sHTML += "<tr>";
                sHTML += "<th colspan=" + iMatrixOrderCol.ToString() + " class = \"TopHeader\"> " + TopHeader + " Using Formula For Two Numbers  </th>";
                sHTML += "</tr>";

                sHTML += "<tr>";
                sHTML += "<td    class = \"AMatrixvalue\"> Product of Numbers is</td>";
                sHTML += "<td    class = \"AMatrixvalue\"> " + sPROCUCT_OF_NUMBERS + "  =" + lPROCUCT_OF_NUMBERS.ToString() + "</td>";
                sHTML += "</tr>";

                sHTML += "<tr>";
                sHTML += "<td    class = \"AMatrixvalue\"> LCM of Numbers is</td>";
                sHTML += "<td    class = \"AMatrixvalue\"> " + sLCMOFNUMBERS + "</td>";
                sHTML += "</tr>";

                sHTML += "<tr>";
                sHTML += "<td    class = \"AMatrixvalue\"> HCF of Numbers is</td>";
                sHTML += "<td    class = \"SOLUTION\"> " + lPROCUCT_OF_NUMBERS.ToString() + "/" + sLCMOFNUMBERS +  "="  + HCFOFNUMBER.ToString() + "</td>";
                sHTML += "</tr>";

            }

            sHTML += "</table>";

            return sHTML;
        }

        public double[][] GetNumFactors()
        {
            // Number facotor
            // then is 2 all numbers are divisable by 2
            // then all are 3
            // rule is :
            // find the factor of first number
            // whichver con match all number them  , aka hcf
            double[][] Numfactors = new double[sHCFFACTORS.Length][];
            // Each inner array leaves out entry 0 of the factor list, so it is one shorter than
            // iFactors.
            for (int ittr = 0; ittr < sHCFFACTORS.Length; ittr++)
            {
                Numfactors[ittr] = new double[sHCFFACTORS[ittr].iFactors.Length - 1];
                for (int Kttr = 1; Kttr < sHCFFACTORS[ittr].iFactors.Length; Kttr++)
                {
                    Numfactors[ittr][Kttr - 1] = sHCFFACTORS[ittr].iFactors[Kttr];
                }
            }

            return Numfactors;

        }

        /// <summary>
        /// Builds "number:" followed by the factors from index 1 joined with "*", with matched
        /// factors in bold green. The loop leaves a "*" after the last factor before the
        /// RemoveLastChar call.
        /// </summary>
        public string[] GetFactorString()
        {
            string[] sNumber = new string[sHCFFACTORS.Length];

            for (int ittr = 0; ittr < sHCFFACTORS.Length; ittr++)
            {
               sNumber[ittr] = sHCFFACTORS[ittr].Number.ToString() + ":";
                for (int Kttr = 1; Kttr < sHCFFACTORS[ittr].iFactors.Length; Kttr++)
                {
                    if (sHCFFACTORS[ittr].ISFound[Kttr])
                    {
                        sNumber[ittr] += "<b><font color='darkgreen'>" + sHCFFACTORS[ittr].iFactors[Kttr].ToString() + "</font></b>*";
                    }
                    else
                    {
                        sNumber[ittr] += sHCFFACTORS[ittr].iFactors[Kttr].ToString() + "*";
                    }
                }

                CommonClass.RemoveLastChar(ref sNumber[ittr]);
            }

            return sNumber;
        }

    }
}
