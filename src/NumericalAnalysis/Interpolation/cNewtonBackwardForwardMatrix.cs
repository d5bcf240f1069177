/*
 * Builds Newton forward or backward difference tables from paired X and Y values and renders them
 * as HTML strings, along with the interpolation working for a chosen X. InitalizeValue parses the
 * colon-separated input into Xvalues and Yvalues. FillNewtonMatrix fills MyForwardTable through
 * the recursive CreateNewtonTableValue, places it in the DeltaV grid, and has FillEmptyMatrix
 * render that grid. GenerateInitialMatrix adds the equal-spacing check and the calculation of p,
 * and FindTheValueOf follows it with the substituted formula and the numeric result. These steps
 * share state through instance fields, so FillNewtonMatrix and GenerateInitialMatrix must run
 * before MakeFormulaExpression, FindSolution or FindSolutionValue.
 */
using MathWebsiteCommon.MatriX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


namespace NumericalAnalysis.Interpolation
{

    public class cNewtonBackwardForwardMatrix
    {
        /// <summary>
        /// Parsed X inputs. GenerateInitialMatrix, FindSolution and FindSolutionValue read
        /// Xvalues[0] and Xvalues[1], so at least two points are needed.
        /// </summary>
        public float[] Xvalues;
        public float[] Yvalues;
        /// <summary>
        /// Difference columns. Element 0 holds the raw Y values, and element k holds the k-th
        /// differences, with one fewer entry than column k-1.
        /// </summary>
        public List<ForwardTable_> MyForwardTable;
        /// <summary>
        /// Number of data points. GenerateInputMatrix sets it from its argument, and InitalizeValue
        /// overwrites it with the parsed count.
        /// </summary>
        public int Length;
        public ETableType_ eNewtonMethod;
        /// <summary>
        /// Layout grid indexed [row, difference order]. FillNewtonMatrix fills it, marking empty
        /// cells with "XYZ", and FillEmptyMatrix renders it.
        /// </summary>
        public string[,] DeltaV;
        /// <summary>
        /// Set by FillNewtonMatrix. MaxCol is Length + 2, and MakeFormulaExpression derives its
        /// term count from it.
        /// </summary>
        int MaxRow;
        int MaxCol;
        float ValueTofind;
        public double HValue;
        public double PValue;
        /// <summary>
        /// Numerator of p: the target X minus the base point (X0 for forward, the last X for
        /// backward). It is not p itself.
        /// </summary>
        float DiffValue;
        public bool isMouseOver = true;
        /// <summary>
        /// When true, every table cell shows only its rounded number, without the Δ or ∇
        /// expression.
        /// </summary>
        public bool TableWithOnlyValue = false;

        /// <summary>
        /// Indexed by (int)eNewtonMethod. EForward is 0, so it picks "Δ", and EBackWard is 1, so it
        /// picks "∇".
        /// </summary>
        public string[] sTableSign = {"Δ", "∇" };
        public enum ETableType_ { EForward, EBackWard };

        /// <summary>
        /// Table title set by FillNewtonMatrix. GenerateInitialMatrix reuses it in the "Formula
        /// for" line, so the table has to be built first.
        /// </summary>
        String sHeader = "";

        public class ForwardTable_
        {
            public List<double> MyValue;
            public List<string> Expression;

            /// <summary>
            /// Expression and MyValue must already be non-null lists, because a new instance leaves
            /// both null. The value is rounded to Decimalplace digits before it is stored.
            /// </summary>
            public void AddStringAndValue(string sValue, double Value, int Decimalplace = 3)
            {
                Expression.Add(sValue);
                MyValue.Add(Math.Round(Value, Decimalplace));
            }
        }

        /// <summary>
        /// Parses Id as the point count and returns a blank input grid with Length rows and three
        /// columns: Index, X and Y.
        /// </summary>
        public string GenerateInputMatrix(string Id)
        {
            Length = int.Parse(Id);
            string[] HeadersArr = { "Index", "X", "Y" };

          return  MathWebsiteCommon.MatriX.cMatrix.GenerateEmptyMatrixWithIndex(Length, 3, "INPUT VALUE MATRIX", HeadersArr);

        }

