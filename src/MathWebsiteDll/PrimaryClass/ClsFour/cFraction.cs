/*
 * Parses a short fraction expression such as 1/4+2/4 or 2/3,3/5 and writes a worked solution as
 * markup. The solution either adds or subtracts the fractions or picks the largest. Solver runs
 * the steps in order: Tokenize fills the fractions list, LikeOrUnlikeFraction checks for a common
 * denominator and precomputes like-fraction results into fields, GenerateQuestion renders the
 * input, and one solve method renders the answer. Like fractions are handled for any count; unlike
 * ones are handled only when there are exactly two, by cross multiplication; any other input gets
 * an error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;

namespace MathWebsiteDll.PrimaryClass.ClsFour
{
    public class cFraction
    {
        /// <summary>
        /// Filled by Tokenize and never cleared, so an instance serves a single Solver call.
        /// </summary>
        List<cFractionNum> fractions = new List<cFractionNum>();

        /// <summary>
        /// Results of LikeOrUnlikeFraction: LikeFraction stays true unless a denominator differs.
        /// iNum is the signed sum of numerators, DenoFraction the first denominator, MaxNumerator
        /// the largest numerator seen, LikeFractionDeno the last denominator read, and sNumerator
        /// the numerators joined with their signs.
        /// </summary>
        bool LikeFraction = true;
        int iNum;
        int DenoFraction;
        int MaxNumerator;
        int LikeFractionDeno;
        string sNumerator = "";

        public cFraction()
        {

        }

        /// <summary>
        /// These three characters end a fraction; ',' lists fractions without an arithmetic sign
        /// between them.
        /// </summary>
        public bool signFound(char ch)
        {
            switch (ch)
            {
                case '+':
                    return true;
                case '-':
                    return true;
                case ',':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Text before '/' becomes one number and text before a sign the other, so each fraction is
        /// stored with the sign that follows it and the last one gets ' '. For "1/4+2/4" this adds
        /// (1, 4, '+') and then (2, 4, ' ').
        /// </summary>
        void Tokenize(string sFraction)
        {
            int iNum1 = 0;
            int iNum2;
            string s = "";

            for (int i = 0; i < sFraction.Length; i++)
            {
                if (signFound(sFraction[i]))
                {
                    // int.Parse allows surrounding spaces, so "1/4 + 2/4" parses, but an empty or
                    // non-numeric piece throws FormatException.
                    iNum2 = int.Parse(s);
                    s = "";

                    fractions.Add(new cFractionNum(iNum1, iNum2, sFraction[i]));
                }
                else if (sFraction[i] == '/')
                {
                    iNum1 = int.Parse(s);
                    s = "";
                }
                else
                {
                    s += sFraction[i].ToString();
                }
            }

            // When the text ends with a sign, s is empty here and no extra fraction is added.
            if (s != "")
            {
                iNum2 = int.Parse(s);
                fractions.Add(new cFractionNum(iNum1, iNum2, ' '));
            }
        }

        /// <summary>
        /// ioption 2 selects add/subtract; any other value selects finding the larger fraction.
        /// </summary>
        public string Solver(string Fraction, int ioption)
        {
            Tokenize(Fraction);

            LikeOrUnlikeFraction();

            string Solution = GenerateQuestion();

            if (ioption == 2)
            {
                return Solution + SolveAddSubtract();
            }
            else
            {
                return Solution + SolveLargerFraction();
            }
        }

        string GenerateQuestion()
        {
            List<cMatrix.cDivisionRow> _Divisionrow = new List<cMatrix.cDivisionRow>();

            foreach (cFractionNum f in fractions)
            {
                // Each fraction becomes a numerator-over-denominator cell, followed by a cell
                // holding its sign with an empty denominator.
                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(f.Numerator.ToString(),
                    EColorName.EWhite_, f.Denominator.ToString(), cMatrix.BracketType_.eNone_), 1.0f));

                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(f.Sign.ToString(),
                    EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1.0f));
            }


            return cMatrix.GenerateDivisionRow2(_Divisionrow, "DivisionDTD", true, true);
        }

        /// <summary>
        /// fractions[0] must exist, so empty input throws here. The loop returns at the first
        /// differing denominator and leaves iNum and sNumerator partly built; only the unlike paths
        /// run after that, and they read the fractions list instead.
        /// </summary>
        void LikeOrUnlikeFraction()
        {
            DenoFraction = fractions[0].Denominator;
            char iOperator = '\0';
            bool Flag = true;

            foreach (var f in fractions)
            {
                // MaxNumerator starts at 0 and is updated before the denominator check; only the
                // like path reads it.
                MaxNumerator = Math.Max(MaxNumerator, f.Numerator);
                LikeFractionDeno = f.Denominator;

                if (DenoFraction != f.Denominator)
                {
                    LikeFraction = false;
                    return;
                }

                // sNumerator ends with the last fraction's ' ' sign, e.g. "5-2+1 " for
                // 5/9-2/9+1/9.
                sNumerator += (f.Numerator.ToString() + f.Sign.ToString());

                // Each sign belongs to the fraction before it, so the previous sign decides the
                // step: 5/9-2/9+1/9 gives 5, then 5-2 = 3, then 3+1 = 4. Signs other than '-',
                // including ',', add.
                if (Flag)
                {
                    iNum = f.Numerator;
                }
                else if (iOperator == '-')
                {
                    iNum -= f.Numerator;
                }
                else
                {
                    iNum += f.Numerator;
                }

                iOperator = f.Sign;
                Flag = false;
            }
        }

        string SolveAddSubtract()
        {
            string Solution = cAddString.AddStartingTable("SolutionTable");
            List<cMatrix.cDivisionRow> _Divisionrow = new List<cMatrix.cDivisionRow>();

            // Like fractions: the numerators with their signs are shown over the common
            // denominator, then iNum over it; the result is not reduced.
            if (LikeFraction)
            {
                cAddString.AddString("Since all denominators are same so given expression in like Fraction", EColorName.EAqua_);

                cAddString.AddString("Add/subtract All numerators ", EColorName.EAqua_);

                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                // For input such as 1/7,3/7 with ioption 2, sNumerator shows the commas while iNum
                // has added the numerators.
                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sNumerator,
                       EColorName.EOrange_, DenoFraction.ToString(), cMatrix.BracketType_.eNone_), 1.0f));

                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=",
                    EColorName.EYellow_, "", cMatrix.BracketType_.eNone_), 1.0f));

                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(iNum.ToString(),
                    EColorName.EOrange_, DenoFraction.ToString(), cMatrix.BracketType_.eNone_), 1.0f));

                Solution += cMatrix.GenerateDivisionRow2(_Divisionrow, "DivisionDTD", true, true);
            }
            else if (!LikeFraction && fractions.Count == 2)
            {
                cAddString.AddString("Since all Denominator are not same so given expression in like unlike Fraction so"
                   + " will apply Butterfly Method"
                    , EColorName.EAqua_);

                cAddString.AddString("Multiply First Numerator with Second Denominator", EColorName.EOrange_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                // Cross multiplication: a/b ± c/d = (a·d ± c·b)/(b·d). For 1/2+1/3 this shows 3,
                // 2, 3+2 = 5 and 2·3 = 6, giving 5/6, again not reduced.
                int _firstMultiply = fractions[0].Numerator * fractions[1].Denominator;
                cAddString.AddString(fractions[0].Numerator.ToString() + "*" + fractions[1].Denominator.ToString(),
                    EColorName.ECornflowerblue);
                cAddString.AddString("=", EColorName.EYellow_);
                cAddString.AddString(_firstMultiply.ToString(), EColorName.Eindianred_);

                Solution += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                Solution += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Multiply Second Numerator with First Denominator", EColorName.EOrange_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                int _secondMultiply = fractions[1].Numerator * fractions[0].Denominator;
                cAddString.AddString(fractions[1].Numerator.ToString() + "*" + fractions[0].Denominator.ToString(),
                    EColorName.ECornflowerblue);
                cAddString.AddString("=", EColorName.EYellow_);
                cAddString.AddString(_secondMultiply.ToString(), EColorName.Eindianred_);

                Solution += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                Solution += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString((fractions[0].Sign == '+') ? "add above two number" : "subtract both number", EColorName.EAqua_);

                // Any first sign other than '+', including ',', subtracts.
                int _result = (fractions[0].Sign == '+') ? _firstMultiply + _secondMultiply : _firstMultiply - _secondMultiply;

                cAddString.AddString(_firstMultiply.ToString() + fractions[0].Sign.ToString() + _secondMultiply.ToString() + 
                    "=" +_result.ToString(), 
                    EColorName.EOrange_);

                cAddString.AddString("Now Multiply Both Denominator", EColorName.EAqua_);
                Solution += cAddString.AddStringToFinal("AnswerTable");

                // The denominator is the plain product, not the least common multiple; quarters
                // and sixths give 4·6 = 24.
                int DemoAdd = fractions[0].Denominator* fractions[1].Denominator;
                cAddString.AddString(fractions[0].Denominator.ToString() + "*" + fractions[1].Denominator.ToString(),
                   EColorName.ECornflowerblue);
                cAddString.AddString("=", EColorName.EYellow_);
                cAddString.AddString(DemoAdd.ToString(), EColorName.Eindianred_);


                Solution += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");

                cAddString.AddString("Final Answer is", EColorName.EAqua_);

                Solution += cAddString.AddStringToFinalString(1, "OneLiner");
                Solution += cAddString.AddEndingTable();

                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(_result.ToString(), EColorName.EOrange_, 
                    DemoAdd.ToString(), cMatrix.BracketType_.eNone_), 1.0f));

                Solution += cMatrix.GenerateDivisionRow2(_Divisionrow,
                    "DivisionDTD", true, true);
            }
            else
            {
                // Reached for three or more fractions whose denominators are not all the same.
                cAddString.AddString("Given Expression is not Correct", EColorName.ERed_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();
            }

            return Solution;
        }

        /// <summary>
        /// With like fractions, the largest numerator over the shared denominator wins; with two
        /// unlike ones, the cross products decide.
        /// </summary>
        string SolveLargerFraction()
        {
            string Solution = cAddString.AddStartingTable("SolutionTable");
            List<cMatrix.cDivisionRow> _Divisionrow = new List<cMatrix.cDivisionRow>();

            if (LikeFraction)
            {
                cAddString.AddString("Since all denominators are same so given expression in like Fraction",
                    EColorName.EAqua_);

                cAddString.AddString("Fraction with the Maximum Numerator Value is largest.", EColorName.EAqua_);

                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("Answer is  :",
                       EColorName.EWhite_, "", cMatrix.BracketType_.eNone_), 1.0f));

                // LikeFractionDeno holds the last denominator read, which on this path equals
                // every other one.
                _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(MaxNumerator.ToString(),
                    EColorName.EOrange_, LikeFractionDeno.ToString(), cMatrix.BracketType_.eNone_), 1.0f));

                Solution += cMatrix.GenerateDivisionRow2(_Divisionrow, "DivisionDTD", true, true);
            }
            else if(!LikeFraction && fractions.Count == 2)
            {
                cAddString.AddString("Since all Denominator are not same so given expression in like unlike Fraction so"
                    +" will apply Butterfly Method"
                    , EColorName.EAqua_);

                cAddString.AddString("Multiply First Numerator with Second Denominator", EColorName.EOrange_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                // a·d and c·b are both scaled by b·d, so the larger product marks the larger
                // fraction; denominators cannot carry a minus sign because '-' splits the text.
                int _firstMultiply = fractions[0].Numerator * fractions[1].Denominator;
                cAddString.AddString(fractions[0].Numerator.ToString() + "*" + fractions[1].Denominator.ToString(),
                    EColorName.ECornflowerblue);
                cAddString.AddString("=", EColorName.EYellow_);
                cAddString.AddString(_firstMultiply.ToString(), EColorName.Eindianred_);

                Solution += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                Solution += cAddString.AddStartingTable("SolutionTable");
                cAddString.AddString("Multiply Second Numerator with First Denominator", EColorName.EOrange_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                int _secondMultiply = fractions[1].Numerator * fractions[0].Denominator;
                cAddString.AddString(fractions[1].Numerator.ToString() + "*" + fractions[0].Denominator.ToString(),
                    EColorName.ECornflowerblue);
                cAddString.AddString("=", EColorName.EYellow_);
                cAddString.AddString(_secondMultiply.ToString(), EColorName.Eindianred_);

                Solution += cAddString.AddStringToFinalStringOneLine(1, "OneLiner");
                Solution += cAddString.AddStartingTable("SolutionTable");

                cAddString.AddString("Number with Greater Value is Large", EColorName.EAqua_);

                // For 2/3,3/5 the products are 10 and 9, so 2/3 is shown; a tie goes to the second
                // fraction.
                if (_firstMultiply > _secondMultiply)
                {
                    cAddString.AddString("First Number with value :" + _firstMultiply.ToString() + " is bigger", 
                        EColorName.EOrange_);
                    _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(fractions[0].Numerator.ToString(),
                    EColorName.EOrange_, fractions[0].Denominator.ToString(), cMatrix.BracketType_.eNone_), 1.0f));
                }
                else
                {
                    cAddString.AddString("Second Number with value :" + _secondMultiply.ToString() + " is bigger",
                        EColorName.EOrange_);
                    _Divisionrow.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(fractions[1].Numerator.ToString(),
                    EColorName.EOrange_, fractions[1].Denominator.ToString(), cMatrix.BracketType_.eNone_), 1.0f));
                }

                cAddString.AddString("Answer is:", EColorName.ECornflowerblue);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();

                Solution += cMatrix.GenerateDivisionRow2(_Divisionrow, "DivisionDTD", true, true);

            }
            else
            {
                cAddString.AddString("Given Expression is not Correct", EColorName.ERed_);
                Solution += cAddString.AddStringToFinal("AnswerTable");
                Solution += cAddString.AddEndingTable();
            }

            return Solution;
        }
    }
}
