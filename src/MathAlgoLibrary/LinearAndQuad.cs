/*
 * Parses one linear equation string into variable terms and constant terms, then folds it into the
 * form sum of coefficient times variable equals a constant. ParsingEquation reads the text one
 * character at a time, using shared flags to build numbers, names and a pending '*' multiplier.
 * ResetValues files each finished bare number as a constant. GetTotalVariable then merges terms by
 * name, and AddAllConstant moves the constants to the right side. Solver clears no state, so a
 * second call on one instance adds to the first call's totals.
 */
using System;




namespace MathAlgoLibrary
{
    public class LinearAndQuad
    {
        string MyEquation;
        public int GroupNumber = 0;
        public ESolutionStatus_ ESolutionStatus;


        private enum ESide_ : int
        {
            Eleft_ = 1, ERight_
        }


        /// <summary>
        /// One term as read: the side of '=' it came from, its unsigned coefficient, its name, and
        /// a separate sign of +1 or -1.
        /// </summary>
        struct sVariableInfo
        {
            public ESide_ Side;
            public double Coefficeint;
            public string VariableName;
            public int iSignValue;
        }

        struct stconstants
        {
            public ESide_ Side;
            public double constants;
            public int iSignValue;

        }




        /// <summary>
        /// Sign of the term being read. '-' sets it to -1, and ResetValues sets it back to 1 after
        /// each separator. ISlastMultiplySign is true just after '*', so that a following '-' keeps
        /// the pending multiplier.
        /// </summary>
        int iSignValue = 1;
        bool ISlastMultiplySign = false;


        /// <summary>
        /// Set once '=' is read, so every term after it is filed on the right side.
        /// </summary>
        bool bEqualSignFound = false;

        /// <summary>
        /// Raw terms, grown by one with Array.Resize for each term. The two counters hold their
        /// lengths.
        /// </summary>
        sVariableInfo[] strVariableInfo;
        stconstants[] strconstants;
        int strVariableInfoCounter;
        int strconstantsCounter;

        /// <summary>
        /// Set by a '*' that follows a number. dLastIsNumericValue keeps that signed number as the
        /// multiplier for the next term, for example 3 in "3*X".
        /// </summary>
        bool isLastIsNumeric = false;
        double dLastIsNumericValue = 0;



        /// <summary>
        /// The number being read is built as a whole integer in NumericValue, and IsDecimalCounter
        /// counts the digits after the point. The value is NumericValue / 10^IsDecimalCounter, so
        /// "2.5" gives 25 / 10 = 2.5.
        /// </summary>
        bool IsNumeric = false;
        double NumericValue;

        bool IsDecimal = false;
        int IsDecimalCounter;


        /// <summary>
        /// True while a variable name is being read, so following digits join the name, as in "X1".
        /// </summary>
        bool IsVariable = false;
        int iTotalVariable = 0;









        /// <summary>
        /// One entry per distinct variable name after merging, holding its net coefficient.
        /// iTotalVariable is its length.
        /// </summary>
        ReduceVariableInfo[] structReduce;

        /// <summary>
        /// Net constant, with left-side constants negated. Together with structReduce the equation
        /// reads as the sum of coefficients times variables equals this value.
        /// </summary>
        double dFinalConstantValue = 0;




        public ReduceVariableInfo[] dGetAllVariableInfo()
        {

            return structReduce;
        }

        public double dGetConstantValue()
        {
            return dFinalConstantValue;
        }
        public string sGetEquation()
        { return MyEquation; }



        public int iGetTotalVariable()
        {
            return iTotalVariable;
        }
        /// <summary>
        /// Returns an empty array when no variable was found, because the loop then does not run.
        /// </summary>
        public string[] sGetallVariable()
        {
            string[] A = new string[iTotalVariable];
            for (int i = 0; i < A.Length; i++)
            {
                A[i] = structReduce[i].VariableName;
            }

            return A;

        }