        /// <summary>
        /// sTableType "1" selects EForward and "2" selects EBackWard. Values is split on ':' after
        /// its last character is dropped. The first half of the parts become X and the second half
        /// become Y. For example, "1:2:3:10:20:30:" gives X={1,2,3} and Y={10,20,30}.
        /// </summary>
        public void InitalizeValue(string Values, string sTableType)
        {
            eNewtonMethod = (ETableType_)(int.Parse(sTableType) - 1);
            Values = Values.Remove(Values.Length - 1, 1);
            var ValuesArr = Values.Split(':');
            Xvalues = new float[ValuesArr.Length/2];
            Yvalues = new float[ValuesArr.Length/2];

            for (int i = 0; i < ValuesArr.Length/2; i++)
            {
                Xvalues[i] = float.Parse(ValuesArr[i]);
            }

            for (int i = ValuesArr.Length/2; i < ValuesArr.Length; i++)
            {
                Yvalues[i - ValuesArr.Length/2] = float.Parse(ValuesArr[i]);
            }
            Length = Yvalues.Length;
        }

        /// <summary>
        /// Builds and renders the difference table only, to four decimals, without checking that
        /// the X values are equally spaced.
        /// </summary>
        public string GenerateNewtonTable(string Values, string sTableType)
        {
          
            InitalizeValue(Values, sTableType);
         
            return FillNewtonMatrix(4);
        }

