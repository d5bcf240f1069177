/*
 * Estimates the real roots of a polynomial with Graeffe's root-squaring, refines each estimate
 * with Newton–Raphson, and returns the working and the answer as HTML tables built through
 * cAddString. Solver(string) tokenizes equation text. SolveForEigenRoot instead supplies ready
 * terms and a degree and turns tokenizing off. Both paths run the private Solver(), which squares
 * the roots four times, reads magnitudes from coefficient ratios and picks signs; FindDerivative
 * and NewtonRaphsonMethod then refine EqnRoots in place. Each squaring overwrites MYexpression, so
 * OriginalExpression keeps a deep copy of the untouched polynomial for evaluation, sign choice and
 * the derivative.
 */
using MathAlgoLibrary;
using System;

using System.Collections.Generic;
using System.Linq;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.Common;

namespace NumericalAnalysis.RootOfEquation
{

    public class cGraeffeMethod
    {
        string[] functionName = { "f", "φ", "β", "α", "Θ" };
        /// <summary>
        /// Indexed by the squaring counter, and the private Solver reads variable[Counter + 1] when
        /// Counter is 3, so this array needs at least five entries.
        /// </summary>
        string[] variable = { "x", "z", "u", "v", "w" };
        string VariableName = "";
        string MyString = "";
        /// <summary>
        /// Divisor of the root exponent in GenerateRoots: after k squarings the coefficients
        /// describe the roots raised to 2^k, so this runs 2, 4, 8, 16 over the four passes.
        /// </summary>
        double Roots = 2;
        bool IsFullSolution = true;
        /// <summary>
        /// SolveForEigenRoot clears this and nothing sets it back, so every later Solver call on
        /// the same instance keeps the stored terms and degree instead of parsing its text.
        /// </summary>
        bool bTokenize = true;
        List<cCommonMaths.cExpression_> MYexpression;
        List<cCommonMaths.cExpression_> OriginalExpression;
        List<cCommonMaths.cExpression_> MYDerivative;
        double[] EqnRoots;
        int iMaxPowwr;
        public double[] GetRootOfEquation()
        {
            return EqnRoots;
        }
        public string SolveForEigenRoot(List<cCommonMaths.cExpression_> OriginalExpress_,int equation, bool FullSolution = true)
        {
            MYexpression = OriginalExpress_;
            // A deep copy is needed because MultiplyBothFunction and ReducePower replace
            // MYexpression on every pass, while the sign test and Newton steps still need the
            // original polynomial.
            OriginalExpression = MathWebsiteDll.Common.DeepCopy_.DeepClone(MYexpression);
            iMaxPowwr = equation;
            IsFullSolution = FullSolution;
            bTokenize = false;
            return Solver("", IsFullSolution);
        }
        public string Solver(string PolynomialEqn, bool FullSolution = true)
        {
            IsFullSolution = FullSolution;
            if (bTokenize)
            {
                MYexpression = cCommonMaths.Tokenize(PolynomialEqn, out iMaxPowwr, out VariableName);
                OriginalExpression = MathWebsiteDll.Common.DeepCopy_.DeepClone(MYexpression);
            }
            // One slot per degree. GenerateRoots fills one slot per adjacent pair of stored terms,
            // so fewer stored terms than degree + 1 leave trailing slots at 0.
            EqnRoots = new double[iMaxPowwr];
            if (IsFullSolution)
            {
                MyString = "<table class=\"SolutionTable\">";
            }
            Solver();



            FindDerivative();

            if(IsFullSolution)
                MyString += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");

            // In short mode MyString is emptied here, so the result starts with a bare closing tag
            // followed by the answer table.
            if(!IsFullSolution)
            {
                MyString = "";
            }

            MyString += "</table>";

            MyString += "<table class=\"SolutionTable\">";

            cAddString.AddString("∴ root of equations are:", EColorName.ECornflowerblue);

            string Answer = "";
            for( int i = 0; i < EqnRoots.Length; i++)
            {
                // Each refined root is rounded to 4 decimals and followed by a comma; the last
                // comma is removed below.
                Answer = Answer + (Math.Round(EqnRoots[i], 4)).ToString() + ",";
            }
            Answer = Answer.Remove(Answer.Length - 1, 1);
            cAddString.AddString(Answer, EColorName.EYellow_);


            MyString += cAddString.AddStringToFinalString(1, "AnswerTable");

            MyString += "</table>";

            return MyString;

        }
        void FindDerivative()
        {
            VariableName = "x";
            if (IsFullSolution)
            {
                cAddString.AddString("For better approximation we can apply Newton Raphson Method", EColorName.EYellow_);

                cAddString.AddString("For that first we need to find the derivative of f(x)=0 which is",
                    EColorName.EYellow_);
            }


            MYDerivative = new List<cCommonMaths.cExpression_>();
            // Each term c·x^n becomes n·c·x^(n−1), and the constant term is dropped because its
            // power would become −1. For example, x² − 3x + 2 gives 2x − 3.
            foreach (cCommonMaths.cExpression_ Current in OriginalExpression)
            {
                double coff = Current.Coefficient * Current.Power;
                int power = Current.Power - 1;
                if (power >= 0)
                {
                    MYDerivative.Add(AddExpression(power, coff));
                }



            }

            string strdifff = functionName[0] + "<sup>'</sup>(" + variable[0] + ")";
            if(IsFullSolution)
            {
                cAddString.AddString(
                cCommonMaths.GenerateFunction(MYDerivative, strdifff + "=", VariableName, false, false), EColorName.ECornflowerblue);
            }
            


            // Newton–Raphson must run after MYDerivative is built because it evaluates that list.
            NewtonRaphsonMethod();

        }
        /// <summary>
        /// Sums coefficient·x^power over the terms, so an empty list evaluates to 0.
        /// </summary>
        double GetFunctionValue(List<cCommonMaths.cExpression_> expression, double Xvalue)
        {
            double EquationValue = 0;
            foreach (cCommonMaths.cExpression_ Current in expression)
            {
                EquationValue = EquationValue +
                    (Current.Coefficient * Math.Pow(Xvalue, Current.Power));
            }
            return EquationValue;
        }
        void NewtonRaphsonMethod()
        {
            if (IsFullSolution)
            {
                cAddString.AddString("Formula for calculating is :",
    EColorName.EWhite_);
                cAddString.AddString("X<sub>n+1</sub>=X<sub>n</sub>-f(x)/f<sup>'</sup>(x)",
                    EColorName.EWhite_);
            }
            



            for (int i = 0; i < EqnRoots.Length; i++)
            {
                int j = 0;

                // Each root gets at most four Newton steps. Both operands of & are plain bools, so
                // evaluating both has no side effect.
                for (bool bRepeat = true; (j < 4 & bRepeat); j++)
                {
                    bRepeat = false;


                    if (IsFullSolution)
                    {
                        cAddString.AddString("Initial value of " + cCommonMaths.columnName(i) + " root is =" + EqnRoots[i].ToString(),
               EColorName.EYellow_);
                    }
                    
                    double fx = GetFunctionValue(OriginalExpression, EqnRoots[i]);
                    double df = GetFunctionValue(MYDerivative, EqnRoots[i]);

                    double NewRoot = EqnRoots[i] - fx / df;
                    if (IsFullSolution)
                    {
                        cAddString.AddString("X<sub>n+1</sub>=" + Math.Round(EqnRoots[i], 4).ToString() +
                   "-(" + Math.Round(fx, 4).ToString() + "/" + Math.Round(df, 4).ToString() + ")=" +
                   Math.Round(NewRoot, 4).ToString(), EColorName.EWhite_);
                    }

                    // Another step runs only while the relative change exceeds 10%. For x² − 3x +
                    // 2 starting at 0.8944: f = 0.1168 and f' = −1.2112, giving 0.9908, a change
                    // of about 10.8%, so it repeats. The next step gives 0.9999, a change under
                    // 1%, so it stops.
                    if (Math.Abs((EqnRoots[i] - NewRoot) / EqnRoots[i]) > 0.1)
                    {
                        bRepeat = true;
                    }

                    EqnRoots[i] = NewRoot;
                }

            }


        }

