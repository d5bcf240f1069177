/*
 * Works out whether a number is a perfect square or cube from its prime factors, and builds the
 * step-by-step text that explains it. FindFactors has cLCM divide the number down to its primes.
 * FactorStatement then splits equal primes into groups of at most the root's degree, renders them,
 * and reports through shared fields whether any group is short. When a group is short, FindFactors
 * explains the gap, multiplies or divides the number by the product of the missing or leftover
 * primes, and factors the new number again. The root shown is the product of one prime per group.
 */
using System;
using MathAlgoLibrary;

namespace FenvaLix
{
    /// <summary>
    /// The fields carry results from FactorStatement back to FindFactors, so FactorStatement must
    /// run before FindFactors reads MissingCounter, iNumber_, sFinalSolution or iFinalSolution.
    /// </summary>
    public class cFactorisation
    {
        /// <summary>
        /// Adjustment mode copied from FindFactors: 1 multiplies the number up to a perfect power,
        /// 2 divides it down, and any other value only reports whether the root exists.
        /// </summary>
        private int Itype_;
        /// <summary>
        /// Prime values of the short groups found by the latest FactorStatement call; only the
        /// first MissingCounter entries belong to that call, because resetting the counter does not
        /// shrink the array.
        /// </summary>
        private string[] arrMissingNumber;
        private int MissingCounter;
        /// <summary>
        /// Groups of equal consecutive primes, each holding at most IPair_ copies; iPairCounts is
        /// the number of groups built so far.
        /// </summary>
        private sPairArray[] objPairArray;
        private int iPairCounts;
        private string sDummyString = "";
        private int iFinalSolution = 1;
        /// <summary>
        /// Factor to multiply by (mode 1) or divide by (mode 2) so that every group becomes full;
        /// FactorStatement rebuilds it from 1 on each call.
        /// </summary>
        private int iNumber_ = 1;
        private int IPair_ = 2;
        /// <summary>
        /// FactorStatement only ever clears this flag, so the caller sets it to true before each
        /// call.
        /// </summary>
        private bool bRootExist = true;
        private string sFinalSolution = "";
        /// <summary>
        /// Returns the factor table from cLCM, followed by the explanation lines and the final root
        /// line. Pair 2 picks square wording and any other value picks cube wording, while the
        /// grouping always uses Pair as passed.
        /// </summary>
        public String FindFactors(int iNumber, int Itype, int Pair = 2)
        {
            Itype_ = Itype;
            IPair_ = Pair;
            string sHeader = "";
            string sHeaderSingular = "";
            string sMissing = "";
            string sPair = "";

            if (Pair == 2)
            {
                sHeader = " Square Root for given number ";
                sHeaderSingular = " Square ";
                sMissing = " has no pair ";
                sPair = " gets a pair ";
            }
            else
            {
                sHeader = " Cube Root for given number ";
                sHeaderSingular = " Cube ";
                sMissing = " doesn't appear in group of 3 ";
                sPair = " gets a group of 3 ";
            }
            // bForFindinFactors lets a single number past FindLCM's check for at least two
            // numbers. iFinalAnswer then gives the prime divisors in ascending order with repeats,
            // for example 2, 2, 2, 3, 3 for 72.
            cLCM oLCM = new cLCM();
            oLCM.bSkipSubHeading = true;
            oLCM.sTopHeader = "Calculate Prime Factor's of " + iNumber.ToString();
            var iReturnedArr = oLCM.FindLCM(iNumber.ToString(), 0, false, true);
            var iFinalAnswer_ = oLCM.iFinalAnswer();

            bRootExist = true;

            iReturnedArr += FactorStatement(iNumber, iFinalAnswer_);
            if (!bRootExist)
            {
                if (Itype_ == 1)
                {
                    string sValues = "";
                    // Joins the recorded primes as "2,3," and drops the trailing comma; at least
                    // one prime is recorded here, because every short group records its prime in
                    // this mode.
                    for (int i = 0; i < MissingCounter; i++)
                    {
                        sValues += arrMissingNumber[i] + ",";
                    }
                    sValues = sValues.Remove(sValues.Length - 1);

                    string sString = "As the prime factor " + sValues + "  " + sMissing + ", " + iNumber.ToString() + " is not a perfect " + sHeaderSingular + ".";
                    // iNumber_ is read here, before the next FactorStatement call rebuilds it for
                    // the new number.
                    sString += " if " + sValues + " " + sPair + "then the number will become perfect " + sHeaderSingular + " so we multiply " + iNumber.ToString() + " by " + iNumber_.ToString() + " to get new number " + (iNumber * iNumber_).ToString();

                    cAddString.AddString(sString, EColorName.EPink_, "", "");
                    iReturnedArr += cAddString.AddStringToFinalStringOneLine(2);
                    cAddString.ResetString();

                    // A new cLCM is needed because its counters and trial divisor are never reset
                    // between calculations.
                    cLCM oLCM_ = new cLCM();
                    // For 72 = 2*2*2*3*3 as a square, the lone 2 needs one more 2, so iNumber_ is
                    // 2, and 144 = (2*2)*(2*2)*(3*3) gives the root 2*2*3 = 12.
                    iNumber = iNumber * iNumber_;
                    oLCM_.FindLCM(iNumber.ToString(), 0, false, true);
                    iFinalAnswer_ = oLCM_.iFinalAnswer();

                    bRootExist = true;

                    iReturnedArr += FactorStatement(iNumber, iFinalAnswer_);
                }
                else if (Itype_ == 2)
                {
                    string sValues = "";
                    for (int i = 0; i < MissingCounter; i++)
                    {
                        sValues += arrMissingNumber[i] + ",";
                    }
                    sValues = sValues.Remove(sValues.Length - 1);

                    string sString = "As the prime factor " + sValues + "  " + sMissing + ", " + iNumber.ToString() + " is not a perfect " + sHeaderSingular + ".";
                    sString += " if " + iNumber.ToString() + " is  a divided by " + iNumber_.ToString() + " it will become perfect " + sHeaderSingular + ".";

                    cAddString.AddString(sString, EColorName.EPink_, "", "");
                    iReturnedArr += cAddString.AddStringToFinalStringOneLine(2);
                    cAddString.ResetString();

                    cLCM oLCM_ = new cLCM();
                    // For 72 as a square, the leftover lone 2 gives iNumber_ = 2, and 36 =
                    // (2*2)*(3*3) gives the root 2*3 = 6.
                    iNumber = iNumber / iNumber_;
                    oLCM_.FindLCM(iNumber.ToString(), 0, false, true);
                    iFinalAnswer_ = oLCM_.iFinalAnswer();

                    bRootExist = true;

                    iReturnedArr += FactorStatement(iNumber, iFinalAnswer_);
                }
            }
            // With a mode other than 1 or 2 no adjustment is made, so any short group leaves the
            // root reported as missing.
            if (!bRootExist)
            {
                cAddString.AddString(sHeader + iNumber.ToString() + " doesn't Exist ", EColorName.ERed_, "", "");
            }
            else
            {
                cAddString.AddString(sHeader + iNumber.ToString() + " is ", EColorName.EOrange_, "", "");
                // A single group leaves no "*" in sFinalSolution, so only the number is shown: 9
                // reads "3" rather than "3 = 3".
                if (sFinalSolution.Contains("*"))
                {
                    cAddString.AddString(sFinalSolution + " = ", EColorName.EAqua_, "", "");
                }
                cAddString.AddString(iFinalSolution.ToString(), EColorName.Echartreuse, "", "");
            }
            return iReturnedArr + cAddString.AddStringToFinalStringOneLine(2);
        }
        /// <summary>
        /// Groups the ascending prime factors and renders "Prime factorisation of n = ...". As side
        /// effects it sets bRootExist, MissingCounter, arrMissingNumber, iNumber_, sFinalSolution
        /// and iFinalSolution for the caller.
        /// </summary>
        private string FactorStatement(int iNumber, double[] iFactors)
        {
            sDummyString += iNumber.ToString() + "$$";

            foreach (var item in iFactors)
            {
                int iValues = (int)item;
                sDummyString += iValues.ToString() + "##";
            }
            MissingCounter = 0;
            int previousOne = 0;
            int iTotalCount = 1;
            sFinalSolution = "";
            iPairCounts = 0;
            Console.WriteLine(iFactors.Length);
            foreach (var item in iFactors)
            {
                int Values = (int)item;
                if (iPairCounts == 0)
                {
                    iPairCounts++;
                    // With iPairCounts reset to 0, this first resize shrinks the array to one slot
                    // and drops any groups left from an earlier call.
                    Array.Resize(ref objPairArray, iPairCounts);
                    objPairArray[iPairCounts - 1] = new sPairArray();
                    objPairArray[iPairCounts - 1].iPairValue = Values;
                    objPairArray[iPairCounts - 1].iCount += 1;
                }
                else if (iTotalCount <= IPair_ && previousOne == Values)
                {
                    objPairArray[iPairCounts - 1].iCount += 1;
                }
                else
                {
                    iTotalCount = 1;
                    iPairCounts++;
                    Array.Resize(ref objPairArray, iPairCounts);
                    objPairArray[iPairCounts - 1] = new sPairArray();
                    objPairArray[iPairCounts - 1].iPairValue = Values;
                    objPairArray[iPairCounts - 1].iCount += 1;
                }
                previousOne = Values;
                iTotalCount += 1;
            }
            int counter = 0;
            cAddString.ResetString();
            bool OnlyOne = true;
            cAddString.AddString("Prime factorisation of " + iNumber.ToString() + " = ", EColorName.EOrange_, "", "");
            sFinalSolution = "";
            iFinalSolution = 1;
            bool MultiOne = true;
            iNumber_ = 1;
            foreach (var item in objPairArray)
            {
               
                if (item.iCount < IPair_)
                {
                    bRootExist = false;
                    if (Itype_ == 1)
                    {
                        // Mode 1 multiplies by the prime once per missing copy: a lone 2 in a cube
                        // search runs i = 2 and 3, multiplying iNumber_ by 4.
                        for (int i = item.iCount + 1; i <= IPair_; i++)
                        {
                            if (i == item.iCount + 1)
                            {
                                MissingCounter++;
                                Array.Resize(ref arrMissingNumber, MissingCounter);
                                arrMissingNumber[MissingCounter - 1] = item.iPairValue.ToString();
                            }
                            iNumber_ *= item.iPairValue;
                        }
                    }else if(Itype_ == 2)
                    {
                        // Mode 2 multiplies by the prime once per copy present, so dividing by
                        // iNumber_ removes the short group entirely.
                        for (int i = 0; i < item.iCount; i++)
                        {
                            if (i == 0)
                            {
                                MissingCounter++;
                                Array.Resize(ref arrMissingNumber, MissingCounter);
                                arrMissingNumber[MissingCounter - 1] = item.iPairValue.ToString();
                            }
                            iNumber_ *= item.iPairValue;
                        }
                    }
                   
                }
                string sMulti = "";
                // sMulti spells out the whole group, such as "2*2", for display, while
                // sFinalSolution and iFinalSolution take the prime only once per group.
                for (int i = 1; i <= item.iCount; i++)
                {
                    if (i == 1)
                    {
                        if (MultiOne)
                        {
                            sFinalSolution += item.iPairValue.ToString();
                        }
                        else
                        {
                            sFinalSolution += "*" + item.iPairValue.ToString();
                        }
                        iFinalSolution *= item.iPairValue;
                        sMulti = item.iPairValue.ToString();
                    }

                    else
                    {
                        sMulti += "*" + item.iPairValue.ToString();
                    }
                    MultiOne = false;
                }
                // counter alternates the group colour between chartreuse and aqua so that
                // neighbouring groups stand apart; OnlyOne keeps a "*" off the very first group.
                if (counter == 0)
                {
                    if (OnlyOne)
                    {
                        cAddString.AddString(sMulti, EColorName.Echartreuse, "", "");
                    }
                    else
                    {
                        cAddString.AddString("*", EColorName.EPink_, "", "");
                        cAddString.AddString(sMulti, EColorName.Echartreuse, "", "");
                    }
                    counter++;
                }
                else
                {
                    cAddString.AddString("*", EColorName.EPink_, "", "");
                    cAddString.AddString(sMulti, EColorName.EAqua_, "", "");
                    counter = 0;
                }
                OnlyOne = false;
            }
            String sString = cAddString.AddStringToFinalStringOneLine(2);
            cAddString.ResetString();

            return sString;
        }
        private class sPairArray
        {
            public int iPairValue;
            public int iCount;
        }
    }
}