        /// <summary>
        /// IsSame reports whether all X gaps match the first gap after rounding to four decimals.
        /// When they don't, only an error table is returned. Otherwise the difference table comes
        /// first, then the "#@#" separator, then the working for p and the general formula.
        /// Forward: X={1,2,3,4} and X=1.5 give h=1 and p=(1.5-1)/1=0.5. Backward uses the last X as
        /// the base, so p=(1.5-4)/1=-2.5.
        /// </summary>
        public string GenerateInitialMatrix(string Values, string sTableType, string valuTofind_, out bool IsSame)
        {
            InitalizeValue(Values, sTableType);
            IsSame = true;
            double dhValue = Math.Round(Xvalues[1] - Xvalues[0], 4);
            // Compares each later gap with the first one. Rounding to four decimals stops float
            // noise, such as 0.1 stored as 0.10000001, from failing the check.
            for (int i = 1; i < Length - 1; i++)
            {
                if (dhValue != Math.Round(Xvalues[i + 1] - Xvalues[i], 4))
                {
                    IsSame = false;
                    break;
                }
            }

            string FinalWorkingStr;
            if( IsSame == false)
            {
                FinalWorkingStr = "<table class=\"SolutionTable\">" + DesignAndAlgorithms.cMatrixDesign.GenerateText("Value of X should be equally spaced like (1,4,7,10..) all are at interval of 3", 1, "ErrorElement");
                return FinalWorkingStr + "</table>";
            }
            ValueTofind = float.Parse(valuTofind_);
            // FillNewtonMatrix must run here, before MakeFormulaExpression and the solution steps,
            // because it sets sHeader, MaxCol and MyForwardTable.
            FinalWorkingStr = FillNewtonMatrix(4) + "#@#";
            HValue = Xvalues[1] - Xvalues[0];
             FinalWorkingStr += "<table class=\"SolutionTable\">";
            // The AddString calls collect the working lines, and the
            // AddStringToFinalStringNoheading call below places them into the open SolutionTable.
            MathAlgoLibrary.cAddString.AddString("Now Calculate the value of P", MathAlgoLibrary.EColorName.EYellow_);
            
            if (eNewtonMethod == cNewtonBackwardForwardMatrix.ETableType_.EForward)
            {
              
                MathAlgoLibrary.cAddString.AddString("X=X<sub>0</sub>+p*h", MathAlgoLibrary.EColorName.EYellow_);
                MathAlgoLibrary.cAddString.AddString("X="+Math.Round((double)Xvalues[0], 4).ToString()+"+p*" + Math.Round(HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                MathAlgoLibrary.cAddString.AddString("Value of X given is "   + Math.Round((double)ValueTofind,4).ToString(), MathAlgoLibrary.EColorName.Echartreuse);
                MathAlgoLibrary.cAddString.AddString("Substitute the values of X,h and X<sub>0</sub> to calculate value of P."
                    , MathAlgoLibrary.EColorName.ECornflowerblue);

                MathAlgoLibrary.cAddString.AddString("P=(" + Math.Round((double)ValueTofind, 4).ToString()
                    +"-"+ Math.Round((double)Xvalues[0], 4).ToString() + ")/" + Math.Round(HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                // Forward case: p is measured from the first point, X0.
                DiffValue = ValueTofind - Xvalues[0];
                MathAlgoLibrary.cAddString.AddString("P=" + Math.Round((double)DiffValue, 4).ToString() + "/" 
                    + Math.Round(HValue, 4).ToString() +"="+ Math.Round((double)DiffValue/HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                PValue = DiffValue/HValue;
            }
            else
            {
                
                MathAlgoLibrary.cAddString.AddString("X=X<sub>"+(Length - 1).ToString()+ "</sub>+p*h", MathAlgoLibrary.EColorName.EYellow_);
                MathAlgoLibrary.cAddString.AddString("X=" + Math.Round((double)Xvalues[Xvalues.Length - 1], 4).ToString() + "+p*" + Math.Round(HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                MathAlgoLibrary.cAddString.AddString("Value of X given is " + Math.Round((double)ValueTofind, 4).ToString(), MathAlgoLibrary.EColorName.Echartreuse);
                MathAlgoLibrary.cAddString.AddString("Substitute the values of X,h and X<sub>" + (Length - 1).ToString() + "</sub> to calculate value of P."
                    , MathAlgoLibrary.EColorName.ECornflowerblue);

                MathAlgoLibrary.cAddString.AddString("P=(" + Math.Round((double)ValueTofind, 4).ToString()
                    + "-" + Math.Round((double)Xvalues[Xvalues.Length - 1], 4).ToString() + ")/" + Math.Round(HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                // Backward case: p is measured from the last point, so for targets inside the data
                // range p comes out negative.
                DiffValue = ValueTofind - Xvalues[Xvalues.Length - 1];
                MathAlgoLibrary.cAddString.AddString("P=" + Math.Round((double)DiffValue, 4).ToString() + "/"
                    + Math.Round(HValue, 4).ToString() + "=" + Math.Round((double)DiffValue / HValue, 4).ToString(), MathAlgoLibrary.EColorName.EYellow_);
                PValue = DiffValue / HValue;
            }

           
            MathAlgoLibrary.cAddString.AddString("Formula for "+sHeader, MathAlgoLibrary.EColorName.EChocolate_);
            FinalWorkingStr += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            FinalWorkingStr += "</table>";
            FinalWorkingStr += MakeFormulaExpression();
            return FinalWorkingStr;
        }

        /// <summary>
        /// Runs the full interpolation, returning early with just the error table when the X values
        /// are not equally spaced. Otherwise it appends the substituted formula (FindSolution) and
        /// the evaluated terms with their sum (FindSolutionValue).
        /// </summary>
        public string FindTheValueOf(string Values, string sTableType, string valuTofind_ )
        {
            string FinalWorkingStr;
            bool IsSame = true;
            FinalWorkingStr = GenerateInitialMatrix(Values, sTableType, valuTofind_,out IsSame);
            if(IsSame == false)
            {
                return FinalWorkingStr;
            }
             FinalWorkingStr += "<table class=\"SolutionTable\">";
            MathAlgoLibrary.cAddString.AddString("Substitute the values in above equation",
                          MathAlgoLibrary.EColorName.Echartreuse);
            FinalWorkingStr += MathAlgoLibrary.cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            FinalWorkingStr += "</table>";
            FinalWorkingStr += FindSolution();
            FinalWorkingStr += FindSolutionValue();
            return FinalWorkingStr;
        }
        /// <summary>
        /// Recursively appends one difference column per call. Each entry is the difference between
        /// adjacent entries of the previous column. Count is the previous column's length, and
        /// recursion stops at 1. Operator is the difference order used in the labels. For
        /// Y={10,20,35}: order 1 gives [10,15], labelled ΔY0, ΔY1 for forward or ∇Y1, ∇Y2 for
        /// backward; order 2 gives [5], labelled Δ²Y0 or ∇²Y2.
        /// </summary>
        private void CreateNewtonTableValue(int Count, int Operator)
        {
            if (Count == 1) return;
            var Values = new ForwardTable_();
            var oldValues = MyForwardTable.Last();

            Values.MyValue = new List<double>();
            Values.Expression = new List<string>();
            
            for (int i = 1; i < Count; i++)
            {
                // Stored unrounded, unlike AddStringAndValue, so later orders and the final sum
                // are not affected by display rounding.
                Values.MyValue.Add(oldValues.MyValue[i] - oldValues.MyValue[i-1]);
                // Forward differences are labelled by their first source index, backward ones by
                // their last: i - 1 + Operator.
                int Index1 = eNewtonMethod == ETableType_.EForward ? i - 1 : i + Operator - 1;
                string sOperator = Operator == 1 ? "" : Operator.ToString();
                
                Values.Expression.Add(sTableSign[(int)eNewtonMethod] + "<sup>" + sOperator + "</sup>Y<sub>" + Index1.ToString() 
                    + "</sub>=(" + Math.Round(oldValues.MyValue[i], 4).ToString()
                    + "-" + Math.Round(oldValues.MyValue[i - 1], 4).ToString()+")");
            }
            MyForwardTable.Add(Values);
            CreateNewtonTableValue(Count - 1, Operator + 1);
        }
        /// <summary>
        /// Renders the general formula Y(X) = base + p·ΔY0 + p(p-1)/2!·Δ²Y0 + …, or the backward
        /// form with (p+1), (p+2) and ∇…Yn. There are MaxCol-3 = Length-1 difference terms, so
        /// MaxCol must already be set by FillNewtonMatrix.
        /// </summary>
        string MakeFormulaExpression()
        {
            string FinalStr = "";
            // Forward factors are p, (p-1), (p-2)…; backward factors are p, (p+1), (p+2)….
            string sign = eNewtonMethod == ETableType_.EForward ? "-" : "+";
            List<cMatrix.cDivisionRow> MyDivisionRow = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
            MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(  "Y(X)=", MathAlgoLibrary.EColorName.EOrange_
                , "", cMatrix.BracketType_.eNone_), 1));
            MathWebsiteCommon.MatriX.cMatrix.cNumDeno cNumDenoWithSign = new MathWebsiteCommon.MatriX.cMatrix.cNumDeno();
            cNumDenoWithSign.BracketType.Add(cMatrix.BracketType_.eNone_);
            if (eNewtonMethod==ETableType_.EForward)
                MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(
                            MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum( "</sup>Y<sub>0</sub>"
                            , MathAlgoLibrary.EColorName.EOrange_
                            , "", cMatrix.BracketType_.eNone_),1)
                        );
            else
            {
                MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(
                            MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum( "</sup>Y<sub>n</sub>"
                            , MathAlgoLibrary.EColorName.EOrange_
                            , "", cMatrix.BracketType_.eNone_),1)
                        );
            }

            // Term i uses difference order i+1 and builds i+1 factors. For example, i=2 gives
            // "p(p-1)(p-2)" with Δ<sup>3</sup>Y<sub>0</sub> over "3!".
            for (int i = 0; i < MaxCol-3; i++)
            {
                int j = 0;
                cMatrix.cNumDeno Numerator = new cMatrix.cNumDeno();
                string FormulaStr = "";
                
                for(int K=0;K<(i+1);K++)
                {

                    if (K == 0)
                    {
                        FormulaStr += "p";
                    }
                    else if (j > 0)
                    {
                        FormulaStr += "(p" + sign + K.ToString() + ")";
                    }
                    j++;
                    
                }
                // The first-order term gets no superscript and no factorial denominator, since 1!
                // is 1.
                if (i != 0)
                {
                    if (eNewtonMethod == ETableType_.EForward)
                    {
                        FormulaStr += sTableSign[(int)eNewtonMethod] + "<sup>" + (i + 1).ToString() + "</sup>Y<sub>0</sub>";
                    }
                    else
                    {
                        FormulaStr += sTableSign[(int)eNewtonMethod] + "<sup>" + (i + 1).ToString() + "</sup>Y<sub>n</sub>";
                    }
                }
                else if (eNewtonMethod == ETableType_.EForward)
                {
                    FormulaStr += sTableSign[(int)eNewtonMethod] + "Y<sub>0</sub>";
                }
                else
                {
                    FormulaStr += sTableSign[(int)eNewtonMethod] + "Y<sub>n</sub>";
                }
                

                if (i == 0)
                {
                    MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                        (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(  FormulaStr , MathAlgoLibrary.EColorName.EOrange_
                        , "", cMatrix.BracketType_.eNone_), 1));
                }
                else
                {
                    MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                        (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum( FormulaStr, MathAlgoLibrary.EColorName.EOrange_
                        , (i+1).ToString() + "!", cMatrix.BracketType_.eNone_), 1));
                }

            }
            FinalStr += cMatrix.GenerateDivisionRow(MyDivisionRow,"DivisionDTD", true, true, false);
            
            return FinalStr;
        }

        /// <summary>
        /// Shows every term with its numbers substituted but not yet evaluated. p is written as the
        /// fraction DiffValue/h rather than as a computed value. Term i shows i factors followed by
        /// the table entry of order i, over i! when i &gt; 1. Forward takes the first entry of each
        /// column and backward takes the last. It depends on DiffValue from GenerateInitialMatrix
        /// and MyForwardTable from FillNewtonMatrix.
        /// </summary>
        public string FindSolution()
        {
            List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> MyDivisionRow 
                = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();

            MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(  "Y(" + ValueTofind.ToString() + ")="
                                        , MathAlgoLibrary.EColorName.Echartreuse
                                        , "", cMatrix.BracketType_.eNone_), 1));
           
            float hValue = Xvalues[1] - Xvalues[0];
            string Pvalue = DiffValue.ToString();
            for (int i = 0; i < MyForwardTable.Count; i++)
            {
                List<string> TopString = new List<string>();
                List<string> BottomString = new List<string>();
                List< MathWebsiteCommon.MatriX.cMatrix.BracketType_> BTypeofBracket 
                    = new List<MathWebsiteCommon.MatriX.cMatrix.BracketType_>();

                int MyIndex = eNewtonMethod == ETableType_.EForward ? 0 : MyForwardTable[i].MyValue.Count - 1;
                int Mypos = 0;
                // The first factor is bracketed on both sides. Each later factor is split into the
                // fraction (left bracket) and the "-k" or "+k" offset (right bracket), so it reads
                // as (DiffValue/h - k).
                for (int j = 0; j < i; j++)
                {
                    if (j == 0)
                    {
                        TopString.Add(Pvalue); BottomString.Add(hValue.ToString());
                        BTypeofBracket.Add(cMatrix.BracketType_.eBoth_);
                    }
                    else if (Mypos > 0)
                    {
                        TopString.Add(Pvalue); BottomString.Add(hValue.ToString());
                        BTypeofBracket.Add(cMatrix.BracketType_.eLeft_);
                        if (eNewtonMethod == ETableType_.EForward)
                        {
                            
                            TopString.Add("-"+Mypos.ToString()); BottomString.Add("");
                        }
                        else
                        {
                            TopString.Add("+" + Mypos.ToString()); BottomString.Add("");
                        }
                        
                        BTypeofBracket.Add(cMatrix.BracketType_.eRight_);
                    }
                    Mypos++;
                }
                BTypeofBracket.Add(cMatrix.BracketType_.eNone_);
                TopString.Add(MyForwardTable[i].MyValue[MyIndex].ToString());
                if(i>1)
                    BottomString.Add(i.ToString() + "!");
                else
                    BottomString.Add("");
                MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                    (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(TopString, BottomString
                                , BTypeofBracket, MathAlgoLibrary.EColorName.Echartreuse), 1));
            }
            // MaxCharacterinLine is a static setting on cMatrix. It is narrowed only for this
            // render and set back to 100 afterwards, so later output uses the wider limit.
            MathWebsiteCommon.MatriX.cMatrix.MaxCharacterinLine = 25;
            string FinalStr = cMatrix.GenerateDivisionRow(MyDivisionRow, "DivisionDTD"
                , false,true);
            MathWebsiteCommon.MatriX.cMatrix.MaxCharacterinLine = 100;
            return FinalStr;
        }

        /// <summary>
        /// Evaluates each term numerically and adds them into FinalAns, which is shown after the
        /// terms. Term i is the product of p, p∓1, …, over i factors, times entry/i!. For
        /// X={1,2,3}, Y={10,20,35} and X=1.5 (forward, p=0.5), the terms are 10, 0.5·10=5 and
        /// 0.5·(-0.5)·5/2=-0.625, so the sum is 14.375. For backward with X=2.5 (p=-0.5), the terms
        /// are 35, -7.5 and -0.625, so the sum is 26.875.
        /// </summary>
        public string FindSolutionValue()
        {
            double FinalAns = 0;
            List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> MyDivisionRow 
                = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();

            MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(  "Y(" + ValueTofind.ToString() + ")="
                , MathAlgoLibrary.EColorName.ECornflowerblue
                , "", cMatrix.BracketType_.eNone_), 1));
            