        /// <summary>
        /// Turns f(x) into f(−x) in place by multiplying each coefficient by (−1)^power, so −3x
        /// becomes 3x while x² and 2 stay as they are.
        /// </summary>
        void GetNegativeValue(ref List<cCommonMaths.cExpression_> MyPositiveExpress)
        {
            for (int i = 0; i < MyPositiveExpress.Count; i++)
            {
                MyPositiveExpress[i] = AddExpression(MyPositiveExpress[i].Power,
                    MyPositiveExpress[i].Coefficient * Math.Pow(-1, MyPositiveExpress[i].Power));
            }
        }
        /// <summary>
        /// Forms −f(x)·f(−x) by multiplying every pair of terms. Odd-power products are skipped
        /// because that product is an even function, so they cancel. Each kept product is negated,
        /// products are summed per power, and zero sums are dropped. For x² − 3x + 2 against x² +
        /// 3x + 2, powers appear in the order 4, 2, 0, giving −x⁴ + 5x² − 4.
        /// </summary>
        void MultiplyBothFunction(ref List<cCommonMaths.cExpression_> PositiveExpress, List<cCommonMaths.cExpression_> NegativeExpress)
        {
            Dictionary<int, double> dict = new Dictionary<int, double>();


            // MainList holds the terms being multiplied while PositiveExpress is rebuilt.
            List<cCommonMaths.cExpression_> MainList = DeepCopy_.DeepClone(PositiveExpress);

            PositiveExpress = new List<cCommonMaths.cExpression_>();

            foreach (cCommonMaths.cExpression_ Current in MainList)
            {
                foreach (cCommonMaths.cExpression_ Current1 in NegativeExpress)
                {
                    int NewPower = Current.Power + Current1.Power;
                    if (NewPower % 2 == 0)
                    {
                        double NewValue = Current.Coefficient * Current1.Coefficient * (-1);
                        if (dict.Count > 0)
                        {
                            if (dict.ContainsKey(NewPower))
                            {
                                dict[NewPower] = dict[NewPower] + NewValue;
                            }
                            else
                            {
                                dict.Add(NewPower, NewValue);
                            }
                        }
                        else
                        {
                            dict.Add(NewPower, NewValue);
                        }
                    }
                }

            }
            int[] keys = dict.Keys.ToArray();
            for (int i = 0; i < dict.Count; i++)
            {

                // Dropping zero sums means GenerateRoots may see fewer terms than degree + 1.
                if (dict[keys[i]] != 0)
                    PositiveExpress.Add(AddExpression(keys[i], dict[keys[i]]));

            }

        }
        cCommonMaths.cExpression_ AddExpression(int key, double cofficient)
        {
            cCommonMaths.cExpression_ negativeExpression;
            negativeExpression = new cCommonMaths.cExpression_();
            negativeExpression.AddValue(key, cofficient);
            return negativeExpression;
        }
        /// <summary>
        /// Substitutes z = x² by halving each power. This is exact only because
        /// MultiplyBothFunction left even powers alone, so −x⁴ + 5x² − 4 becomes −z² + 5z − 4.
        /// </summary>
        void ReducePower(ref List<cCommonMaths.cExpression_> PositiveExpress)
        {

            for (int i = 0; i < PositiveExpress.Count; i++)
            {
                PositiveExpress[i] = AddExpression(PositiveExpress[i].Power / 2,
                    PositiveExpress[i].Coefficient);
            }
        }
        void Solver()
        {

            VariableName = VariableName.ToLower();


            int Counter = 0;
            // Four squaring passes; the counter also selects the function and variable names shown
            // in each step.
            int maxCounter = 4;
            Roots = 2;
            string str;
            while (Counter < maxCounter)
            {
                VariableName = variable[Counter];
                string FunctionName = functionName[Counter] + "(" + variable[Counter] + ")";

                List<cCommonMaths.cExpression_> NegativeExpress = DeepCopy_.DeepClone(MYexpression);

                str = cCommonMaths.GenerateFunction(MYexpression, FunctionName + "=", VariableName, false, false);

                GetNegativeValue(ref NegativeExpress);

                string str1 = "";
                if (IsFullSolution)
                {
                    cAddString.AddString("Let", EColorName.EWhite_);
                    cAddString.AddString(str, EColorName.ECornflowerblue);
                    cAddString.AddString("then", EColorName.EWhite_);

                    str1 = functionName[Counter] + "(-" + variable[Counter] + ")";
                    cAddString.AddString(cCommonMaths.GenerateFunction(NegativeExpress, FunctionName + "=", VariableName, false, false)
                    , EColorName.EYellow_);
                }

                MultiplyBothFunction(ref MYexpression, NegativeExpress);
                if (IsFullSolution)
                {
                    FunctionName = FunctionName + str1 + "=(-1)<sup>3</sup>(";

                    str = cCommonMaths.GenerateFunction(MYexpression, FunctionName, VariableName, true, false);

                    cAddString.AddString(str, EColorName.EYellow_);
                }
                ReducePower(ref MYexpression);


                if (IsFullSolution)
                {
                    cAddString.AddString("let " + variable[Counter + 1] + "=" + variable[Counter] + "<sup>2</sup>",
                    EColorName.EWhite_);

                    str = cCommonMaths.GenerateFunction(MYexpression, FunctionName + "=", VariableName, false, false);
                    cAddString.AddString(str, EColorName.EYellow_);
                }
                
                // Each pass overwrites EqnRoots, so only the fourth pass's estimates, taken with
                // exponent 1/16, survive.
                GenerateRoots(MYexpression);
                Counter++;
                Roots = Roots * 2;
            }
            if (IsFullSolution)
            {
                cAddString.AddString("To determine the sign of root we put above root values in original f(x) if value come near to zero then root are +ive else negative",
                    EColorName.EYellow_);
            }

            cAddString.AddString("Root With sign are", EColorName.EWhite_);
            string Answer = "";
            for(int i = 0; i < EqnRoots.Length; i++)
            {
                // Squaring loses the sign, so each magnitude r is tried as both −r and r in the
                // original polynomial, and the sign with the smaller |f| is kept. For x² − 3x + 2
                // and r near 1, f(−1) = 6 while f(1) = 0, so r stays positive.
                double result1 = Math.Abs(GetFunctionValue(OriginalExpression, -EqnRoots[i]));
                double result2 = Math.Abs(GetFunctionValue(OriginalExpression, EqnRoots[i]));
                if ( result1 < result2)
                {
                    EqnRoots[i] = EqnRoots[i] * (-1);
                }
                Answer = Answer + (EqnRoots[i]).ToString() + ",";
            }

            Answer = Answer.Remove(Answer.Length - 1, 1);
            cAddString.AddString(Answer, EColorName.EPink_);



        }
        /// <summary>
        /// Reads the list by position from its end, taking root k = |c_i / c_(i−1)|^(1/Roots). It
        /// therefore relies on the terms being stored by descending power with none missing. After
        /// the first pass on −z² + 5z − 4 with Roots = 2, it gives |−4/5|^½ = 0.8944 and |5/−1|^½ =
        /// 2.2361.
        /// </summary>
        void GenerateRoots(List<cCommonMaths.cExpression_> PositiveExpress)
        {
            if (IsFullSolution)
            {
                cAddString.AddString("Hence ,root of f(x)=0 are gievn by", EColorName.EPink_);
            }
            

            int k = 0;
            for (
                                                 int i = PositiveExpress.Count - 1; i > 0; i--)
            {
                double pow = (1.0 / Roots);
                var value = Math.Pow(Math.Abs(PositiveExpress[i].Coefficient / PositiveExpress[i - 1].Coefficient), pow);
                // Estimates are rounded to 4 decimals before they are stored and before the Newton
                // steps.
                value = (Math.Round(value, 4));
                EqnRoots[k] = value;
                if (IsFullSolution)
                {
                    cAddString.AddString("=>(" + Math.Round(PositiveExpress[i].Coefficient, 4).ToString() + "/"
                        + Math.Round(PositiveExpress[i - 1].Coefficient, 4).ToString() + ")<sup>1/"
                        + Roots.ToString() + "</sup>=" + value.ToString(), EColorName.ECornflowerblue);
                }
                
                k++;
            }
        }
    }
}
