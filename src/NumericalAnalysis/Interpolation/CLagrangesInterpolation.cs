/*
 * Builds an HTML step-by-step worked solution for Lagrange interpolation at one point and returns
 * the result as a string. GenerateInputMatrix sets Length from the requested row count and returns
 * an empty three-column input table. FindTheValueOf then parses the target x and the points, and
 * appends four rendered stages in order: the symbolic formula, the substituted numbers, the
 * evaluated differences, and the computed terms. solveValue fills the shared FinalSolution array,
 * and FinalAnswer sums it, so solveValue must run first.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using System;
using System.Collections.Generic;

namespace NumericalAnalysis.Interpolation
{
    public class CLagrangesInterpolation
    {
        /// <summary>
        /// Set from Id by GenerateInputMatrix, then replaced by InitalizeValue with the number of
        /// parsed Y values, so every later loop uses the parsed count.
        /// </summary>
        private int Length;
        private float[] Xvalues;
        private float[] Yvalues;
        /// <summary>
        /// Holds one term per point, y_i times the product over j≠i of (x−x_j)/(x_i−x_j).
        /// solveValue writes it and FinalAnswer reads it.
        /// </summary>
        private float[] FinalSolution;
        private float ValueTofind;
        public virtual String GenerateInputMatrix(String Id)
        {
            // int.Parse throws FormatException on non-numeric text.
            Length = int.Parse(Id);
            String[] trHeader = new String[] { "Index" ,"X","Y"};
            return cMatrix.GenerateEmptyMatrixWithIndex(Length, 3, "INPUT VALUE MATRIX", trHeader, false);

        }
        public String FindTheValueOf(String Values,String valuTofind_)
        {
            
            // float.Parse follows the current culture's decimal separator.
            ValueTofind = float.Parse(valuTofind_);
            InitalizeValue(Values);
            
            String final = MakeFormulaExpression()+ "<table class=\"SolutionTable\">";
            // The caption is added to cAddString before AddStringToFinalStringNoheading is called
            // on the next line, which places it inside the opened table.
            cAddString.AddString("Put the values of X<sub>i</sub> and  Y<sub>i</sub> in above equation",EColorName.EYellow_);
            final = final + cAddString.AddStringToFinalStringNoheading(1) + "</table>"+ SubstituteValues()+ CalculateEachexpression()+ solveValue()+ "<table class=\"SolutionTable\">";
            cAddString.AddString("Y(" + ValueTofind + ")=" + FinalAnswer(), EColorName.EYellow_);
            return final+ cAddString.AddStringToFinalStringNoheading(1);

        }

        private void InitalizeValue(String Values)
        {
            // Drops the trailing separator, for example "1:2:3:4:" becomes "1:2:3:4". That yields
            // four entries, so X = {1,2} and Y = {3,4}. An empty string makes Remove throw. An
            // even number of entries is expected.
            Values = Values.Remove(Values.Length - 1, 1);
            String[] Valuestemp = Values.Split(':');
            Xvalues = new float[Valuestemp.Length / 2];
            Yvalues = new float[Valuestemp.Length / 2];
            for (int i = 0; i < Valuestemp.Length / 2; i++)
            {
                Xvalues[i] = float.Parse(Valuestemp[i]);

            }
            for (int i = Valuestemp.Length / 2; i < Valuestemp.Length; i++)
            {
                Yvalues[i - Valuestemp.Length / 2] = float.Parse(Valuestemp[i]);

            }
            // Length follows the parsed data rather than the earlier Id.
            Length = Yvalues.Length;
            FinalSolution = new float[Length];
        }
        private String MakeFormulaExpression()
        {
            List<cMatrix.cDivisionRow> tempRow = new List<cMatrix.cDivisionRow>();
            // The leading cell is a plain label with no bracket.
            tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("Y(X)=", EColorName.Echartreuse, "", cMatrix.BracketType_.eNone_), 1));
            for (int i = 0; i < Length; i++)
            {
                List<String> tempString = new List<String>();
                List<String> tempString1 = new List<String>();
                String temp = "";
                String temp1 = "";
                for (int j = 0; j < Length; j++)
                {
                    if(i!=j)
                    {
                        // For Length 3 and i = 0, the numerator becomes "(X-X1)(X-X2)" and the
                        // denominator becomes "(X0-X1)(X0-X2)".
                        temp = temp + "(X-X<sub>" + j + "</sub>)";
                        temp1 = temp1 + "(X<sub>" + i + "</sub>-X<sub>" + j + "</sub>)";
                    }
                }
                tempString.Add(temp);
                tempString1.Add(temp1);
                tempString.Add("Y<sub> "+i+ " </sub>");
                // tempString and tempString1 pair up by position, so Y_i gets an empty
                // denominator.
                tempString1.Add("" );
                tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(tempString, tempString1, EColorName.Echartreuse, cMatrix.BracketType_.eNone_), 1));



            }
            return cMatrix.GenerateDivisionRow(tempRow, "DivisionDTD", true);
        }
        /// <summary>
        /// Same layout as MakeFormulaExpression, but the symbols are replaced by the target value
        /// and the entered X and Y numbers, without computing anything.
        /// </summary>
        private String SubstituteValues()
        {
            List<cMatrix.cDivisionRow> tempRow = new List<cMatrix.cDivisionRow>();
            tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("Y(" + ValueTofind + ")=", EColorName.EOrange_, "", cMatrix.BracketType_.eNone_), 1));
            for (int i = 0; i < Length; i++)
            {
                List<String> tempString = new List<String>();
                List<String> tempString1 = new List<String>();
                String temp = "";
                String temp1 = "";
                for (int j = 0; j < Length; j++)
                {
                    if (i != j)
                    {
                        temp = temp + "(" +"" + ValueTofind + "-" + Xvalues[j] + ")";
                        temp1 = temp1 + "(" + Xvalues[i] + "-" + Xvalues[j] + ")";
                    }
                }
                tempString.Add(temp);
                tempString1.Add(temp1);
                tempString.Add("" + Yvalues[i]);
                tempString1.Add("");
                tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(tempString, tempString1, EColorName.EOrange_, cMatrix.BracketType_.eNone_), 1));



            }
            return cMatrix.GenerateDivisionRow(tempRow, "DivisionDTD", true);
        }
        private String CalculateEachexpression()
        {
            List<cMatrix.cDivisionRow> tempRow = new List<cMatrix.cDivisionRow>();
            tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("Y(" + ValueTofind + ")=", EColorName.ECornflowerblue, "", cMatrix.BracketType_.eNone_), 1));
            for (int i = 0; i < Length; i++)
            {
                List<String> tempString = new List<String>();
                List<String> tempString1 = new List<String>();
                String temp = "";
                String temp1 = "";
                for (int j = 0; j < Length; j++)
                {
                    if (i != j)
                    {
                        // Differences are evaluated here. With x = 1.5 and X_j = 2, the factor is
                        // shown as "(-0.5)".
                        temp = temp + "(" + (ValueTofind- Xvalues[j])  + ")";
                        temp1 = temp1 + "(" + ( Xvalues[i] - Xvalues[j]) + ")";
                    }
                }
                tempString.Add(temp);
                tempString1.Add(temp1);
                tempString.Add("" + Yvalues[i]);
                tempString1.Add("");
                tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(tempString, tempString1, EColorName.ECornflowerblue, cMatrix.BracketType_.eNone_), 1));



            }
            return cMatrix.GenerateDivisionRow(tempRow, "DivisionDTD", true);
        }
        /// <summary>
        /// With X = {1,2}, Y = {3,4} and x = 1.5, term 0 is (1.5−2)/(1−2)·3 = 1.5 and term 1 is
        /// (1.5−1)/(2−1)·4 = 2.
        /// </summary>
        private String solveValue()
        {
            List<cMatrix.cDivisionRow> tempRow = new List<cMatrix.cDivisionRow>();
            tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("Y(" + ValueTofind + ")=", EColorName.EWhite_, "", cMatrix.BracketType_.eNone_), 1));
            for (int i = 0; i < Length; i++)
            {
                // Resets the product each call, so repeated calls do not compound earlier results.
                FinalSolution[i] = 1;
                for (int j = 0; j < Length; j++)
                {
                    if (i != j)
                    {
                        // Equal X values give a zero denominator. Float division then produces
                        // infinity or NaN instead of throwing.
                        FinalSolution[i] = FinalSolution[i] * ((ValueTofind  - Xvalues[j]) /( Xvalues[i] - Xvalues[j]));
                    }
                    
                }
                FinalSolution[i] = FinalSolution[i] * Yvalues[i];
               
                // Negative terms get brackets so the rendered sum reads correctly.
                if (FinalSolution[i] < 0)
                {
                    tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("" + FinalSolution[i], EColorName.EWhite_, "", cMatrix.BracketType_.eBoth_), 1));
                }
                else
                {
                    tempRow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("" + FinalSolution[i], EColorName.EWhite_, "", cMatrix.BracketType_.eNone_), 1));
                }
               



            }
            return cMatrix.GenerateDivisionRow(tempRow, "DivisionDTD", true);
        }
        /// <summary>
        /// Sums the terms from solveValue. For the example above, 1.5 + 2 gives "3.5", and with no
        /// points it returns "0".
        /// </summary>
        private String FinalAnswer()
        {
            float final = 0;
            for(int i=0;i<Length;i++)
            {
                final = final + FinalSolution[i];
            }
            return ""+final;
        }

    }
}