        /// <summary>
        /// The three steps must run in this order, since the merges read the arrays that
        /// ParsingEquation fills. Each merge nulls its source array when done. For "2X+3=7", X gets
        /// 2 and the constant is 7 - 3 = 4.
        /// </summary>
        public void Solver(string sEquation, int MaxVariable, string Equationname = "")
        {
            MyEquation = sEquation;
            ParsingEquation();
            GetTotalVariable();
            AddAllConstant();
        }
        void ParsingEquation()
        {


            // Upper-casing makes "x" and "X" the same variable name.
            string sNumericString = MyEquation.ToUpper();

            for (int i = 0; i < sNumericString.Length; i++)
            {
                char VChar = sNumericString[i];


                int R;
                bool IsCharResult = Int32.TryParse(VChar.ToString(), out R);
                if (IsCharResult)
                {


                    if (IsVariable)
                    {
                        strVariableInfo[strVariableInfoCounter - 1].VariableName = strVariableInfo[strVariableInfoCounter - 1].VariableName + VChar.ToString();

                    }


                    else
                    {
                        // A digit after "*x" starts a new number. ResetValues files no constant
                        // here because isLastIsNumeric is still true, so the earlier factor stays
                        // in dLastIsNumericValue. The sign is saved around the call because
                        // ResetValues sets it back to 1.
                        if (isLastIsNumeric)
                        {
                            int iSignValue1 = iSignValue;
                            ResetValues();
                            iSignValue = iSignValue1;
                            isLastIsNumeric = false;

                        }
                        if (IsNumeric)
                        {
                            NumericValue = NumericValue * 10 + R;
                            if (IsDecimal)
                                IsDecimalCounter++;
                        }
                        else
                        {
                            NumericValue = R;
                            IsNumeric = true;
                            if (IsDecimal)
                                IsDecimalCounter++;
                        }
                    }








                }
                else if (VChar.ToString() == ".")
                {
                    IsDecimal = true;
                }
                else if ((VChar >= 'A' && VChar <= '[') || (VChar >= 'a' && VChar <= '{'))
                {
                    //Variable Found
                    if (!IsVariable)
                    {

                        if (!IsVariable)
                        {
                            IsVariable = true;
                            strVariableInfoCounter++;

                            Array.Resize(ref strVariableInfo, strVariableInfoCounter);
                        }
                        if (bEqualSignFound)
                            strVariableInfo[strVariableInfoCounter - 1].Side = ESide_.ERight_;
                        else
                            strVariableInfo[strVariableInfoCounter - 1].Side = ESide_.Eleft_;



                        // The coefficient comes from the first of these that applies: a pending
                        // '*' multiplier, a number read just before the name as in "3X", or 1 for
                        // a bare name.
                        if (isLastIsNumeric)
                        {
                            strVariableInfo[strVariableInfoCounter - 1].iSignValue = iSignValue;

                            // The multiplier's sign moves into iSignValue and the coefficient is
                            // stored unsigned, so "-2*X" gives sign -1 and coefficient 2.
                            if (dLastIsNumericValue < 0)
                            {
                                strVariableInfo[strVariableInfoCounter - 1].iSignValue = -iSignValue;
                            }

                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = (Math.Abs(dLastIsNumericValue));
                            isLastIsNumeric = false;
                            dLastIsNumericValue = 0;
                        }
                        else if (IsNumeric)
                        {
                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = (NumericValue / Math.Pow(10, IsDecimalCounter));
                            strVariableInfo[strVariableInfoCounter - 1].iSignValue = iSignValue;

                        }
                        else
                        {
                            strVariableInfo[strVariableInfoCounter - 1].Coefficeint = 1;
                            strVariableInfo[strVariableInfoCounter - 1].iSignValue = iSignValue;

                        }
                        isLastIsNumeric = false;

                    }


                    // Runs for every letter, so the name grows one character at a time.
                    strVariableInfo[strVariableInfoCounter - 1].VariableName = strVariableInfo[strVariableInfoCounter - 1].VariableName + VChar.ToString();

                }
                else if (VChar.ToString() == "=")
                {
                    isLastIsNumeric = false;
                    // ResetValues runs before the flag is set, so a number just before '=' is
                    // filed on the left side.
                    ResetValues();



                    bEqualSignFound = true;

                }
                else if (VChar.ToString() == " ")
                { isLastIsNumeric = false; ResetValues(); }

                else if (VChar.ToString() == "+")
                {
                    isLastIsNumeric = false;
                    ResetValues();
                    iSignValue = 1;
                }
                else if (VChar.ToString() == "-")
                {
                    // After '*', a minus negates the next factor instead of starting a new term.
                    // "2*-X" keeps the multiplier 2 and gives -2X.
                    if (!(ISlastMultiplySign))
                    {
                        isLastIsNumeric = false;
                    }
                    ResetValues();
                    iSignValue = -1;
                }
                else if (VChar.ToString() == "*")
                {
                    ISlastMultiplySign = true;
                    if (IsNumeric)
                    {
                        // Holds the signed factor and resets the sign, so the next factor's sign
                        // is read afresh.
                        dLastIsNumericValue = (NumericValue / Math.Pow(10, IsDecimalCounter)) * iSignValue;
                        iSignValue = 1;
                        isLastIsNumeric = true;
                    }


                }







            }
            // Files a number that is still open at the end of the text.
            ResetValues();






        }

