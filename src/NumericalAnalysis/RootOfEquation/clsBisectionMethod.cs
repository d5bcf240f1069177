/*
 * Runs the bisection method on an equation between two given bounds and returns plot data along
 * with an HTML table of the working. After fixing a positive end P0 and a negative end Q0, it sets
 * a plot window a little wider than the bracket and samples f across the canvas. It then halves
 * the bracket until successive midpoints agree within 2%, recording each midpoint and its f value.
 * Solve from ClsSolveExpression evaluates the equation, and GetValueY maps values to canvas
 * pixels.
 */
using MathWebsiteDll.MathGLibrary;
using System;



namespace NumericalAnalysis.RootOfEquation
{

    public class clsBisectionMethod : ClsSolveExpression
    {
        private string YValues = "";
        private int CanvasWidth = 1000;
        private int CanvasHeight = 400;
        private float FirstValue, SecondValue;

        /// <summary>
        /// Output is eight '@'-separated fields, then "::", then the table; callers that split it
        /// depend on this field order. Bounds where f has the same sign give no fields, only "::"
        /// and the table. float.Parse throws on text that is not a number.
        /// </summary>
        public string Solver(string sEquation, string FirstV, string SecondV)
        {
            Initalize();

            FirstValue = float.Parse(FirstV);
            SecondValue = float.Parse(SecondV);


            // q holds the previous midpoint, and int.MaxValue marks that there is none yet.
            float X1 = 0, f1 = 0, p = 0, q = int.MaxValue, P0 = 0, Q0 = 0;
            string strX, strY, strW, strZ, strh, strFx;
            int i;
            string ss = "<table class=\"SolutionTable\">";
            float ymax = int.MaxValue;
            float ymin = -int.MaxValue;


            // When both bounds are zero this block is skipped, and P0, Q0, X1, f1 and p all stay
            // 0.
            if (FirstValue != 0 || SecondValue != 0)
            {
                f1 = Solve(sEquation, FirstValue);
                p = Solve(sEquation, SecondValue);

                // P0 keeps the end where f is positive and Q0 the end where it is negative. If f1
                // is exactly zero, FirstValue takes the side opposite to the sign of f at
                // SecondValue.
                P0 = (f1 > 0 || (f1 == 0 && p < 0)) ? FirstValue : SecondValue;
                Q0 = P0 == FirstValue ? SecondValue : FirstValue;
                ymax = Math.Max(f1, p);
                ymin = Math.Min(f1, p);
                strh = "Since f(" + FirstValue.ToString() + ") is " + (f1 < 0 ? "Negative" : "Positive") + " with Value" + f1.ToString();
                strh = strh + ",and f(" + SecondValue.ToString() + ") is "
                    + (p < 0 ? "Negative" : "Positive") + " with Value " + p.ToString();
                // Only a strictly positive product rejects the bounds, so a bound where f is
                // exactly zero still goes on to bisection.
                if (f1 * p > 0)
                {
                    ss = ss + "<tr>";
                    ss = ss + "<td colspan=" + 3.ToString() + " class = TextInfo>" + strh + ", ∴ root does not lie between " + FirstValue.ToString() + " and " + SecondValue.ToString() + "</td>";
                    ss = ss + "</tr>";
                    return "::" + ss + "</table >";
                }

                strh = strh + ", ∴ root lies between " + FirstValue.ToString() + " and " + SecondValue.ToString();




                X1 = (P0 + Q0) / 2;
                strh = strh + ",So we take average of " + FirstValue.ToString() + " and " + SecondValue.ToString()
                    + " as X<sub>1</sub> =" + X1.ToString();

                ss = ss + "<tr>";
                ss = ss + "<td colspan=" + 3.ToString() + " class = TextInfo>" + strh + "</td>";
                ss = ss + "</tr>";

                ss = ss + "<tr>";
                ss = ss + "<td class = TextInfo></td>";
                ss = ss + "<td class = SortingComparision> X <sub> " + (1).ToString() + " </sub> = (" + P0.ToString() + "+" + Q0.ToString()
                    + ")/2 = " + X1.ToString() + "</td>";

                ss = ss + "<td class = TextInfo></td>";
                ss = ss + "</tr>";
            }


            // The plot window extends each end by 10% of its magnitude, or by 0.1 when that end is
            // 0. A bracket of 1..2 gives 0.9..2.2, and −2..0 gives −2.2..0.1.
            float xgap = Math.Abs(Math.Min(P0, Q0)) == 0 ? 1 : Math.Abs(Math.Min(P0, Q0));
            float x0 = Math.Min(P0, Q0) -  (float)(0.1 * xgap);

            xgap = Math.Abs(Math.Max(P0, Q0)) == 0 ? 1 : Math.Abs(Math.Max(P0, Q0));
            float x1 = Math.Max(P0, Q0) +  (float)(0.1 * xgap);


            string str;
            i = 2;
            bool bError = true;
            // ymin and ymax are reset to f at the window edges, so the vertical scale comes from
            // those two values rather than from the sampled curve.
            ymin = Solve(sEquation, x0);
            ymax = Solve(sEquation, x1);
            string SValues = x0.ToString() + "," + x1.ToString() + "," + ymin.ToString() + "," + ymax.ToString();

            // One sample per canvas column, 1000 in all.
            float StepWidth = (x1 - x0) / CanvasWidth;

            // Creating YValues for Plotting
            for (int i2 = 0; i2 < CanvasWidth; i2++)
            {
                float nX = x0 + StepWidth * i2;
                float nY = Solve(sEquation, nX);
                nY = GetValueY(0,ymax, CanvasHeight, ymin, nY);
                YValues = YValues + (nY).ToString() + ",";
            }

            

            // strX holds the pixel positions of the axes: the x pixel where x = 0 and the y pixel
            // where y = 0.
            strX = GetValueY(CanvasWidth,   x1, 0, x0,0).ToString();
            strX = strX + "," + GetValueY(0, ymax, CanvasHeight, ymin, 0).ToString();

            // strY and strZ begin with P0 then Q0, which the labels "b,a" in str name.
            strY = GetValueY(CanvasWidth, x1, 0, x0, P0).ToString();
            strY = strY + "," + GetValueY(CanvasWidth, x1, 0, x0, Q0).ToString();

            strZ = P0.ToString() + "," + Q0.ToString();

            str = "b,a";
            // The positive f value goes first, so strW and strFx line up with P0 and Q0 in strY
            // and strZ.
            if (p > 0)
            {
                strW = GetValueY(0, ymax, CanvasHeight, ymin, p).ToString()
                    + "," + GetValueY(0, ymax, CanvasHeight, ymin, f1).ToString();

                strFx = p.ToString()
                    + "," + f1.ToString();
            }
            else
            {
                strW = GetValueY(0, ymax, CanvasHeight, ymin, f1).ToString()
                    + "," + GetValueY(0, ymax, CanvasHeight, ymin, p).ToString();

                strFx = f1.ToString()
                    + "," + p.ToString();
            }

           

           
            YValues = YValues.Remove(YValues.Length-1, 1);
            while (bError)
            {
                str = str + ",x" + (i - 1).ToString();
                // X0 holds f at the current midpoint, not an x value.
                float X0 = Solve(sEquation, X1);
                // The first pass only records q, so at least two midpoints are computed. The loop
                // then stops once |X1 − q|·100/|X1| ≤ 2; for example, midpoints 1.5 then 1.25
                // differ by 20%, so it continues.
                if (q != int.MaxValue)
                {
                    bError = false;
                    if (Math.Abs((X1 - q) * 100 / X1) > 2)
                        bError = true;
                }
                q = X1;

                strY = strY + "," + GetValueY(CanvasWidth, x1, 0, x0, X1);
                strW = strW + "," + GetValueY(0, ymax, CanvasHeight, ymin, X0);
                strZ = strZ + ","
                    + X1.ToString();
                strFx = strFx + "," + X0.ToString();


                strh = "Now, f(X<sub>" + (i - 1).ToString() + "</sub>)  =  f(" + X1.ToString() + ") = " + X0.ToString();


                // A positive f replaces the positive end. Zero or a negative f replaces Q0.
                if (X0 > 0)
                    P0 = X1;
                else
                    Q0 = X1;

                strh = strh + ",the root lies between " + P0.ToString() + " and " + Q0.ToString();



                X1 = (P0 + Q0) / 2;
                strh = strh + ",So we calculate average of these numbers: ";

                ss = ss + "<tr>";
                ss = ss + "<td colspan=" + 3.ToString() + " class = TextInfo>" + strh + "</td>";
                ss = ss + "</tr>";

                ss = ss + "<tr>";
                ss = ss + "<td class = TextInfo></td>";
                ss = ss + "<td class = SortingComparision> X <sub> "
                    + i.ToString() + " </sub> = (" + P0.ToString() + "+" + Q0.ToString()
                    + ")/2 = " + X1.ToString() + "</td>";

                ss = ss + "<td class = TextInfo></td>";
                ss = ss + "</tr>";
                i = i + 1;
            }

            ss = ss + "</table >";

            return strX + "@" + YValues + "@" + strY + "@" + strW + "@" + str + "@" + SValues + "@"
                + strZ + "@" + strFx + "::" + ss;
        }

       

        /// <summary>
        /// Maps X linearly from [X0, Xn] onto [Y0, Yn]. With Yn = 0, Xn = ymax, Y0 = 400 and X0 =
        /// ymin, ymax lands at pixel 0 and ymin at 400, so larger values are drawn higher.
        /// </summary>
        private float GetValueY(float Yn, float Xn, float Y0, float X0, float X)
        {
            return ((X-Xn) * (Yn - Y0)) / (Xn-X0) + Yn;
        }
    }
}
