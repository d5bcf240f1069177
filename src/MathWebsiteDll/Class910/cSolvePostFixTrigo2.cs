/*
 * Parses a token list for an expression of trigonometric functions at given angles, numbers,
 * square roots, brackets and powers, and produces HTML markup for a step-by-step solution that
 * substitutes known trig values and then simplifies. Initialize must run first: it fills
 * oBracketWithValue, a list of top-level operands, each with a numerator side and a side after
 * "/", built from bracket groups of product terms, and returns the first printed steps. SolverNew
 * then reads and rewrites that same structure in a fixed order: it merges values inside terms,
 * copies the terms into oMainSolver, adds the terms of each side over a common denominator,
 * divides each operand's numerator side by its denominator side, adds the operands, and
 * rationalizes a two-term denominator. After each step the whole operand list is rendered again,
 * with the side just changed drawn in ERed_ and earlier results in EOrange_. Explanation lines
 * wait in PrintStrings until PrintAllstrings writes them out.
 */
using FenvaLix;
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using MathWebsiteDll.Class910;
using MathWebsiteDll.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MathWebsiteDll.Class910
{
    /// <summary>
    /// All parse and solve state lives in instance fields. Nothing resets oBracketWithValue or
    /// oMainSolver, so a second call to Initialize or SolverNew adds to what the first call left
    /// behind instead of starting over.
    /// </summary>
    public class cSolvePostFixTrigo2
    {
        /// <summary>
        /// Explanation entries waiting to be rendered. The Print* helpers append to this list, and
        /// PrintAllstrings turns every entry into markup and then replaces the list with an empty
        /// one, so each entry is shown once.
        /// </summary>
        private List<cPrintString> PrintStrings = new List<cPrintString>();
        /// <summary>
        /// The working expression that SolverNew changes step by step. Initialize writes
        /// substituted numeric values here, while its own local copy keeps the trig names for the
        /// first printout. GetExpression() hands out this same list, so any change made through
        /// that list is a change to this field.
        /// </summary>
        private cBracketWithValue oBracketWithValue = new cBracketWithValue();

        #region Class

        /// <summary>
        /// One bracket group of a side. IndividualN and IndividualD are parallel lists: the term at
        /// index k of IndividualN is divided by the entry at index k of IndividualD, and a missing
        /// or empty entry means that term has no divisor. CommonN over CommonD is the factor
        /// written before the group's opening bracket, and it multiplies every term of the group.
        /// ClosedFound is overwritten by each AddNewValue call, so it shows whether the latest term
        /// separator came right after a ")". When it is set, printing closes a bracket after the
        /// group's terms.
        /// </summary>
        public class cIndividual
        {
            public List<cNumDenoSpecial> IndividualN;
            public List<cNumDenoSpecial> IndividualD;
            public cNumDenoSpecial CommonN;
            public cNumDenoSpecial CommonD;
            public bool ClosedFound;

            public cIndividual()
            {
                this.IndividualN = new List<cNumDenoSpecial>();
                this.IndividualD = new List<cNumDenoSpecial>();
                this.CommonN = new cNumDenoSpecial();
                this.CommonD = new cNumDenoSpecial();
            }

            /// <summary>
            /// With a negative Sign, both lists start with a sign-only term that carries that
            /// FrontSign, so the values AddValue later puts at index 0 join a term that is already
            /// negative. Any other Sign leaves both lists empty, and the first AddValue creates the
            /// first term.
            /// </summary>
            public cIndividual(int Sign)
            {
                this.IndividualN = new List<cNumDenoSpecial>();
                if (Sign < 0)
                {
                    this.IndividualN.Add(new cNumDenoSpecial(Sign));
                }
                this.IndividualD = new List<cNumDenoSpecial>();
                if (Sign < 0)
                {
                    this.IndividualD.Add(new cNumDenoSpecial(Sign));
                }
                this.CommonN = new cNumDenoSpecial();
                this.CommonD = new cNumDenoSpecial();
            }
        }

        /// <summary>
        /// One side (the numerator, or the part after "/") of a top-level operand, kept as a list
        /// of bracket groups built while tokens are read. Values go into the group at LastCounter.
        /// That index is counter itself until a bracket has taken a common factor, and counter
        /// minus one afterwards; in both cases it is the newest group. BracketClosed and
        /// BracketPower are set by cBracketWithValue.CloseBracket and change how later values are
        /// stored and how the side is printed.
        /// </summary>
        public class cIndividualNumDeno_
        {
            /// <summary>
            /// Index of the group that receives the next common factor. Once CommonAdded is set, it
            /// runs one ahead of the group being written.
            /// </summary>
            private int counter;
            /// <summary>
            /// Index of the term, inside the current group's lists, that AddValue extends.
            /// AddNewValue moves it to the new term, and OpenBracketFound resets it to 0 for a
            /// fresh group.
            /// </summary>
            private int cIndividual;
            /// <summary>
            /// Set by the first OpenBracketFound that moves a factor. From then on counter points
            /// one past the newest group, which is why every method here subtracts one from counter
            /// before using it.
            /// </summary>
            private bool CommonAdded;
            /// <summary>
            /// Once true, AddValue sends every later value on this side into the newest group's
            /// common factor instead of into a term. Nothing in this class sets it back to false.
            /// </summary>
            public bool BracketClosed;
            /// <summary>
            /// Power written after this side's closing bracket. A value above 1 makes PrintNumDeno
            /// add a superscript and makes SolverNew raise the solved side; SolverNew then sets it
            /// back to 1.
            /// </summary>
            public int BracketPower = 1;
            public List<cIndividual> oIndividual;

            /// <summary>
            /// Starts with one group, so LastCounter 0 is valid before any value arrives. The Sign
            /// constructor passes its sign to that first group.
            /// </summary>
            public cIndividualNumDeno_()
            {
                this.oIndividual = new List<cIndividual>();
                this.oIndividual.Add(new cIndividual(1));
            }

            public cIndividualNumDeno_(int Sign)
            {
                this.oIndividual = new List<cIndividual>();
                this.oIndividual.Add(new cIndividual(Sign));
            }

            /// <summary>
            /// Turns the last term written before a "(" into the common factor of a bracket group.
            /// Only enumerator positions are handled, and Initialize only passes enumerator here.
            /// On the first bracket, the factor stays in group 0 as its CommonN/CommonD, and group
            /// 0's term list continues inside the bracket. On later brackets, a new group is added
            /// and takes the factor. When the current group has no terms, as for a "(" at the very
            /// start, it returns false and changes nothing, so the bracket's contents join the
            /// current group.
            /// </summary>
            public bool OpenBracketFound(eIndvidualPos eIndividualPos)
            {
                bool Return = false;
                if (eIndividualPos == eIndvidualPos.enumerator)
                {
                    int LastCounter = counter;
                    if (this.CommonAdded)
                    {
                        LastCounter--;
                    }
                    if (oIndividual[LastCounter].IndividualN.Count > 0)
                    {
                        if (this.CommonAdded)
                        {
                            oIndividual.Add(new cIndividual(1));
                        }
                        int last = oIndividual[LastCounter].IndividualN.Count - 1;

                        // Example: for "2 ( 1 + √ 3", the term 2 moves into CommonN of group 0 and
                        // is removed from that group's list. The list is left empty, so the 1 read
                        // next starts it again, and the "+" then adds √3 as its second term.
                        oIndividual[counter].CommonN = DeepCopy_.DeepClone<cNumDenoSpecial>(oIndividual[LastCounter].IndividualN[last]);
                        oIndividual[LastCounter].IndividualN.RemoveAt(last);
                        Return = true;
                    }
                    // The divisor paired with the moved term moves too, so the common factor keeps
                    // its own numerator and denominator.
                    if (oIndividual[LastCounter].IndividualD.Count > 0)
                    {
                        int last = oIndividual[LastCounter].IndividualD.Count - 1;
                        oIndividual[counter].CommonD = DeepCopy_.DeepClone<cNumDenoSpecial>(oIndividual[LastCounter].IndividualD[last]);
                        oIndividual[LastCounter].IndividualD.RemoveAt(last);
                        Return = true;
                    }
                    // Advancing counter after a move makes LastCounter equal to the old counter on
                    // every later call, which is the group just given the common factor.
                    if (Return)
                    {
                        this.counter++;
                        this.cIndividual = 0;
                        this.CommonAdded = true;
                    }
                }
                return Return;
            }
            /// <summary>
            /// Starts a new term after a "+" or "-" inside a bracket. The new numerator entry is a
            /// sign-only term whose FrontSign is sign. The denominator list is first padded with
            /// empty entries up to the previous term, then given its own sign-only entry, so both
            /// lists end at the same length and the new term sits at the index cIndividual now
            /// holds. Example: after terms 1 and √3, a "-" makes both IndividualN and IndividualD
            /// three long, with the new entries at index 2.
            /// </summary>
            public void AddNewValue(int sign, bool closedFound)
            {
                int LastCounter = counter;
                if (this.CommonAdded)
                {
                    LastCounter--;
                }
                this.cIndividual++;
                this.oIndividual[LastCounter].ClosedFound = closedFound;
                this.oIndividual[LastCounter].IndividualN.Add(new cNumDenoSpecial(sign));
                for (int i = this.oIndividual[LastCounter].IndividualD.Count; i < this.oIndividual[LastCounter].IndividualN.Count - 1; i++)
                {
                    this.oIndividual[LastCounter].IndividualD.Add(new cNumDenoSpecial(1));
                }
                this.oIndividual[LastCounter].IndividualD.Add(new cNumDenoSpecial(sign));
            }

            /// <summary>
            /// Multiplies one value into the current term of the chosen list. With TrigoValue
            /// empty, the value is a plain number Value under a root of power Power, where 1 means
            /// no root; otherwise it is a trig factor named TrigoValue at angle Value. An empty
            /// list gets its first term. Otherwise the value joins the term at cIndividual, so "2 *
            /// √ 3" gives one term with 2 at power 1 and 3 at power 2.
            /// </summary>
            public void AddValue(eIndvidualPos ePos, string TrigoValue, double Value, int Power)
            {
                int LastCounter = counter;
                if (this.CommonAdded)
                {
                    LastCounter--;
                }
                // A factor after the closed bracket multiplies the whole bracket, as a factor
                // before "(" does.
                if (this.BracketClosed)
                {
                    // The factor joins CommonN for numerator values and CommonD for denominator
                    // values of the newest group, so it multiplies every term of that group.
                    cNumDenoSpecial Common = ePos == eIndvidualPos.enumerator ? oIndividual[LastCounter].CommonN : oIndividual[LastCounter].CommonD;
                    if (TrigoValue == "")
                    {
                        Common.AddNumDenoValue(Value, Power);
                    }
                    else
                    {
                        Common.AddNumDenoValue(TrigoValue, Value);
                    }
                    return;
                }
                if (ePos == eIndvidualPos.enumerator)
                {
                    if (oIndividual[LastCounter].IndividualN.Count == 0)
                    {
                        if (TrigoValue == "")
                        {
                            oIndividual[LastCounter].IndividualN.Add(new cNumDenoSpecial(Value, Power));
                        }
                        else
                        {
                            oIndividual[LastCounter].IndividualN.Add(new cNumDenoSpecial(TrigoValue, Value));
                        }
                    }
                    else
                    {
                        if (TrigoValue == "")
                        {
                            // A non-empty list has its value multiplied into the term at
                            // cIndividual, which AddNewValue keeps at the last index.
                            oIndividual[LastCounter].IndividualN[this.cIndividual].AddNumDenoValue(Value, Power);
                        }
                        else
                        {
                            oIndividual[LastCounter].IndividualN[this.cIndividual].AddNumDenoValue(TrigoValue, Value);
                        }
                    }
                }
                else
                {
                    // Denominator values follow the same rule. In Initialize these are the inverse
                    // parts of a substituted trig value, so they sit beside the numerator value of
                    // the same term.
                    if (oIndividual[LastCounter].IndividualD.Count == 0)
                    {
                        if (TrigoValue == "")
                        {
                            oIndividual[LastCounter].IndividualD.Add(new cNumDenoSpecial(Value, Power));
                        }
                        else
                        {
                            oIndividual[LastCounter].IndividualD.Add(new cNumDenoSpecial(TrigoValue, Value));
                        }
                    }
                    else
                    {
                        if (TrigoValue == "")
                        {
                            oIndividual[LastCounter].IndividualD[this.cIndividual].AddNumDenoValue(Value, Power);
                        }
                        else
                        {
                            oIndividual[LastCounter].IndividualD[this.cIndividual].AddNumDenoValue(TrigoValue, Value);
                        }
                    }
                }
            }
        }

        public class cOperator
        {
            public string Operator;
            public bool Solved;

            public cOperator(string sOperator)
            {
                this.Operator = sOperator;
            }
        }

        /// <summary>
        /// One side of an operand, together with how PrintNumDeno shows it. Until Solved is set,
        /// the raw groups in oIndividualInfo are printed. After that, Expression is printed
        /// instead: hidden entirely when Skip is set, and drawn with ERed_ rather than EOrange_
        /// when ChangeColor is set.
        /// </summary>
        public class cBracketIndividual
        {
            public bool Solved;
            public bool Skip;
            public bool ChangeColor;
            public cIndividualNumDeno_ oIndividualInfo;
            public ExpressInfo_ Expression;

            public cBracketIndividual()
            {
                this.oIndividualInfo = new cIndividualNumDeno_();
            }

            public void Increment(eIndvidualPos eType, int sign, bool closedFound)
            {
                this.oIndividualInfo.AddNewValue(sign, closedFound);
            }

            public void AddNumerator(string TrigoValue, double Value, int Power)
            {
                this.oIndividualInfo.AddValue(eIndvidualPos.enumerator, TrigoValue, Value, Power);
            }

            public void AddDenominator(string TrigoValue, double Value, int Power)
            {
                this.oIndividualInfo.AddValue(eIndvidualPos.edenominator, TrigoValue, Value, Power);
            }

            public bool OpenBracketFound(eIndvidualPos eIndividualPos)
            {
                return this.oIndividualInfo.OpenBracketFound(eIndividualPos);
            }
        }

        /// <summary>
        /// One top-level operand: its numerator side, its side after "/", and the operator and
        /// power that follow it. The operator is printed after the operand. GetAllExpression reads
        /// it back through RemoveExpression to decide the sign of the next operand when the
        /// operands are added.
        /// </summary>
        public class cBracketIndividualA
        {
            public cBracketIndividual MainNumerator;
            public cBracketIndividual MainDenominator;
            public string sOperator;
            public int Power;
            public bool sOperatorSolved;
            
            public cBracketIndividualA()
            {
                this.MainNumerator = new cBracketIndividual();
                this.MainDenominator = new cBracketIndividual();
            }

            public void Increment(eIndvidualPos eMainpos, eIndvidualPos eIndividual, int Sign, bool closedFound)
            {
                if (eMainpos == eIndvidualPos.enumerator)
                {
                    this.MainNumerator.Increment(eIndividual, Sign, closedFound);
                }
                else
                {
                    this.MainDenominator.Increment(eIndividual, Sign, closedFound);
                }
            }

            public bool OpenBracketFound(eIndvidualPos eMainpos, eIndvidualPos eIndividualPos)
            {
                if (eMainpos == eIndvidualPos.enumerator)
                {
                    return this.MainNumerator.OpenBracketFound(eIndividualPos);
                }
                else
                {
                    return this.MainDenominator.OpenBracketFound(eIndividualPos);
                }
            }

            /// <summary>
            /// Routes in two steps: eMainpos picks the operand's numerator or denominator side,
            /// then eIndividualPos picks the term list inside that side.
            /// </summary>
            public void AddValue(string TrigoValue, double Value, int Power, eIndvidualPos eMainpos, eIndvidualPos eIndividualPos)
            {
                if (eMainpos == eIndvidualPos.enumerator)
                {
                    this.AddNumerator(TrigoValue, Value, Power, eIndividualPos);
                }
                else
                {
                    this.AddDenominator(TrigoValue, Value, Power, eIndividualPos);
                }
            }

            private void AddNumerator(string TrigoValue, double Value, int Power, eIndvidualPos e)
            {
                if (e == eIndvidualPos.enumerator)
                {
                    this.MainNumerator.AddNumerator(TrigoValue, Value, Power);
                }
                else
                {
                    this.MainNumerator.AddDenominator(TrigoValue, Value, Power);
                }
            }
            private void AddDenominator(string TrigoValue, double Value, int Power, eIndvidualPos e)
            {
                if (e == eIndvidualPos.enumerator)
                {
                    this.MainDenominator.AddNumerator(TrigoValue, Value, Power);
                }
                else
                {
                    this.MainDenominator.AddDenominator(TrigoValue, Value, Power);
                }
            }
        }

        /// <summary>
        /// The list of top-level operands. While tokens are read, Current is the operand being
        /// filled, and Increment closes it with its operator and opens the next one. After parsing,
        /// the solver reads the list through GetExpression and shrinks it with RemoveExpression
        /// until only operand 0, which receives the sum, is left.
        /// </summary>
        public class cBracketWithValue
        {
            public int Current;
            List<cBracketIndividualA> Expression;

            /// <summary>
            /// PrintInitialExpression skips an empty operator, so this hides the operator cell
            /// after operand ID.
            /// </summary>
            public void RemoveOperator(int ID)
            {
                this.Expression[ID].sOperator = "";
            }

            /// <summary>
            /// Returns the operator stored on the operand before ID, which is the one joining ID to
            /// the rest, and then removes operand ID. ID must be at least 1.
            /// </summary>
            public string RemoveExpression(int ID)
            {
                string sOp = this.Expression[ID - 1].sOperator;
                this.Expression.RemoveAt(ID);
                return sOp;
            }

            /// <summary>
            /// Returns the live list, not a copy, so callers edit the working expression directly.
            /// </summary>
            public List<cBracketIndividualA> GetExpression()
            {
                return this.Expression;
            }

            /// <summary>
            /// Starts with one empty operand, so Current 0 is valid before any token is read.
            /// </summary>
            public cBracketWithValue()
            {
                this.Expression = new List<cBracketIndividualA>();
                this.Expression.Add(new cBracketIndividualA());
            }

            public void IncrementIndividual(eIndvidualPos eMainPos, eIndvidualPos eIndividual, int Sign, bool closedFound)
            {
                this.Expression[Current].Increment(eMainPos, eIndividual, Sign, closedFound);
            }

            /// <summary>
            /// Marks the current operand's chosen side as closed and records the power after its
            /// bracket. Initialize calls it with the default 1 at a ")" at depth 0, and calls it
            /// again with the exponent when "^ n" follows that bracket.
            /// </summary>
            public void CloseBracket(eIndvidualPos eMainPos, int Power = 1)
            {
                cBracketIndividualA A = this.Expression[Current];
                cIndividualNumDeno_ Side = (eMainPos == eIndvidualPos.enumerator ? A.MainNumerator : A.MainDenominator).oIndividualInfo;
                Side.BracketClosed = true;
                Side.BracketPower = Power;
            }

            public bool OpenBracketFound(eIndvidualPos eMainPos, eIndvidualPos eIndividualPos)
            {
                return this.Expression[Current].OpenBracketFound(eMainPos, eIndividualPos);
            }

            public void AddValue(string TrigoValue, double Value, int Power, eIndvidualPos eMainPos, eIndvidualPos eIndividualPos)
            {
                this.Expression[Current].AddValue(TrigoValue, Value, Power, eMainPos, eIndividualPos);
            }

            /// <summary>
            /// Stores the operator that ends the current operand and the power given with it, then
            /// opens a fresh operand. For a top-level "^", Initialize passes "^" itself as the
            /// operator and the exponent as Power.
            /// </summary>
            public void Increment(string sOPerator, int Power = 1)
            {
                this.Expression[Current].Power = Power;
                this.Expression[Current].sOperator = sOPerator;
                this.Current++;
                this.Expression.Add(new cBracketIndividualA());
            }
        }

        /// <summary>
        /// A trig factor as name, angle and Count, where Count is how many times the factor is
        /// multiplied in. Used while building the trig part of the least common denominator.
        /// </summary>
        class CTrigoInfo
        {
            public string Name;
            public double Value;
            public int Count;

            public CTrigoInfo(string name, double value)
            {
                this.Name = name;
                this.Value = value;
                this.Count = 1;
            }

            public CTrigoInfo(string name, double value, int count)
            {
                this.Name = name;
                this.Value = value;
                this.Count = count;
            }
        }

        class cStringInfo
        {
            public string Numerator;
            public string Denominator;
            public cMatrix.BracketType_ bracketType;
            public EColorName ColorName;
            public bool BothNumDeno;

            public cStringInfo(
                string sNumerator,
                string sDenominator,
                EColorName eColorName = EColorName.EOrange_,
                cMatrix.BracketType_ BracketType_ = cMatrix.BracketType_.eNone_)
            {
                this.Numerator = sNumerator;
                this.Denominator = sDenominator;
                this.ColorName = eColorName;
                this.bracketType = BracketType_;
                this.BothNumDeno = (sDenominator != "");
            }
        }

        /// <summary>
        /// One queued output entry, held as parallel lists: cell k shows Numerator[k] over
        /// Denominator[k] in ColorName[k]. AddValue appends a cell and also overwrites
        /// AlreadyTabled with its own argument, which defaults to false.
        /// </summary>
        public class cPrintString
        {
            public bool AlreadyTabled;
            public List<string> Numerator = new List<string>();
            public List<EColorName> ColorName = new List<EColorName>();
            public List<string> Denominator = new List<string>();

            public cPrintString(string Numerator_, EColorName Color_ = EColorName.EAqua_, string Denominator_ = "", bool AlreadyTabled_ = false)
            {
                this.Numerator.Add(Numerator_);
                this.ColorName.Add(Color_);
                this.Denominator.Add(Denominator_);
                this.AlreadyTabled = AlreadyTabled_;
            }

            public void AddValue(string Numerator_, EColorName Color_ = EColorName.EAqua_, string Denominator_ = "", bool AlreadyTabled_ = false)
            {
                this.Numerator.Add(Numerator_);
                this.ColorName.Add(Color_);
                this.Denominator.Add(Denominator_);
                this.AlreadyTabled = AlreadyTabled_;
            }
        }

        [Serializable]
        public class AddTwoExpressId_
        {
            public int FirstPos;
            public int SecondPos;
            public AddTwoExpressId_(int firstpos, int secondpos)
            {
                this.FirstPos = firstpos;
                this.SecondPos = secondpos;
            }
        }
        /// <summary>
        /// A single value used for comparisons and products. It is either a trig factor (TrigoName
        /// at angle Value) or, from the third constructor, a number under a root of power RootPower
        /// with an empty TrigoName. IsTwoAngleEqual reads only TrigoName and Value.
        /// </summary>
        [Serializable]
        public class cValuesTrigo
        {
            public string TrigoName;
            public double Value;
            public string Sign;
            public int RootPower;
            public int Count;

            public cValuesTrigo(string TrigoName_, double Value_, string Sign_ = "+")
            {
                this.TrigoName = TrigoName_;
                this.Value = Value_;
                this.Sign = Sign_;
            }

            public cValuesTrigo(string TrigoName_, double Value_, int count)
            {
                this.TrigoName = TrigoName_;
                this.Value = Value_;
                this.Count = count;
            }

            public cValuesTrigo(double Value_, int Power, string Sign_ = "+")
            {
                this.TrigoName = "";
                this.RootPower = Power;
                this.Value = Value_;
                this.Sign = Sign_;
            }
        }

        /// <summary>
        /// A stored trig factor of a term: its name, its angle, and Count, the exponent of that
        /// factor. AddTrigoName and MultiplyTwoValue raise Count when the same factor is multiplied
        /// in again.
        /// </summary>
        [Serializable]
        public class cValuesTrigoNew
        {
            public string TrigoName;
            public double Value;
            public int Count;

            public cValuesTrigoNew(string TrigoName_, double Value_)
            {
                this.TrigoName = TrigoName_;
                this.Value = Value_;
                this.Count = 1;
            }

            public cValuesTrigoNew(string TrigoName_, double Value_, int count)
            {
                this.TrigoName = TrigoName_;
                this.Value = Value_;
                this.Count = count;
            }
        }


        /// <summary>
        /// The factors of one term. Trigoinfo lists keys of the form name:angle in insertion order,
        /// and TrigoName maps each key to its factor. PowerId lists the root powers present, and
        /// nValue maps each power to the radicands under it, with power 1 holding the plain
        /// coefficient. Example: 2√3·sin30 is stored as PowerId [1, 2], nValue {1: [2], 2: [3]},
        /// and one key for SIN at 30 with Count 1. IsFilled becomes true once any value is added;
        /// PopulteData uses it to tell a real term from padding or a cleared term.
        /// </summary>
        [Serializable]
        public class CTrigoValue_
        {
            public bool IsFilled;
            public List<string> Trigoinfo = new List<string>();
            public Dictionary<string, cValuesTrigoNew> TrigoName = new Dictionary<string, cValuesTrigoNew>();
            public List<int> PowerId = new List<int>();
            public Dictionary<int, List<double>> nValue = new Dictionary<int, List<double>>();
        }

        /// <summary>
        /// One product term. FrontSign carries its sign as 1 or -1, and oTrigoValue holds its
        /// numeric and trig factors. PrintNumber caches its text in Solution and sSign and rebuilds
        /// it only while Updated is true, so every method that changes the factors sets Updated. A
        /// term with a zero among its radicands is cleared by RemoveIt and then prints as empty
        /// text.
        /// </summary>
        [Serializable]
        public class cNumDenoSpecial
        {
            public string Solution;
            public bool Updated;
            private bool Removed;
            public string sSign = "+";
            public CTrigoValue_ oTrigoValue = new CTrigoValue_();
            public int FrontSign = 1;

            public cNumDenoSpecial() { }
            public cNumDenoSpecial(
                string TrigoName_,
                double Value_,
                string Sign_ = "+")
            {
                this.AddTrigoName(TrigoName_, Value_, 1);
            }
            /// <summary>
            /// The key joins the name and the angle text, so the same function at the same angle is
            /// a single entry whose Count grows. Adding sin at 30 twice gives Count 2, which prints
            /// as a superscript 2.
            /// </summary>
            public void AddTrigoName(string TrigoName_, double Value_, int Count = 1)
            {
                this.oTrigoValue.IsFilled = true;
                string sName = TrigoName_ + ":" + Value_.ToString();
                if (this.oTrigoValue.Trigoinfo.Contains(sName))
                {
                    this.oTrigoValue.TrigoName[sName].Count += Count;
                }
                else
                {
                    this.oTrigoValue.Trigoinfo.Add(sName);
                    this.oTrigoValue.TrigoName.Add(sName, new cValuesTrigoNew(TrigoName_, Value_, Count));
                }
                this.Updated = true;
            }

            /// <summary>
            /// Appends Value_ to the radicands kept for its root power, creating the power on first
            /// use; values are only multiplied together later, by MergeSame. A 1 under a root of
            /// power above 1 is dropped because it changes nothing, but a plain 1 at power 1 is
            /// kept so a term can read as 1. Example: adding 2 and then 3 at power 2 leaves
            /// nValue[2] as [2, 3] until merging makes it [6].
            /// </summary>
            public void AddValue(double Value_, int Power)
            {
                if (Power > 1 && Value_ == 1)
                { return; }
                this.oTrigoValue.IsFilled = true;
                if (!this.oTrigoValue.PowerId.Contains(Power))
                {
                    this.oTrigoValue.PowerId.Add(Power);
                    List<double> lsValue = new List<double>();
                    lsValue.Add(Value_);
                    this.oTrigoValue.nValue.Add(Power, lsValue);
                }
                else
                {
                    List<double> lsValue = this.oTrigoValue.nValue[Power];
                    lsValue.Add(Value_);
                    this.oTrigoValue.nValue[Power] = lsValue;
                }
                this.Updated = true;
            }

            public void AddNumDenoValue(string TrigoName_, double Value_, string Sign_ = "+")
            {
                this.AddTrigoName(TrigoName_, Value_, 1);
            }

            public cNumDenoSpecial(int FrontSign_)
            {
                this.FrontSign = FrontSign_;
            }

            public cNumDenoSpecial(double Value_, int Power, string Sign_ = "+")
            {
                this.AddValue(Value_, Power);
            }

            public void AddNumDenoValue(double Value_, int Power, string Sign_ = "+")
            {
                this.AddValue(Value_, Power);
            }
            /// <summary>
            /// Takes the given storage itself and sets Updated, so the next PrintNumber builds
            /// fresh text.
            /// </summary>
            public cNumDenoSpecial(CTrigoValue_ cValues_)
            {
                this.oTrigoValue = cValues_;
                this.Updated = true;
            }

            /// <summary>
            /// Builds the text of the term and returns its sign separately through Sign. While
            /// Updated is false it returns the cached text. For a term that was never changed, that
            /// cache is a null Solution rather than an empty string, and PrintNumDeno relies on the
            /// difference. Otherwise the term is first checked for zero factors, and a cleared term
            /// returns empty text with an empty sign.
            /// </summary>
            public string PrintNumber(out string Sign)
            {
                if (!this.Updated)
                {
                    Sign = this.sSign;
                    return this.Solution;
                }

                this.RemoveIt();
                if (this.Removed)
                {
                    Sign = "";
                    return "";
                }

                string FinalAnswer = "";

                // The sign starts from FrontSign. When a coefficient is stored, it is replaced by
                // the sign of FrontSign times the product of the power 1 values, so a stored
                // negative coefficient also makes the sign negative.
                if (this.FrontSign > 0)
                {
                    Sign = "+";
                }
                else
                {
                    Sign = "-";
                }
                string sValue = "";
                // Sorting changes the stored order of PowerId, so the text lists the coefficient
                // first and higher roots after it.
                this.oTrigoValue.PowerId.Sort();
                if (this.oTrigoValue.PowerId.Contains(1))
                {
                    List<double> ls = this.oTrigoValue.nValue[1];
                    double AA = this.FrontSign;
                    foreach (double kk in ls)
                    {
                        AA *= kk;
                    }
                    if (AA > 0)
                    {
                        Sign = "+";
                    }
                    else
                    {
                        Sign = "-";
                    }
                }
                // Each power's radicands are written with the root symbol from
                // cSymbol.GetSymbolRoot and joined by "*". The trailing "*" of each power is cut,
                // so groups for different powers run together with no separator between them.
                foreach (int j in this.oTrigoValue.PowerId)
                {
                    if (this.oTrigoValue.nValue[j].Count == 0)
                    { continue; }
                    foreach (double k in this.oTrigoValue.nValue[j])
                    {
                        sValue += cSymbol.GetSymbolRoot(j) + k.ToString() + "*";
                    }
                    sValue = sValue.Remove(sValue.Length - 1, 1);
                }
                // Trig factors follow in insertion order, each written as the lower-case name,
                // then a superscript count when the count is above 1, then the angle. Example:
                // coefficient 2 with sin at 30 and Count 2 gives GetSymbolRoot(1), then 2, then
                // sin<sup>2</sup>30.
                string TrigoInfo = "";
                foreach (string sinfo in this.oTrigoValue.Trigoinfo)
                {
                    cValuesTrigoNew TrigoName = this.oTrigoValue.TrigoName[sinfo];
                    string sCount = "";
                    if (TrigoName.Count > 1)
                    {
                        sCount = "<sup>" + TrigoName.Count.ToString() +"</sup>";
                    }
                    TrigoInfo += TrigoName.TrigoName.ToLower() + sCount + TrigoName.Value.ToString();
                }

                FinalAnswer = sValue + TrigoInfo;

                // Caching the result and clearing Updated makes later calls return this same text
                // until a change sets Updated again.
                this.sSign = Sign;
                this.Solution = FinalAnswer;
                this.Updated = false;
                return FinalAnswer;
            }

            /// <summary>
            /// Looks for a radicand equal to 0 at any power. If it finds one, the whole storage is
            /// replaced with an empty CTrigoValue_, which also turns IsFilled back to false, and
            /// Removed is set so PrintNumber returns empty text. FrontSign is left as it was.
            /// </summary>
            public void RemoveIt()
            {
                bool Skip = false;
                foreach (int i in this.oTrigoValue.PowerId)
                {
                    foreach (double j in this.oTrigoValue.nValue[i])
                    {
                        if (j == 0)
                        {
                            Skip = true;
                        }
                        if (Skip)
                        { break; }
                    }
                    if (Skip)
                    { break; }
                }
                this.Removed = Skip;
                if (Skip)
                {
                    this.oTrigoValue = new CTrigoValue_();
                }
            }
            /// <summary>
            /// Drops a coefficient that is exactly the single value 1 when the term has other
            /// factors (another root power or a trig factor), so 1·√3 prints as √3. A term holding
            /// only 1 keeps it, since it would otherwise become empty. A coefficient of -1, or a
            /// coefficient list with several values, is not touched.
            /// </summary>
            public void RemoveOne()
            {
                if (this.oTrigoValue.PowerId.Count > 1 || this.oTrigoValue.Trigoinfo.Count > 0)
                {
                    if (this.oTrigoValue.PowerId.Contains(1))
                    {
                        if (this.oTrigoValue.nValue[1].Count == 1 && this.oTrigoValue.nValue[1][0] == 1)
                        {
                            this.oTrigoValue.nValue.Remove(1);
                            this.oTrigoValue.PowerId.Remove(1);
                        }
                    }
                }
            }

            /// <summary>
            /// Multiplies the radicands of every root power into a single value. Simplify then
            /// pulls whole factors out of each root other than 1 that had more than one value, and
            /// RemoveOne drops a lone coefficient of 1. Solved starts true and is only ever set to
            /// true, so the method returns true on every call, and Simplify(ref cBracketIndividual)
            /// therefore always reports a change. Example: nValue[2] of [2, 6] becomes [12].
            /// </summary>
            public bool MergeSame()
            {
                bool Solved = true;
                List<int> DecimalPower = new List<int>();
                foreach (int i in this.oTrigoValue.PowerId)
                {
                    double Finanvalue = 1;
                    bool Merged = this.oTrigoValue.nValue[i].Count > 1;
                    Solved = Merged ? true : Solved;
                    foreach (double k in this.oTrigoValue.nValue[i])
                    {
                        Finanvalue *= k;
                    }
                    this.oTrigoValue.nValue[i].Clear();
                    List<double> ls = new List<double>();
                    ls.Add(Finanvalue);
                    this.oTrigoValue.nValue[i] = ls;
                    if (Merged && i != 1)
                    {
                        DecimalPower.Add(i);
                    }
                    if (Merged)
                    {
                        this.Updated = true;
                    }
                }
                this.RemoveOne();
                foreach (int DPower in DecimalPower)
                {
                    this.Simplify(DPower);
                }
                return Solved;
            }
            /// <summary>
            /// Multiplies SecondA into this term in place, working from its DeepClone result. Signs
            /// multiply through FrontSign and sSign. At a root power both terms have, only the
            /// first radicands are multiplied, so both terms are expected to be merged already;
            /// powers this term lacks are taken over whole. Trig factors add their counts or are
            /// taken over. Multiplied roots other than 1 are then simplified and a coefficient of 1
            /// dropped. Example: 2√3 times 3√3 gives coefficient 6 and radicand 9; once Simplify
            /// takes 3 out of the root, the term is 18.
            /// </summary>
            public void MultiplyTwoValue(cNumDenoSpecial SecondA)
            {
                cNumDenoSpecial SecondTvalues = DeepCopy_.DeepClone<cNumDenoSpecial>(SecondA);
                List<int> DecimalPower = new List<int>();
                this.Updated = true;
                this.oTrigoValue.IsFilled = SecondTvalues.oTrigoValue.IsFilled;
                this.FrontSign *= SecondTvalues.FrontSign;
                if (this.FrontSign == 1)
                {
                    this.sSign = "+";
                }
                else
                {
                    this.sSign = "-";
                }
                foreach (int i in SecondTvalues.oTrigoValue.PowerId)
                {
                    bool Check = false;
                    if (this.oTrigoValue.PowerId.Contains(i))
                    {
                        Check = i != 1 ? true : Check;
                        List<double> First = this.oTrigoValue.nValue[i];
                        List<double> Second = SecondTvalues.oTrigoValue.nValue[i];
                        First[0] *= Second[0];
                        this.oTrigoValue.nValue[i] = First;
                    }
                    else
                    {
                        this.oTrigoValue.PowerId.Add(i);
                        List<double> Second = SecondTvalues.oTrigoValue.nValue[i];
                        this.oTrigoValue.nValue.Add(i, Second);
                    }
                    if (Check)
                    {
                        DecimalPower.Add(i);
                    }
                }

                foreach (string TrigoName in SecondTvalues.oTrigoValue.Trigoinfo)
                {
                    if (this.oTrigoValue.Trigoinfo.Contains(TrigoName))
                    {
                        this.oTrigoValue.TrigoName[TrigoName].Count += SecondTvalues.oTrigoValue.TrigoName[TrigoName].Count;
                    }
                    else
                    {
                        this.oTrigoValue.Trigoinfo.Add(TrigoName);
                        cValuesTrigoNew Count = SecondTvalues.oTrigoValue.TrigoName[TrigoName];
                        this.oTrigoValue.TrigoName.Add(TrigoName, Count);
                    }
                }

                foreach (int DPower in DecimalPower)
                {
                    this.Simplify(DPower);
                }
                this.RemoveOne();
            }

            /// <summary>
            /// Takes whole powers out of the radicand at RootPower. The number is split with cLCM,
            /// and its iFinalAnswer list is treated as factors: each distinct entry that occurs
            /// Counting times leaves Counting / RootPower copies (rounded down) outside the root.
            /// Example: with the list 2, 2, 3 for 12 at RootPower 2, the entry 2 gives pos 1, so
            /// OutPuts becomes 2 and the radicand becomes 12 / 4 = 3. A radicand reduced to 1
            /// removes the root entry, and OutPuts is multiplied into the coefficient, which is
            /// created when absent.
            /// </summary>
            private void Simplify(int RootPower)
            {
                double Value = oTrigoValue.nValue[RootPower][0];
                double OutPuts = 1;
                if (RootPower != 1)
                {
                    cLCM obj = new cLCM();
                    obj.FindLCM(Value.ToString(), 0, true, true);
                    double[] Lists = obj.iFinalAnswer();
                    Dictionary<double, int> CommonElements = new Dictionary<double, int>();
                    List<double> SList = new List<double>();

                    foreach (double i in Lists)
                    {
                        if (CommonElements.ContainsKey(i))
                        {
                            CommonElements[i]++;
                        }
                        else
                        {
                            CommonElements.Add(i, 1);
                            SList.Add(i);
                        }
                    }


                    foreach (double i in SList)
                    {
                        int Counting = CommonElements[i];
                        int remvalue = Counting % RootPower;
                        int pos = (Counting - remvalue) / RootPower;

                        if (pos > 0)
                        {
                            OutPuts *= Math.Pow(i, pos);
                            Value /= Math.Pow(i, RootPower * pos);
                        }
                    }
                }
                if (Value != 1)
                {
                    List<double> Values = new List<double>();
                    Values.Add(Value);
                    this.oTrigoValue.nValue[RootPower] = Values;
                }
                else
                {
                    this.oTrigoValue.PowerId.Remove(RootPower);
                    this.oTrigoValue.nValue.Remove(RootPower);
                }
                if (OutPuts != 1)
                {
                    if (this.oTrigoValue.PowerId.Contains(1))
                    {
                        List<double> i = this.oTrigoValue.nValue[1];
                        i[0] *= OutPuts;
                        this.oTrigoValue.nValue[1] = i;
                    }
                    else
                    {
                        this.oTrigoValue.PowerId.Add(1);
                        List<double> i = new List<double>();
                        i.Add(OutPuts);
                        this.oTrigoValue.nValue.Add(1, i);
                    }
                }

            }

        }
        /// <summary>
        /// A candidate common trig factor taken from the first term of a group. FindCommomValues
        /// records in Id the index of each later term that matched it, and in Pos the candidate's
        /// own position once it has matched.
        /// </summary>
        [Serializable]
        class CommonExpression_
        {
            public string TrigoName;
            public double TrigoValue;
            public int TrigoCount;
            public double Coeffiecient;
            public List<int> Id = new List<int>();
            public List<int> Pos = new List<int>();

            public CommonExpression_(string Name, double TrigoValue_)
            {
                this.TrigoName = Name;
                this.TrigoValue = TrigoValue_;
            }
            public CommonExpression_(string Name, double TrigoValue_, int Count)
            {
                this.TrigoName = Name;
                this.TrigoValue = TrigoValue_;
                this.TrigoCount = Count;
            }
        }

        /// <summary>
        /// Tells the common-factor search whether to remove a shared group from an operand's main
        /// lists (NumValue, DenoValue) or from its common lists (NCommonValue, DCommonValue).
        /// </summary>
        public enum eCommon
        {
            eMain,
            eCommon,
        }

        /// <summary>
        /// Used at two levels: which side of an operand (numerator, or the part after "/"), and
        /// which list inside a term group (IndividualN or IndividualD).
        /// </summary>
        public enum eIndvidualPos
        {
            enumerator,
            edenominator,
        }

        /// <summary>
        /// Outcome of reading one token in Initialize. eNone_ is a plain number still to be parsed,
        /// eNotSkip a value already read (a trig function or a root), eSkip an operator that adds
        /// no value, and eOpenBracket a "(".
        /// </summary>
        public enum eOpertorId
        {
            eNone_,
            eSkip,
            eNotSkip,
            eOpenBracket,
        }

        /// <summary>
        /// A factor group together with its position in its list, kept so the group can later be
        /// removed from that list by index.
        /// </summary>
        public class cIndividualPosandValue
        {
            public int Pos;
            public cIndiVidualExpression Expression;

            public cIndividualPosandValue(int pos, cIndiVidualExpression expression)
            {
                this.Pos = pos;
                this.Expression = expression;
            }
        }

        /// <summary>
        /// Result of one common-factor search. Single is the combined single-term factor divided
        /// out of every operand, and CommonExpress holds the multi-term groups removed from every
        /// operand.
        /// </summary>
        public class cCommonExression
        {
            public List<cNumDenoSpecial> Single;
            public List<List<cNumDenoSpecial>> CommonExpress;

            public cCommonExression(List<cNumDenoSpecial> single, List<List<cNumDenoSpecial>> commonExpress)
            {
                this.Single = single;
                this.CommonExpress = commonExpress;
            }
        }

        /// <summary>
        /// Groups one operand's factor groups by their number of terms. Type lists the term counts
        /// in first-seen order, and IndividualCount maps each count to the groups of that size
        /// together with their positions.
        /// </summary>
        public class cIndividualTypeCount
        {
            public List<int> Type;
            public Dictionary<int, List<cIndividualPosandValue>> IndividualCount;

            public cIndividualTypeCount()
            {
                this.Type = new List<int>();
                this.IndividualCount = new Dictionary<int, List<cIndividualPosandValue>>();
            }

            /// <summary>
            /// A size seen for the first time gets a new list, and later groups of that size are
            /// appended in order, so entry 0 is always the first group of that size, which is what
            /// FindCommonExpression compares.
            /// </summary>
            public void AddInfo(int type, cIndiVidualExpression Expression, int Pos)
            {
                if (!Type.Contains(type))
                {
                    this.Type.Add(type);
                    List<cIndividualPosandValue> ls = new List<cIndividualPosandValue>();
                    ls.Add(new cIndividualPosandValue(Pos, Expression));
                    this.IndividualCount.Add(type, ls);
                }
                else
                {
                    List<cIndividualPosandValue> ls = this.IndividualCount[type];
                    ls.Add(new cIndividualPosandValue(Pos, Expression));
                    this.IndividualCount[type] = ls;
                }
            }

        }

        
        /// <summary>
        /// A factor group: its terms are added together, and the groups in one list of ExpressInfo_
        /// are multiplied together. The list constructor keeps the given list itself and marks its
        /// first term Updated, so that list must have at least one term.
        /// </summary>
        [Serializable]
        public class cIndiVidualExpression
        {
            public List<cNumDenoSpecial> Expression;

            public cIndiVidualExpression()
            {
                this.Expression = new List<cNumDenoSpecial>();
            }

            public cIndiVidualExpression(List<cNumDenoSpecial> T)
            {
                this.Expression = T;
                this.Expression[0].Updated = true;
            }
        }

        /// <summary>
        /// A solved side, read as (NCommonValue × NumValue) over (DCommonValue × DenoValue), where
        /// each is a product of factor groups. When ExpressNumerator is set, PrintNumDeno shows the
        /// two strings instead of the lists, once, and then clears them.
        /// </summary>
        [Serializable]
        public class ExpressInfo_
        {
            public string ExpressNumerator;
            public string ExpressDenominator;
            public List<cIndiVidualExpression> NumValue = new List<cIndiVidualExpression>();
            public List<cIndiVidualExpression> DenoValue = new List<cIndiVidualExpression>();
            public List<cIndiVidualExpression> NCommonValue = new List<cIndiVidualExpression>();
            public List<cIndiVidualExpression> DCommonValue = new List<cIndiVidualExpression>();

            public ExpressInfo_()
            { }
        }

        private class sExpression_
        {
            public string Expressions;
            public bool HideIt;
            public sExpression_(bool HideIt_)
            {
                this.HideIt = HideIt_;
            }
            public sExpression_(string sExpressions_, bool HideIt_)
            {
                this.Expressions = sExpressions_;
                this.HideIt = HideIt_;
            }
        }


        /// <summary>
        /// One term copied out of the parse structure: its numerator term, its divisor when it has
        /// one, and, for groups after the first, that group's common factors. A list stays null
        /// when its value is null, and SolverNew tests for null before using it.
        /// </summary>
        public class cIndividualnew_
        {
            public List<cNumDenoSpecial> CommonN; 
            public List<cNumDenoSpecial> CommonD;
            public List<cNumDenoSpecial> Numerator;
            public List<cNumDenoSpecial> Denomenator;

            public cIndividualnew_(cNumDenoSpecial Num, cNumDenoSpecial Deno)
            {
                if (Num != null)
                {
                    if (this.Numerator == null)
                    {
                        this.Numerator = new List<cNumDenoSpecial>();
                    }
                    this.Numerator.Add(Num);
                }
                if (Deno != null)
                {
                    if (this.Denomenator == null)
                    {
                        this.Denomenator = new List<cNumDenoSpecial>();
                    }
                    this.Denomenator.Add(Deno);
                }
            }
            public cIndividualnew_(cNumDenoSpecial Num, cNumDenoSpecial Deno, cNumDenoSpecial CommonNum, cNumDenoSpecial CommonDeno)
            {
                if (CommonNum != null)
                {
                    if (this.CommonN == null)
                    {
                        this.CommonN = new List<cNumDenoSpecial>();
                    }
                    this.CommonN.Add(CommonNum);
                }
                if (CommonDeno != null)
                {
                    if (this.CommonD == null)
                    {
                        this.CommonD = new List<cNumDenoSpecial>();
                    }
                    this.CommonD.Add(CommonDeno);
                }
                if (Num != null)
                {
                    if (this.Numerator == null)
                    {
                        this.Numerator = new List<cNumDenoSpecial>();
                    }
                    this.Numerator.Add(Num);
                }
                if (Deno != null)
                {
                    if (this.Denomenator == null)
                    {
                        this.Denomenator = new List<cNumDenoSpecial>();
                    }
                    this.Denomenator.Add(Deno);
                }
            }
        }

        /// <summary>
        /// The terms of one side, flattened from its bracket groups. MainCommonN and MainCommonD
        /// hold the common factor of the first group, which SolverNew applies to the sum of all
        /// terms.
        /// </summary>
        public class cEachIndividual_
        {
            public List<cNumDenoSpecial> MainCommonN;
            public List<cNumDenoSpecial> MainCommonD;
            public List<cIndividualnew_> oIndiValue;
            public cEachIndividual_()
            {   
                this.MainCommonN = new List<cNumDenoSpecial>();
                this.MainCommonD = new List<cNumDenoSpecial>();
                this.oIndiValue = new List<cIndividualnew_>();
            }

            /// <summary>
            /// Replaces the main common lists instead of adding to them. PopulteData calls it once,
            /// for the first group.
            /// </summary>
            public void AddValueCND(cNumDenoSpecial CommonNum, cNumDenoSpecial CommonDeno)
            {
                this.MainCommonN = new List<cNumDenoSpecial>();
                this.MainCommonD = new List<cNumDenoSpecial>();
                this.MainCommonN.Add(CommonNum);
                this.MainCommonD.Add(CommonDeno);
            }

            public void AddValue(cNumDenoSpecial Num, cNumDenoSpecial Deno)
            {
                this.oIndiValue.Add(new cIndividualnew_(Num, Deno));
            }

            public void AddValue(cNumDenoSpecial Num, cNumDenoSpecial Deno, cNumDenoSpecial CommonNum, cNumDenoSpecial CommonDeno)
            {
                this.oIndiValue.Add(new cIndividualnew_(Num, Deno, CommonNum, CommonDeno));
            }
        }

        /// <summary>
        /// Per-operand holder. Its oEachIndividualND receives the numerator side at index 0 and the
        /// denominator side at index 1, matching IndiNumDeno in SolverNew.
        /// </summary>
        public class cMainSolver
        {
            public List<cEachIndividual_> oEachIndividualND;
            public cMainSolver()
            {
                this.oEachIndividualND = new List<cEachIndividual_>();
            }
        }
        #endregion

        /// <summary>
        /// Leftover factors set by FindCommonNumDeno for lists of more than one term.
        /// RemoveCommonFactors reads them when TakeCommonOut or ISNumDeno is set.
        /// </summary>
        private CMultiFactor CommonNumT = new CMultiFactor();
        private CMultiFactor CommonNumD = new CMultiFactor();

        /// <summary>
        /// One cMainSolver per operand, filled by PopulteData. MainSolverCounter is the index being
        /// filled, and nothing resets it.
        /// </summary>
        private List<cMainSolver> oMainSolver = new List<cMainSolver>();
        private int MainSolverCounter;
        /// <summary>
        /// Writes a product of factor groups as text, putting groups of more than one term in
        /// parentheses. When the whole product is exactly "1" it returns empty text, so callers can
        /// put it in front of another factor without a leading 1.
        /// </summary>
        private string GetCommonExpression(List<cIndiVidualExpression> CommonExpress)
        {
            string Solution = "";
            foreach (cIndiVidualExpression Common in CommonExpress)
            {
                if (Common.Expression != null)
                {
                    string sCommon = GetExpression(Common.Expression);
                    if (Common.Expression.Count > 1)
                    {
                        Solution += "(" + sCommon + ")";
                    }
                    else
                    {
                        Solution += sCommon;
                    }
                }
            }
            if (Solution == "1")
            {
                return "";
            }
            return Solution;
        }
        /// <summary>
        /// Merges the values inside every common factor and every term of one side, pairing each
        /// numerator term with the divisor at the same index when there is one. Divisors past the
        /// last numerator term are not visited. Returns true when any MergeSame call does, which,
        /// given MergeSame's result, is whenever the side has a group.
        /// </summary>
        private bool Simplify(ref cBracketIndividual T2)
        {
            bool Return = false;
            cIndividualNumDeno_ output = T2.oIndividualInfo;
            for (int i = 0; i < output.oIndividual.Count; i++)
            {
                cNumDenoSpecial Common = output.oIndividual[i].CommonN;
                Return = Common.MergeSame() ? true : Return;
                Common = output.oIndividual[i].CommonD;
                Return = Common.MergeSame() ? true : Return;

                int j = 0;
                foreach (cNumDenoSpecial Trig in output.oIndividual[i].IndividualN)
                {
                    Return = Trig.MergeSame() ? true : Return;
                    if (output.oIndividual[i].IndividualD.Count > j)
                    {
                        Return = output.oIndividual[i].IndividualD[j].MergeSame() ? true : Return;
                    }
                    j++;
                }
            }
            return Return;
        }

        /// <summary>
        /// Brackets printed but not yet closed. PrintNumDeno resets it at the start of each
        /// unsolved side and closes whatever is still open at the end.
        /// </summary>
        private int BracketFound;
        /// <summary>
        /// Appends the cells for one side to T. An unsolved side is drawn from its raw groups: the
        /// common factor and "(" before a group's first term, a separator sign between terms, ")"
        /// after groups marked ClosedFound, and any brackets still open at the end, with the last
        /// one carrying the bracket power. A solved side is drawn from its ExpressInfo_, or not at
        /// all when Skip is set.
        /// </summary>
        private void PrintNumDeno(ref List<cMatrix.cDivisionRow> T, ref cBracketIndividual T2)
        {
            string sSign = "";
            string sSignD = "";
            cIndividualNumDeno_ output = T2.oIndividualInfo;
            if (!T2.Solved)
            {
                this.BracketFound = 0;
                for (int i = 0; i < output.oIndividual.Count; i++)
                {
                    bool FirstRun = true;
                    string CommonN = output.oIndividual[i].CommonN.PrintNumber(out sSign); // Value before the bracket begin in nominator and Common
                    string CommonD = output.oIndividual[i].CommonD.PrintNumber(out sSign); // Value before the bracket begin in denominator and common
                    int j = 0;
                    foreach (cNumDenoSpecial RPart in output.oIndividual[i].IndividualN)
                    {
                        
                        string N = RPart.PrintNumber(out sSign);

                        string sExpressD = "";
                        if (output.oIndividual[i].IndividualD.Count > j)
                        {
                            sExpressD = output.oIndividual[i].IndividualD[j].PrintNumber(out sSignD);
                        }
                        if (sSign == "+" && i == 0)
                        {
                            sSignD = "";
                        }
                        // In a lone group, each term after the first is preceded by its own sign.
                        // In later groups, every term is preceded by the sign of its divisor
                        // entry, which AddNewValue created with the operator's sign.
                        if (i > 0)
                        {
                            T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sSignD, EColorName.EYellow_, ""), 1));
                        }
                        else if (output.oIndividual.Count == 1)
                        {
                            if (j > 0)
                            {
                                T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sSign, EColorName.EYellow_, ""), 1));
                            }
                        }
                        j++;

                        if (FirstRun)
                        {
                            FirstRun = false;
                            // The outer test is also true when either text is null, which is what
                            // an untouched common factor returns because its Solution was never
                            // set. The inner test then decides: null for both means no common
                            // factor was set, and in that case only a raised bracket opens one.
                            if (CommonN != "" || CommonD != "")
                            {
                                // A common factor opens a bracket, and BracketFound counts
                                // brackets still open so they can be closed below.
                                // A raised bracket opens one even with no common factor.
                                if (CommonN != null || CommonD != null || output.BracketPower > 1)
                                {
                                    BracketFound++;
                                    if (CommonN != null || CommonD != null)
                                    {
                                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(CommonN, EColorName.EAqua_, CommonD)));
                                    }
                                    T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(", EColorName.EYellow_, "")));
                                }
                            }
                        }

                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(N, EColorName.EAqua_, sExpressD)));
                    }
                    // A group marked ClosedFound gets its ")" right after its terms, leaving one
                    // fewer bracket open.
                    if (output.oIndividual[i].ClosedFound)
                    {
                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(")", EColorName.EYellow_, "")));
                        this.BracketFound--;
                    }
                }

                while (this.BracketFound > 0)
                {
                    // Only the last bracket closed, the outermost one still open, gets the
                    // superscript power.
                    string sPower = this.BracketFound == 1 && output.BracketPower > 1 ? "<sup>" + output.BracketPower.ToString() + "</sup>" : "";
                    T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(")" + sPower, EColorName.EYellow_, "")));
                    this.BracketFound--;

                }
            }
            else
            {
                if (!T2.Skip)
                {
                    EColorName EColor = T2.ChangeColor ? EColorName.ERed_ : EColorName.EOrange_;
                    // Stored strings come from PrintWithLcm and are shown only once; clearing them
                    // here makes the next render fall back to the lists.
                    if (T2.Expression.ExpressNumerator != "" && T2.Expression.ExpressNumerator != null)
                    {
                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(T2.Expression.ExpressNumerator, EColor, T2.Expression.ExpressDenominator)));
                        T2.Expression.ExpressNumerator = "";
                        T2.Expression.ExpressDenominator = "";
                    }
                    else
                    {
                        // Otherwise each part is written as its common factors followed by its
                        // main factors, with a numerator of 1 when nothing remains.
                        ExpressInfo_ ReturnValue = T2.Expression;
                        string N = GetCommonExpression(ReturnValue.NCommonValue) + GetExpression(ReturnValue.NumValue, false);
                        if (N == "")
                        {
                            N = "1";
                        }
                        string D = GetCommonExpression(ReturnValue.DCommonValue) + GetExpression(ReturnValue.DenoValue, false);
                        // A lone empty term list means the terms added up to nothing, which is 0.
                        if (ReturnValue.NumValue.Count == 1 && ReturnValue.NumValue[0].Expression.Count == 0)
                        {
                            N = "0";
                            D = "";
                        }
                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(N, EColor, D)));
                    }
                    // A bracket not yet raised shows its power.
                    if (output.BracketPower > 1)
                    {
                        // The bracket is inserted at the start of T, which holds only this side's
                        // cells, so it wraps the whole side.
                        T.Insert(0, new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("(", EColorName.EYellow_, ""), 1));
                        T.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(")<sup>" + output.BracketPower.ToString() + "</sup>", EColorName.EYellow_, ""), 1));
                    }
                }
            }
        }

        /// <summary>
        /// Copies one side's terms into a new cEachIndividual_ of the cMainSolver at
        /// MainSolverCounter. The first group's common factor becomes the side's main common
        /// factor, while terms of later groups carry their own group's common factor. A term's
        /// divisor is attached only when the divisor holds values.
        /// </summary>
        private void PopulteData(cBracketIndividual T2)
        {
            int MSC = this.MainSolverCounter;
            this.oMainSolver[MSC].oEachIndividualND.Add(new cEachIndividual_());
            int EINDCounter = this.oMainSolver[MSC].oEachIndividualND.Count() - 1;

            cIndividualNumDeno_ output = T2.oIndividualInfo;
            for (int i = 0; i < output.oIndividual.Count; i++)
            {
                if (i == 0)
                {
                    this.oMainSolver[MSC].oEachIndividualND[EINDCounter].AddValueCND(output.oIndividual[i].CommonN, output.oIndividual[i].CommonD);
                }
                int j = 0;
                foreach (cNumDenoSpecial RPart in output.oIndividual[i].IndividualN)
                {
                    // A term with a zero factor is cleared and adds nothing to the sum.
                    RPart.RemoveIt();
                    // j still advances for a skipped term, so the divisor paired with each later
                    // term stays at the same index.
                    if (!RPart.oTrigoValue.IsFilled)
                    {
                        j++;
                        continue;
                    }
                    cNumDenoSpecial D = null;
                    if (output.oIndividual[i].IndividualD.Count > j && output.oIndividual[i].IndividualD[j].oTrigoValue.IsFilled)
                    {
                        D = output.oIndividual[i].IndividualD[j];
                    }

                    if (i == 0)
                    {
                        this.oMainSolver[MSC].oEachIndividualND[EINDCounter].AddValue(
                            RPart, D);
                    }
                    else
                    {
                        this.oMainSolver[MSC].oEachIndividualND[EINDCounter].AddValue(
                            RPart, D, output.oIndividual[i].CommonN, output.oIndividual[i].CommonD);
                    }
                    j++;
                }
            }
        }

        /// <summary>
        /// Adds one cMainSolver per operand and fills it with the numerator side first and the
        /// denominator side second, so each holds two entries in that order.
        /// </summary>
        private void PopulteData()
        {
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            foreach (cBracketIndividualA T2 in ls)
            {
                this.oMainSolver.Add(new cMainSolver());
                this.PopulteData(T2.MainNumerator);
                this.PopulteData(T2.MainDenominator);
                this.MainSolverCounter++;
            }
        }

        /// <summary>
        /// Returns the solved ExpressInfo_ stored on the operand at MainCounter: the numerator side
        /// for 0 and the denominator side for anything else. It is the stored object itself, and it
        /// is null for a side that SetColor never filled.
        /// </summary>
        private ExpressInfo_ GetExpression(int _IndiNumDeno)
        {
            List<cBracketIndividualA> LsOfExpress = this.oBracketWithValue.GetExpression();
            if (_IndiNumDeno == 0)
            {
                return LsOfExpress[this.MainCounter].MainNumerator.Expression;
            }
            return LsOfExpress[this.MainCounter].MainDenominator.Expression;
        }
        /// <summary>
        /// MainCounter and IndiNumDeno form the cursor that SetColor, SkipIt and GetExpression act
        /// on. SolverNew moves it operand by operand and side by side.
        /// </summary>
        private int MainCounter;
        private int IndiNumDeno;

        /// <summary>
        /// Hides the numerator side of every operand after the first, since their values are about
        /// to be added into operand 0, then points the cursor back at operand 0's numerator so the
        /// sum is stored there.
        /// </summary>
        private void SkipRest()
        {
            int i = 0;
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            foreach (cBracketIndividualA oBracket in ls)
            {
                if (i > 0)
                {                   
                    this.MainCounter = i;
                    SkipIt(0);
                }
                i++;
            }
            this.MainCounter = 0;
            this.IndiNumDeno = 0;
        }

        /// <summary>
        /// Gathers the solved value of every operand for the final addition. After division each
        /// operand's whole value sits in its numerator side, so only those sides are cloned. The
        /// loop then removes operands 1 and up from the working list, starting from the end,
        /// leaving operand 0 to receive the sum.
        /// </summary>
        private List<ExpressInfo_> GetAllExpression()
        {
            List<ExpressInfo_> ls = new List<ExpressInfo_>();
            List<cBracketIndividualA> ls2 = this.oBracketWithValue.GetExpression();
            foreach (cBracketIndividualA oBracket in ls2)
            {
                ls.Add(DeepCopy_.DeepClone<ExpressInfo_>(oBracket.MainNumerator.Expression));
            }
            for (int i = this.oBracketWithValue.GetExpression().Count - 1; i> 0; i--)
            {
                // RemoveExpression returns the operator before operand i. For any operator other
                // than "+", the first term of the operand's first numerator group is given
                // FrontSign -1 and sign "-".
                string op = this.oBracketWithValue.RemoveExpression(i);
                // A zero operand adds nothing to the sum.
                if (ls[i].NumValue[0].Expression.Count == 0)
                {
                    ls.RemoveAt(i);
                }
                else if (op != "+")
                {
                    ls[i].NumValue[0].Expression[0].FrontSign = -1;
                    ls[i].NumValue[0].Expression[0].sSign = "-";
                }
            }
            // A zero first operand is dropped only when another operand remains, so a sum of zeros
            // still has one operand to print.
            if (ls.Count > 1 && ls[0].NumValue[0].Expression.Count == 0)
            {
                ls.RemoveAt(0);
            }
            // Clearing operand 0's operator keeps the printout of the result from ending with an
            // operator cell.
            this.oBracketWithValue.RemoveOperator(0);
            return ls;
        }
        /// <summary>
        /// Marks the side at the cursor as Solved. With true, it stores the DeepClone result of
        /// Express as that side's value and draws it with ERed_; with false, it hides the side
        /// instead.
        /// </summary>
        private void SetColor(ref ExpressInfo_ Express, bool Color)
        {
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            if (this.IndiNumDeno == 0)
            {
                ls[this.MainCounter].MainNumerator.ChangeColor = Color;
                ls[this.MainCounter].MainNumerator.Solved = true;
                if (!Color)
                {
                    ls[this.MainCounter].MainNumerator.Skip = true;
                }
                else
                {
                    ls[this.MainCounter].MainNumerator.Expression = DeepCopy_.DeepClone<ExpressInfo_>(Express);
                }
            }
            else
            {
                ls[this.MainCounter].MainDenominator.ChangeColor = Color;
                ls[this.MainCounter].MainDenominator.Solved = true;
                if (!Color)
                {
                    ls[this.MainCounter].MainDenominator.Skip = true;
                }
                else
                {
                    ls[this.MainCounter].MainDenominator.Expression = DeepCopy_.DeepClone<ExpressInfo_>(Express);
                }
            }
        }
        /// <summary>
        /// Hides a side without changing its stored value; a hidden side prints nothing.
        /// </summary>
        private void SkipIt(int _IndiNumDeno)
        {
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            if (_IndiNumDeno == 0)
            {
                ls[this.MainCounter].MainNumerator.Skip = true;
            }
            else
            {
                ls[this.MainCounter].MainDenominator.Skip = true;
            }
        }
        /// <summary>
        /// Changes only the color flag. SolverNew calls it with false right after a printout, so
        /// that step shows in EOrange_ from then on.
        /// </summary>
        private void SetColor(bool Color)
        {
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            if (this.IndiNumDeno == 0)
            {
                ls[this.MainCounter].MainNumerator.ChangeColor = Color;
            }
            else
            {
                ls[this.MainCounter].MainDenominator.ChangeColor = Color;
            }
        }
        /// <summary>
        /// Runs the whole simplification on the expression Initialize parsed and returns the markup
        /// for every step. Values are merged first, terms are copied into oMainSolver, each operand
        /// is then solved side by side and divided, the operands are added, and the result is
        /// rationalized last. The cursor fields MainCounter and IndiNumDeno must match the operand
        /// and side being worked on whenever SetColor or GetExpression is called.
        /// </summary>
        public string SolverNew()
        {
            string Solution = "";
            bool Change = false;
            List<cBracketIndividualA> ls = this.oBracketWithValue.GetExpression();
            foreach (cBracketIndividualA oBracket in ls)
            {
                cMatrix.cDivisionRow5 T2 = new cMatrix.cDivisionRow5();
                // Merging changes the stored terms in place, so PopulteData below copies values
                // that are already merged.
                Change = this.Simplify(ref oBracket.MainNumerator) ? true : Change;
                Change = this.Simplify(ref oBracket.MainDenominator) ? true : Change;
            }
            // Simplify reports a change for any side that has a group, so this shows the merged
            // expression.
            if (Change)
            {
                List<cMatrix.cDivisionRow5> LS2 = new List<cMatrix.cDivisionRow5>();


                Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS2, true);
            }
            this.PopulteData();

            // MainCounter walks the operands in the same order as oMainSolver, which PopulteData
            // filled with one entry per operand.
            this.MainCounter = 0;
            ExpressInfo_ Solution2;
            // oEachIndividualND holds the numerator side and then the denominator side, so
            // IndiNumDeno counts 0 and then 1.
            foreach (cMainSolver oMain in this.oMainSolver)
            {
                this.IndiNumDeno = 0;
                foreach (cEachIndividual_ oEach in oMain.oEachIndividualND)
                {
                    List<ExpressInfo_> tsExpress = new List<ExpressInfo_>();
                    // Each term becomes its own ExpressInfo_: the term as numerator, its divisor
                    // as denominator and, for terms of later bracket groups, the group's common
                    // factors. Adding them is therefore an addition of fractions.
                    foreach (cIndividualnew_ Kl in oEach.oIndiValue)
                    {
                        ExpressInfo_ lsExpress = new ExpressInfo_();
                        lsExpress.NumValue.Add(new cIndiVidualExpression(Kl.Numerator));
                        if (Kl.Denomenator != null)
                        {
                            lsExpress.DenoValue.Add(new cIndiVidualExpression(Kl.Denomenator));
                        }
                        if (Kl.CommonN != null)
                        {
                            lsExpress.NCommonValue.Add(new cIndiVidualExpression(Kl.CommonN));
                        }
                        if (Kl.CommonD != null)
                        {
                            lsExpress.DCommonValue.Add(new cIndiVidualExpression(Kl.CommonD));
                        }
                        tsExpress.Add(lsExpress);
                    }

                    // Side is the parse structure for the side at the cursor; its BracketPower
                    // decides whether the sum is raised.
                    cIndividualNumDeno_ Side = (this.IndiNumDeno == 0 ? ls[this.MainCounter].MainNumerator : ls[this.MainCounter].MainDenominator).oIndividualInfo;
                    int Power = Side.BracketPower;
                    // Two or more terms are added over a common denominator. When that step
                    // prints, LS2 receives the "before =" cells from PrintWithLcm, and the state
                    // after the addition is appended to them and printed in the same table.
                    if (tsExpress.Count > 1)
                    {
                        List<cMatrix.cDivisionRow5> LS2 = new List<cMatrix.cDivisionRow5>();

                        ExpressInfo_ ExpressReturned = new ExpressInfo_();
                        // A raised bracket is added without the factors outside it.
                        Solution += this.AddExpressionAdd2(tsExpress, ref ExpressReturned, ref LS2, Power > 1 ? null : oEach.MainCommonN, Power > 1 ? null : oEach.MainCommonD);
                        this.SetColor(ref ExpressReturned, true);
                        if (LS2.Count > 0)
                        {
                            Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS2, true);
                        }
                        // Switching the color back after printing leaves this step in EOrange_ in
                        // later printouts.
                        this.SetColor(false);
                    }
                    else
                    {
                        if (tsExpress != null)
                        {
                            // A single term needs no addition and is stored as the side's value
                            // directly.
                            if (tsExpress.Count > 0)
                            {
                                ExpressInfo_ TempExpress = DeepCopy_.DeepClone<ExpressInfo_>(tsExpress[0]);
                                this.SetColor(ref TempExpress, true);
                            }
                            else if (this.IndiNumDeno == 0 && Side.oIndividual.Any(o => o.IndividualN.Count > 0))
                            {
                                // Every term was zero: a lone empty term list is 0.
                                ExpressInfo_ TempExpress = new ExpressInfo_();
                                TempExpress.NumValue.Add(new cIndiVidualExpression());
                                this.SetColor(ref TempExpress, true);
                            }
                        }
                    }
                    // A power after the bracket raises its solved sum; the factors outside the
                    // bracket then join it.
                    if (Power > 1)
                    {
                        // The stored value is fetched live, raised in place, and stored again by
                        // SetColor. BracketPower goes back to 1, so PrintNumDeno no longer adds
                        // the superscript to a value that is already raised.
                        ExpressInfo_ Raised = this.GetExpression(this.IndiNumDeno);
                        this.RaisePower(Raised, Power);
                        if (tsExpress.Count > 1 && oEach.MainCommonN[0].oTrigoValue.IsFilled)
                        {
                            Raised.NCommonValue.Insert(0, new cIndiVidualExpression(oEach.MainCommonN));
                        }
                        if (tsExpress.Count > 1 && oEach.MainCommonD[0].oTrigoValue.IsFilled)
                        {
                            Raised.DCommonValue.Insert(0, new cIndiVidualExpression(oEach.MainCommonD));
                        }
                        Side.BracketPower = 1;
                        this.SetColor(ref Raised, true);
                        List<cMatrix.cDivisionRow5> LS2 = new List<cMatrix.cDivisionRow5>();
                        Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS2, true);
                        this.SetColor(false);
                    }
                    // Moving IndiNumDeno to 1 makes the second entry of oEachIndividualND, the
                    // denominator side, get stored on MainDenominator.
                    this.IndiNumDeno++;
                }
                bool PrintInfo = false;
                // Divides the numerator side's value by the denominator side's. A side that was
                // never stored reads as null, and a null denominator leaves the numerator as it
                // is.
                Solution2 = this.DivideExpression2(this.GetExpression(0), this.GetExpression(1), out PrintInfo);

                this.IndiNumDeno = 0;
                // The quotient is stored on the numerator side and the denominator side is hidden,
                // so each operand now shows as one fraction.
                this.SetColor(ref Solution2, true);

                this.IndiNumDeno = 1;
                this.SkipIt(this.IndiNumDeno);


                if (PrintInfo)
                {
                    List<cMatrix.cDivisionRow5> LS2 = new List<cMatrix.cDivisionRow5>();
                    Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS2, true);
                }
                this.MainCounter++;
            }
            List<cMatrix.cDivisionRow5> LS = new List<cMatrix.cDivisionRow5>();
            this.SkipRest();
            ExpressInfo_ ExpressReturned2 = new ExpressInfo_();
            // Counted before GetAllExpression removes operands, so it can show afterwards whether
            // an addition took place.
            int iOperands = ls.Count;
            List<ExpressInfo_> AllExpress = this.GetAllExpression();
            // All operands are added as fractions with no outer common factors; a single operand
            // is simply copied into ExpressReturned2.
            string sPrint = this.AddExpressionAdd2(AllExpress, ref ExpressReturned2, ref LS, null, null);
            this.SetColor(ref ExpressReturned2, true);
            // sPrint holds the LCM explanation and LS the "before =" cells; when either exists,
            // the addition has already printed something.
            if (sPrint != "" || LS.Count > 0)
            {
                Solution += sPrint;
                if (LS.Count > 0)
                {
                    Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS);
                }
            }
            else if (iOperands > 1 || AllExpress[0].NumValue[0].Expression.Count == 0)
            {
                // Operands without denominators are added with no LCM row, so the sum is printed
                // here, as is a value of 0.
                Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS);
            }

            this.MainCounter = 0;
            // ansValue is the stored object, so Rationalize and the calls below change the result
            // in place, and the final printout shows it without another SetColor.
            ExpressInfo_ ansValue = this.GetExpression(0);
            List<cNumDenoSpecial> RNum = new List<cNumDenoSpecial>();
            Solution += this.Rationalize(ref ansValue, out RNum);

            // RNum, the conjugate, is filled only when Rationalize acted. The numerator's first
            // group is multiplied by it and like terms are added before printing.
            if (RNum.Count > 0)
            {
                this.MultiplyExpression(ref ansValue.NumValue[0].Expression, RNum);
                this.CanAddThem(ref ansValue.NumValue[0].Expression);
                this.Condense(ref ansValue);
                Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS);
            }
            return Solution;

        }

        /// <summary>
        /// Raises every factor of a solved side to Power, expanding each sum term by term and
        /// adding like terms, so (1+√3)/2 squared becomes (4+2√3)/4.
        /// </summary>
        private void RaisePower(ExpressInfo_ Express, int Power)
        {
            // All four lists are raised, so common factors and denominators get the same power as
            // the main numerator.
            foreach (List<cIndiVidualExpression> Factors in new[] { Express.NumValue, Express.DenoValue, Express.NCommonValue, Express.DCommonValue })
            {
                foreach (cIndiVidualExpression Factor in Factors)
                {
                    // Base is copied once before the loop, so each round multiplies by the
                    // original factor rather than by the growing product: for Power 3, a factor f
                    // becomes f·f and then f·f·f.
                    List<cNumDenoSpecial> Base = DeepCopy_.DeepClone<List<cNumDenoSpecial>>(Factor.Expression);
                    for (int p = 1; p < Power; p++)
                    {
                        this.MultiplyExpression(ref Factor.Expression, Base);
                        // Adding like terms after each round keeps the next multiplication working
                        // on the combined terms.
                        this.CanAddThem(ref Factor.Expression);
                    }
                }
            }
        }

        /// <summary>
        /// Merges the single-term groups of each of the four lists into one group per list.
        /// </summary>
        private void Condense(ref ExpressInfo_ Express)
        {
            this.Condense(ref Express.NumValue);
            this.Condense(ref Express.DenoValue);
            this.Condense(ref Express.NCommonValue);
            this.Condense(ref Express.DCommonValue);
        }
        /// <summary>
        /// Renders every operand of oBracketWithValue, in order, into T2: one cDivisionRow5 per
        /// operand with numerator cells over denominator cells, followed by a row for its operator
        /// when it has one. With PrintSolution true, all rows, including any T2 already held,
        /// become one table and the markup is returned. With false, an "=" row is appended and
        /// empty text returned, so a later call can add the new state after it. Rendering consumes
        /// preformatted strings through PrintNumDeno, so calling it changes stored state.
        /// </summary>
        private string PrintInitialExpression(cBracketWithValue oBracketWithValue, ref List<cMatrix.cDivisionRow5> T2, bool PrintSolution = true)
        {
            if (T2.Count == 0)
            {
                T2 = new List<cMatrix.cDivisionRow5>();
            }

            List<cBracketIndividualA> ls = oBracketWithValue.GetExpression();
            foreach (cBracketIndividualA oBracket in ls)
            {
                cMatrix.cDivisionRow5 T = new cMatrix.cDivisionRow5();
                // Both sides of an operand go into the same cDivisionRow5, numerator cells over
                // denominator cells.
                this.PrintNumDeno(ref T.MyNumValues, ref oBracket.MainNumerator);
                this.PrintNumDeno(ref T.MyDenoValues, ref oBracket.MainDenominator);
                T2.Add(T);
                // The operator gets a row of its own after the operand.
                if (oBracket.sOperator != "" && oBracket.sOperator != null)
                {
                    T = new cMatrix.cDivisionRow5();
                    T.MyNumValues.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(oBracket.sOperator, EColorName.EYellow_, ""), 1));
                    T2.Add(T);
                }
            }
            string Solution = "";
            if (PrintSolution)
            {
                Solution = cMatrix.GenerateDivisionRow4(new List<cMatrix.cDivisionRow4> { new cMatrix.cDivisionRow4(T2) }, "MainAnswerTable", true, true, false);
            }
            else
            {
                cMatrix.cDivisionRow5 T = new cMatrix.cDivisionRow5();
                T.MyNumValues.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("=", EColorName.EYellow_, ""), 1));
                T2.Add(T);
            }
            return Solution;
        }
        /// <summary>
        /// Reads the tokens once, left to right, and builds two copies of the expression. The local
        /// oBracket keeps trig functions by name for the first printout, while
        /// this.oBracketWithValue receives each trig value found by
        /// TrigoSpecificAngle.FindTrigoValue as numbers. eIndivid tracks whether values go to the
        /// operand's numerator or to its part after "/", intopencount holds the bracket depth, and
        /// nSign the last "+" or "-". Returns markup for the expression as given, a list of
        /// substituted values, and the expression after substitution.
        /// </summary>
        public string Initialize(List<string> StackValues)
        {
            cBracketWithValue oBracket = new cBracketWithValue();
            List<string> ls = new List<string>();

            int intopencount = 0;

            eIndvidualPos eIndivid = eIndvidualPos.enumerator;
            eIndvidualPos eMain = eIndvidualPos.enumerator;
            // nSign is kept across tokens and gives the sign of the next term started inside a
            // bracket.
            int nSign = 1;

            // Cases inside the switch advance i past any tokens they consume (an angle, a "^ n", a
            // radicand), so the loop's own increment lands on the next unread token.
            for (int i = 0; i < StackValues.Count; i++)
            {
                // FindTrigoValue replaces Trig and TrigInverse when a function is looked up; for
                // other tokens they stay empty.
                cNumDenoSpecial Trig = new cNumDenoSpecial();
                cNumDenoSpecial TrigInverse = new cNumDenoSpecial();
                bool skip = false;
                string TrigoValue = "";
                double Value = 1;
                int RootPower = 1;
                eOpertorId eSkip = eOpertorId.eNone_;
                bool RepeatTrigo = false;
                bool FoundInteger = false;
                /// Added with N <-- Numerators
                /// Added with D <--Denominators

                int nPower_ = 1;
                switch (StackValues[i])
                {
                    case "TAN": // N, D
                    case "COT": // D, N
                    case "COS": // N, D
                    case "SEC": // D, N
                    case "SIN": // N, D,
                    case "COSEC": //D, N
                        eSkip = eOpertorId.eNotSkip;

                        // A power is written after the angle: for "SIN 30 ^ 2", StackValues[i + 2]
                        // is "^" and StackValues[i + 3] is the exponent. FoundInteger then makes
                        // the case skip those two tokens as well as the angle.
                        if (StackValues.Count > i + 2 && StackValues[i + 2] == "^")
                        {
                            nPower_ = Int32.Parse(StackValues[i + 3]);
                            FoundInteger = true;
                        }
                        // When the value is known, Trig holds the part printed as numerator and
                        // TrigInverse the part printed as denominator, and both are raised to the
                        // power before they are used.
                        if (TrigoSpecificAngle.FindTrigoValue(StackValues[i], StackValues[i + 1], out Trig, out TrigInverse))
                        {
                            this.MultiplyExponentialy(ref Trig, nPower_);
                            this.MultiplyExponentialy(ref TrigInverse, nPower_);
                            string nsgin = "";
                            // Printed from a copy, as printing clears a zero value.
                            string Numer = DeepCopy_.DeepClone<cNumDenoSpecial>(Trig).PrintNumber(out nsgin);
                            Numer = Numer == "" ? "0" : Numer;
                            string Denom = TrigInverse.PrintNumber(out nsgin);
                            if (Denom != "1")
                            {
                                Numer = Numer + "/" + Denom;
                            }
                            if (nPower_ == 1)
                            {
                                // Each entry reads as name, angle, "=", value, with a trailing
                                // comma that is cut from the last entry when the list is printed.
                                ls.Add(StackValues[i].ToLower() + StackValues[i + 1] + "=" + Numer + ",");
                            }
                            else
                            {
                                ls.Add(StackValues[i].ToLower() + "<sup>" + nPower_.ToString() + "</sup>" + StackValues[i + 1] + "=" + Numer + ",");
                            }
                            RepeatTrigo = true;
                            if (nPower_ != 1)
                            {
                                // The name kept for the symbolic copy carries the power as a
                                // superscript, so the function prints with the power before its
                                // angle.
                                TrigoValue = StackValues[i] + "<sup>" + nPower_.ToString() + "</sup>";
                            }
                            else
                            {
                                TrigoValue = StackValues[i];
                            }
                            Value = Double.Parse(StackValues[i + 1]);
                        }
                        else
                        {
                            // A function with no known value at that angle stays symbolic in both
                            // copies and is handled later as a trig factor.
                            TrigoValue = StackValues[i];
                            Value = Double.Parse(StackValues[i + 1]);

                        }

                        // With a power, i has to pass three tokens (the angle, "^" and the
                        // exponent); without one, only the angle.
                        if (FoundInteger)
                        {
                            i += 2;
                        }
                        i++;
                        break;
                    case "(":
                        // A "(" raises the depth and makes the step after the switch turn the
                        // preceding term into a common factor.
                        intopencount++;
                        eSkip = eOpertorId.eOpenBracket;
                        break;
                    case ")":
                        intopencount--;
                        eSkip = eOpertorId.eSkip;
                        // Factors after a closed top-level bracket multiply the whole bracket.
                        if (intopencount == 0)
                        {
                            this.oBracketWithValue.CloseBracket(eIndivid);
                            oBracket.CloseBracket(eIndivid);
                        }
                        break;
                    // "/" switches later values to the denominator of the current term. Only "+",
                    // "-" or a top-level "^" not right after ")" switch back to the numerator.
                    case "/":
                        eIndivid = eIndvidualPos.edenominator;
                        eMain = eIndvidualPos.enumerator;
                        eSkip = eOpertorId.eSkip;
                        break;
                    case "*":
                        eSkip = eOpertorId.eSkip;
                        break;
                    case "+":
                        // The operator ends the current term. Below, it either ends the operand at
                        // depth 0 or starts a new term inside a bracket.
                        skip = true;
                        eSkip = eOpertorId.eSkip;
                        nSign= 1;
                        break;
                    case "-":
                        skip = true;
                        eSkip = eOpertorId.eSkip;
                        nSign = -1;
                        break;
                    case "√":
                        // Only square roots are read: the next token is the radicand, stored at
                        // root power 2.
                        RootPower = 2;
                        Value = Double.Parse(StackValues[i+1]);
                        eSkip = eOpertorId.eNotSkip;
                        i++;
                        break;
                    case "^":
                        // i moves onto the exponent, so below, StackValues[i] is the exponent,
                        // StackValues[i - 1] the "^" and StackValues[i - 2] the token before it.
                        FoundInteger = true;
                        eSkip = eOpertorId.eSkip;
                        i++;
                        break;
                    // Any other token is taken as a number and parsed after the switch.
                    default:
                        break;
                }

                if (eSkip == eOpertorId.eOpenBracket)
                {
                    // Both copies turn their last term into the common factor of the bracket being
                    // opened.
                    this.oBracketWithValue.OpenBracketFound(eIndivid, eMain);
                    oBracket.OpenBracketFound(eIndivid, eMain);
                }
                else if(eSkip != eOpertorId.eSkip)
                {
                    if (eSkip == eOpertorId.eNone_)
                    {
                        // Double.Parse throws FormatException for a token that is not a number, so
                        // an unrecognized word ends the parse with an exception.
                        Value = Double.Parse(StackValues[i]);
                        // A power after a plain number is read ahead as "number ^ n" and raises
                        // that number, as a power after a trig value does.
                        if (StackValues.Count > i + 2 && StackValues[i + 1] == "^")
                        {
                            // Example: "2 ^ 3" stores the value 8, and i moves past "^" and "3".
                            Value = Math.Pow(Value, Int32.Parse(StackValues[i + 2]));
                            i += 2;
                        }
                    }
                    eIndvidualPos eTemp = eIndivid;
                    eIndvidualPos eTemp2 = eMain;

                    // With a known value, the numeric copy gets the value's parts: each numerator
                    // part goes into the current term at its root power, and the inverse parts go
                    // into the term's divisor list. The symbolic copy gets only the function name
                    // at its angle.
                    if (RepeatTrigo)
                    {
                        string TrigoValue2 = TrigoValue;
                        TrigoValue = "";
                        foreach (int key in Trig.oTrigoValue.PowerId)
                        {
                            foreach (double value in Trig.oTrigoValue.nValue[key])
                            {
                                this.oBracketWithValue.AddValue(TrigoValue, value, key, eTemp, eMain);
                            }
                        }
                        TrigoValue = "";
                        oBracket.AddValue(TrigoValue2, Value, RootPower, eTemp, eMain);


                        foreach (int key in TrigInverse.oTrigoValue.PowerId)
                        {
                            foreach (double value in TrigInverse.oTrigoValue.nValue[key])
                            {
                                // eTemp2 flips on every inverse value, starting from eMain, so a
                                // single inverse value lands in the divisor list.
                                eTemp2 = eTemp2 == eIndvidualPos.edenominator ? eIndvidualPos.enumerator : eIndvidualPos.edenominator;
                                this.oBracketWithValue.AddValue(TrigoValue, value, key, eTemp, eTemp2);
                            }
                        }

                    }
                    else
                    {
                        // Numbers, roots and unknown trig functions go into both copies unchanged.
                        this.oBracketWithValue.AddValue(TrigoValue, Value, RootPower, eTemp, eMain);
                        oBracket.AddValue(TrigoValue, Value, RootPower, eTemp, eMain);
                    }
                    
                }
                else
                {
                    // "+" and "-" at bracket depth 0, or a "^" at depth 0 not right after ")", end
                    // the current top-level operand. Inside brackets, "+" and "-" start a new term in the
                    // current level instead.
                    if (skip |  FoundInteger)
                    {//+ -> horozontal 
                        if (intopencount == 0 && !skip && StackValues[i - 2] == ")")
                        {
                            // A power right after ")" raises that bracket, on its own side.
                            this.oBracketWithValue.CloseBracket(eIndivid, Int32.Parse(StackValues[i]));
                            oBracket.CloseBracket(eIndivid, Int32.Parse(StackValues[i]));
                        }
                        else if (intopencount == 0)
                        {
                            // Ending an operand sends later values back to the numerator side of
                            // the next operand.
                            eIndivid = eIndvidualPos.enumerator;
                            if (skip)
                            {
                                this.oBracketWithValue.Increment(StackValues[i]);
                                oBracket.Increment(StackValues[i]);
                            }
                            else
                            {
                                // A top-level "^" not preceded by ")" ends the operand with "^" as
                                // its operator and the exponent as its Power.
                                this.oBracketWithValue.Increment(StackValues[i - 1], Int32.Parse(StackValues[i]));
                                oBracket.Increment(StackValues[i - 1], Int32.Parse(StackValues[i]));
                            }
                        }
                        else
                        {
                            // The token before the "+" or "-" decides whether this group is marked
                            // as closed for printing.
                            bool ClosedFound = StackValues[i - 1] == ")" ? true : false;
                            this.oBracketWithValue.IncrementIndividual(eIndivid, eMain, nSign, ClosedFound);
                            oBracket.IncrementIndividual(eIndivid, eMain, nSign, ClosedFound);
                        }               
                    }
                }
            }
            List<cMatrix.cDivisionRow5> LS = new List<cMatrix.cDivisionRow5>();
            // The first printout uses the symbolic copy, so the expression appears as it was
            // typed.
            string Solution = this.PrintInitialExpression(oBracket, ref LS, true);

            // When values were substituted, a table lists them and the numeric copy is printed
            // after it.
            if (ls.Count > 0)
            {
                Solution += cAddString.AddStartingTable("SolutionTable");
                string sSubstitute = "";

                cAddString.AddString("Substitute the following Values:", EColorName.EPink_);
                foreach (string s in ls)
                {
                    sSubstitute += s;
                }
                // Removes the trailing comma of the last entry.
                sSubstitute = sSubstitute.Remove(sSubstitute.Length - 1, 1);
                cAddString.AddString(sSubstitute, EColorName.EWhite_);
                Solution += cAddString.AddStringToFinalString(1, "TrigoSubstitute");
                Solution += cAddString.AddEndingTable();
            }

            List<cMatrix.cDivisionRow5> LS2 = new List<cMatrix.cDivisionRow5>();
            if (ls.Count > 0)
            {
                Solution += this.PrintInitialExpression(this.oBracketWithValue, ref LS2, true);
            }
            return Solution;
        }

        /// <summary>
        /// Raises a looked-up value to Exponential in place: the first radicand at each power, the
        /// coefficient included, is raised with Math.Pow, and so is each trig count. Whole factors
        /// are then pulled out of each root and multiplied into the coefficient. Example: √3
        /// squared gives radicand 9 at power 2; when the factor list for 9 is 3, 3, the 3 comes
        /// out, the root entry is removed because it is now 1, and the coefficient becomes 3.
        /// </summary>
        private void MultiplyExponentialy(ref cNumDenoSpecial TValue, int Exponential)
        {
            if (Exponential == 1)
            { return; }
            foreach (int i in TValue.oTrigoValue.PowerId)
            {
                TValue.oTrigoValue.nValue[i][0] = Math.Pow(TValue.oTrigoValue.nValue[i][0], Exponential);
            }
            foreach (string i in TValue.oTrigoValue.Trigoinfo)
            {
                TValue.oTrigoValue.TrigoName[i].Count = (int)Math.Pow(TValue.oTrigoValue.TrigoName[i].Count, Exponential);
            }


            bool Remove = true;
            double OutPuts = 1;
            // The scan starts over after every extraction, because an extraction can remove a
            // PowerId entry and shift the indexes; it stops once a full pass changes nothing.
            // Example: radicand 12 at power 2 with list 2, 2, 3 becomes 3 with OutPuts 2, the next
            // pass finds nothing, and the value is 2√3.
            while (Remove)
            {
                Remove = false;
                for (int i = 0; i < TValue.oTrigoValue.PowerId.Count; i++)
                {
                    if (TValue.oTrigoValue.PowerId[i] != 1)
                    {
                        cLCM obj = new cLCM();
                        double Value = TValue.oTrigoValue.nValue[TValue.oTrigoValue.PowerId[i]][0];
                        obj.FindLCM(Value.ToString(), 0, true, true);
                        double[] Lists = obj.iFinalAnswer();
                        Dictionary<double, int> CommonElements = new Dictionary<double, int>();
                        List<double> SList = new List<double>();

                        foreach (double j in Lists)
                        {
                            if (CommonElements.ContainsKey(j))
                            {
                                CommonElements[j]++;
                            }
                            else
                            {
                                CommonElements.Add(j, 1);
                                SList.Add(j);
                            }
                        }

                        foreach (double j in SList)
                        {
                            int Counting = CommonElements[j];
                            int remvalue = Counting % TValue.oTrigoValue.PowerId[i];
                            int pos = (Counting - remvalue) / TValue.oTrigoValue.PowerId[i];
                            if (pos > 0)
                            {
                                Remove = true;
                                double changed = Math.Pow(j, pos);
                                TValue.oTrigoValue.nValue[TValue.oTrigoValue.PowerId[i]][0] /=
                                    Math.Pow(j, TValue.oTrigoValue.PowerId[i] * pos);
                                if (TValue.oTrigoValue.nValue[TValue.oTrigoValue.PowerId[i]][0] == 1)
                                {
                                    TValue.oTrigoValue.nValue.Remove(TValue.oTrigoValue.PowerId[i]);
                                    TValue.oTrigoValue.PowerId.RemoveAt(i);
                                }
                                OutPuts *= changed;
                            }

                        }
                    }
                    if (Remove)
                    { break; }
                }
            }
            // Extracted factors multiply the coefficient, which is created at power 1 when the
            // value had none.
            if (OutPuts != 1)
            {
                if (!TValue.oTrigoValue.PowerId.Contains(1))
                {
                    TValue.oTrigoValue.PowerId.Add(1);
                }
                if (TValue.oTrigoValue.nValue.ContainsKey(1))
                {
                    TValue.oTrigoValue.nValue[1][0] *= OutPuts;
                }
                else
                {
                    List<double> Values = new List<double>();
                    Values.Add(OutPuts);
                    TValue.oTrigoValue.nValue.Add(1, Values);
                }
            }
        }

        /// <summary>
        /// True only when the first coefficient value is 0; a zero under a root is not detected
        /// here.
        /// </summary>
        private bool ContainZero(cNumDenoSpecial Tz)
        {
            bool Valu = false;
            if (Tz.oTrigoValue.PowerId.Contains(1))
            {
                Valu = Tz.oTrigoValue.nValue[1][0] == 0;
            }
            return Valu;
        }

        /// <summary>
        /// Finds the numeric factor shared by every term of a list, per root power. For each term
        /// without a zero coefficient it records the absolute first value at each power. A power
        /// present in all of those terms gets the HCF of its values from cHCF.FindHCF, read back
        /// from a comma-separated string, and is kept when above 1. Example: terms 4√3 and 6 share
        /// only power 1, with HCF 2, so the result holds 2 at power 1 and nothing for the root.
        /// </summary>
        private CMultiFactor FindCommonFactor(List<cNumDenoSpecial> Expression)
        {
            CMultiFactor CommonValue = new CMultiFactor();
            List<CMultiFactors2_> ExpressFactor = new List<CMultiFactors2_>();
            List<int> AllPowers = new List<int>();
            foreach (cNumDenoSpecial T in Expression)
            {
                if (!this.ContainZero(T)) // if zero exist don't calaculate common factor
                {
                    CMultiFactors2_ Values = new CMultiFactors2_();
                    foreach (int i in T.oTrigoValue.PowerId)
                    {
                        if (!Values.PowerKey.Contains(i))
                        {
                            Values.PowerKey.Add(i);
                        }
                        if (!Values.Values.ContainsKey(i))
                        {
                            Values.Values.Add(i, Math.Abs(T.oTrigoValue.nValue[i][0]));
                        }
                        else
                        {
                            Values.Values[i] *= Math.Abs(T.oTrigoValue.nValue[i][0]);
                        }
                        if (!AllPowers.Contains(i))
                        {
                            AllPowers.Add(i);
                        }
                    }
                    ExpressFactor.Add(Values);
                }
            }
            foreach (int i in AllPowers)
            {
                string shcf = "";
                int counter = 0;
                foreach (CMultiFactors2_ k in ExpressFactor)
                {
                    if (k.PowerKey.Contains(i))
                    {
                        shcf += k.Values[i].ToString() + ",";
                        counter++;
                    }
                }

                // counter equals the number of recorded terms only when every one of them has this
                // power.
                if (counter == ExpressFactor.Count)
                {
                    cHCF HCF_ = new cHCF();
                    shcf = shcf.Remove(shcf.Length - 1, 1); // Remove last ","
                    // The reply is parsed back into a number; a factor of 1 means nothing is
                    // shared, so it is not recorded.
                    double CommonKey = double.Parse(HCF_.FindHCF(shcf, true, true));
                    if (CommonKey > 1)
                    {
                        CommonValue.AddKeyCount(i, CommonKey);
                    }
                }
            }

            return CommonValue;
        }

        /// <summary>
        /// Uses the same gathering as FindCommonFactor, but a power present in every non-zero term
        /// gets the least common multiple of its values from cLCM, kept when above 1. It is called
        /// on one-term denominators, so the values come from that term alone.
        /// </summary>
        private CMultiFactor FindLCM(List<cNumDenoSpecial> Expression)
        {           
            CMultiFactor CommonValue = new CMultiFactor();
            List<CMultiFactors2_> ExpressFactor = new List<CMultiFactors2_>();
            List<int> AllPowers = new List<int>();
            foreach (cNumDenoSpecial T in Expression)
            {
                if (!this.ContainZero(T)) // if zero exist don't calaculate common factor
                {
                    CMultiFactors2_ Values = new CMultiFactors2_();
                    foreach (int i in T.oTrigoValue.PowerId)
                    {
                        if (!Values.PowerKey.Contains(i))
                        {
                            Values.PowerKey.Add(i);
                        }
                        if (!Values.Values.ContainsKey(i))
                        {
                            Values.Values.Add(i, Math.Abs(T.oTrigoValue.nValue[i][0]));
                        }
                        else
                        {
                            Values.Values[i] *= Math.Abs(T.oTrigoValue.nValue[i][0]);
                        }
                        if (!AllPowers.Contains(i))
                        {
                            AllPowers.Add(i);
                        }
                    }
                    ExpressFactor.Add(Values);
                }
            }
            foreach (int i in AllPowers)
            {
                string shcf = "";
                int counter = 0;
                foreach (CMultiFactors2_ k in ExpressFactor)
                {
                    if (k.PowerKey.Contains(i))
                    {
                        shcf += k.Values[i].ToString() + ",";
                        counter++;
                    }
                }

                if (counter == ExpressFactor.Count)
                {
                    cLCM LCM_ = new cLCM();
                    shcf = shcf.Remove(shcf.Length - 1, 1); // Remove last ","
                    double CommonKey = double.Parse(LCM_.FindLCM(shcf, 0, true, false));
                    if (CommonKey > 1)
                    {
                        CommonValue.AddKeyCount(i, CommonKey);
                    }
                }
            }
            return CommonValue;
        }

        /// <summary>
        /// Finds the factor shared between two lists' own common factors, per root power. For a
        /// power both inputs have, the HCF of the two values is taken; when it is above 1, the
        /// power is removed from both inputs, which are changed in place, and recorded in the
        /// result. What remains of each input is copied to CommonNumT or CommonNumD only when its
        /// list had more than one term; otherwise that field is reset empty. Example: inputs 4 and
        /// 6 at power 1 give 2, and both inputs lose power 1.
        /// </summary>
        private CMultiFactor FindCommonNumDeno(CMultiFactor FirstFactor, CMultiFactor SecondtFactor, int CountA, int CountB)
        {
            CMultiFactor Commonn = new CMultiFactor();
            List<int> FinalKey = new List<int>();
            foreach (int i in FirstFactor.PowerKey)
            {
                if (!FinalKey.Contains(i))
                {
                    FinalKey.Add(i);
                }
            }
            foreach (int i in SecondtFactor.PowerKey)
            {
                if (!FinalKey.Contains(i))
                {
                    FinalKey.Add(i);
                }
            }

            foreach (int i in FinalKey)
            {
                // Only powers that both inputs have can share a factor.
                if (FirstFactor.PowerFactors.ContainsKey(i) && SecondtFactor.PowerFactors.ContainsKey(i))
                {
                    string sValues = FirstFactor.PowerFactors[i].ToString() + "," + SecondtFactor.PowerFactors[i].ToString();
                    cHCF HCF_ = new cHCF();
                    double HCF = double.Parse(HCF_.FindHCF(sValues, true, true));
                    if (HCF > 1)
                    {
                        // The whole power is removed from both inputs rather than divided, so the
                        // leftovers copied below no longer hold that power at all.
                        FirstFactor.PowerKey.Remove(i);
                        SecondtFactor.PowerKey.Remove(i);
                        FirstFactor.PowerFactors.Remove(i);
                        SecondtFactor.PowerFactors.Remove(i);
                        Commonn.AddKeyCount(i, HCF);
                    }
                }
            }
            this.CommonNumT = new CMultiFactor();
            this.CommonNumD = new CMultiFactor();
            if (CountA > 1)
            {
                this.CommonNumT = DeepCopy_.DeepClone<CMultiFactor>(FirstFactor);
            }
            if (CountB > 1)
            {
                this.CommonNumD = DeepCopy_.DeepClone<CMultiFactor>(SecondtFactor);
            }
            return Commonn;
        }

        /// <summary>
        /// Divides each term's first radicand, at every power in MultiHCF, by that power's factor;
        /// terms without the power are left alone.
        /// </summary>
        private void RemoveCommonOut(CMultiFactor MultiHCF, ref List<cNumDenoSpecial> TFirst)
        {
            for (int i = 0; i < MultiHCF.PowerKey.Count; i++)
            {
                foreach (cNumDenoSpecial Numerators in TFirst)
                {
                    foreach (int key in Numerators.oTrigoValue.PowerId)
                    {
                        if (key == MultiHCF.PowerKey[i])
                        {
                            Numerators.oTrigoValue.nValue[key][0] = Numerators.oTrigoValue.nValue[key][0] / MultiHCF.PowerFactors[key];
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Divides the factors in Common out of the terms of TFirst. Trig factors go first: the
        /// matching factor's Count is lowered, and a factor whose Count reaches 0 is deleted before
        /// the terms are searched again from the first. Numeric values are then divided out of the
        /// first term of TFirst that has the same root power. The caller passes one-term groups,
        /// where that term is the whole group.
        /// </summary>
        private void RemoveCommon(List<cNumDenoSpecial> Common, ref List<cNumDenoSpecial> TFirst)
        {
            foreach (cNumDenoSpecial Comm in Common)
            {
                foreach (string s in Comm.oTrigoValue.Trigoinfo)
                {
                    cValuesTrigoNew TT = Comm.oTrigoValue.TrigoName[s];
                    bool BreakLoop = true;
                    while (BreakLoop)
                    {
                        BreakLoop = false;
                        foreach (cNumDenoSpecial Numerators in TFirst)
                        {
                            int i = 0;
                            foreach (string s2 in Numerators.oTrigoValue.Trigoinfo)
                            {
                                cValuesTrigoNew TT2 = Numerators.oTrigoValue.TrigoName[s2];
                                if (TT.TrigoName == TT2.TrigoName && TT.Value == TT2.Value)
                                {
                                    TT2.Count -= TT.Count;
                                    if (TT2.Count == 0)
                                    {
                                        BreakLoop = true;
                                        break;
                                    }
                                    break;
                                }
                                i++;
                            }

                            if (BreakLoop)
                            {
                                string key = Numerators.oTrigoValue.Trigoinfo[i];
                                Numerators.oTrigoValue.Trigoinfo.RemoveAt(i);
                                Numerators.oTrigoValue.TrigoName.Remove(key);
                                break;
                            }
                        }
                    }
                }
            }
            foreach (cNumDenoSpecial Comm in Common)
            {
                foreach (int Power in Comm.oTrigoValue.PowerId)
                {
                    double CommValue = Comm.oTrigoValue.nValue[Power][0];
                    bool AlreadyFound = false;
                    foreach (cNumDenoSpecial Numerators in TFirst)
                    {
                        foreach (int Power2 in Numerators.oTrigoValue.PowerId)
                        {
                            if (Power2 == Power)
                            {
                                Numerators.oTrigoValue.nValue[Power2][0] /= CommValue;
                                Numerators.Updated = true;

                                // A value left at 1 is removed when the common factor had trig
                                // factors or when the value is under a root. So 2sin30 divided by
                                // 2sin30 becomes empty, while 2 divided by 2 keeps the coefficient
                                // 1.
                                if (
                                  (Comm.oTrigoValue.Trigoinfo.Count > 0 && Numerators.oTrigoValue.nValue[Power2][0] == 1) ||
                                    (Power2 != 1 && Numerators.oTrigoValue.nValue[Power2][0] == 1)
                                   )
                                {
                                    Numerators.oTrigoValue.PowerId.Remove(Power2);
                                    Numerators.oTrigoValue.nValue.Remove(Power2);
                                }

                                AlreadyFound = true;
                            }
                            if (AlreadyFound)
                            { break; }
                        }
                        if (AlreadyFound)
                        { break; }
                    }
                }
            }

        }
        /// <summary>
        /// Divides the first radicand, at every power in MultiHCF, by its factor in every term of
        /// both lists.
        /// </summary>
        private void RemoveHCF(CMultiFactor MultiHCF, ref List<cNumDenoSpecial> TFirst, ref List<cNumDenoSpecial> Tsecond)
        {
            for (int i = 0; i < MultiHCF.PowerKey.Count; i++)
            {
                foreach (cNumDenoSpecial Numerators in TFirst)
                {
                    foreach (int key in Numerators.oTrigoValue.PowerId)
                    {
                        if (key == MultiHCF.PowerKey[i])
                        {
                            Numerators.oTrigoValue.nValue[key][0] /= MultiHCF.PowerFactors[key];
                            break;
                        }
                    }
                }
                foreach (cNumDenoSpecial Deno in Tsecond)
                {
                    foreach (int key2 in Deno.oTrigoValue.PowerId)
                    {
                        if (key2 == MultiHCF.PowerKey[i])
                        {
                            Deno.oTrigoValue.nValue[key2][0] /= MultiHCF.PowerFactors[key2];
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats two trig factors as the same value when they have the same name and angle, or
        /// when the second is the complementary function of the first at 90 minus its angle, as
        /// given by cTrigoFormula.ComplementaryAngle. A name missing from that map gives false even
        /// for identical factors. Angles are compared as exact doubles. With BothNumorDeno false, a
        /// match is also explained in PrintStrings.
        /// </summary>
        private bool IsTwoAngleEqual(
            cValuesTrigo Tfirst,
            cValuesTrigo Tsecond,
            bool BothNumorDeno = true)
        {
            bool Solved = false;
            if (!cTrigoFormula.ComplementaryAngle.ContainsKey(Tfirst.TrigoName))
            {
                return false;
            }
            string CompString = cTrigoFormula.ComplementaryAngle[Tfirst.TrigoName];
            double CompAngle = 90 - Tfirst.Value;
            if (Tsecond.TrigoName == CompString && Tsecond.Value == CompAngle)
            {
                if (!BothNumorDeno)
                {
                    this.PrintComplementaryAngle(Tsecond.TrigoName.ToLower(), Tfirst.TrigoName.ToLower(), Tsecond.Value, Tfirst.Value);
                    this.PrintNumerator(Tsecond.TrigoName.ToLower(), Tsecond.Value, Tfirst.TrigoName.ToLower(), Tfirst.TrigoName.ToLower(), Tfirst.Value, Tfirst.Value);
                }
                Solved = true;
            }
            else if (Tfirst.TrigoName == Tsecond.TrigoName && Tfirst.Value == Tsecond.Value)
            {
                if (!BothNumorDeno)
                {
                    this.PrintNumerator(Tfirst.TrigoName.ToLower(), Tfirst.TrigoName.ToLower(), Tfirst.Value, Tfirst.Value);
                }
                Solved = true;
            }

            return Solved;
        }

        /// <summary>
        /// Queues one row of cells: the first factor over Angle1, "=", Angle1 over Angle2, "=", and
        /// 1, showing that the two factors cancel.
        /// </summary>
        private void PrintNumerator(string TrigoNum, double TrigoValue, string TrigoName, string CompAngleName, double Angle, double CompAngle)
        {
            string Angle1 = TrigoName + Angle.ToString();
            string Angle2 = CompAngleName + CompAngle.ToString();

            this.PrintStrings.Add(new cPrintString(TrigoNum + TrigoValue.ToString(), EColorName.EOrange_, Angle1));
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("=", EColorName.EYellow_, "");
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue(Angle1, EColorName.Echartreuse, Angle2);
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("=", EColorName.EYellow_, "");
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("1", EColorName.ECornflowerblue, "");
        }
        /// <summary>
        /// Queues Angle1 over Angle2, "=", 1 for two identical factors.
        /// </summary>
        private void PrintNumerator(string TrigoName, string CompAngleName, double Angle, double CompAngle)
        {
            string Angle1 = TrigoName + Angle.ToString();
            string Angle2 = CompAngleName + CompAngle.ToString();

            this.PrintStrings.Add(new cPrintString(Angle1, EColorName.Echartreuse, Angle2));
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("=", EColorName.EYellow_, "");
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("1", EColorName.ECornflowerblue, "");
        }

        /// <summary>
        /// Turns the queued entries into markup, in order, and empties the queue. AlreadyTabled
        /// entries are appended as the markup they already hold; the other entries are drawn as one
        /// row of fraction cells from their parallel lists.
        /// </summary>
        private string PrintAllstrings()
        {
            string Solution = "";
            bool TableFound = false;
            foreach (cPrintString ppp in this.PrintStrings)
            {
                if (ppp.AlreadyTabled)
                {
                    if (TableFound)
                    {
                        TableFound = !TableFound;
                        Solution += cAddString.AddStringToFinal("AnswerTableL");
                        Solution += cAddString.AddEndingTable();
                    }
                    Solution += ppp.Numerator[0];
                }
                else if (ppp.Denominator.Count > 0)
                {
                    if (TableFound)
                    {
                        TableFound = !TableFound;
                        Solution += cAddString.AddStringToFinal("AnswerTableL");
                        Solution += cAddString.AddEndingTable();
                    }
                    List<cMatrix.cDivisionRow> But = new List<cMatrix.cDivisionRow>();
                    for (int i = 0; i < ppp.Numerator.Count; i++)
                    {
                        But.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(ppp.Numerator[i], ppp.ColorName[i], ppp.Denominator[i])));
                    }
                    Solution += cMatrix.GenerateDivisionRow2(But);
                }
                else
                {
                    if (!TableFound)
                    {
                        Solution += cAddString.AddStartingTable("SolutionTable");
                        TableFound = true;
                    }
                    cAddString.AddString(ppp.Numerator[0], ppp.ColorName[0]);
                }
            }
            if (TableFound)
            {
                TableFound = !TableFound;
                Solution += cAddString.AddStringToFinal("AnswerTableL");
                Solution += cAddString.AddEndingTable();
            }
            this.PrintStrings = new List<cPrintString>();
            return Solution;
        }

        /// <summary>
        /// Queues the general rule with θ and then the instance. For names sin and cos with angles
        /// 30 and 60, the instance reads sin30=cos(90-30)=cos60.
        /// </summary>
        private void PrintComplementaryAngle(string TrigoName, string CompAngleName, double Angle, double CompAngle)
        {
            string Theta = cSymbol.GetSymbol(cSymbol.eSymbols_.eTheta);

            string Print = TrigoName + Theta + "=" + CompAngleName + "(90-" + Theta + ")";
            this.PrintStrings.Add(new cPrintString("We know, " + Print, EColorName.EYellow_));
            Print = TrigoName + Angle.ToString() + "=" +
                CompAngleName + "(90-" + Angle.ToString() + ")=" + CompAngleName + CompAngle.ToString();

            this.PrintStrings.Add(new cPrintString(Print, EColorName.Echartreuse));
        }

        /// <summary>
        /// Queues the general rule that the product of the two functions at θ is 1, then the same
        /// rule at Angle.
        /// </summary>
        private void PrintInverseAngle(string TrigoName, string InverseAngleName, double Angle)
        {
            string Theta = cSymbol.GetSymbol(cSymbol.eSymbols_.eTheta);

            string Print = TrigoName + Theta + InverseAngleName + Theta + "=1";
            this.PrintStrings.Add(new cPrintString("We know, " + Print, EColorName.EYellow_));
            Print = TrigoName + Angle.ToString() + InverseAngleName + Angle.ToString() + "=1";

            this.PrintStrings.Add(new cPrintString(Print, EColorName.Echartreuse));
        }

        /// <summary>
        /// Looks in the same term for a factor that cancels the one at key TrigoName: the
        /// reciprocal function at the same angle, or the reciprocal of the complementary function
        /// at 90 minus the angle, both taken from cTrigoFormula maps. Returns the position of the
        /// first such factor, skipping CurrentPos, or -1 when there is none, and queues the
        /// explanation when it finds one. Names missing from either map give -1.
        /// </summary>
        private int InversePresent(cNumDenoSpecial T, string TrigoName, int CurrentPos)
        {
            cValuesTrigoNew ValueNew = T.oTrigoValue.TrigoName[TrigoName];
            if (!cTrigoFormula.InverseAngle.ContainsKey(ValueNew.TrigoName) ||
                !cTrigoFormula.ComplementaryAngle.ContainsKey(ValueNew.TrigoName))
            {
                return -1;
            }
            string InverseAngle = cTrigoFormula.InverseAngle[ValueNew.TrigoName];
            string CompTrigo = cTrigoFormula.ComplementaryAngle[ValueNew.TrigoName];
            string InverseCompAngle = cTrigoFormula.InverseAngle[CompTrigo];
            double FirstAngle = ValueNew.Value;
            double OtherAngle = 90 - ValueNew.Value;
            int Pos = -1;
            for (int i = 0; i < T.oTrigoValue.Trigoinfo.Count; i++)
            {
                if (i != CurrentPos)
                {
                    string TF2 = T.oTrigoValue.Trigoinfo[i];
                    cValuesTrigoNew ValueNew2 = T.oTrigoValue.TrigoName[TF2];
                    if (ValueNew2.TrigoName == InverseAngle && ValueNew2.Value == FirstAngle)
                    {
                        this.PrintInverseAngle(ValueNew.TrigoName.ToLower(), InverseAngle.ToLower(), FirstAngle);
                        Pos = i;
                        break;
                    }
                    else if (ValueNew2.TrigoName == InverseCompAngle && ValueNew2.Value == OtherAngle)
                    {
                        this.PrintComplementaryAngle(ValueNew.TrigoName.ToLower(), CompTrigo.ToLower(), FirstAngle, OtherAngle);
                        this.PrintInverseAngle(CompTrigo.ToLower(), InverseCompAngle.ToLower(), OtherAngle);
                        Pos = i;
                        break;
                    }
                }
            }
            return Pos;
        }
        /// <summary>
        /// Removes every cancelling pair of trig factors from each term in place. A removal changes
        /// the key list under the loop, so the loop breaks and scans the term again from the start,
        /// until a full pass finds no pair.
        /// </summary>
        private void SimplifySolver(List<cNumDenoSpecial> TNum)
        {
            if (TNum == null)
            { return; }
            foreach (cNumDenoSpecial Express in TNum)
            {
                bool Restart = true;
                while (Restart)
                {
                    Restart = false;
                    int i = 0;
                    foreach (string TrigoInfo in Express.oTrigoValue.Trigoinfo)
                    {
                        int Found = this.InversePresent(Express, TrigoInfo, i);
                        if (Found != -1)
                        {
                            string sTrigoInfo = Express.oTrigoValue.Trigoinfo[Found];
                            string sTrigoInfo2 = Express.oTrigoValue.Trigoinfo[i];
                            Express.oTrigoValue.Trigoinfo.RemoveAt(Found);
                            Express.oTrigoValue.Trigoinfo.RemoveAt(i);
                            Express.oTrigoValue.TrigoName.Remove(sTrigoInfo);
                            Express.oTrigoValue.TrigoName.Remove(sTrigoInfo2);
                            Restart = true;
                            break;
                        }
                        i++;
                    }
                }
            }
        }
        /// <summary>
        /// Writes a product of groups as text by joining each group's text, leaving out groups that
        /// print as exactly "1".
        /// </summary>
        private string GetExpression(List<cIndiVidualExpression> TFirst, bool AddBracket = true, bool LeaveBlank = false, bool AddSign = false)
        {
            string Express = "";
            foreach (cIndiVidualExpression NumDeno in TFirst)
            {
                string ABBV = "";
                if (TFirst.Count > 0)
                {
                    ABBV = this.GetExpression(NumDeno.Expression);
                    if (ABBV == "1")
                    {
                        ABBV = "";
                    }
                }
                Express += ABBV;
            }
            return Express;
        }
        /// <summary>
        /// Joins the terms' texts, writing each term's sign except a "+" on the first term, and
        /// wraps two or more terms in parentheses when AddedBracket is true. Example: terms 1 and
        /// -√3 give (1-√3), with the root symbol from cSymbol. A null list gives empty text.
        /// Printing goes through PrintNumber, so it also clears terms that hold a zero.
        /// </summary>
        private string GetExpression(List<cNumDenoSpecial> TFirst, bool AddedBracket = true)
        {
            if (TFirst == null)
            { return ""; }
            string Express = "";
            int Pos2 = 0;
            string sSigns = "+";
            foreach (cNumDenoSpecial NumDeno in TFirst)
            {
                string sNumDeno = NumDeno.PrintNumber(out sSigns);
                if (Pos2 > 0 || sSigns == "-")
                {
                    Express += sSigns + sNumDeno;
                }
                else
                {
                    Express += sNumDeno;
                }
                Pos2++;
            }
            if (TFirst.Count > 1 && Express != "" && AddedBracket )
            {
                Express = "(" + Express + ")";
            }
            if (Express == "")
            {
                Express = "";
            }
            return Express;
        }

        /// <summary>
        /// Deletes terms whose coefficient is exactly 0. Indexes are collected first and removed
        /// from the highest down, so each removal leaves the lower indexes valid.
        /// </summary>
        private void RemoveEmptyValue(ref List<cNumDenoSpecial> TFirst)
        {
            int i = 0;
            List<int> RemveInt = new List<int>();
            foreach (cNumDenoSpecial NumDeno in TFirst)
            {
                if (NumDeno.oTrigoValue.PowerId.Contains(1))
                {
                    if (NumDeno.oTrigoValue.nValue[1][0] == 0)
                    {
                        RemveInt.Add(i);
                    }
                }
                i++;
            }
            RemveInt.Reverse(); // in reverse
            foreach (int i2 in RemveInt)
            {
                TFirst.RemoveAt(i2);
            }
        }

        private void MultiplyExpression(ref List<cNumDenoSpecial> TFirst, List<cNumDenoSpecial> Tsecond, List<cNumDenoSpecial> Common = null)
        {
            this.MultiplyExpression(ref TFirst, Tsecond);
        }

        /// <summary>
        /// Seeds the candidate list with every trig factor of the first term, since only these can
        /// be common to the whole group.
        /// </summary>
        private void FillFirstInitialValue(cNumDenoSpecial tExpress, List<CommonExpression_> cCommon)
        {
            foreach (string s in tExpress.oTrigoValue.Trigoinfo)
            {
                cValuesTrigoNew TrigoName = tExpress.oTrigoValue.TrigoName[s];
                cCommon.Add(new CommonExpression_(TrigoName.TrigoName, TrigoName.Value));
            }
        }

        /// <summary>
        /// Pairs factors from the two candidate lists that IsTwoAngleEqual accepts, removes both
        /// from their lists, and adds the first one's factor to the result. Because both lists
        /// change, the search restarts after each pair. Returns null when either list is null or
        /// nothing pairs.
        /// </summary>
        private cNumDenoSpecial FindCommomValues(List<CommonExpression_> cCommon1, List<CommonExpression_> cCommon2, bool BothDenoOrNum)
        {
            if (cCommon1 == null || cCommon2 == null)
            { return null; }
            cNumDenoSpecial Special = new cNumDenoSpecial();
            bool SolutionFound = false;
            bool OuterLoop = true;
            while (OuterLoop)
            {
                OuterLoop = false;
                int i = 0;
                foreach (CommonExpression_ TrigoName1 in cCommon1)
                {
                    cValuesTrigo CompInfo1 = new cValuesTrigo(TrigoName1.TrigoName, TrigoName1.TrigoValue);
                    int j = 0;
                    foreach (CommonExpression_ TrigoName2 in cCommon2)
                    {
                        cValuesTrigo CompInfo2 = new cValuesTrigo(TrigoName2.TrigoName, TrigoName2.TrigoValue);
                        if (this.IsTwoAngleEqual(CompInfo2, CompInfo1, BothDenoOrNum))
                        {
                            Special.AddTrigoName(TrigoName1.TrigoName, TrigoName1.TrigoValue, 1);
                            cCommon1.RemoveAt(i);
                            cCommon2.RemoveAt(j);
                            SolutionFound = true;
                            OuterLoop = true;
                            break;
                        }
                        j++;
                    }
                    if (OuterLoop)
                    { break; }
                    i++;
                }
            }
            if (!SolutionFound)
            {
                return null;
            }
            return Special;
        }

        /// <summary>
        /// Keeps only the candidates also found in the group's other terms. Each later term's trig
        /// factors are matched against the candidates: a match records that term in Id and the
        /// candidate's position in Pos, and a candidate whose position is already in Pos is not
        /// matched again. Candidates whose Id count differs from the number of terms minus one are
        /// then removed one at a time, restarting because the list changes. A one-term group keeps
        /// all its candidates, since it needs 0 matches.
        /// </summary>
        private void FindCommomValues(List<cNumDenoSpecial> tExpress, List<CommonExpression_> cCommon)
        {
            for (int i = 1; i < tExpress.Count; i++)
            {
                foreach (string s in tExpress[i].oTrigoValue.Trigoinfo)
                {
                    cValuesTrigoNew TrigoName1 = tExpress[i].oTrigoValue.TrigoName[s];
                    cValuesTrigo CompInfo1 = new cValuesTrigo(TrigoName1.TrigoName, TrigoName1.Value);
                    int j = 0;
                    foreach (CommonExpression_ TrigoName2 in cCommon)
                    {
                        if (TrigoName2.TrigoName != "")
                        {
                            cValuesTrigo CompInfo2 = new cValuesTrigo(TrigoName2.TrigoName, TrigoName2.TrigoValue);
                            if (!TrigoName2.Pos.Contains(j) && this.IsTwoAngleEqual(CompInfo1, CompInfo2))
                            {
                                TrigoName2.Id.Add(i); // i-> 1,2,3..., eg : 1+secx 
                                TrigoName2.Pos.Add(j); // j-> 0,1,2, eg : sinx+tanx+seax -> 0,1,2
                                break;
                            }
                        }
                        j++;
                    }
                }
            }
            int l = tExpress.Count;
            bool breakIt = true;
            while (breakIt)
            {
                breakIt = false;
                int k = 0;
                foreach (CommonExpression_ TrigoName1 in cCommon)
                {
                    if (TrigoName1.Id.Count != l - 1)
                    {
                        cCommon.RemoveAt(k);
                        breakIt = true;
                        break;
                    }
                    k++;
                }
            }
        }

        /// <summary>
        /// Removes from each term of TExpression the trig factors that IsTwoAngleEqual matches with
        /// a factor of a fresh copy of T, rescanning after every removal.
        /// </summary>
        private void RemoveCommonExpression(cNumDenoSpecial T,
            List<cNumDenoSpecial> TExpression)
        {
            foreach (cNumDenoSpecial SecondOne in TExpression)
            {
                cNumDenoSpecial Key1 = DeepCopy_.DeepClone<cNumDenoSpecial>(T);
                bool Break2 = true;
                while (Break2)
                {
                    Break2 = false;
                    int i = 0;
                    foreach (string TrigoName in Key1.oTrigoValue.Trigoinfo)
                    {
                        int j = 0;
                        foreach (string TrigoName2 in SecondOne.oTrigoValue.Trigoinfo)
                        {
                            cValuesTrigoNew TrigoName2A = SecondOne.oTrigoValue.TrigoName[TrigoName2];
                            cValuesTrigoNew TrigoNameA = Key1.oTrigoValue.TrigoName[TrigoName];
                            cValuesTrigo CompInfo1 = new cValuesTrigo(TrigoName2A.TrigoName, TrigoName2A.Value);
                            cValuesTrigo CompInfo2 = new cValuesTrigo(TrigoNameA.TrigoName, TrigoNameA.Value);
                            if (this.IsTwoAngleEqual(CompInfo2, CompInfo1))
                            {
                                SecondOne.oTrigoValue.Trigoinfo.Remove(TrigoName2);
                                SecondOne.oTrigoValue.TrigoName.Remove(TrigoName2);
                                Key1.oTrigoValue.Trigoinfo.Remove(TrigoName2);
                                Key1.oTrigoValue.TrigoName.Remove(TrigoName2);
                                Break2 = true;
                                break;
                            }
                            j++;
                        }
                        if (Break2)
                        { break; }
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trig factors common to both groups, after each group is first reduced to the
        /// candidates common to all of its own terms; null when nothing pairs.
        /// </summary>
        private cNumDenoSpecial FindCommonExpression(List<cNumDenoSpecial> TFirst, List<cNumDenoSpecial> Tsecond, bool BothDenoNum = true)
        {
            List<CommonExpression_> Key1 = this.FindCommonExpression(TFirst);
            List<CommonExpression_> Key2 = this.FindCommonExpression(Tsecond);

            cNumDenoSpecial FullData = this.FindCommomValues(Key1, Key2, BothDenoNum);
            if (FullData == null)
            {
                return null;
            }
            else
            {
                return FullData;
            }
        }

        private List<CommonExpression_> FindCommonExpression(List<cNumDenoSpecial> TNumDeno)
        {
            if (TNumDeno == null)
            {
                return null;
            }
            List<CommonExpression_> CommonKrap = new List<CommonExpression_>();
            this.SimplifySolver(TNumDeno);
            if (TNumDeno.Count > 0)
            {
                FillFirstInitialValue(TNumDeno[0], CommonKrap);
            }
            FindCommomValues(TNumDeno, CommonKrap);
            return CommonKrap;
        }
        
        private bool MultiplyValues(List<cValuesTrigo> Tvalue, int Power, double Value_, string TrigoName = "")
        {
            if (Tvalue.Count == 0)
            {
                Tvalue.Add(new cValuesTrigo(1, 1));
            }
            if (Value_ == 1)
            {
                return false;
            }
            int Pos = 0;
            bool AlreadyExist = false;
            foreach (cValuesTrigo value in Tvalue)
            {
                if (value.RootPower == Power && value.TrigoName == "")
                {
                    AlreadyExist = true;
                    break;
                }
                Pos++;
            }
            if (AlreadyExist)
            {
                Tvalue[Pos].Value *= Value_;
                if (Tvalue[Pos].RootPower != 1)
                {
                    cLCM obj = new cLCM();
                    obj.FindLCM(Tvalue[Pos].Value.ToString(), 0, true, true);
                    double[] Lists = obj.iFinalAnswer();
                    Dictionary<double, int> CommonElements = new Dictionary<double, int>();
                    List<double> SList = new List<double>();

                    foreach (double i in Lists)
                    {
                        if (CommonElements.ContainsKey(i))
                        {
                            CommonElements[i]++;
                        }
                        else
                        {
                            CommonElements.Add(i, 1);
                            SList.Add(i);
                        }
                    }

                    foreach (double i in SList)
                    {
                        int Counting = CommonElements[i];
                        int remvalue = Counting % Tvalue[Pos].RootPower;
                        int pos = (Counting - remvalue) / Tvalue[Pos].RootPower;
                        if (pos > 0)
                        {
                            AlreadyExist = true;
                            double change = Math.Pow(i, pos);
                            Tvalue[Pos].Value /= Math.Pow(i, Tvalue[Pos].RootPower * pos);
                            if (Tvalue[Pos].Value == 1)
                            {
                                Tvalue.RemoveAt(Pos);
                            }
                            this.MultiplyValues(Tvalue, 1, change);
                        }
                    }
                }
            }
            else
            {
                if (TrigoName == "")
                {
                    Tvalue.Add(new cValuesTrigo(Value_, Power, "*"));
                }
                else
                {
                    Tvalue.Add(new cValuesTrigo(TrigoName, Value_, "*"));
                }
            }
            return AlreadyExist;
        }
        private List<cNumDenoSpecial> CombineValueAndTrigo(CMultiFactor TValue, cNumDenoSpecial TCommon)
        {
            if (TValue == null && TCommon == null)
            {
                return null;
            }
            List<cNumDenoSpecial> Final = new List<cNumDenoSpecial>();
            if (TValue == null && TCommon != null)
            {
                Final.Add(TCommon);
                return Final;
            }
            else if (TCommon == null)
            {
                TCommon = new cNumDenoSpecial();
            }
            for (int i = 0; i < TValue.PowerKey.Count; i++)
            {
                int RootVal = TValue.PowerKey[i];
                TCommon.AddValue(TValue.PowerFactors[RootVal], RootVal);
            }
            TCommon.MergeSame();
            Final.Add(TCommon);
            return Final;
        }
        private List<cNumDenoSpecial> GetLCMExpression(
            ref List<List<cNumDenoSpecial>> Expression,
            ref List<List<cNumDenoSpecial>> Numerator,
            out List<List<cNumDenoSpecial>> Original,
            out List<List<cNumDenoSpecial>> NewExpanded)
        {
            Dictionary<int, double> NewPowerValue = new Dictionary<int, double>();
            List<CTrigoInfo> TrigoInfo;
            List<int> Powers;
            List<CMultiFactor> MultiValues = this.FindLCMOfExpression(Expression, out NewPowerValue, out Powers);
            List<List<CTrigoInfo>> MultiValues2 = this.FindLCMTrigo(Expression, out TrigoInfo);
            int MultiValuesCount = 0;
            List<cNumDenoSpecial> Final = new List<cNumDenoSpecial>();
            cNumDenoSpecial Common = new cNumDenoSpecial();

            foreach (int i in Powers)
            {
                Common.AddValue(NewPowerValue[i], i);
            }

            foreach (CTrigoInfo NewTrigo in TrigoInfo)
            {
                Common.AddTrigoName(NewTrigo.Name, NewTrigo.Value, NewTrigo.Count);
            }
            if (Powers.Count != 0 || TrigoInfo.Count != 0)
            {
                Final.Add(Common);
            }

            Original = new List<List<cNumDenoSpecial>>();
            NewExpanded = new List<List<cNumDenoSpecial>>();
            foreach (List<cNumDenoSpecial> NumeratorExpression in Numerator)
            {
                cNumDenoSpecial XX = new cNumDenoSpecial();
                Original.Add(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(NumeratorExpression));

                CMultiFactor Multi1 = MultiValues[MultiValuesCount];
                bool FirstRun = true;
                foreach (cNumDenoSpecial Comm in NumeratorExpression)
                {

                    foreach (int i in Multi1.PowerKey)
                    {
                        if (FirstRun)
                        {
                            XX.AddValue(Multi1.PowerFactors[i], i);
                        }
                        Comm.AddValue(Multi1.PowerFactors[i], i);
                    }

                    if (MultiValues2[MultiValuesCount].Count > 0)
                    {
                        foreach (CTrigoInfo i in MultiValues2[MultiValuesCount])
                        {
                            if (FirstRun)
                            {
                                XX.AddTrigoName(i.Name, i.Value, i.Count);
                            }
                            Comm.AddTrigoName(i.Name, i.Value, i.Count);
                        }
                    }
                    FirstRun = false;
                }

                List<cNumDenoSpecial> T_AA = new List<cNumDenoSpecial>();
                XX.MergeSame();
                T_AA.Add(XX);
                NewExpanded.Add(T_AA);
                MultiValuesCount++;
            }
            return Final;
        }

        private List<cNumDenoSpecial> FindCommonFactorSingle(List<cNumDenoSpecial> First, List<cNumDenoSpecial> Second, bool BothDenoOrNum = true)
        {
            CMultiFactor CommonValue = this.FindCommonFactor(First, Second);
            cNumDenoSpecial CommonExpress = this.FindCommonExpression(First, Second, BothDenoOrNum);
            List<cNumDenoSpecial> Combine = this.CombineValueAndTrigo(CommonValue, CommonExpress);
            if (this.GetExpression(Combine) == "1")
            {
                return null;
            }
            return Combine;
        }

        private string PrintRationalize(ExpressInfo_ Epress, List<cNumDenoSpecial> RationalNumber)
        {
            string RationalSolution = GetExpression(RationalNumber);
            this.PrintStrings.Add(new cPrintString("Rationalize the expression:", EColorName.ECornflowerblue));
            this.PrintStrings.Add(new cPrintString("Multiply both Numerator and Denominator by", EColorName.EWhite_));
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue(":", EColorName.EYellow_);
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue(RationalSolution, EColorName.EOrange_);
            ExpressInfo_ PrintExpress = Epress;
            string sSolution = this.GetCommonExpression(PrintExpress.NCommonValue) + this.GetExpression(PrintExpress.NumValue, false); //NCommonValue * NumValue
            string sSolutionDe = this.GetCommonExpression(PrintExpress.DCommonValue) + this.GetExpression(PrintExpress.DenoValue, false); // DCommonValue * DenoValue

            List<cMatrix.cDivisionRow> LS = new List<cMatrix.cDivisionRow>();
            LS.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(sSolution, EColorName.EWhite_, sSolutionDe)));
            LS.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum("*", EColorName.EYellow_, "")));
            LS.Add(new cMatrix.cDivisionRow(cMatrix.GenerateDenoNum(RationalSolution, EColorName.EOrange_, RationalSolution)));

            return this.PrintAllstrings() + cMatrix.GenerateDivisionRow2(LS);
        }

        private void PrintDenominator(
            List<cIndiVidualExpression> CommonValue, 
            List<ExpressInfo_> Express,
            List<cIndiVidualExpression> NewDeno)
        {
            if (CommonValue != null)
            {
                if (CommonValue.Count > 0)
                {
                    this.PrintStrings.Add(new cPrintString("common in denominator is =" + this.GetExpression(CommonValue), EColorName.EYellow_));
                }
            }
            string LCMDeno = "";
            this.PrintStrings.Add(new cPrintString("LCM of denominator of:", EColorName.ECornflowerblue));
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue(LCMDeno, EColorName.EAqua_);
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue("=", EColorName.EYellow_);
            this.PrintStrings[this.PrintStrings.Count - 1].AddValue(this.GetExpression(NewDeno), EColorName.EOrange_);
        }
        private List<cMatrix.cDivisionRow5> PrintWithLcm(
            List<List<cNumDenoSpecial>> Original,
            List<List<cNumDenoSpecial>> Expanded,
            List<cNumDenoSpecial> CommonDeno,
            Dictionary<int, List<List<cNumDenoSpecial>>> DenoExpression,
            List<List<cNumDenoSpecial>> CommonDenoExpress,
            bool PrintInfo,
            ref ExpressInfo_ Solution,
            List<cIndiVidualExpression> CommonN,
            List<cIndiVidualExpression> CommonD)
        {
            ExpressInfo_ Solution2 = DeepCopy_.DeepClone<ExpressInfo_>(Solution);
            int Pos = 0;
            int Count = Original.Count;
            foreach (List<cNumDenoSpecial> Express in Original)
            {
                string ClearTheExpression_ = this.GetExpression(Expanded[Pos]);
                string ClearTheExpression = this.GetExpression(Express) + ((ClearTheExpression_ != "1" && ClearTheExpression_ != "") ? "*" + ClearTheExpression_ : "");
                string NewDenominator = "";
                
                if (DenoExpression.ContainsKey(Pos))
                {
                    foreach (List<cNumDenoSpecial> minus in DenoExpression[Pos])
                    {
                        NewDenominator += this.GetExpression(minus);
                    }
                }
                ClearTheExpression += NewDenominator;
                if (ClearTheExpression.StartsWith("-") || Pos == 0)
                {
                    Solution.ExpressNumerator += ClearTheExpression;
                }
                else
                {
                    Solution.ExpressNumerator += "+" + ClearTheExpression;
                }
                Pos++;
            }

            string CommoNStr = this.GetExpression(CommonN);
            if (CommoNStr != "")
            {
                Solution.ExpressNumerator = CommoNStr + "(" + Solution.ExpressNumerator + ")";
            }
            
            

            Pos = 0;
            string CommonDenoStr = "";
            foreach (List<cNumDenoSpecial> Express in CommonDenoExpress)
            {
                CommonDenoStr += this.GetExpression(Express);
            }
            string CommoNStr2 = this.GetExpression(CommonD);

            Solution.ExpressDenominator = GetExpression(CommonDeno) + CommonDenoStr;
            if (CommoNStr2 != "" && Solution.ExpressDenominator != "1")
            {
                Solution.ExpressDenominator = CommoNStr2 + "(" + Solution.ExpressDenominator + ")";
            }
            else if(CommoNStr2 != "")
            {
                Solution.ExpressDenominator = CommoNStr2;
            }
            
            List<cMatrix.cDivisionRow5> LS = new List<cMatrix.cDivisionRow5>();
            if(PrintInfo || CommonD.Count > 0)
            {
                this.SetColor(ref Solution, true);
                this.PrintInitialExpression(oBracketWithValue, ref LS, false);
            }
            Solution = Solution2;
            return LS;
        }
        
        private List<cNumDenoSpecial> FindCommonExpression(ref List<ExpressInfo_> Express, List<cIndividualTypeCount> Counter, List<int> ExpressionType, eIndvidualPos Type, eCommon eCommon_, out List<List<cNumDenoSpecial>> CommonExpression)
        {
            int i;
            CommonExpression = new List<List<cNumDenoSpecial>>();
            List<cNumDenoSpecial> FC= new List<cNumDenoSpecial>();
            ExpressionType.Sort();
            int MaxPositon = 0;
            foreach (int NumberOfExpression in ExpressionType)
            {
                List<int> MainExpressionPos = new List<int>();
                Dictionary<int, List<cIndividualPosandValue>> ValueElivated = new Dictionary<int, List<cIndividualPosandValue>>();
                MaxPositon = 0;
                foreach (cIndividualTypeCount test_i in Counter)
                {
                    if (test_i.IndividualCount.ContainsKey(NumberOfExpression))
                    {
                        MainExpressionPos.Add(MaxPositon);
                        ValueElivated.Add(MaxPositon, test_i.IndividualCount[NumberOfExpression]);
                    }
                    MaxPositon++;
                }
                if (MainExpressionPos.Count == Express.Count)
                {
                    List<cNumDenoSpecial> A = ValueElivated[MainExpressionPos[0]][0].Expression.Expression;
                    List<cNumDenoSpecial> B = ValueElivated[MainExpressionPos[1]][0].Expression.Expression;
                    if (NumberOfExpression > 1)
                    {
                        List<cNumDenoSpecial> CommonEx = new List<cNumDenoSpecial>();
                        if (this.IsSame(A, B))
                        {
                            CommonEx = DeepCopy_.DeepClone<List<cNumDenoSpecial>>(B);
                            bool Exit2 = true;
                            for (int j = 2; j < MainExpressionPos.Count; j++)
                            {
                                List<cNumDenoSpecial> C = ValueElivated[MainExpressionPos[j]][0].Expression.Expression;
                                if (!this.IsSame(CommonEx, C))
                                {
                                    Exit2 = false;
                                    break;
                                }
                            }
                            if (Exit2)
                            {
                                i = 0;
                                foreach (ExpressInfo_ RemovEx in Express)
                                {
                                    cIndividualPosandValue IND_VAL = ValueElivated[MainExpressionPos[i]][0];

                                    switch (Type)
                                    {
                                        case eIndvidualPos.enumerator:
                                            switch (eCommon_)
                                            {
                                                case eCommon.eMain:
                                                    RemovEx.NumValue.RemoveAt(IND_VAL.Pos);
                                                    break;
                                                case eCommon.eCommon:
                                                    RemovEx.NCommonValue.RemoveAt(IND_VAL.Pos);
                                                    break;
                                            }
                                            break;
                                        case eIndvidualPos.edenominator:
                                            switch (eCommon_)
                                            {
                                                case eCommon.eMain:
                                                    RemovEx.DenoValue.RemoveAt(IND_VAL.Pos);
                                                    break;
                                                case eCommon.eCommon:
                                                    RemovEx.DCommonValue.RemoveAt(IND_VAL.Pos);
                                                    break;
                                            }
                                            break;
                                    }
                                    i++;
                                }
                                CommonExpression.Add(CommonEx);
                            }
                        }
                    }
                    else
                    {
                        FC = this.FindCommonFactorSingle(A, B);
                        if (FC != null)
                        {
                            for (int j = 2; j < MainExpressionPos.Count; j++)
                            {
                                List<cNumDenoSpecial> Cllpp = ValueElivated[MainExpressionPos[j]][0].Expression.Expression;
                                FC = this.FindCommonFactorSingle(FC, Cllpp);
                                if (FC == null)
                                { break; }
                            }
                        }
                        if (FC != null)
                        {
                            if (ValueElivated.Count == Express.Count)
                            {
                                i = 0;
                                foreach (ExpressInfo_ RemovEx in Express)
                                {
                                    List<cNumDenoSpecial> Cllpp = ValueElivated[MainExpressionPos[i]][0].Expression.Expression;

                                    RemoveCommon(FC, ref Cllpp);
                                    i++;
                                }
                                continue;
                            }
                            FC = null;
                        }
                    }
                }
            }
            if (FC != null)
            {
                if (FC.Count == 0)
                {
                    FC = null;
                }
            }
            return FC;
        }
        private List<cIndiVidualExpression> FindCommonExpression(ref List<ExpressInfo_> Express, eIndvidualPos Type)
        {
            List<cCommonExression> CommonExpressionList = new List<cCommonExression>();
            for (int i = 0; i < 2; i++)
            {
                List<int> ExpressionType = new List<int>();
                List<cIndividualTypeCount> Counter = new List<cIndividualTypeCount>();
                int Pos = 0;
                int Pos_ = 0;
                foreach (ExpressInfo_ ExpressInfo_ in Express)
                {
                    Pos_ = 0;
                    Counter.Add(new cIndividualTypeCount());
                    switch (Type)
                    {
                        case eIndvidualPos.enumerator:
                            if (i == 0)
                            {
                                foreach (cIndiVidualExpression i67 in ExpressInfo_.NCommonValue)
                                {
                                    if (i67.Expression != null)
                                    {
                                        Counter[Pos].AddInfo(i67.Expression.Count, i67, Pos_);
                                        if (!ExpressionType.Contains(i67.Expression.Count))
                                        {
                                            ExpressionType.Add(i67.Expression.Count);
                                        }
                                        Pos_++;
                                    }
                                }
                            }
                            else
                            {
                                foreach (cIndiVidualExpression i67 in ExpressInfo_.NumValue)
                                {
                                    if (i67.Expression != null)
                                    {
                                        Counter[Pos].AddInfo(i67.Expression.Count, i67, Pos_);
                                        if (!ExpressionType.Contains(i67.Expression.Count))
                                        {
                                            ExpressionType.Add(i67.Expression.Count);
                                        }
                                        Pos_++;
                                    }
                                }
                            }
                            break;
                        case eIndvidualPos.edenominator:
                            Pos_ = 0;
                            if (i == 0)
                            {
                                foreach (cIndiVidualExpression i67 in ExpressInfo_.DCommonValue)
                                {
                                    if (i67.Expression != null)
                                    {
                                        Counter[Pos].AddInfo(i67.Expression.Count, i67, Pos_);
                                        if (!ExpressionType.Contains(i67.Expression.Count))
                                        {
                                            ExpressionType.Add(i67.Expression.Count);
                                        }
                                        Pos_++;
                                    }
                                }
                            }
                            else
                            {
                                foreach (cIndiVidualExpression i67 in ExpressInfo_.DenoValue)
                                {
                                    if (i67.Expression != null)
                                    {
                                        Counter[Pos].AddInfo(i67.Expression.Count, i67, Pos_);
                                        if (!ExpressionType.Contains(i67.Expression.Count))
                                        {
                                            ExpressionType.Add(i67.Expression.Count);
                                        }
                                        Pos_++;
                                    }
                                }
                            }
                            break;
                    }
                    Pos++;
                }
                Pos = 0;
                foreach (cIndividualTypeCount ccc in Counter)
                {
                    if (ccc.IndividualCount.Count > 0 && ccc.Type.Count > 0)
                    {
                        Pos++;
                    }
                }
                if (Pos == Express.Count)
                {
                    List<List<cNumDenoSpecial>> ListCommon = new List<List<cNumDenoSpecial>>();
                    List<cNumDenoSpecial> Lss = this.FindCommonExpression(ref Express, Counter, ExpressionType, Type, i == 0 ? eCommon.eCommon : eCommon.eMain, out ListCommon);
                    if (Lss != null || ListCommon.Count > 0)
                    {
                        CommonExpressionList.Add(new cCommonExression(Lss, ListCommon));
                    }
                }
            }
            if (CommonExpressionList.Count > 0)
            {
                foreach (ExpressInfo_ Final in Express)
                {
                    List<cIndiVidualExpression> nCommVal = new List<cIndiVidualExpression>();
                    switch (Type)
                    {
                        case eIndvidualPos.enumerator:
                            nCommVal = Final.NCommonValue;
                            break;
                        case eIndvidualPos.edenominator:
                            nCommVal = Final.DCommonValue;
                            break;
                    }
                    if (nCommVal != null)
                    {
                        if (nCommVal.Count > 0)
                        {
                            switch (Type)
                            {
                                case eIndvidualPos.enumerator:
                                    if (!this.MultiplyExpression(ref Final.NumValue, nCommVal))
                                    {
                                        Final.NumValue.AddRange(nCommVal);
                                    }
                                    Final.NCommonValue = new List<cIndiVidualExpression>();
                                    break;
                                case eIndvidualPos.edenominator:
                                    if (!this.MultiplyExpression(ref Final.DenoValue, nCommVal))
                                    {
                                        Final.DenoValue.AddRange(nCommVal);
                                    }
                                    Final.DCommonValue = new List<cIndiVidualExpression>();
                                    break;
                            }
                        }
                    }
                }
            }

            foreach (cCommonExression Common in CommonExpressionList)
            {
                if (Common.Single != null || Common.CommonExpress.Count > 0)
                {
                    foreach (ExpressInfo_ Final in Express)
                    {
                        List<cIndiVidualExpression> nCommVal = new List<cIndiVidualExpression>();
                        switch (Type)
                        {
                            case eIndvidualPos.enumerator:
                                nCommVal = Final.NCommonValue;
                                break;
                            case eIndvidualPos.edenominator:
                                nCommVal = Final.DCommonValue;
                                break;
                        }
                        
                        if (Common.Single != null)
                        {
                            bool AlreadyExist = false;
                            foreach(cIndiVidualExpression inn in nCommVal)
                            {
                                if(inn.Expression != null )
                                {
                                    AlreadyExist = true;
                                    this.MultiplyExpression(ref inn.Expression , Common.Single);

                                    break;
                                }
                            }
                            if(!AlreadyExist)
                            {
                                nCommVal.Add(new cIndiVidualExpression(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(Common.Single)));
                            }
                                
                        }
                        foreach (List<cNumDenoSpecial> s in Common.CommonExpress)
                        {
                            nCommVal.Add(new cIndiVidualExpression(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(s)));
                        }
                    }
                }
            }
            
            List<int> ExpressionType_ = new List<int>();
            List<cIndividualTypeCount> Counter_ = new List<cIndividualTypeCount>();
            int Pos2 = 0;
            int Pos3 = 0;
            foreach (ExpressInfo_ ExpressInfo_ in Express)
            {
                Pos3 = 0;
                Counter_.Add(new cIndividualTypeCount());
                switch (Type)
                {
                    case eIndvidualPos.enumerator:
                        foreach (cIndiVidualExpression i67 in ExpressInfo_.NCommonValue)
                        {
                            if (i67.Expression != null)
                            {
                                Counter_[Pos2].AddInfo(i67.Expression.Count, i67, Pos3);
                                if (!ExpressionType_.Contains(i67.Expression.Count))
                                {
                                    ExpressionType_.Add(i67.Expression.Count);
                                }
                                Pos3++;
                            }
                        }
                        break;
                    case eIndvidualPos.edenominator:
                        foreach (cIndiVidualExpression i67 in ExpressInfo_.DCommonValue)
                        {
                            if (i67.Expression != null)
                            {
                                Counter_[Pos2].AddInfo(i67.Expression.Count, i67, Pos3);
                                if (!ExpressionType_.Contains(i67.Expression.Count))
                                {
                                    ExpressionType_.Add(i67.Expression.Count);
                                }
                                Pos3++;
                            }
                        }
                        break;
                }
                Pos2++;
            }

            List<cNumDenoSpecial> Lssss = this.FindCommonExpression(ref Express, Counter_, ExpressionType_, Type, eCommon.eCommon, out List<List<cNumDenoSpecial>> ListCommon_);
            List<cIndiVidualExpression> ListNN = new List<cIndiVidualExpression>();
            if (Lssss != null)
            {               
                ListNN.Add(new cIndiVidualExpression(Lssss));
            }
            foreach (List<cNumDenoSpecial> s in ListCommon_)
            {
                ListNN.Add(new cIndiVidualExpression(s));
            }
            return ListNN;
        }
        private bool CommonNumDenoDivision(ref ExpressInfo_ ExpressDiv)
        {
            bool Solved = false;
            if (ExpressDiv.NumValue.Count == 0 && ExpressDiv.NCommonValue.Count > 0)
            {
                ExpressDiv.NumValue = DeepCopy_.DeepClone < List<cIndiVidualExpression>>(ExpressDiv.NCommonValue);
                ExpressDiv.NCommonValue = new List<cIndiVidualExpression>();
            }
            if (ExpressDiv.DenoValue.Count == 0 && ExpressDiv.DCommonValue.Count > 0)
            {
                ExpressDiv.DenoValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(ExpressDiv.DCommonValue);
                ExpressDiv.DCommonValue = new List<cIndiVidualExpression>();
            }
            
            if (ExpressDiv.NumValue.Count > 0 && ExpressDiv.NCommonValue.Count > 0)
            {
                foreach (cIndiVidualExpression cExpree in ExpressDiv.NumValue)
                {
                    if (cExpree.Expression.Count == 1)
                    {
                        int Counter = 0;
                        bool JieFound = false;
                        foreach (cIndiVidualExpression cCommon in ExpressDiv.NCommonValue)
                        {
                            if (cCommon.Expression.Count == 1)
                            {
                                cExpree.Expression[0].MultiplyTwoValue(cCommon.Expression[0]);
                                JieFound = true;
                                break;
                            }
                            if (JieFound)
                            { break; }
                            Counter++;
                        }
                        if (JieFound)
                        {
                            ExpressDiv.NCommonValue.RemoveAt(Counter);
                            break;
                        }

                    }
                }
            }
            if (ExpressDiv.DenoValue.Count > 0 && ExpressDiv.DCommonValue.Count > 0)
            {
                foreach (cIndiVidualExpression cExpree in ExpressDiv.DenoValue)
                {
                    if (cExpree.Expression.Count == 1)
                    {
                        int Counter = 0;
                        bool JieFound = false;
                        foreach (cIndiVidualExpression cCommon in ExpressDiv.DCommonValue)
                        {
                            if (cCommon.Expression.Count == 1)
                            {
                                cExpree.Expression[0].MultiplyTwoValue(cCommon.Expression[0]);
                                JieFound = true;
                                break;
                            }
                            if (JieFound)
                            { break; }
                            Counter++;
                        }
                        if (JieFound)
                        {
                            ExpressDiv.DCommonValue.RemoveAt(Counter);
                        }

                    }
                }
            }
            List<ExpressInfo_> CleanIt = new List<ExpressInfo_>();
            CleanIt.Add(new ExpressInfo_());
            CleanIt[0].NCommonValue = DeepCopy_.DeepClone < List<cIndiVidualExpression>>(ExpressDiv.NCommonValue);
            CleanIt[0].NumValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(ExpressDiv.NumValue);

            CleanIt.Add(new ExpressInfo_());
            CleanIt[1].NCommonValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(ExpressDiv.DCommonValue);
            CleanIt[1].NumValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(ExpressDiv.DenoValue);

            List<cIndiVidualExpression> Yu = this.FindCommonExpression(ref CleanIt, eIndvidualPos.enumerator);

            ExpressDiv.NCommonValue = CleanIt[0].NCommonValue;
            ExpressDiv.NumValue = CleanIt[0].NumValue;
            ExpressDiv.DCommonValue = CleanIt[1].NCommonValue;
            ExpressDiv.DenoValue = CleanIt[1].NumValue;
            if (Yu.Count > 0)
            {
                Solved = true;
            }

            return Solved;
        }

        private string AddExpressionAdd2(List<ExpressInfo_> Express,
            ref ExpressInfo_ Solution, ref List<cMatrix.cDivisionRow5> TVal,
            List<cNumDenoSpecial> MCommonN,
            List<cNumDenoSpecial> MCommonD)
        {
            if (Express.Count == 0)
            {
                return "";
            }
            if (Express.Count == 1)
            {
                Solution = DeepCopy_.DeepClone<ExpressInfo_>(Express[0]);
                return "";
            }
            ExpressInfo_ SolutionOld = DeepCopy_.DeepClone<ExpressInfo_>(Solution);
            foreach (ExpressInfo_ CleanUp in Express)
            {
                List<int> RemovePos = new List<int>();
                int Pos = 0;
                foreach (cIndiVidualExpression SubExpresion in CleanUp.DCommonValue)
                {
                    if (SubExpresion.Expression != null)
                    {
                        if (SubExpresion.Expression.Count == 1)
                        {
                            foreach (cIndiVidualExpression SubExpresion2 in CleanUp.DenoValue)
                            {
                                if (SubExpresion2.Expression.Count == 1)
                                {
                                    SubExpresion2.Expression[0].MultiplyTwoValue(SubExpresion.Expression[0]);
                                    RemovePos.Add(Pos);
                                    break;
                                }
                            }
                        }
                    }
                    Pos++;
                }
                RemovePos.Reverse();
                foreach (int RR in RemovePos)
                {
                    CleanUp.DCommonValue.RemoveAt(RR);
                }
            }

            List<cIndiVidualExpression> nLeftExp = this.FindCommonExpression(ref Express, eIndvidualPos.enumerator);
            List<cIndiVidualExpression> nRightExp = this.FindCommonExpression(ref Express, eIndvidualPos.edenominator);
            // A numerator factor that not every operand shares multiplies its own operand's
            // numerator, as the sum below is built from the numerators alone.
            foreach (ExpressInfo_ k in Express)
            {
                foreach (cIndiVidualExpression i2 in k.NCommonValue)
                {
                    this.MultiplyExpression(ref k.NumValue[0].Expression, i2.Expression);
                }
            }

            List<List<cNumDenoSpecial>> N_Special = new List<List<cNumDenoSpecial>>();
            List<List<cNumDenoSpecial>> D_Special = new List<List<cNumDenoSpecial>>();
            List<int> FoundPos = new List<int>();
            Dictionary<int, List<List<cNumDenoSpecial>>> DenoExpression = new Dictionary<int, List<List<cNumDenoSpecial>>>();


            Dictionary<int, List<List<cNumDenoSpecial>>> SimplifyExpression = new Dictionary<int, List<List<cNumDenoSpecial>>>();
            int Pos8 = 0;
            foreach (ExpressInfo_ ExpreNum in Express)
            {
                
                bool Found = false;
                foreach (cIndiVidualExpression LNumertiar in ExpreNum.DenoValue)
                {
                    if (LNumertiar.Expression.Count == 1 )
                    {
                        if(this.GetExpression(LNumertiar.Expression) != "1")
                        {
                            N_Special.Add(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(LNumertiar.Expression));
                            Found = true;
                        }                                      
                    }
                    else if (LNumertiar.Expression.Count > 1)
                    {
                        if (!FoundPos.Contains(Pos8))
                        {
                            FoundPos.Add(Pos8);
                        }
                        if (DenoExpression.ContainsKey(Pos8))
                        {
                            DenoExpression[Pos8].Add(LNumertiar.Expression);
                        }
                        else
                        {
                            List<List<cNumDenoSpecial>> N_NbbSpecial = new List<List<cNumDenoSpecial>>();
                            N_NbbSpecial.Add(LNumertiar.Expression);
                            DenoExpression.Add(Pos8, N_NbbSpecial);
                        }
                    }
                }
                List<cNumDenoSpecial> Known = new List<cNumDenoSpecial>();
                if (!Found)
                {
                    foreach (cIndiVidualExpression LNumertiar in ExpreNum.DCommonValue)
                    {
                        if (LNumertiar.Expression != null)
                        {
                            if (LNumertiar.Expression.Count == 1)
                            {
                                if (this.GetExpression(LNumertiar.Expression) != "1")
                                {
                                    N_Special.Add(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(LNumertiar.Expression));
                                    Found = true;
                                }
                            }
                        }
                    }
                    if (!Found)
                    {
                        Known = new List<cNumDenoSpecial>();
                        Known.Add(new cNumDenoSpecial(1, 1));
                        N_Special.Add(Known);
                    }
                }

                bool Found1 = false;
                foreach (cIndiVidualExpression dNumertiar in ExpreNum.NumValue)
                {
                    if (dNumertiar.Expression.Count == 1)
                    {
                        D_Special.Add(DeepCopy_.DeepClone<List<cNumDenoSpecial>>(dNumertiar.Expression));
                        Found1 = true;
                    }
                }
                if (!Found1)
                {
                    Known = new List<cNumDenoSpecial>();
                    Known.Add(new cNumDenoSpecial(1, 1));
                    D_Special.Add(Known);
                }

                Pos8++;

            }

            List<List<cNumDenoSpecial>> Original = new List<List<cNumDenoSpecial>>();
            List<List<cNumDenoSpecial>> Numerator_ = new List<List<cNumDenoSpecial>>();
            List<cNumDenoSpecial> LeftCommon = new List<cNumDenoSpecial>();
            if (N_Special.Count != 0)
            {
                LeftCommon = this.GetLCMExpression(ref N_Special, ref D_Special, out Original, out Numerator_);
            }
            bool PrintResult = true;
            if (LeftCommon.Count == 0 && DenoExpression.Count == 0)
            {
                LeftCommon.Add(new cNumDenoSpecial(1, 1));
                PrintResult = false;
            }
            List<cIndiVidualExpression> LeftNumerator = new List<cIndiVidualExpression>();
            if (LeftCommon.Count != 0)
            {
                LeftNumerator.Add(new cIndiVidualExpression(LeftCommon));
            }

            Dictionary<int, List<List<cNumDenoSpecial>>> NewDenoExpression = new Dictionary<int, List<List<cNumDenoSpecial>>>();
            List<List<cNumDenoSpecial>> AdditionalAdded = new List<List<cNumDenoSpecial>>();


            foreach (int Expr in FoundPos)
            {
                if (DenoExpression.ContainsKey(Expr))
                {
                    foreach (List<cNumDenoSpecial> k in DenoExpression[Expr])
                    {
                        bool Skip = false;
                        foreach (cIndiVidualExpression k2 in LeftNumerator)
                        {
                            if (this.IsSame(k, k2.Expression))
                            {
                                Skip = true;
                                break;
                            }
                        }
                        if (!Skip)
                        {
                            LeftNumerator.Add(new cIndiVidualExpression(k));
                            AdditionalAdded.Add(k);
                        }
                    }
                }
            }
            string Print = "";
            if (PrintResult)
            {
                this.PrintDenominator(nRightExp, Express, LeftNumerator);
                Print = this.PrintAllstrings();
            }
            if (MCommonN != null && MCommonN.Count > 0)
            {
                nLeftExp.Insert(0, new cIndiVidualExpression(MCommonN));
            }
            if (MCommonD != null && MCommonD.Count > 0)
            {
                nRightExp.Insert(0, new cIndiVidualExpression(MCommonD));
            }
            DenoExpression = new Dictionary<int, List<List<cNumDenoSpecial>>>();
            Pos8 = 0;
            foreach (ExpressInfo_ k in Express)
            {

                List<cIndiVidualExpression> TempDeno = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(k.DenoValue);
                bool Break9 = true;
                List<List<cNumDenoSpecial>> R33666 = new List<List<cNumDenoSpecial>>();
                List<int> Positon999 = new List<int>();
                int i3 = 0;
                while (Break9)
                {
                    int i = 0;
                    Break9 = false;
                    foreach (cIndiVidualExpression XsptialDeno in TempDeno)
                    {
                        i3 = 0;
                        foreach (List<cNumDenoSpecial> XsptialDenoAdded in AdditionalAdded)
                        {
                            if (!Positon999.Contains(i3))
                            {
                                if (!this.IsSame(XsptialDeno.Expression, XsptialDenoAdded))
                                {
                                    Positon999.Add(i3);
                                    R33666.Add(XsptialDenoAdded);
                                }
                                else
                                {
                                    Positon999.Add(i3);
                                    Break9 = true;
                                    break;
                                }
                            }
                            i3++;
                        }
                        if (Break9)
                        {
                            break;
                        }
                        i++;
                    }
                    if (Break9)
                    {
                        TempDeno.RemoveAt(i);
                    }
                }
                i3 = 0;
                foreach (List<cNumDenoSpecial> XsptialDenoAdded in AdditionalAdded)
                {
                    if (!Positon999.Contains(i3))
                    {
                        R33666.Add(XsptialDenoAdded);
                    }
                    i3++;
                }
                if (R33666.Count > 0)
                {
                    DenoExpression.Add(Pos8, R33666);
                }
                Pos8++;
            }

            TVal = this.PrintWithLcm(Original, Numerator_, LeftCommon, DenoExpression, AdditionalAdded, PrintResult, ref Solution, nLeftExp, nRightExp);

            Pos8 = 0;
            Pos8 = 0;
            foreach (ExpressInfo_ k in Express)
            {
                if (DenoExpression.ContainsKey(Pos8))
                {
                    List<List<cNumDenoSpecial>> MinusDeno = DenoExpression[Pos8];
                    for (int i = 0; i < MinusDeno.Count; i++)
                    {
                        foreach (cIndiVidualExpression i2 in k.NumValue)
                        {
                            this.MultiplyExpression(ref i2.Expression, MinusDeno[i]);
                        }
                    }
                }
                Pos8++;
            }

            Pos8 = 0;
            foreach (ExpressInfo_ k in Express)
            {
                foreach (cIndiVidualExpression i2 in k.NumValue)
                {
                    this.MultiplyExpression(ref i2.Expression, Numerator_[Pos8]);
                }
                Pos8++;
            }

            List<cIndiVidualExpression> ABC = new List<cIndiVidualExpression>();

            ABC.Add(new cIndiVidualExpression());
            foreach (ExpressInfo_ k in Express)
            {
                foreach (cIndiVidualExpression i2 in k.NumValue)
                {
                    foreach (cNumDenoSpecial ii in i2.Expression)
                    {
                        ABC[0].Expression.Add(ii);
                    }
                }
            }

            this.CanAddThem(ref ABC[0].Expression);
            this.Condense(ref LeftNumerator);
            this.Condense(ref nRightExp);
            this.Condense(ref ABC);
            this.Condense(ref nLeftExp);

            this.MultiplySingleExpression(ref nRightExp, ref LeftNumerator);
            this.MultiplySingleExpression(ref nLeftExp, ref ABC);

            Solution = new ExpressInfo_();
            Solution.NumValue = ABC;
            Solution.DenoValue = LeftNumerator;
            Solution.NCommonValue = nLeftExp;
            Solution.DCommonValue = nRightExp;
            this.CommonNumDenoDivision(ref Solution);
            
            return Print;
        }
        private bool MultiplySingleExpression(ref List<cIndiVidualExpression> First, ref List<cIndiVidualExpression> Second)
        {
            bool IsSingleValue = false;
            List<int> RemoveIt = new List<int>();
            int Counter = 0;
            foreach (cIndiVidualExpression App in Second)
            {
                if (App.Expression != null)
                {
                    if (App.Expression.Count == 1)
                    {
                        foreach (cIndiVidualExpression Reduce in First)
                        {
                            if (Reduce.Expression.Count == 1)
                            {
                                IsSingleValue = true;
                                Reduce.Expression[0].MultiplyTwoValue(App.Expression[0]);
                                if (!RemoveIt.Contains(Counter))
                                {
                                    RemoveIt.Add(Counter);
                                }
                            }
                        }
                    }
                }                    
                Counter++;
            }
            RemoveIt.Reverse();
            foreach(int i in RemoveIt)
            {
                Second.RemoveAt(i);
            }
            return IsSingleValue;
        }
        private void Condense(ref List<cIndiVidualExpression> Expression)
        {
            if (Expression.Count <= 1)
            {
                return;
            }
            List<int> RemoveIt = new List<int>();
            cIndiVidualExpression Holder = new cIndiVidualExpression();
            int HolderLoop = 0;
            bool Found = false;
            foreach (cIndiVidualExpression cIndex in Expression)
            {
                if (cIndex.Expression.Count == 1)
                {
                    Holder = DeepCopy_.DeepClone<cIndiVidualExpression>(cIndex);
                    Found = true;
                    break;
                }
                HolderLoop++;
            }

            for (int i = 0; i < Expression.Count; i++)
            {
                if (HolderLoop != i && Expression[i].Expression.Count == 1)
                {
                    Holder.Expression[0].MultiplyTwoValue(Expression[i].Expression[0]);
                    if (!RemoveIt.Contains(i))
                    {
                        RemoveIt.Add(i);
                    }
                }
            }
            if (Found)
            {
                RemoveIt.Add(HolderLoop);
            }

            RemoveIt.Sort();
            RemoveIt.Reverse();
            if (RemoveIt != null)
            {
                foreach (int RR in RemoveIt)
                {
                    Expression.RemoveAt(RR);
                }
            }


            if (Found)
            {
                Expression.Insert(0, Holder);
            }
        }
        /// <summary>
        /// Expands two bracketed groups term by term when both have more than one term, and
        /// multiplies two single terms into one. Otherwise both are kept side by side as separate
        /// factors.
        /// </summary>
        private bool MultiplyExpression(ref List<cIndiVidualExpression> TFirst, List<cIndiVidualExpression> TSecond)
        {
            bool Run = false;
            if (TFirst == null || TFirst.Count == 0)
            {
                TFirst.Add(new cIndiVidualExpression());
                TFirst[0].Expression.Add(new cNumDenoSpecial(1, 1));
            }
            List<cIndiVidualExpression> Final = new List<cIndiVidualExpression>();
            bool BreakA = false;
            if (TFirst.Count == 1 && TSecond.Count == 1)
            {
                foreach (cIndiVidualExpression Expression in TFirst)
                {
                    if (Expression.Expression != null)
                    {
                        Final.Add(new cIndiVidualExpression());
                        foreach (cNumDenoSpecial tValue1 in Expression.Expression)
                        {

                            foreach (cIndiVidualExpression Expression2 in TSecond)
                            {
                                if (Expression2.Expression != null)
                                {
                                    if (Expression.Expression.Count > 1 == Expression2.Expression.Count > 1)
                                    {
                                        foreach (cNumDenoSpecial tValue2 in Expression2.Expression)
                                        {
                                            Run = true;
                                            Final[Final.Count - 1].Expression.Add(DeepCopy_.DeepClone<cNumDenoSpecial>(tValue1));
                                            Final[Final.Count - 1].Expression[Final[Final.Count - 1].Expression.Count - 1].MultiplyTwoValue(tValue2);
                                        }
                                    }
                                    else
                                    {
                                        Run = true;
                                        BreakA = true;
                                        Final[Final.Count - 1].Expression = DeepCopy_.DeepClone<List<cNumDenoSpecial>>(Expression.Expression);
                                        Final.Add(new cIndiVidualExpression());
                                        Final[Final.Count - 1].Expression = DeepCopy_.DeepClone<List<cNumDenoSpecial>>(Expression2.Expression);
                                    }
                                }
                            }
                            if (BreakA)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            if (Run)
            {
                TFirst = Final;
            }
            return Run;
        }
        private void MultiplyExpression(ref List<cNumDenoSpecial> TFirst, List<cNumDenoSpecial> TSecond)
        {
            if (TSecond.Count == 0)
            {
                return;
            }


            List<cNumDenoSpecial> Final = new List<cNumDenoSpecial>();
            foreach (cNumDenoSpecial tValue1 in TFirst)
            {
                foreach (cNumDenoSpecial tValue2 in TSecond)
                {
                    Final.Add(DeepCopy_.DeepClone<cNumDenoSpecial>(tValue1));
                    Final[Final.Count - 1].MultiplyTwoValue(tValue2);
                }
            }
            TFirst = Final;
        }
        private List<cNumDenoSpecial> GetRational(List<cNumDenoSpecial> Deno)
        {
            List<cNumDenoSpecial> oDeno = DeepCopy_.DeepClone<List<cNumDenoSpecial>>(Deno);
            List<int> NegSign = new List<int>();
            List<int> PosSign = new List<int>();
            int Pos = 0;
            foreach (cNumDenoSpecial ss in Deno)
            {
                if (ss.sSign == "+")
                {
                    PosSign.Add(Pos);
                }
                else
                {
                    NegSign.Add(Pos);
                }
                Pos++;
            }

            if (PosSign.Count == 2)
            {
                oDeno[1].FrontSign = -1;
                oDeno[1].sSign = "-";
            }
            else if (NegSign.Count == 2)
            {
                oDeno[1].FrontSign = 1;
                oDeno[1].sSign = "+";
            }
            else
            {
                oDeno[NegSign[0]].FrontSign = 1;
                oDeno[NegSign[0]].sSign = "+";
            }
            return oDeno;
        }
        private string Rationalize(ref ExpressInfo_ Express, out List<cNumDenoSpecial> RationalN)
        {
            RationalN = new List<cNumDenoSpecial>();
            int Ycounter2 = 0;
            int Pos = 0;
            int Position = 0;
            bool tNum = true;
            List<cNumDenoSpecial> TNum = new List<cNumDenoSpecial>();
            foreach (cIndiVidualExpression k7 in Express.DenoValue)
            {
                if (k7.Expression.Count == 2)
                {
                    Position = Pos;
                    TNum = k7.Expression;
                    Ycounter2++;
                }
                Pos++;
                if (Ycounter2 > 1)
                {
                    break;
                }
            }
            Pos = 0;
            foreach (cIndiVidualExpression k7 in Express.DCommonValue)
            {
                if (k7.Expression.Count == 2)
                {
                    tNum = false;
                    Position = Pos;
                    Ycounter2++;
                    TNum = k7.Expression;
                }
                Pos++;
                if (Ycounter2 > 1)
                {
                    break;
                }
            }
            if (Ycounter2 != 1)
            {
                return "";
            }

            RationalN = this.GetRational(TNum);
            string Solution_ = this.PrintRationalize(Express, RationalN);
            this.MultiplyExpression(ref TNum, RationalN);
            this.CanAddThem(ref TNum);
            if (tNum)
            {
                Express.DenoValue[Position].Expression = TNum; // Update with new value
            }
            else
            {
                Express.DCommonValue[Position].Expression = TNum;
            }

            return Solution_;
        }
        private ExpressInfo_ DivideExpression2(ExpressInfo_ TFirst, ExpressInfo_ TSecond, out bool PrintIt)
        {
            PrintIt = false;
            if (TSecond == null)
            {
                return TFirst;
            }
            if (TSecond.NumValue.Count == 0 && TSecond.NCommonValue.Count == 0)
            {
                return null;
            }
            ExpressInfo_ TFirst_ = DeepCopy_.DeepClone<ExpressInfo_>(TFirst);
            ExpressInfo_ TSecond_ = DeepCopy_.DeepClone<ExpressInfo_>(TSecond);
            bool PrintIt_ = false;

            PrintIt_ = this.MultiplySingleExpression(ref TFirst.NumValue, ref TSecond.DenoValue) ? true : PrintIt_;
            PrintIt_ = this.MultiplyExpression(ref TFirst.NumValue, TSecond.DenoValue) ? true : PrintIt_;

            if (TFirst.DenoValue.Count == 0)
            {
                TFirst.DenoValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(TSecond.NumValue);
            }
            else
            {
                PrintIt_ = this.MultiplySingleExpression(ref TFirst.DenoValue, ref TSecond.NumValue) ? true : PrintIt_;
                PrintIt_ = this.MultiplyExpression(ref TFirst.DenoValue, TSecond.NumValue) ? true : PrintIt_;
            }

            if (TFirst.NCommonValue.Count == 0)
            {
                TFirst.NCommonValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(TSecond.DCommonValue);
            }
            else
            {
                PrintIt_ = this.MultiplySingleExpression(ref TFirst.NCommonValue, ref TSecond.DCommonValue) ? true : PrintIt_;
                PrintIt_ = this.MultiplyExpression(ref TFirst.NCommonValue, TSecond.DCommonValue) ? true : PrintIt_;
            }

            if (TFirst.DCommonValue.Count == 0)
            {
                TFirst.DCommonValue = DeepCopy_.DeepClone<List<cIndiVidualExpression>>(TSecond.NCommonValue);
            }
            else
            {
                PrintIt_ = this.MultiplySingleExpression(ref TFirst.DCommonValue, ref TSecond.NCommonValue) ? true : PrintIt_;
                PrintIt_ = this.MultiplyExpression(ref TFirst.DCommonValue, TSecond.NCommonValue) ? true : PrintIt_;
            }

            PrintIt_ = this.CommonNumDenoDivision(ref TFirst) ? true : PrintIt_;


            PrintIt_ = this.MultiplySingleExpression(ref TFirst.NumValue, ref TFirst.NCommonValue) ? true : PrintIt_;
            PrintIt_ = this.MultiplySingleExpression(ref TFirst.DenoValue, ref TFirst.DCommonValue) ? true : PrintIt_;

            Condense(ref TFirst.NumValue);
            Condense(ref TFirst.DenoValue);
            Condense(ref TFirst.NCommonValue);
            Condense(ref TFirst.DCommonValue);
            PrintIt = PrintIt_;
            return TFirst;
        }
        private List<List<CTrigoInfo>> FindLCMTrigo(List<List<cNumDenoSpecial>> Express, out List<CTrigoInfo> CommonDeno)
        {
            List<string> FinalKeys = new List<string>();
            Dictionary<string, int> FinalKeysCount = new Dictionary<string, int>();
            List<List<CTrigoInfo>> NormalizedTrigos = new List<List<CTrigoInfo>>();
            List<string> FinalKeys2 = new List<string>();
            foreach (List<cNumDenoSpecial> Ekk in Express)
            {
                foreach (cNumDenoSpecial Fkk in Ekk)
                {
                    List<CTrigoInfo> Trigoss = new List<CTrigoInfo>();
                    foreach (string sss in Fkk.oTrigoValue.Trigoinfo)
                    {
                        cValuesTrigoNew Trigos = Fkk.oTrigoValue.TrigoName[sss];

                        if (!FinalKeys2.Contains(sss))
                        {
                            FinalKeys2.Add(sss);
                        }

                        Trigoss.Add(new CTrigoInfo(Trigos.TrigoName, Trigos.Value, Trigos.Count));
                        if (FinalKeysCount.ContainsKey(sss))
                        {
                            if (FinalKeysCount[sss] < Trigos.Count)
                            {
                                FinalKeysCount[sss] = Trigos.Count;
                            }
                        }
                        else
                        {
                            FinalKeysCount.Add(sss, Trigos.Count);
                            FinalKeys.Add(sss);
                        }
                    }
                    NormalizedTrigos.Add(Trigoss);
                }
            }
            List<List<CTrigoInfo>> FinalNormalized = new List<List<CTrigoInfo>>();
            foreach (List<CTrigoInfo> j in NormalizedTrigos)
            {
                List<CTrigoInfo> KK = new List<CTrigoInfo>();
                if (j.Count == 0)
                {
                    foreach (string k in FinalKeys)
                    {
                        if (FinalKeysCount.ContainsKey(k))
                        {
                            string[] nnn = k.Split(':');
                            KK.Add(new CTrigoInfo(nnn[0], double.Parse(nnn[1]), FinalKeysCount[k]));
                        }
                    }
                }
                else
                {
                    foreach (CTrigoInfo i in j)
                    {
                        string JSK = i.Name + ":" + i.Value.ToString();
                        int JJ = 0;
                        foreach (string k in FinalKeys)
                        {
                            if (JSK == k)
                            {
                                if (FinalKeysCount.ContainsKey(k))
                                {
                                    JJ = FinalKeysCount[k] - i.Count;
                                }
                                if (JJ != 0)
                                {
                                    KK.Add(new CTrigoInfo(i.Name, i.Value, JJ));
                                }
                            }
                            // A key the term lacks is added once, with the first of its factors.
                            else if (i == j[0] && !j.Exists(t => t.Name + ":" + t.Value.ToString() == k))
                            {
                                if (FinalKeysCount.ContainsKey(k))
                                {
                                    JJ = FinalKeysCount[k];
                                }
                                string[] nnn = k.Split(':');
                                KK.Add(new CTrigoInfo(nnn[0], double.Parse(nnn[1]), JJ));
                            }
                        }
                    }

                }
                FinalNormalized.Add(KK);
            }

            CommonDeno = new List<CTrigoInfo>();
            foreach (string s in FinalKeys2)
            {
                string[] nnn = s.Split(':');

                int Count = FinalKeysCount[s];
                CommonDeno.Add(new CTrigoInfo(nnn[0], double.Parse(nnn[1]), Count));
            }

            return FinalNormalized;
        }
        private List<CMultiFactor> FindLCMOfExpression(
            List<List<cNumDenoSpecial>> Express,
            out Dictionary<int, double> LcmSolution,
            out List<int> Power)
        {
            List<CMultiFactor> factors = new List<CMultiFactor>();
            foreach (List<cNumDenoSpecial> TT in Express)
            {
                factors.Add(this.FindLCM(TT));
            }
            Power = new List<int>();
            Dictionary<int, string> PowerList = new Dictionary<int, string>();
            LcmSolution = new Dictionary<int, double>();
            foreach (CMultiFactor Mff in factors)
            {
                foreach (int i in Mff.PowerKey)
                {
                    if (!Power.Contains(i))
                    {
                        Power.Add(i);
                    }
                    if (PowerList.ContainsKey(i))
                    {
                        PowerList[i] += Mff.PowerFactors[i].ToString() + ",";
                    }
                    else
                    {
                        PowerList.Add(i, Mff.PowerFactors[i].ToString() + ",");
                    }
                }
            }
            foreach (int i in Power)
            {
                PowerList[i] = PowerList[i].Remove(PowerList[i].Length - 1, 1);
                cLCM LCM_ = new cLCM();
                LcmSolution.Add(i, double.Parse(LCM_.FindLCM(PowerList[i], 0, true, false)));
            }


            List<CMultiFactor> FinalFactors = new List<CMultiFactor>();
            foreach (CMultiFactor Mff in factors)
            {
                CMultiFactor NewFactor = new CMultiFactor();
                foreach (int i in Power)
                {
                    if (Mff.PowerKey.Contains(i))
                    {
                        double UnderMulti = LcmSolution[i];
                        double LcmFactor = Mff.PowerFactors[i];
                        NewFactor.PowerKey.Add(i);
                        NewFactor.PowerFactors.Add(i, UnderMulti / LcmFactor);
                    }
                    else
                    {
                        NewFactor.PowerKey.Add(i);
                        NewFactor.PowerFactors.Add(i, LcmSolution[i]);
                    }
                }
                FinalFactors.Add(NewFactor);
            }
            return FinalFactors;
        }
        private CMultiFactor FindCommonFactor(List<cNumDenoSpecial> TFirst, List<cNumDenoSpecial> TSecond)
        {
            if (TFirst == null || TSecond == null)
            {
                return null;
            }
            CMultiFactor FSolution1 = this.FindCommonFactor(TFirst);
            CMultiFactor FSolution2 = this.FindCommonFactor(TSecond);
            CMultiFactor CommonDeno = this.FindCommonNumDeno(FSolution1, FSolution2, TFirst.Count, TSecond.Count);

            if (CommonDeno.PowerKey.Count == 0)
            {
                return null;
            }
            else
            {
                return CommonDeno;
            }
        }
        private CMultiFactor RemoveCommonFactors(ref List<cNumDenoSpecial> TFirst, ref List<cNumDenoSpecial> TSecond, bool TakeCommonOut = false, bool ISNumDeno = false)
        {
            /// TFirst -> Nominator
            /// TSecond -> Denominator
            if (TFirst == null || TSecond == null)
            {
                return null;
            }

            CMultiFactor FSolution1 = this.FindCommonFactor(TFirst);
            CMultiFactor FSolution2 = this.FindCommonFactor(TSecond);
            CMultiFactor CommonDeno = this.FindCommonNumDeno(FSolution1, FSolution2, TFirst.Count, TSecond.Count);

            this.RemoveHCF(CommonDeno, ref TFirst, ref TSecond);

            if (TakeCommonOut || ISNumDeno)
            {
                this.RemoveCommonOut(this.CommonNumT, ref TFirst);
                this.RemoveCommonOut(this.CommonNumD, ref TSecond);
            }

            this.RemoveEmptyValue(ref TFirst);
            this.RemoveEmptyValue(ref TSecond);

            return CommonDeno;
        }

        private void CanAddThem(ref List<cNumDenoSpecial> TFirst)
        {
            List<int> Removed = new List<int>();
            List<string> UsedPos = new List<string>();
            for (int i = 0; i < TFirst.Count; i++)
            {
                for (int j = 0; j < TFirst.Count; j++)
                {
                    if (j != i && !UsedPos.Contains(j.ToString() + ":" + i.ToString())
                        && !UsedPos.Contains(i.ToString() + ":" + j.ToString()))
                    {
                        if (j != i && !Removed.Contains(j) && !Removed.Contains(i))
                        {
                            if (this.IsSame(TFirst[i], TFirst[j], true) && this.IsSame(TFirst[j], TFirst[i], true))
                            {
                                TFirst[i] = this.Add2Expression(TFirst[i], TFirst[j]);
                                if (TFirst[i].oTrigoValue.PowerId.Count == 0 && TFirst[i].oTrigoValue.Trigoinfo.Count == 0)
                                {
                                    Removed.Add(i);
                                }
                                Removed.Add(j);
                            }
                            
                        }
                    }
                    UsedPos.Add(j.ToString()+":"+i.ToString());
                    UsedPos.Add(i.ToString() + ":" + j.ToString());
                }
            }
            if (Removed.Count > 0)
            {
                Removed.Sort();
                Removed.Reverse();
                foreach (int i in Removed)
                {
                    TFirst.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// True only when every term of TFirst matches a term of TSecond with the same sign. An
        /// empty TSecond with a non-empty TFirst returns false.
        /// </summary>
        private bool IsSame(List<cNumDenoSpecial> TFirst, List<cNumDenoSpecial> TSecond)
        {
            foreach (cNumDenoSpecial CompareA in TFirst)
            {
                bool Found = false;
                foreach (cNumDenoSpecial CompareB in TSecond)
                {
                    Found = this.IsSame(CompareA, CompareB) && CompareA.FrontSign == CompareB.FrontSign;
                    if (Found)
                    {
                        break;
                    }
                }
                if (!Found)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsSame(cNumDenoSpecial TFirst, cNumDenoSpecial TSecond, bool ForAddition = false)
        {
            foreach (int i in TFirst.oTrigoValue.PowerId)
            {
                if (ForAddition && i == 1)
                {
                    continue;
                }
                if (TSecond.oTrigoValue.PowerId.Contains(i))
                {
                    if (TFirst.oTrigoValue.nValue[i][0] != TSecond.oTrigoValue.nValue[i][0])
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            foreach (string i in TFirst.oTrigoValue.Trigoinfo)
            {
                if (TSecond.oTrigoValue.Trigoinfo.Contains(i))
                {
                    if (TFirst.oTrigoValue.TrigoName[i].Count != TSecond.oTrigoValue.TrigoName[i].Count)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        private cNumDenoSpecial Add2Expression(cNumDenoSpecial TFirst, cNumDenoSpecial TSecond)
        {
            double TD = 0;
            if (!TFirst.oTrigoValue.PowerId.Contains(1))
            {
                TFirst.oTrigoValue.PowerId.Add(1);
                List<double> d = new List<double>();
                d.Add(1);
                TFirst.oTrigoValue.nValue.Add(1, d);
            }
            if (TSecond.oTrigoValue.PowerId.Contains(1))
            {
                TD = TSecond.oTrigoValue.nValue[1][0];
            }
            else
            {
                TD = 1;
            }
            TFirst.oTrigoValue.nValue[1][0] = 
                TFirst.oTrigoValue.nValue[1][0]  * TFirst.FrontSign + TD * TSecond.FrontSign;
            if (TFirst.oTrigoValue.nValue[1][0] > 0) 
            {
                TFirst.FrontSign = 1;
                TFirst.sSign = "+";
            }
            else
            {
                TFirst.oTrigoValue.nValue[1][0] = Math.Abs(TFirst.oTrigoValue.nValue[1][0]);
                TFirst.FrontSign = -1;
                TFirst.sSign = "-";
            }
            TFirst.RemoveIt();
            TFirst.Updated = true;
            return TFirst;
        }

        private void AddValues(List<cValuesTrigo> Tvalue, int Power, double Value_)
        {
            int Pos = 0;
            bool AlreadyExist = false;
            foreach (cValuesTrigo value in Tvalue)
            {
                if (value.RootPower == Power)
                {
                    AlreadyExist = true;
                    break;
                }
                Pos++;
            }
            if (AlreadyExist)
            {
                Tvalue[Pos].Value += Value_;
            }
            else
            {
                Tvalue.Add(new cValuesTrigo(Value_, Power));
            }
        }
    }
}