        /// <summary>
        /// Closes the current token. A finished bare number becomes a constant, then all number,
        /// name and sign state returns to its start values.
        /// </summary>
        void ResetValues()
        {


            // A number inside a name, or one held as a '*' factor, is not a constant.
            if (!IsVariable && IsNumeric && !isLastIsNumeric) { Addconstants(); }

            ISlastMultiplySign = false;
            IsNumeric = false;
            IsDecimal = false;
            IsDecimalCounter = 0;
            NumericValue = 0;

            IsVariable = false;
            iSignValue = 1;
        }

        void Addconstants(bool AtleatOne = false)
        {
            //To make sure atleat one constant found otherwise ignore
            if(IsNumeric || AtleatOne)
            {
                strconstantsCounter++;
                Array.Resize(ref strconstants, strconstantsCounter);

                //Side
                if (bEqualSignFound)
                    strconstants[strconstantsCounter - 1].Side = ESide_.ERight_;
                else
                    strconstants[strconstantsCounter - 1].Side = ESide_.Eleft_;


                if (IsNumeric)
                {
                    strconstants[strconstantsCounter - 1].constants = NumericValue / Math.Pow(10, IsDecimalCounter);
                    // A pending '*' factor is applied here, so "2*3" files a single constant 6.
                    if (dLastIsNumericValue != 0)
                        strconstants[strconstantsCounter - 1].constants = strconstants[strconstantsCounter - 1].constants * dLastIsNumericValue;
                }
                else
                {
                    strconstants[strconstantsCounter - 1].constants = 1;
                    if (dLastIsNumericValue != 0)
                        strconstants[strconstantsCounter - 1].constants = strconstants[strconstantsCounter - 1].constants * dLastIsNumericValue;
                }

                dLastIsNumericValue = 0;
                strconstants[strconstantsCounter - 1].iSignValue = iSignValue; ;
            }
            
        }

        /// <summary>
        /// Moves constants across the '='. Left ones are negated and right ones are kept, so
        /// "5=X+2" gives -5 + 2 = -3 with X at -1.
        /// </summary>
        void AddAllConstant()
        {
            for (int i = 0; i < strconstantsCounter; i++)
            {
                if (strconstants[i].Side == ESide_.Eleft_)
                    dFinalConstantValue = dFinalConstantValue + ((strconstants[i].constants * (strconstants[i].iSignValue) * -1));
                else
                    dFinalConstantValue = dFinalConstantValue + ((strconstants[i].constants * (strconstants[i].iSignValue) * 1));

            }

            // Frees the raw constant list. strconstantsCounter keeps its value.
            strconstants = null;

        }


        /// <summary>
        /// Merges terms by name. The first time a name appears it gets a new entry, and later terms
        /// with that name add to it. Left terms add coefficient times sign, and right terms
        /// subtract it, so "3X=X+4" gives X = 3 - 1 = 2.
        /// </summary>
        void GetTotalVariable()
        {
            //sVariableInfo
            if (strVariableInfo != null)
                foreach (var Variable in strVariableInfo)
                {
                    bool bIsMatchFound = false;
                    int iMatchIndex = 0;
                    if (structReduce != null)
                        foreach (var ConsolidateData in structReduce)
                        {
                            // iMatchIndex counts the entries passed, so on a match it is the
                            // position of that name.
                            if (Variable.VariableName == ConsolidateData.VariableName)
                            {
                                bIsMatchFound = true;
                                break;
                            }
                            iMatchIndex++;
                        }

                    if (!bIsMatchFound)
                    {
                        iTotalVariable++;
                        Array.Resize(ref structReduce, iTotalVariable);
                        structReduce[iTotalVariable - 1].VariableName = Variable.VariableName;
                        if (Variable.Side == ESide_.Eleft_)
                            structReduce[iTotalVariable - 1].Coefficeint = structReduce[iTotalVariable - 1].Coefficeint + (Variable.Coefficeint * Variable.iSignValue);
                        else
                            structReduce[iTotalVariable - 1].Coefficeint = structReduce[iTotalVariable - 1].Coefficeint + (Variable.Coefficeint * Variable.iSignValue) * -1;
                    }
                    else
                    {
                        if (Variable.Side == ESide_.Eleft_)
                            structReduce[iMatchIndex].Coefficeint = structReduce[iMatchIndex].Coefficeint + ((Variable.Coefficeint * Variable.iSignValue));
                        else
                            structReduce[iMatchIndex].Coefficeint = structReduce[iMatchIndex].Coefficeint + ((Variable.Coefficeint * Variable.iSignValue) * -1);
                    }






                }

            //Variable Data is useless now
            strVariableInfo = null;
        }







    }

}
