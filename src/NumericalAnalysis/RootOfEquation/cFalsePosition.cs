/*
 * Solves f(x)=0 by false position between two user-given points and returns an HTML table of the
 * working together with comma-separated plot data. Solver evaluates the equation through the
 * inherited Solve and checks that the two endpoints give values of opposite sign; if they do not,
 * it returns early with only the table. Otherwise it samples the function across a widened
 * interval and maps each x and f(x) to canvas pixels through GetValueY. It then repeats the
 * false-position step, adding table rows and plot points for each estimate. The output joins eight
 * '@'-separated data fields and the table with '::'.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NumericalAnalysis.RootOfEquation
{
    /// <summary>
    /// Initalize and Solve(equation, x) come from the base class, and Solve's result serves as f(x)
    /// everywhere below.
    /// </summary>
    public class cFalsePosition:MathWebsiteDll.MathGLibrary.ClsSolveExpression
    {
        /// <summary>
        /// Comma list of the sampled curve's vertical pixel positions, one per canvas column;
        /// Solver appends to it and trims the final comma before returning it as the second '@'
        /// field.
        /// </summary>
        string YValues = "";
        /// <summary>
        /// Number of samples taken across the x-range, and the pixel width x-values map onto: 0 at
        /// the left end, 1000 at the right.
        /// </summary>
        int CanvasWidth = 1000;
        /// <summary>
        /// Pixel height f-values map onto; the larger end of the f-range maps to 0 and the smaller
        /// to 400, so the vertical axis points down.
        /// </summary>
        int CanvasHeight = 400;
        float FirstValue;
        float SecondValue;
        /// <summary>
        /// Wraps a negative number in parentheses so a printed formula reads b - (-3) rather than
        /// showing two adjacent signs.
        /// </summary>
        public string isStringNegative(float number)
        {
            if (number < 0) return "(" + number.ToString() + ")";
            return number.ToString();
        }
        public string Solver(string sEquation,string FirstV,string SecondV)
        {
            // Runs the inherited setup before any parsing or evaluation; float.Parse throws on
            // text that isn't a number, so bad input ends here with an exception.
            Initalize();
            FirstValue = float.Parse(FirstV);
            SecondValue = float.Parse(SecondV);
            
            // Xp holds the current estimate; F_a and F__b hold f(a) and f(b), and both stay 0 when
            // both inputs are 0 because the block below is skipped.
            float Xp = 0.0f, F_a = 0.0f, F__b = 0.0f;
            string xPoints = "", YPOints = "", Equation = "", FValues = "", finalAns = "", Formula = "", FPoints = "", FxValues = "", xLabels = "";

            // These start at ±2147483647 and are reassigned below, first with f(a) and f(b), later
            // with f at the widened plot ends.
            float XmaxValue = 2147483647, XminValue = -2147483647, YmaxValue = 2147483647, YminValue = -2147483647;

            string tableString = "<table class=\"SolutionTable\">";

            // tempFirstValue keeps the end where f is positive and tempSecondValue the end where
            // it is negative; the loop replaces one of them with each new estimate, so the root
            // stays between them.
            float tempFirstValue = 0, tempSecondValue=0;
            if (FirstValue != 0 || SecondValue != 0)
            {
                F_a = Solve(sEquation, FirstValue);
                F__b = Solve(sEquation, SecondValue);
                // For f(x)=x²-2 with a=1, b=2: f(a)=-1 and f(b)=2, so tempFirstValue=2 and
                // tempSecondValue=1.
                tempFirstValue = F_a > 0 ? FirstValue : SecondValue;
                tempSecondValue = F_a < 0 ? FirstValue : SecondValue;
                
                XmaxValue = Math.Max(F_a, F__b);
                XminValue = Math.Min(F_a, F__b);

                // Once the sign check below passes, YmaxValue is f at the positive end and
                // YminValue f at the negative end; the loop keeps them that way.
                YmaxValue = XmaxValue;
                YminValue = XminValue;

                // First estimate from the chord through (a,f(a)) and (b,f(b)); for the example,
                // (1·2 - 2·(-1))/(2-(-1)) = 4/3 ≈ 1.333.
                Xp = (FirstValue * F__b - SecondValue * F_a) / (F__b - F_a);
                Equation = "Since f(" + FirstValue.ToString() + ") is " + (F_a < 0 ? "Negative" : "Positive") + " with Value" + F_a.ToString();
                Equation = Equation + ",and f(" + SecondValue.ToString() + ") is " + (F__b < 0 ? "Negative" : "Positive") + " with Value " + F__b.ToString();
                // A positive product means both values share a sign, so no root is bracketed; this
                // return carries no data fields, only '::' and the table. A product of 0, where an
                // endpoint is itself a root, passes.
                if (F_a * F__b > 0)
                {
                    tableString = tableString + "<tr>";
                    tableString = tableString + "<td colspan=" + 3.ToString() + " class = TextInfo>" + Equation + ", ∴ root does not lie between " + FirstValue.ToString() + " and " + SecondValue.ToString() + "</td>";
                    tableString = tableString + "</tr>";
                    return "::" + tableString + "</table >";
                }
                Equation = Equation + ", ∴ root lies between " + FirstValue.ToString() + " and " + SecondValue.ToString();

                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3 .ToString()+ " class = TextInfo>" + Equation + "</td>";
                tableString = tableString + "</tr>";

                Equation = "a=" + FirstValue.ToString() + ", f(a)=" + F_a.ToString();
                Equation = Equation + ",b=" + SecondValue.ToString() + ", f(b)=" + F__b.ToString();

                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3.ToString() + " class = SortingComparision>" + Equation + "</td>";
                tableString = tableString + "</tr>";

                Equation = "(a *f(b)-b*f(a))/(f(b)-f(a))";
                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan="+ 3 .ToString()+ " class = SortingComparision> X <sub> "+ 1.ToString()+ " </sub> =" + Equation + "</td>";
                tableString = tableString + "</tr>";
                Equation = "(" + FirstValue.ToString() + " * " + F__b.ToString() + " - " + isStringNegative(SecondValue) + " * " + F_a.ToString() + ")/(" + F__b.ToString() + " - " + isStringNegative(F_a) + ")=" + Xp.ToString();
                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3.ToString() + " class = SortingComparision> X <sub> " + 1.ToString() + " </sub> =" + Equation + "</td>";
                tableString = tableString + "</tr>";
            }

            // Widens the plotted x-range by 10% of each end's magnitude, using 1 when that end is
            // 0: ends 1 and 2 become 0.9 and 2.2, while ends 0 and 2 become -0.1 and 2.2.
            float YT1=Math.Abs(Math.Min(tempFirstValue, tempSecondValue)) == 0 ? 1 : Math.Abs(Math.Min(tempFirstValue, tempSecondValue));
            float YT2 = Math.Min(tempFirstValue, tempSecondValue) - (float)(0.1 * YT1);
            YT1 = Math.Abs(Math.Max(tempFirstValue, tempSecondValue)) == 0 ? 1 : Math.Abs(Math.Max(tempFirstValue, tempSecondValue));
            float YT3 = Math.Max(tempFirstValue, tempSecondValue) + (float)(0.1 * YT1);
            // f at the widened ends sets the vertical pixel scale, so curve points whose value
            // lies outside these two map beyond 0 to 400.
            XminValue = Solve(sEquation, YT2);
            XmaxValue = Solve(sEquation, YT3);


            // x-range then f-range, returned as the sixth '@' field.
            string RangeValues = YT2.ToString() + "," + YT3.ToString() + "," + XminValue.ToString()+ "," + XmaxValue.ToString();
            // One sample per canvas column starting at the left end; the last sample falls one
            // step short of YT3.
            float Increment = (YT3 - YT2) / CanvasWidth;
            for (int Counter = 0; Counter < CanvasWidth; Counter++)
            {
                var xPosiion = YT2 + Increment * Counter;
                float YaxisValue = Solve(sEquation, xPosiion);
                YaxisValue = GetValueY(0, XmaxValue, CanvasHeight, XminValue, YaxisValue);
                YValues = YValues + YaxisValue.ToString() + ",";
            }
            // Pixel column of x=0 and pixel row of f=0, where the axes cross; either falls outside
            // the canvas when 0 is outside its range.
            YPOints = GetValueY(CanvasWidth, YT3, 0, YT2, 0).ToString();
            YPOints = YPOints + "," + GetValueY(0, XmaxValue, CanvasHeight, XminValue, 0).ToString();

            // Endpoint columns, positive end first, matching the labels "b,a".
            FValues = (GetValueY(CanvasWidth, YT3, 0, YT2, tempFirstValue)).ToString();
            FValues = FValues + "," + (GetValueY(CanvasWidth, YT3, 0, YT2, tempSecondValue)).ToString();
            xPoints = tempFirstValue.ToString() + "," + tempSecondValue.ToString();
            xLabels = "b,a";
            // Puts f at the positive end first so FPoints and FxValues line up with FValues and
            // xPoints.
            if (F__b > 0)
            {
                FPoints = GetValueY(0, XmaxValue, CanvasHeight, XminValue, F__b).ToString() + "," + GetValueY(0, XmaxValue, CanvasHeight, XminValue, F_a).ToString();
                FxValues = F__b.ToString() + "," + F_a.ToString();
            }
            else
            {
                FPoints = GetValueY(0, XmaxValue, CanvasHeight, XminValue, F_a).ToString() + "," + GetValueY(0, XmaxValue, CanvasHeight, XminValue, F__b).ToString();
                FxValues = F_a.ToString() + "," + F__b.ToString();
            }
            
            YValues =YValues.Remove(YValues.Length-1,1);
            // Iteration is the subscript of the estimate this pass computes, starting at 2 because
            // X1 came from the endpoints; sxValue holds the previous estimate, and 2147483647
            // marks that none exists yet, so the first pass never tests for stopping.
            int Iteration = 2;
            var sxValue = (float)2147483647;
            bool bContinue = true;
           
            while (bContinue)
            {
                xLabels = xLabels + ",x" + (Iteration-1).ToString();
                float FunctionOfValue = Solve(sEquation, Xp);

                // In the example's second pass, 1.4 is compared with 1.333: |0.067|·100/1.4 ≈ 4.8
                // > 2, so iteration continues.
                if (sxValue != 2147483647)
                {
                    // Clearing the flag does not end this pass; the rest of the body still runs,
                    // so the final estimate's row and plot point are still added.
                    bContinue = false;
                    // Stops once the relative change between estimates is 2% or less, or at X100,
                    // since near a root at 0 that change stays large. Xp equal to 0 divides by
                    // zero here.
                    if ((float)Math.Abs((Xp - sxValue) * 100 / (float)Xp) > 2 && Iteration < 100)
                    {
                        bContinue = true;
                    }
                }


                sxValue = Xp;
                FValues = FValues + "," + GetValueY(CanvasWidth, YT3, 0, YT2, Xp).ToString();
                FPoints = FPoints + "," + GetValueY(0, XmaxValue, CanvasHeight, XminValue, FunctionOfValue).ToString();
                xPoints = xPoints + "," + Xp.ToString();
                FxValues = FxValues + "," + (FunctionOfValue).ToString();
                
                Equation = "Now, f(X<sub>" + (Iteration - 1).ToString()+"</sub>)  =  f(" + Xp.ToString() + ") = " + FunctionOfValue.ToString();
                // A positive f(Xp) replaces the positive end and a zero or negative one the
                // negative end; the chord is then taken from the updated ends. In the example,
                // f(1.333) ≈ -0.222 takes the else branch: (1.333·2 - 2·(-0.222))/(2+0.222) = 1.4.
                if (FunctionOfValue > 0)
                {
                    tempFirstValue = Xp;

                    Formula = "(a *f(b)-b*f(a))(f(b)-f(a))";
                    Xp = (tempSecondValue * FunctionOfValue - tempFirstValue * YminValue) / (FunctionOfValue - YminValue);

                    finalAns = "(" + tempSecondValue.ToString() + " * " + FunctionOfValue.ToString() + " - " + isStringNegative(tempFirstValue) + " * " + YminValue.ToString() + ") / (" + FunctionOfValue.ToString() + " - " + isStringNegative(YminValue) + ")=" + Xp.ToString();
                    YmaxValue = FunctionOfValue;
                }
                else
                {
                    tempSecondValue = Xp;
                   Xp = (tempSecondValue * YmaxValue - tempFirstValue * FunctionOfValue) / (YmaxValue - FunctionOfValue);
                    Formula = "(a *f(b)-b*f(a))(f(b)-f(a))";
                    finalAns = "(" + tempSecondValue.ToString() + " * " + YmaxValue.ToString() + " - " + isStringNegative(tempFirstValue) + " * " + FunctionOfValue.ToString() + ") / (" + YmaxValue.ToString() + " - " + isStringNegative(FunctionOfValue) + ")=" + Xp.ToString();
                    YminValue = FunctionOfValue;
                }
                Equation = Equation + ",the root lies between " + tempFirstValue.ToString() + " and " + tempSecondValue.ToString();

                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3.ToString() + " class = TextInfo>" + Equation + "</td>";
                tableString = tableString + "</tr>";

                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3.ToString() + " class = SortingComparision> X <sub> " + Iteration.ToString()+" </sub> =" + Formula + "</td>";
                tableString = tableString + "</tr>";

                tableString = tableString + "<tr>";
                tableString = tableString + "<td colspan=" + 3.ToString() + " class = SortingComparision> X <sub> " + Iteration.ToString() +" </sub> =" + finalAns + "</td>";
                tableString = tableString + "</tr>";

                Iteration++;
            }
            tableString = tableString + "</table >";
            // '::' separates the data fields from the table.
            return YPOints + "@" + YValues + "@" + FValues + "@" + FPoints + "@" + xLabels + "@" + RangeValues + "@" + xPoints + "@" + FxValues + "::" + tableString;
        }
        /// <summary>
        /// Straight-line map through (X0,Y0) and (Xn,Yn), evaluated at X: with Yn=0, Xn=5, Y0=400,
        /// X0=-1 and X=2 it gives (2-5)(0-400)/(5+1)+0 = 200.
        /// </summary>
        private float GetValueY(float Yn, float Xn, float Y0, float X0, float X)
        {
            return (((X - Xn) * (Yn - Y0)) / (Xn - X0)) + Yn;
        }
    }
}
