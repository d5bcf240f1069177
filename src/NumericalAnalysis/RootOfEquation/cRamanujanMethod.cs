/*
 * Estimates the smallest root of a polynomial with the series described in the class comment.
 * Solver tokenizes the input, which sets the term list, the highest power and the variable name.
 * ReWriteEquationInAscendingPower then divides every term by the constant term and negates the
 * non-constant ones. It stores the resulting fractions in RearrangedExpression and renders two
 * HTML rows showing the rearranged form. FindSolution reads those fractions into aValue, builds
 * the b terms in bValue and appends them with the root estimate, so the two methods share state
 * through fields and must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NumericalAnalysis.RootOfEquation
{
    //root finding method used in rearranged format here, First we compute the equation form such
    //a0+a1x+a2X^2+...::: aXx^x=0 form. is define as aValue[x];
    //then b1=1 and bn is the sum of aValue[j]*bValue[n-j] for j<n,
    //and simillary till k=Itearions; i.e used dictionary
    public class cRamanujanMethod
    {
        /// <summary>
        /// Terms from Tokenize in input order; the rewrite scans this list once per power.
        /// </summary>
        List<MathWebsiteDll.MathGLibrary.cCommonMaths.cExpression_> MYexpression;
        /// <summary>
        /// Highest power reported by Tokenize, the upper bound of the rewrite loop.
        /// </summary>
        int iMaxPowwer = 0;

        /// <summary>
        /// Needs RearrangedExpression already filled by the rewrite.
        /// </summary>
        private string FindSolution()
        {
            
            string Result = "";
            
            foreach (var item in RearrangedExpression)
            {
                // Only powers above 0 enter the recurrence as a1, a2, …, each keeping the
                // numerator and denominator from the rewrite; the constant, which is 1 after
                // rearranging, is not used.
                if(item.Power>0)aValue.Add(item.Power, new cValue_(item.NCoefficient, item.DCoefficient));
            }
           
                int i = 2;
                // b1 is fixed at 1; each later b is stored as a plain number over 1.
                bValue.Add(1, new cValue_(1, 1));
                for (; i <= iMaxiteration; i++)
                {
                    
                        var Full = 0.0;
                        var a = 0.0;
                        var b = 0.0;
                        
                        // Powers absent from the polynomial are skipped. For 1 - 3x + x² = 0, a1=3
                        // and a2=-1 give b2=3, b3=3·3-1=8 and b4=3·8-3=21; b3/b4 ≈ 0.381 is close
                        // to the smallest root 0.382.
                        for (int j = 1; j < i; j++)
                        {
                            
                            if (aValue.ContainsKey(j) && bValue.ContainsKey(i - j))
                            {
                                var val1 = aValue[j];
                                var val2 = bValue[i - j];
                           
                                 // Numerators and denominators are multiplied first, so a_j's
                                 // denominator is applied here.
                                 a = val1.Numerator * val2.Numerator;
                                 b = val1.Denominator * val2.Denominator;
                                 Full = Full + (a / b);
                           
                            }
                        }
                        bValue.Add(i, new cValue_(Full, 1));
                        
                    
                }
           
            // The series, then the smallest root as the ratio of its last two terms.
            for (i = 1; i <= iMaxiteration; i++)
            {
                // Rounds to 6 places for display only; the ratio below uses unrounded values.
                Result += "b<sub>" + i.ToString() + "</sub>=" + Math.Round(bValue[i].Numerator, 6).ToString() + "<br/>";
            }
            // With iMaxiteration at 10 this is b9/b10, rounded to 4 places.
            Result += "∴ smallest root = b<sub>" + (iMaxiteration - 1).ToString() + "</sub>/b<sub>" + iMaxiteration.ToString() + "</sub>=" + Math.Round(bValue[iMaxiteration - 1].Numerator / bValue[iMaxiteration].Numerator, 4).ToString();
            return Result;
        }

        /// <summary>
        /// Walks powers 0 to iMaxPowwer and, for each, handles only the first matching term, since
        /// every branch ends in break. The constant is visited first, so HCF and GlobType are set
        /// before any other term is scaled.
        /// </summary>
        private string ReWriteEquationInAscendingPower()
        {
            // True until the first non-constant term is written; that term opens the bracket in
            // the right-hand row.
            bool FinalIndex = true;
            // The Pre row shows f(X)= followed by each scaled term with its own sign; the Post row
            // starts with = and brackets the non-constant terms.
            List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> PreRearrangedList = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
            List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow> PostRearrangedList = new List<MathWebsiteCommon.MatriX.cMatrix.cDivisionRow>();
            PreRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum("f(X)=", MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
            PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum("=", MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
            int PowerIndex = 0;
            // Becomes the constant's magnitude and the common denominator of every scaled term;
            // with no constant it stays 1, and coefficients are only negated.
            double HCF = 1;
            // Becomes -1 when the first bracketed term is negative; that minus is shown outside
            // the bracket, and later Post-row signs are flipped.
            int signInt = 1;

            // Stays 1 for the constant and becomes -1 from the first non-constant power on, which
            // moves those terms across the equals sign.
            int negation = 1;
            // Set to -1 when the constant is negative, which flips every sign so the constant
            // comes out as +1.
            int GlobType = 1;
            for (;PowerIndex <=iMaxPowwer; PowerIndex++)
            {
                foreach (var item in MYexpression)
                {
                    if (item.Power == PowerIndex)
                    {

                        if (PowerIndex == 0)
                        {
                            HCF = Math.Abs(item.Coefficient);
                            if (item.Coefficient < 0) GlobType = -1;
                        }
                        else
                        {
                            negation = -1;

                        }

                        var Hcf = 1.0;
                        // The fraction is reduced by GetHCFValue's result only when HCF isn't 1
                        // and neither it nor the coefficient prints with a decimal point;
                        // otherwise Hcf stays 1 and the term keeps HCF as its denominator.
                        if (HCF != 1 && !HCF.ToString().Contains("."))
                        {
                            var InputVal = item.Coefficient;
                            if (!InputVal.ToString().Contains("."))
                            {
                                Hcf = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(item.Coefficient).ToString() + "," + Math.Abs(HCF).ToString());
                            }
                        }
                        // For -1 + 2x + x² = 0, the constant gives 1·(-1)·(-1) = 1, 2x gives
                        // (-1)·(-1)·2 = 2 and x² gives 1, so the rearranged form is 1 = 2x + x².
                        var coEfficient = (double)(negation * GlobType * item.Coefficient) / Hcf;
                        
                        var denominator = HCF / Hcf;
                        // The stored coefficient keeps its sign; only the displayed copy below is
                        // made positive.
                        RearrangedExpression.Add(MathWebsiteDll.MathGLibrary.cCommonMaths.AddExpressionND(item.Power, coEfficient, denominator));

                        var signH = coEfficient < 0 ? "-" : "+";
                        var signInt2 = "+";
                        if (FinalIndex && PowerIndex != 0 && coEfficient < 0)
                        {
                            signInt = -1;
                            signInt2 = "-";
                        }
                        else if (!FinalIndex) {
                            if (signInt == -1)
                            {
                                signInt2 = coEfficient < 0 ? "+" : "-";
                            }
                            else
                            {
                                signInt2 = signH;
                            }
                        }


                        var varExpression = "";
                        coEfficient = Math.Abs(coEfficient);
                        // A coefficient of 1 is left off, power 1 has no superscript, and the
                        // constant always prints as 1.
                        if (PowerIndex == 1)
                        {
                            varExpression = coEfficient == 1 ? "" : coEfficient.ToString();
                            varExpression += VariableName;
                        }
                        else if (PowerIndex != 0)
                        {
                            varExpression = coEfficient == 1 ? "" : coEfficient.ToString();
                            varExpression += VariableName + "<sup>" + item.Power.ToString() +"</sup>";
                        }
                        else
                        {
                            varExpression = "1";
                        }
                        // A denominator of 1 prints the term without a fraction; otherwise the
                        // same sequence below passes the denominator's text.
                        if (HCF / Hcf == 1)
                        {
                            
                            if (PowerIndex != 0)
                            {
                                PreRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(signH, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                            }
                            PreRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                            
                            if (PowerIndex != 0)
                            {
                                PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(signInt2, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                            }
                            // The first non-constant term opens the bracket and the highest power
                            // closes it.
                            if (PowerIndex !=0 & FinalIndex)
                            {
                                PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eLeft_), 1f));
                                FinalIndex = false;
                                break;
                            }
                            else if (PowerIndex == iMaxPowwer)
                            {
                                PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eRight_), 1f));
                                
                                    break;
                            }
                            PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                            break;
                        }
                        if (PowerIndex != 0)
                        {
                            PreRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(signH, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                        }
                        PreRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, denominator.ToString(), MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                        
                        if (PowerIndex != 0)
                        {
                            PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(signInt2, MathAlgoLibrary.EColorName.Echartreuse, "", MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                        }
                        if (PowerIndex != 0 & FinalIndex)
                        {
                            PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, denominator.ToString(), MathWebsiteCommon.MatriX.cMatrix.BracketType_.eLeft_), 1f));
                            FinalIndex = false;
                            break;
                        }
                        else if (PowerIndex == iMaxPowwer)
                        {
                            PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, denominator.ToString(), MathWebsiteCommon.MatriX.cMatrix.BracketType_.eRight_), 1f));
                            break;
                        }
                        PostRearrangedList.Add(new MathWebsiteCommon.MatriX.cMatrix.cDivisionRow(MathWebsiteCommon.MatriX.cMatrix.GenerateDenoNum(varExpression, MathAlgoLibrary.EColorName.Echartreuse, denominator.ToString(), MathWebsiteCommon.MatriX.cMatrix.BracketType_.eNone_), 1f));
                        break;
                    }
                }
            }

         
            // Both rows are rendered with the same style and joined, Pre row first.
            return MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(PreRearrangedList, "DivisionDTD", true, true, false) + MathWebsiteCommon.MatriX.cMatrix.GenerateDivisionRow2(PostRearrangedList, "DivisionDTD", true, true, false);
        }
        /// <summary>
        /// FullSolution is never read.
        /// </summary>
        public string Solver(string PolynomialEqn,bool FullSolution=true)
        {
            // Tokenize sets MYexpression, iMaxPowwer and VariableName, all of which the rewrite
            // needs.
            MYexpression = MathWebsiteDll.MathGLibrary.cCommonMaths.Tokenize(PolynomialEqn, out iMaxPowwer, out VariableName);



            // C# evaluates the operands left to right, so the rewrite fills RearrangedExpression
            // before FindSolution reads it.
            return ReWriteEquationInAscendingPower() + FindSolution();

        }
        /// <summary>
        /// Scaled terms written by the rewrite as numerator/denominator pairs and read by
        /// FindSolution.
        /// </summary>
        List<MathWebsiteDll.MathGLibrary.cCommonMaths.cExpressionND_> RearrangedExpression = new List<MathWebsiteDll.MathGLibrary.cCommonMaths.cExpressionND_>();
        string VariableName = "";
        /// <summary>
        /// Number of b terms computed; it also decides which two give the root estimate.
        /// </summary>
        int iMaxiteration = 10;
        /// <summary>
        /// a coefficients keyed by power, and b terms keyed by index from 1.
        /// </summary>
        Dictionary<int, cValue_> aValue = new Dictionary<int, cValue_>();
        Dictionary<int, cValue_> bValue = new Dictionary<int, cValue_>();

        /// <summary>
        /// A fraction held as two doubles; b terms always use denominator 1.
        /// </summary>
        class cValue_
        {
            public double Numerator { get; set; }
            public double Denominator { get; set; }
           
            public cValue_(double Num,double Deno)
            {
                Numerator = Num;
                Denominator = Deno;
            }
        }
    }
}
