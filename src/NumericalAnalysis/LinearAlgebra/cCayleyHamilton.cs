/*
 * Computes a requested power of a square matrix with the Cayley–Hamilton theorem and returns the
 * worked solution as HTML. SolveCalyeHamilton first obtains the characteristic equation.
 * FindValueOfMatrix then either uses that equation directly or, through GeneratePower, shifts it
 * by A or A<sup>-1</sup> (ConvertPower) and substitutes earlier expansions
 * (UpdatePrecedenceValueExpress) until the target power is written in other powers.
 * GenerateLeftFunction and GenerateEqun print each step and rewrite each expansion as "power =
 * other terms". The final expansion is evaluated by building each power of A, scaling it and
 * summing the matrices. The steps share state through fields, and apart from MyAllCayleyHamilton
 * and MyCayleyHamilton these fields are not reset at the start of a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathWebsiteDll.MathGLibrary;
using NumericalAnalysis.LinearAlgebra;
using MathWebsiteDll.Common;
using MathWebsiteDll.NewTableMatrix;
using System.Windows.Forms;
using static MathWebsiteDll.MathGLibrary.cCommonMaths;
using System.Xml.XPath;
using MathAlgoLibrary;

namespace NumericalAnalysis.LinearAlgebra
{
    /// <summary>
    /// Solves for one power of a square matrix, keeping all working state in instance fields, so
    /// the steps must run in the order SolveCalyeHamilton calls them.
    /// </summary>
    public class cCayleyHamilton : cEigenValue
    {
        /// <summary>
        /// The current equation, equal to zero, as power/coefficient terms; ConvertPower replaces
        /// it with a shifted copy at each step.
        /// </summary>
        public List<cExpression_> MyCayleyHamilton;
        /// <summary>
        /// One entry per displayed step: the original equation first, then each shifted version,
        /// stored as deep copies so later shifts leave them unchanged. Its count matches
        /// MyCValueExpress, which the display loop relies on.
        /// </summary>
        public List<cAllCayleyHamiltion> MyAllCayleyHamilton;
        /// <summary>
        /// One expansion per power reached, in the order generated; the last one expresses the
        /// target power and is the one evaluated at the end.
        /// </summary>
        private List<cCvalueExpress_> MyCValueExpress = new List<cCvalueExpress_>();
        /// <summary>
        /// Scaled power matrices whose sum is the answer; after summing, the first entry is
        /// overwritten with the total.
        /// </summary>
        private List<cMatrixInfo_> MyMatrixInfo = new List<cMatrixInfo_>();
        /// <summary>
        /// Set by ConvertPower: for each term of the shifted equation, whether its power is the
        /// target (left side) or not.
        /// </summary>
        public eSide_[] eExpression;
        int ValueToFindPower;
        int startCounter;
        int iCurrentPower;
        int iIncrement;
        /// <summary>
        /// Number of shift steps: the distance from the equation's highest power up to the target,
        /// or from its lowest power down to it.
        /// </summary>
        int MaxCounter;
        /// <summary>
        /// Running bounds of the equation's powers, widened by each IsPowerPresent call; starting
        /// at the opposite extremes lets the first term set both.
        /// </summary>
        int MaxPower = int.MinValue;
        int MinPower = int.MaxValue;
        /// <summary>
        /// False until the first step is printed, so only later steps get the "Multiply above
        /// equation" line.
        /// </summary>
        bool MultiplyBothSide;
        /// <summary>
        /// The order matters: the characteristic equation must exist before FindValueOfMatrix
        /// expands it, and each step's GenerateEqun rewrites its expansion into right-hand
        /// multipliers before the evaluation loop reads the last expansion's coefficients.
        /// </summary>
        public string SolveCalyeHamilton<T>(T[,] Matrix, int Length, int Valueofind)
        {
            MyAllCayleyHamilton = new List<cAllCayleyHamiltion>();
            ValueToFindPower = Valueofind;
            string Drawtable;
            Drawtable = "<table class=" + '"' + "SolutionTable" + '"' + ">";
            cAddString.AddString("The characteristic equation of the matrix A can be written as |A- λI|=0", EColorName.EWhite_);
            cAddString.AddString("∴ The characteristic polynomial equation of the matrix A is:-", EColorName.EYellow_);
            FindEigenValues2<T>(Matrix, Length);
            MyCayleyHamilton = GetCalyeHamiltonianEquation();
            MyAllCayleyHamilton.Add(new cAllCayleyHamiltion(MyCayleyHamilton));
            // If the equation is A² − 5A + 6I = 0 and Valueofind is 3, this leaves expansions for
            // powers 2 and 3, the latter A³ − 19A + 30I = 0.
            FindValueOfMatrix();
            Int32 Index = 0;
            string Equaltion = "";
            // Step k pairs the k-th displayed equation with the k-th expansion; iCurrentPower
            // tells GenerateLeftFunction which term stays on the left. Only the last step's text
            // is kept in Equaltion.
            foreach (var H in MyAllCayleyHamilton)
            {
                iCurrentPower = MyCValueExpress[Index].Power;
                GenerateLeftFunction(H.MyCayleyHamilton, "", "A", Index + 1, false, true);
                Equaltion = GenerateEqun(Index, "A");
                Index++;
            }
            CMatrixNewDesign.InitalizeZeroClass(Length, Length);
            var Final = MyCValueExpress[MyCValueExpress.Count - 1];

            CMatrixNewDesign.eMatrixtype = CMatrixNewDesign.eMatrixType.eNone_;
            cAddString.AddString("To find the value A<sup>" + Final.Power + "</sup> we need following thing:-:", EColorName.EYellow_);
            Drawtable += cAddString.AddStringToFinalStringNoheading(1, "AnswerTable");
            Drawtable += "</table>";

            for (int i = 0; i < Final.MyPowerEpress.Count; i++)
            {
                // The target term itself is skipped; an expansion with a single term is evaluated
                // as that term.
                if (Final.MyPowerEpress[i].Power != Final.Power || Final.MyPowerEpress.Count == 1)
                {
                    List<cMatrixInfo_> NewMyMatrixInfo = new List<cMatrixInfo_>();
                    var Value = (double)Final.MyPowerEpress[i].Coefficient;
                    // Power 0 is the identity, generated already scaled by the multiplier.
                    if (Final.MyPowerEpress[i].Power == 0)
                    {
                        double[,] RetuenI = GenerateIdentityMatrix(Length, Value);
                        MyMatrixInfo.Add(new cMatrixInfo_(RetuenI));
                        NewMyMatrixInfo.Add(new cMatrixInfo_(RetuenI));
                        Drawtable += CMatrixNewDesign.GenerateMatrix<double>(RetuenI, Length, Length, -1, Math.Round(Value, 4) + "I=",2);

                    }
                    else
                    {
                        int j = 0;
                        // The dynamic casts let the generic T[,] input be passed where double[,]
                        // is expected, with the conversion resolved at run time.
                        double[,] DistanceOfIdentity = DeepCopy_.DeepClone((dynamic)Matrix);

                        // For a positive power p the copy of A is multiplied by A p − 1 times,
                        // e.g. twice for A³.
                        for (; j < (Final.MyPowerEpress[i].Power - 1); j++)
                        {
                            DistanceOfIdentity = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrix(Length, Length, Length, Length, DistanceOfIdentity, (dynamic)Matrix);
                        }
                        NewMyMatrixInfo.Add(new cMatrixInfo_(DistanceOfIdentity));
                        // The unscaled power is shown first, then scaled by the multiplier and
                        // shown again.
                        Drawtable += CMatrixNewDesign.GenerateMatrix<double>(DistanceOfIdentity, Length, Length, -1, "A<sup>" + Final.MyPowerEpress[i].Power + "</sup>=",2);
                        DistanceOfIdentity = MathWebsiteDll.MathGLibrary.cCommonMaths.MultiplyMatrixScaler<double>(DistanceOfIdentity, Value, Length, Length);

                        NewMyMatrixInfo = new List<cMatrixInfo_>();
                        NewMyMatrixInfo.Add(new cMatrixInfo_(DistanceOfIdentity));
                        Drawtable += CMatrixNewDesign.GenerateMatrix<double>(DistanceOfIdentity, Length, Length, -1, Math.Round(Value, 4).ToString() + "A<sup>" + Final.MyPowerEpress[i].Power + "</sup>=",2);

                        // Only the scaled matrices go into MyMatrixInfo, so their plain sum is the
                        // requested power.
                        MyMatrixInfo.Add(new cMatrixInfo_(DistanceOfIdentity));

                    }
                }
            }
            Drawtable += "<table class=" + '"' + "SolutionTable" + '"' + ">";
            cAddString.AddString("Substitute these value in the eqation :", EColorName.EOrange_);
            cAddString.AddString(Equaltion, EColorName.ECornflowerblue);
            Drawtable += cAddString.AddStringToFinalStringOneLine(1, "AnswerTable");
            Drawtable += "</table>";

            // The first matrix gets no sign and the rest "+", because negative multipliers already
            // sit inside the matrix entries.
            List<CombineMatrix> Final1 = new List<CombineMatrix>();
            for (int i = 0; i < MyMatrixInfo.Count; i++)
            {
                if (i == 0)
                {

                    Final1.Add(new CombineMatrix(MyMatrixInfo[i].MatrixValue, Length, Length, "", false, "", false));

                }
                else
                {
                    Final1.Add(new CombineMatrix(MyMatrixInfo[i].MatrixValue, Length, Length, "+", false, "", false));

                }
            }
            Drawtable += CMatrixNewDesign.GenerateMatrixList(Final1, ("A<sup>" + Final.Power + "</sup>="), "MatrixNameQR",2);
            // The sum starts from a copy of the first matrix, so that entry's own array is not
            // altered until the total replaces it.
            double[,] DistanceOfIdentity1 = DeepCopy_.DeepClone((dynamic)MyMatrixInfo[0].MatrixValue);
            for (int i = 1; i < MyMatrixInfo.Count; i++)
            {
                DistanceOfIdentity1 = AddSubtractMatrix(DistanceOfIdentity1, MyMatrixInfo[i].MatrixValue, Length, Length, eAddSubtractMatrix.eAdd);
            }
            MyMatrixInfo[0].MatrixValue = DistanceOfIdentity1;
            Drawtable += CMatrixNewDesign.GenerateMatrix<double>(DistanceOfIdentity1, Length, Length, -1, ("A<sup>" + Final.Power + "</sup>="),2);
            return Drawtable;
        }
        /// <summary>
        /// One term matrix of the final sum; the constructor stores the array reference it is
        /// given, and Coefficient keeps its default.
        /// </summary>
        public class cMatrixInfo_
        {
            public double[,] MatrixValue;
            public double Coefficient;
            public cMatrixInfo_(double[,] Matrix)
            {
                MatrixValue = Matrix;
            }
        }

        /// <summary>
        /// Rewrites expansion Index from "terms = 0" into "power = other terms" and returns it as
        /// text. Each other coefficient c becomes −c / k, where k is the target term's coefficient,
        /// e.g. A³ − 19A + 30I = 0 becomes A³ = 19A − 30I. The result is stored back into
        /// MyCValueExpress, which the final evaluation reads, so each entry must be rewritten
        /// exactly once.
        /// </summary>
        private string GenerateEqun(int Index, string Variable)
        {
            // −1 only when the entry's Coefficient field is negative; otherwise 1.
            int PRefixSign = MyCValueExpress[Index].Coefficient < 0 ? -1 : 1;
            string RetunVal = "";

            double Coaddrficent = 0;
            for (int i = 0; i < MyCValueExpress[Index].MyPowerEpress.Count; i++)
            {
                // The target term is printed with coefficient 1 on the left; its real coefficient
                // is kept only as the divisor.
                if (MyCValueExpress[Index].Power == MyCValueExpress[Index].MyPowerEpress[i].Power)
                {
                    Coaddrficent = MyCValueExpress[Index].MyPowerEpress[i].Coefficient * PRefixSign;
                    RetunVal = Generatesingle(1, MyCValueExpress[Index].MyPowerEpress[i].Power, Variable, true, true) + "=";
                    break;
                }
            }
            // True only for the first right-hand term passed to Generatesingle.
            bool set = true;
            for (int i = 0; i < MyCValueExpress[Index].MyPowerEpress.Count; i++)
            {
                if (MyCValueExpress[Index].Power != MyCValueExpress[Index].MyPowerEpress[i].Power)
                {
                    var Value = MyCValueExpress[Index].MyPowerEpress[i].Coefficient * (-1) / Coaddrficent;
                    cExpression_ A1 = AddExpression(MyCValueExpress[Index].MyPowerEpress[i].Power, Value);
                    MyCValueExpress[Index].MyPowerEpress[i] = A1;

                    RetunVal += Generatesingle(MyCValueExpress[Index].MyPowerEpress[i].Coefficient, MyCValueExpress[Index].MyPowerEpress[i].Power, Variable, set, true);
                    set = false;
                }
            }
            cAddString.AddString(RetunVal, EColorName.ECornflowerblue);

            return RetunVal;
        }

        /// <summary>
        /// Marks whether a term belongs on the left (the target power) or the right when a step is
        /// written out.
        /// </summary>
        public enum eSide_
        {
            ELeftSide_,
            ERighSide_,
        }
        /// <summary>
        /// Multiplies the current equation by A (iPowerID 1) or A⁻¹ (−1) by adding iPowerID to
        /// every power and keeping the coefficients; e.g. {2:1, 1:−5, 0:6} shifted by 1 becomes
        /// {3:1, 2:−5, 1:6}. The old list is copied first because MyCayleyHamilton is replaced, and
        /// the stored step is cloned again so later shifts cannot change it.
        /// </summary>
        private void ConvertPower(int iPowerID)
        {
            eExpression = new eSide_[MyCayleyHamilton.Count];
            List<cExpression_> DummyCayleyHamilton = MyCayleyHamilton.DeepClone<List<cExpression_>>();
            MyCayleyHamilton = new List<cExpression_>();
            for (int i = 0; i < DummyCayleyHamilton.Count; i++)
            {

                int Power = DummyCayleyHamilton[i].Power + iPowerID;
                if (Power == ValueToFindPower)
                {
                    eExpression[i] = eSide_.ELeftSide_;
                    MyCayleyHamilton.Add(AddExpression(Power, DummyCayleyHamilton[i].Coefficient));
                }
                else
                {
                    eExpression[i] = eSide_.ERighSide_;
                    MyCayleyHamilton.Add(AddExpression(Power, DummyCayleyHamilton[i].Coefficient));
                }

            }
            MyAllCayleyHamilton.Add(new cAllCayleyHamiltion(MyCayleyHamilton.DeepClone<List<cExpression_>>()));
        }

        /// <summary>
        /// Right side printed for each power already solved, keyed by power; power 0 is never
        /// stored.
        /// </summary>
        Dictionary<int, string> sEquations = new Dictionary<int, string>();
        /// <summary>
        /// Prints one step: the term at iCurrentPower stays on the left and every other term moves
        /// right with its sign flipped, so with iCurrentPower 3, {3:1, 2:−5, 1:6} prints A³ = 5A² −
        /// 6A. When a right-hand power was solved in an earlier step, a second line shows it
        /// substituted. The step's own right side is then saved for later steps, so steps must be
        /// printed in the order they were generated.
        /// </summary>
        private void GenerateLeftFunction(List<cExpression_> Expression, string StartingEquation, string VariableName, int Id, bool CloseBracket = false, bool AddIdentity = false)
        {
            int Indx = 0;
            string First = "=>";
            string Second = "";
            string SecondHalf = "";

            bool b = true;
            bool HasReplace = false;

            string EquationToreplace = "";
            double First_ = 1;
            foreach (var T in Expression)
            {

                string Final = "";
                if (T.Power < 0)
                {
                    Final = VariableName + "<sup>" + T.Power + "</sup>";
                }
                else if (T.Power == 1)
                {
                    Final = VariableName;
                }
                else if (T.Power > 1)

                {
                    Final = VariableName + "<sup>" + T.Power + "</sup>";
                }
                else if (AddIdentity)
                {
                    Final = "I";
                }
                // First_ holds the left coefficient; right-hand terms listed before the left term
                // still see 1.
                if (iCurrentPower == T.Power)
                {
                    First_ = T.Coefficient;
                    First += Generatesingle(T.Coefficient, T.Power, Final, true);
                }
                else
                {

                    string val = Generatesingle(T.Coefficient * -1, T.Power, Final, b);

                    Second += val;
                    // sEquations keeps the right side already derived for each earlier power, so a
                    // power solved in an earlier step is shown replaced by its bracketed expansion
                    // instead of the bare power. That right side equals the power times its own
                    // coefficient in that equation, so the coefficient is divided by it.
                    if (sEquations.ContainsKey(T.Power))
                    {
                        EquationToreplace += VariableName + "<sup>" + T.Power + "</sup>,";
                        Final = "(" + sEquations[T.Power] + ")";
                        var Coef = T.Coefficient * (-1) / First_ / MyCValueExpress.Find(m => m.Power == T.Power).MyPowerEpress.Find(m => m.Power == T.Power).Coefficient;
                        SecondHalf += Generatesingle(Coef, T.Power, Final, b);
                        HasReplace = true;
                    }
                    else
                    {
                        SecondHalf += val;
                    }
                    b = false;
                }
                Indx++;
            }
            // The identity term is never stored, so it is never replaced by a bracketed expansion.
            if (iCurrentPower != 0)
            {
                sEquations[iCurrentPower] = Second;
            }
            if (MultiplyBothSide)
            {
                if (iIncrement == 1)
                {
                    cAddString.AddString("Multiply above equation by A we get", EColorName.EChocolate_);

                }
                else
                {
                    cAddString.AddString("Multiply above equation by A<sup>-1</sup> we get", EColorName.EChocolate_);

                }
            }
            cAddString.AddString(First + "=" + Second + "&nbsp;&nbsp;&nbsp;&nbsp;(" + Id + ")", EColorName.Echartreuse);
            if (HasReplace)
            {
                // Drops the trailing comma from the list of substituted powers.
                cAddString.AddString("Substitute the value of " + EquationToreplace.Remove(EquationToreplace.Length - 1) + " in (" + Id + ") equation", EColorName.EWhite_);
                cAddString.AddString(First + "=" + SecondHalf, EColorName.EYellow_);
            }
            MultiplyBothSide = true;
        }


        /// <summary>
        /// When the requested power already appears in the characteristic equation, no shifting
        /// happens and the equation itself is solved for that power. Otherwise the direction
        /// depends on whether the target lies above the highest power or below the lowest.
        /// </summary>
        private void FindValueOfMatrix()
        {
            // IsPowerPresent also sets MaxPower, MinPower and MaxCounter, which GeneratePower
            // reads, so it has to run first.
            if (!IsPowerPresent())
            {
                if (ValueToFindPower > MaxPower)
                {
                    iIncrement = 1;
                    GeneratePower(0, 1);
                }
                else
                {
                    // A target below the lowest power shifts down with A⁻¹; an absent target
                    // between the bounds also lands here, but its MaxCounter is negative, so
                    // GeneratePower adds nothing.
                    iIncrement = -1;
                    GeneratePower(0, 1);
                }
            }
            // A power below the order that the equation lacks cannot be reduced, so it is its own
            // expansion.
            if (MyCValueExpress.Count == 0)
            {
                // A present target's expansion is a copy of the whole equation, which GenerateEqun
                // then solves for that power.
                MyCValueExpress.Add(new cCvalueExpress_(ValueToFindPower) { MyPowerEpress = IsPowerPresent() ? new List<cExpression_>(MyCayleyHamilton) : new List<cExpression_> { AddExpression(ValueToFindPower, 1) } });
            }
        }
        /// <summary>
        /// Reports whether the equation has a term at the target power and, as side effects, widens
        /// MinPower/MaxPower and sets MaxCounter and startCounter: with powers 0 to 2, target 5
        /// gives MaxCounter 3 counted from 2, and target −2 gives MaxCounter 2 counted from 0.
        /// </summary>
        private bool IsPowerPresent()
        {
            bool HasPower = false;
            foreach (var T in MyCayleyHamilton)
            {
                MinPower = Math.Min(MinPower, T.Power);
                MaxPower = Math.Max(MaxPower, T.Power);
                if (T.Power == ValueToFindPower)
                {
                    HasPower = true;
                }
            }
            if (ValueToFindPower > MaxPower)
            {
                MaxCounter = ValueToFindPower - MaxPower;
                startCounter = MaxPower;
            }
            else
            {
                MaxCounter = MinPower - ValueToFindPower;
                startCounter = MinPower;
            }
            return HasPower;
        }

        /// <summary>
        /// Substitutes the earlier expansion of power into expansion Index; callers pass
        /// Coefficient as minus the term's coefficient in the current equation. Each other term of
        /// the earlier expansion is multiplied by the adjusted Coefficient and merged by power,
        /// e.g. with A² − 5A + 6I = 0 stored, the term −5A² gives Coefficient 5 and adds −25A and
        /// 30I. Nothing is added if no expansion for power exists.
        /// </summary>
        private void UpdatePrecedenceValueExpress(int Index, int power, double Coefficient)
        {
            cCvalueExpress_ LastValue = MyCValueExpress.Find(m => m.Power == power);
            if (LastValue != null)
            {
                // The expansion is still an equation equal to zero, so the power stands for its
                // other terms divided by minus its own coefficient; going down, that coefficient
                // is a multiple of the determinant, not 1.
                Coefficient /= LastValue.MyPowerEpress.Find(m => m.Power == power).Coefficient;
                for (int i = 0; i < LastValue.MyPowerEpress.Count; i++)
                {
                    if (MyCValueExpress[Index].MyPowerEpress == null)
                    {
                        MyCValueExpress[Index].MyPowerEpress = new List<cExpression_>();
                    }
                    // Matching powers add to the coefficient already there, so terms from the
                    // substitution and from the equation combine into one.
                    if (MyCValueExpress[Index].MyPowerEpress.Exists(m => m.Power == LastValue.MyPowerEpress[i].Power))
                    {
                        for (int kt = 0; kt < MyCValueExpress[Index].MyPowerEpress.Count; kt++)
                        {
                            if (MyCValueExpress[Index].MyPowerEpress[kt].Power == LastValue.MyPowerEpress[i].Power)
                            {
                                var St1 = (LastValue.MyPowerEpress[i].Coefficient) * Coefficient;
                                var St = St1 + (MyCValueExpress[Index].MyPowerEpress[kt].Coefficient);
                                cExpression_ AA = AddExpression(LastValue.MyPowerEpress[i].Power, St);
                                MyCValueExpress[Index].MyPowerEpress[kt] = AA;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // The substituted power is dropped, because it is being replaced by its
                        // expansion.
                        if (LastValue.MyPowerEpress[i].Power != power)
                        {
                            MyCValueExpress[Index].MyPowerEpress.Add(AddExpression(LastValue.MyPowerEpress[i].Power, LastValue.MyPowerEpress[i].Coefficient * Coefficient));
                        }
                    }


                }
            }

        }
        /// <summary>
        /// Builds one expansion per step k, from iCount to MaxCounter, for power MaxPower + k going
        /// up or MinPower − k going down. Step 0 takes the equation unchanged; before each later
        /// step ConvertPower shifts it, and terms already expanded are replaced by their
        /// expansions. For A² − 5A + 6I = 0 up to 3: step 0 stores {2:1, 1:−5, 0:6}, the shift
        /// gives {3:1, 2:−5, 1:6}, and step 1 stores {3:1, 1:−19, 0:30}.
        /// </summary>
        private void GeneratePower(int iCount, double Coefficient)
        {
            // Replaces the startCounter value that IsPowerPresent set.
            startCounter = iCount;
            while (startCounter <= MaxCounter)
            {
                int Power = 0;
                if (iIncrement == 1)
                {
                    Power = MaxPower + startCounter;
                }
                else
                {
                    Power = MinPower - startCounter;
                }
                if (!MyCValueExpress.Exists(m => m.Power == Power))
                {
                    MyCValueExpress.Add(new cCvalueExpress_(Power));
                }
                int Index = MyCValueExpress.Count - 1;
                MyCValueExpress[Index].Power = Power;


                foreach (var T in MyCayleyHamilton)
                {

                    // Going down, a negative term above the current power was expanded in an
                    // earlier step and is substituted; the other terms are copied or merged by
                    // power.
                    if (iIncrement == -1)
                    {
                        if (T.Power < 0 && T.Power > Power)
                        {
                            UpdatePrecedenceValueExpress(Index, T.Power, T.Coefficient * -1);
                        }
                        else if (T.Power < Power && T.Power >= MaxPower)
                        {
                            UpdatePrecedenceValueExpress(Index, T.Power, T.Coefficient * -1);
                        }
                        else if (MyCValueExpress[Index].MyPowerEpress == null)
                        {
                            MyCValueExpress[Index].MyPowerEpress = new List<cExpression_>();
                            MyCValueExpress[Index].MyPowerEpress.Add(AddExpression(T.Power, T.Coefficient * Coefficient));
                        }
                        else if (MyCValueExpress[Index].MyPowerEpress.Exists(m => m.Power == T.Power))
                        {
                            for (int i = 0; i < MyCValueExpress[Index].MyPowerEpress.Count; i++)
                            {
                                if (MyCValueExpress[Index].MyPowerEpress[i].Power == T.Power)
                                {
                                    cExpression_ AA = AddExpression(T.Power, T.Coefficient + (MyCValueExpress[Index].MyPowerEpress[i].Coefficient));
                                    MyCValueExpress[Index].MyPowerEpress[i] = AA;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            MyCValueExpress[Index].MyPowerEpress.Add(AddExpression(T.Power, T.Coefficient * Coefficient));
                        }
                    }
                    else
                    {
                        // Going up, a term from MaxPower to just below the current power was
                        // expanded earlier and is substituted, e.g. A² while building A³.
                        if (T.Power < Power && T.Power >= MaxPower)
                        {
                            UpdatePrecedenceValueExpress(Index, T.Power, T.Coefficient * -1);
                        }

                        else if (MyCValueExpress[Index].MyPowerEpress == null)
                        {
                            MyCValueExpress[Index].MyPowerEpress = new List<cExpression_>();
                            MyCValueExpress[Index].MyPowerEpress.Add(AddExpression(T.Power, T.Coefficient * Coefficient));
                        }
                        else if (MyCValueExpress[Index].MyPowerEpress.Exists(m => m.Power == T.Power))
                        {
                            for (int i = 0; i < MyCValueExpress[Index].MyPowerEpress.Count; i++)
                            {
                                if (MyCValueExpress[Index].MyPowerEpress[i].Power == T.Power)
                                {
                                    cExpression_ AA = AddExpression(T.Power, T.Coefficient + MyCValueExpress[Index].MyPowerEpress[i].Coefficient);
                                    MyCValueExpress[Index].MyPowerEpress[i] = AA;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            MyCValueExpress[Index].MyPowerEpress.Add(AddExpression(T.Power, T.Coefficient * Coefficient));
                        }
                    }
                }

                startCounter++;
                // The shift is skipped after the last step, so MyAllCayleyHamilton ends with one
                // entry per expansion.
                if (startCounter <= MaxCounter)
                {
                    ConvertPower(iIncrement);
                }
            }
        }

        /// <summary>
        /// One expansion: the power it solves for, and its terms as an equation equal to zero until
        /// GenerateEqun rewrites them as right-hand multipliers. MyPowerEpress starts null and is
        /// created when the first term is added.
        /// </summary>
        private class cCvalueExpress_
        {
            public List<cExpression_> MyPowerEpress;
            public int Power;
            /// <summary>
            /// Only its sign is read, in GenerateEqun.
            /// </summary>
            public int Coefficient;
            public cCvalueExpress_(int iPower)
            {
                Power = iPower;
            }
        }

        /// <summary>
        /// Holds one step's equation for display; it stores the list reference as given, so callers
        /// pass a copy.
        /// </summary>
        public class cAllCayleyHamiltion
        {
            public List<cExpression_> MyCayleyHamilton;
            public cAllCayleyHamiltion(List<cExpression_> H)
            {
                MyCayleyHamilton = H;
            }
        }
    }
}