            float hValue = Xvalues[1] - Xvalues[0];
            float Pvalue = DiffValue;
            for (int i = 0; i < MyForwardTable.Count; i++)
            {
                List<string> TopString = new List<string>();
                List<string> BottomString = new List<string>();
                List<MathWebsiteCommon.MatriX.cMatrix.BracketType_> BTypeofBracket 
                    = new List<MathWebsiteCommon.MatriX.cMatrix.BracketType_>();

                int MyIndex = eNewtonMethod == ETableType_.EForward ? 0 : MyForwardTable[i].MyValue.Count - 1;
                int Mypos = 0;
                // Starts at 1 so that the zero-order term (no p factors) is just the Y value
                // itself.
                double CalValue = 1;
                for (int j = 0; j < i; j++)
                {
                    if (j == 0)
                    {

                        BTypeofBracket.Add(cMatrix.BracketType_.eBoth_);
                        TopString.Add((Pvalue / hValue).ToString());
                        BottomString.Add("");
                        CalValue = Pvalue / hValue;
                    }
                    else if (Mypos > 0)
                    {

                        BTypeofBracket.Add(cMatrix.BracketType_.eBoth_);
                        
                        if (eNewtonMethod == ETableType_.EForward)
                        {
                            var value = (Pvalue / hValue) - Mypos;
                            
                            TopString.Add(value.ToString()); 
                            CalValue *= value;
                        }
                        else
                        {
                            var value = (Pvalue / hValue) + Mypos;
                            TopString.Add(value.ToString());
                            CalValue *= value;
                        }
                        
                        BottomString.Add("");
                        
                    }
                    Mypos++;
                }
                BTypeofBracket.Add(cMatrix.BracketType_.eNone_);
                if (i > 1)
                {
                    // The entry is divided by the Factorial(i, 1) result before it is shown,
                    // matching the i! denominator in FindSolution. Orders 0 and 1 skip this
                    // because their factorial is 1.
                    var value = MyForwardTable[i].MyValue[MyIndex] / MathWebsiteDll.MathGLibrary.cCommonMaths.Factorial(i, 1);
                    TopString.Add(value.ToString());
                    BottomString.Add("");
                    CalValue *= value;
                }
                else
                {
                    TopString.Add(MyForwardTable[i].MyValue[MyIndex].ToString());
                    BottomString.Add("");
                    CalValue *= MyForwardTable[i].MyValue[MyIndex];
                }
                FinalAns += CalValue;
                
                MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                    (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(TopString, BottomString
                                , BTypeofBracket, MathAlgoLibrary.EColorName.ECornflowerblue), 1));
            }
            MyDivisionRow.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow
                    (MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum("="+FinalAns.ToString()
                                ,  MathAlgoLibrary.EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
            // Temporarily widens the static line limit to 50 for the longer numeric row, then sets
            // it back to 100 afterwards.
            MathWebsiteCommon.MatriX.cMatrix.MaxCharacterinLine = 50;
            string FinalStr = cMatrix.GenerateDivisionRow
                (MyDivisionRow, "DivisionDTD", false,true,true);
            MathWebsiteCommon.MatriX.cMatrix.MaxCharacterinLine = 100;
            return FinalStr;
        }

        /// <summary>
        /// Builds the difference columns from Yvalues and lays them out in DeltaV. Column k starts
        /// at row k+1. The forward layout steps down two rows per entry, so each difference sits
        /// between the two values it came from. The backward layout steps one row, so each
        /// difference lines up with its last source value. With Length=3, forward uses 6 rows and
        /// places Y at rows 1, 3 and 5, first differences at rows 2 and 4, and the second
        /// difference at row 3.
        /// </summary>
        public virtual string FillNewtonMatrix( int DecimalPlace = 4)
        {
            // The columns are Index and X, plus Length value columns (Y and Length-1 difference
            // orders).
            MaxCol = Length + 2;
            if (eNewtonMethod == ETableType_.EForward)
            {
                // Row 0 is the header. The forward layout needs 2·Length-1 data rows because of
                // its two-row step.
                MaxRow = 2 * Length;
                sHeader = "Newton Forward Table";
            }
            else {
                MaxRow = Length + 1; 
                sHeader = "Newton Backward Table";

            }

            MyForwardTable = new List<ForwardTable_>();
            MyForwardTable.Add(new ForwardTable_());
            MyForwardTable[0].MyValue = new List<double>();
            MyForwardTable[0].Expression = new List<string>();
            for (int i = 0; i < Length; i++)
            {
                MyForwardTable[0].MyValue.Add(Yvalues[i]);
                // "XYZ" marks raw Y values, which have no expression, so they are printed as plain
                // numbers.
                MyForwardTable[0].Expression.Add("XYZ");
            }
            CreateNewtonTableValue(Length, 1);
            // Cells left as "XYZ" render as empty cells in FillEmptyMatrix.
            DeltaV = new string[MaxRow, Length];
            for (int i = 0; i < MaxRow; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    DeltaV[i, j] = "XYZ";
                }
                
            }
            int xPos = 1, yPos = 1, Index=0;
            foreach (var item in MyForwardTable)
            {
                yPos = xPos;
                int MyIndex = 0;
                foreach (var No in item.MyValue)
                {
                    float value1 = (float)No;
                    if ( item.Expression[MyIndex] == "XYZ" || TableWithOnlyValue )
                    {
                        DeltaV[yPos, Index] = Math.Round(value1, DecimalPlace).ToString();
                    }
                    else
                    {
                        DeltaV[yPos, Index] = item.Expression[MyIndex] + "="
                                + Math.Round(value1, DecimalPlace).ToString();
                    }
                    yPos += eNewtonMethod == ETableType_.EForward ? 2 : 1;
                    MyIndex++;
                }
                xPos++;
                Index++;
            }

            return FillEmptyMatrix(MaxRow, MaxCol, sHeader);
        }
        /// <summary>
        /// Renders the HTML table row by row. Row 0 holds the headers Index, X, y, Δ, Δ², …. In
        /// later rows the Index, X and Y cells are filled only on rows that carry a data point (odd
        /// rows for forward, every row for backward), and the remaining columns come from DeltaV.
        /// Each cell id encodes its row and column for the HighlightForwardValues hover handler.
        /// </summary>
        public string FillEmptyMatrix(int iMatrixOrderRow, int iMatrixOrderCol, string TopHeader)
        {
           string FinalMatrix = "";
            FinalMatrix = "<table class=\"SolutionTable\">";
            FinalMatrix += "<tr>";
            FinalMatrix += "<th colspan=" + iMatrixOrderCol.ToString() + " class = \"TopHeader\"> " + TopHeader + " </th>";
            FinalMatrix += "</tr>";
            int index = 0;
            for (int i = 0; i < iMatrixOrderRow; i++)
            {
                FinalMatrix += "<tr>";
                for (int j = 0; j < iMatrixOrderCol; j++)
                {
                    string id = "\"txtCvalue_" + i.ToString() + "_" + j.ToString() + "\"";
                    if (i == 0)
                    {
                        if (j == 0)
                        {
                            FinalMatrix += "<td id = " + id + " class = \"txtIDvalue\"/>" + "Index" + "</td>";
                        }
                        else if(j==1)
                        {
                            FinalMatrix += "<td id = " + id + " class = \"txtIDvalue\"/>" + "X" + "</td>";
                        }
                        else if (j == 2)
                        {
                            FinalMatrix += "<td id = " + id + " class = \"txtIDvalue\"/>" + "y" + "</td>";
                        }
                        else
                        {
                            // Column j ≥ 3 shows difference order j-2. Order 1 is written without
                            // a superscript number.
                            var sOperator = (j-2 )== 1 ? "" :(j-2).ToString();
                            FinalMatrix += "<td id = " + id + " class = \"txtIDvalue\"/>"
                                + sTableSign[(int)eNewtonMethod] + "<sup>" + sOperator + "</sup>" + "</td>";
                        }
                    }
                    else if(j==0)
                    {
                        // index counts the data rows seen so far. It is incremented in column 0,
                        // so the X and Y cells of the same row use index - 1 to reach the matching
                        // point.
                        if ( i % 2 == 1 || eNewtonMethod == ETableType_.EBackWard)
                        {
                            FinalMatrix += "<td id = " + id + " class = \"Index\"/>" + (index+1).ToString() + "</td>";
                            index++;
                        }
                        else
                        {
                            FinalMatrix += "<td id = " + id + " class = \"SolMatrixvalue\"/>" + "</td>";
                        }
                    }
                    else if (j < 3)
                    {
                        if ( i % 2 == 1 || eNewtonMethod == ETableType_.EBackWard)
                        {
                            if (j == 1)
                            {
                                // This id joins index and j without a separator and uses a prefix
                                // different from the other cells.
                                id = "\"txtXXvalue_" + index.ToString() + j.ToString() + "\"";
                                FinalMatrix += "<td id = " + id + " class = \"InputMatrixvalue\"/>" 
                                        + "X<sub>"+(index-1).ToString()+"</sub>=" +Xvalues[index - 1].ToString() + "</td>";
                            }
                            else
                            {
                                FinalMatrix += "<td id = " + id + " class = \"InputMatrixvalue\"/>" 
                                    + "Y<sub>" + (index - 1).ToString() + "</sub>=" + Yvalues[index - 1].ToString() + "</td>";
                            }
                           
                        }
                        else
                        {
                            FinalMatrix += "<td id = " + id + " class = \"SolMatrixvalue\"/>" + "</td>";
                        }

                        
                    }
                    else if (DeltaV[i, j - 2] == "XYZ")
                    {
                        FinalMatrix += "<td id = " + id + " class = \"SolMatrixvalue\"/>" + "</td>";
                    }
                    else
                    {
                        if (isMouseOver)
                            FinalMatrix += "<td type = \"text\" id = " + id
                            + " class = \"SolMatrixvalue\"  onmouseover =HighlightForwardValues(this.id); > " + DeltaV[i, j - 2] + "</td>";
                        else
                            FinalMatrix += "<td type = \"text\" id = " + id
                           + " class = \"SolMatrixvalue\" > " + DeltaV[i, j - 2] + "</td>";
                    }

                }
                FinalMatrix += "</tr>";
            }
            FinalMatrix += "</table>";
            return FinalMatrix;
        }
    }
}
