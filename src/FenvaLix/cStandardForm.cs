/*
 * Evaluates a sum of terms such as 3*100+5*10+2 step by step as HTML. The expression is split on
 * plus signs and each two-factor term is multiplied in turn. After each product, a line shows the
 * expression with the terms done so far replaced by their values. Single-number terms are added
 * without a step line. All lines pass through the shared cAddString buffer, which is flushed into
 * the table after each term and at the end.
 */
using MathAlgoLibrary;
using System;
using System.Net;

namespace FenvaLix
{
    public static class cStandardForm
    {
        public static string StandardNumber(string sExpression, bool OnlySolution = false)
        {
            string strFinal = "<table>";
            cAddString.ResetString();
            // The raw expression is HTML-encoded because it is placed as text inside the returned
            // markup.
            cAddString.AddString("solve : " + WebUtility.HtmlEncode(sExpression), EColorName.ECornflowerblue);

            int iSum = 0;
            // Spaces are removed before splitting so that terms like 3 * 100 parse. The final line
            // shows this spaceless form.
            sExpression = sExpression.Replace(" ", string.Empty);
            string[] myarray = sExpression.Split('+');
            // onlySolution[i] holds the value of term i. A term whose parts fail to parse stays 0
            // and adds nothing to iSum.
            int[] onlySolution = new int[myarray.Length];
            for (int i = 0; i < myarray.Length; i++)
            {
                // A term that splits into exactly two parts keeps this true and gets a progress
                // line. Any other term is added without one.
                bool solutionnotFinalFlag = true;
                string[] temparray = myarray[i].Split('*');
                if (temparray.Length == 2)
                {
                    int num1 = 0;
                    int num2 = 0;
                    if (Int32.TryParse(temparray[0], out num1) && Int32.TryParse(temparray[1], out num2))
                    {
                        int multiplyValue = num1 * num2;
                        cAddString.AddString("Multiply " + num1 + "*" + num2 + " = " + multiplyValue, EColorName.EAqua_);
                        onlySolution[i] = multiplyValue;
                        iSum += multiplyValue;
                    }
                }
                else
                {
                    int num1 = 0;
                    if (Int32.TryParse(temparray[0], out num1))
                    {
                        onlySolution[i] = num1;
                        iSum += num1;
                    }
                    solutionnotFinalFlag = false;
                }
                // Flushes the queued Multiply line, if there is one, into the table before the
                // progress line is built.
                strFinal += cAddString.AddStringToFinalString(0, "OneLiner");
                if (solutionnotFinalFlag)
                {
                    // Rebuilds the expression with terms 0 to i replaced by their values, and a
                    // plus follows term i only when more terms remain. Example 3*100+5*10+2: after
                    // i=0 the line is 300+5*10+2, and after i=1 it is 300+50+2.
                    for (int j = 0; j <= i; j++)
                    {
                        if (j == i)
                        {
                            cAddString.AddString(onlySolution[j].ToString(), EColorName.EAqua_);
                            if (j < myarray.Length - 1)
                            {
                                cAddString.AddString("+", EColorName.EOrange_);
                            }
                            
                        }
                        else
                        {
                            cAddString.AddString(onlySolution[j] + "+", EColorName.EOrange_);
                        }
                    }

                    string OtherString = "";
                    // The untouched terms from i+1 onward are rejoined with plus signs, and the
                    // extra trailing plus is then dropped.
                    for (int j = i + 1; j < myarray.Length; j++)
                    {
                        OtherString += myarray[j] + "+";
                    }
                    CommonClass.RemoveLastChar(ref OtherString);
                    cAddString.AddString(WebUtility.HtmlEncode(OtherString), EColorName.EOrange_);
                    strFinal += cAddString.AddStringToFinalStringOneLine(0, "OneLiner");
                }
            }
            cAddString.AddString("Finally Add All the numbers", EColorName.Echartreuse);
            strFinal += cAddString.AddStringToFinalString(0, "OneLiner");
            // Closing line: =>, the spaceless expression, =, and the sum, for example =>
            // 3*100+5*10+2 = 352.
            cAddString.AddString("=>", EColorName.EChocolate_);
            cAddString.AddString(WebUtility.HtmlEncode(sExpression), EColorName.EYellow_);
            cAddString.AddString("=", EColorName.Echartreuse);
            cAddString.AddString(iSum.ToString(), EColorName.EAqua_);
            strFinal += cAddString.AddStringToFinalStringOneLine(0, "OneLiner");
            strFinal += "</table>";
            return strFinal;
        }
    }
}
