/*
 * Parses a quadratic equation typed as text and writes a step-by-step solution through cAddString,
 * keeping the final HTML in Solution. SolveQuad drives everything. SolveExpression scans the text
 * one character at a time and groups the terms by their variable pattern (squared, linear or
 * constant), negating right-hand terms so they move to the left. If a term is a fraction, each
 * group is brought over its own LCM and reduced, and then the whole equation is multiplied by the
 * LCM of the remaining denominators. GetABC then reads A, B and C and clears decimals and common
 * factors, and the solution takes one of four routes: the zero-B shortcut, the zero-C shortcut,
 * middle-term splitting when the discriminant is a perfect square, or the discriminant formula.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MathAlgoLibrary;
using static MathWebsiteCommon.MatriX.cMatrix;

namespace FenvaLix
{
/// <summary>
/// All intermediate results live in instance fields shared by the methods below, and SolveQuad
/// resets the parse state through ResetAll before each parse.
/// </summary>
public class cQuadratic
{
    #region private declaration

    //order of e expression
    int[] iCorrectOrder = new int[3];
    /// <summary>
    /// True while digits are being collected into NumericValue; Addconstants and
    /// AddconstantsForDivision clear it once the number is stored.
    /// </summary>
    bool IsNumeric = false;
    
    /// <summary>
    /// Set when a letter is read and cleared when the term is stored; while it is set, '^' and the
    /// digit after it join sOrderofEquation as part of the pattern instead of being read as a
    /// coefficient.
    /// </summary>
    bool isvariable = false;

    /// <summary>
    /// Set at '='; from then on each coefficient, numerator and bare variable is negated, which
    /// moves right-hand terms to the left so that every group describes "... = 0".
    /// </summary>
    private bool IsEqualFound;
    /// <summary>
    /// Applied to the number in Addconstants and again to the stored value in CheckExpressionExist,
    /// which is how a bare "-X" becomes -1; each of them resets it to 1 afterwards.
    /// </summary>
    int iSignValue = 1; // + or -ve value

    /// <summary>
    /// Digits are collected as a whole number with the point ignored, so "2.5" collects 25 with a
    /// counter of 1, and Addconstants turns that into 2.5.
    /// </summary>
    double NumericValue; // our current numeric value
    bool IsDecimal; // is our input decimal or not
    int IsDecimalCounter; // count of our decimal i.-e ab .cd then count would be 2

    /// <summary>
    /// Captured when '/' is read; CheckExpressionExist stores the term as Numerator/Denominator
    /// instead of Value whenever this or dDenominatorValue is non-zero.
    /// </summary>
    double dNumeratorValue;
    /// <summary>
    /// Taken from the number after '/' in Addconstants; after '=' it is negated twice, so it keeps
    /// its written sign while the numerator carries the change of side.
    /// </summary>
    double dDenominatorValue;
    /// <summary>
    /// Set by '/' and cleared by the next Addconstants, which uses it to treat the number just
    /// finished as a denominator.
    /// </summary>
    bool bDivideFound;

    /// <summary>
    /// Pattern of the term being read, such as "X^2", "X" or "" for a constant; terms are grouped
    /// by this key.
    /// </summary>
    string sOrderofEquation;
    /// <summary>
    /// LCM of all reduced denominators other than 1, computed in ReducedExpression; zero means
    /// there is nothing to clear, and RemoveAllDenominator then does nothing.
    /// </summary>
    double dFinalDenoValue;

    /// <summary>
    /// Holds one entry per distinct pattern, grown with Array.Resize as new patterns appear; each
    /// entry holds its term list and, after the reduction steps, the combined Value.
    /// </summary>
    sNewExpress_[] sExpressNew;
    /// <summary>
    /// More than three entries means a pattern beyond squared, linear and constant, and SolveQuad
    /// rejects the input.
    /// </summary>
    int iExpressCountNew;

    //value of numerators or denominators
    double dFinalNumericValue = 1.0f; // our final numeric value after count of decimal

    /// <summary>
    /// Returns the parse state to the start of an equation; SolveQuad calls it before every parse
    /// so groups from a previous call are not merged into the new one.
    /// </summary>
    private void ResetAll()
    {
        IsEqualFound = false;
        VariableName = "X";
        iSignValue = 1;

        IsNumeric = false;
        isvariable = false;

        NumericValue = 0.0f; // our current numeric value
        IsDecimal = false; // is our input decimal or not
        IsDecimalCounter = 0; // count of our decimal i.-e ab .cd then count would be 2

        // Starts at 1 so that a leading bare variable such as "X^2+..." is stored with coefficient
        // 1; after each stored term CheckExpressionExist sets it to 0, and the letter branch of
        // SolveExpression restores 1, or -1 after '='.
        dFinalNumericValue = 1.0f;

        sOrderofEquation = "";
        IsEqualFound = false;
        SFactorString = new string[3];
        
        iExpressCountNew = 0;
        sExpressNew = new sNewExpress_[iExpressCountNew];
    }
    #endregion

    #region Public bool
    /// <summary>
    /// When set, SolveQuad lists the parsed terms and the denominator flag, and runs the
    /// discriminant method even after factoring succeeds.
    /// </summary>
    public bool bForTesting;
    /// <summary>
    /// When set, SolveQuad stops after the parse and the test output, before any solving.
    /// </summary>
    public bool bOnlyTestVariableValue;
    public string Solution = "";
    #endregion

    #region private Function

    /// <summary>
    /// Only a strictly positive denominator counts; this has to run while the groups still hold
    /// their term lists, because SolveIndividualExpression sets them to null.
    /// </summary>
    public bool IsNoDenominator()
    {
        bool bNoDenoValue = true;
        foreach (var item in sExpressNew)
        {
            foreach (var exp in item.MyExpress)
            {
                if (exp.Denominator > 0)
                    return false;
            }
        }
        return bNoDenoValue;
    }
    /// <summary>
    /// The steps run in a fixed order because each one reads what the previous step left in
    /// sExpressNew; bWithoutD skips the discriminant fallback when factoring fails.
    /// </summary>
    public void SolveQuad(string QuadExpression, bool bWithoutD = false)
    {
        ResetAll();
        MathAlgoLibrary.cAddString.ResetString();
        // The text is trimmed and uppercased, so "x" and "X" give the same pattern.
        SolveExpression(QuadExpression.Trim().ToUpper()); //A quadratic expression from 5121B1_1 is sent for solving.
        if (bForTesting)
            TestValues();

        // For example "X^3+X^2+X+1=0" parses into four groups and stops here.
        if (iExpressCountNew > 3)
        {
            MathAlgoLibrary.cAddString.AddString("Please Re-Evaluate Expression", MathAlgoLibrary.EColorName.ERed_);
            Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
            return;
        }
        if (bForTesting)
            MathAlgoLibrary.cAddString.AddString("No Deno :" + IsNoDenominator().ToString(), EColorName.Echartreuse);
        if (bOnlyTestVariableValue)
            return;

        // Must run before the denominator branch, which walks the groups through iCorrectOrder;
        // that branch reorders the groups, collapses each one over its LCM, and then scales the
        // equation by the common LCM.
        SetInCorrectOrderAndVariableName();

        //Case 1 SEARCH FOR DENOMINATORS
        if (!IsNoDenominator())
        {
            //2. ARRANGE IN CORRECT ORDER
            if (RearrangeValuesWithDeno())
            {
                //3. FIND INDIVIDUAL LCM AND GROUPED LCM
                ReducedExpression(SolveIndividualExpression());

                //4. SOLVE EQUATION HERE IN DIFFERENT LINES
                RemoveAllDenominator();
            }
        }

        //Step 2
        double A = 0.0f;
        double B = 0.0f;
        double C = 0.0f;
        //ADD ALL VALUES
        AddAllValuesWhenNoDeno();

        //SET VALUES OF A,B,C BY USING THIS
        GetABC(ref A, ref B, ref C);

        // A zero squared coefficient means the equation is not quadratic; "2X+4=0" gives A = 0.
        if (A == 0.0f)
        {
            MathAlgoLibrary.cAddString.AddString("Please Re-Evaluate your Equation Make Sure its a Quadratic Equation", EColorName.ERed_);
            Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
            return;
        }
        // For 2X^2-8=0, A = 2 and C = -8, so X^2 = 4 is shown with roots 2 and -2.
        if (B == 0.0f) //SPECIAL CASE
        {
            SolveWhenBisZero(A, C);
            return;
        }
        // For 3X^2+6X=0 the roots are 0 and -2.
        if (C == 0.0f) //SPECIAL CASE
        {
            SolveWhenCisZero(A, B);
            return;
        }
        //GET FACTORS NOW
        if (!FindFactorS(A, B, C) || bForTesting)
        {
            // Factoring fails when the discriminant is not a perfect square; the discriminant
            // method then runs unless bWithoutD is set.
            if (!bWithoutD)
            FindRootByDMethod(A, B, C);
        }
    }

    /// <summary>
    /// Solves A·X^2 + C = 0 directly as X^2 = -C/A; a negative right side has no real root,
    /// otherwise the roots are plus and minus its square root.
    /// </summary>
    private void SolveWhenBisZero(double A, double C)
    {
        //Write Equation
        string AddPower = (VariableName + "<sup>2</sup>");
        var Ans = -C / A;
        MathAlgoLibrary.cAddString.AddString(AddPower + "=" + Ans.ToString(), EColorName.Echartreuse);
        //print The Root now
        if (Ans < 0)
            MathAlgoLibrary.cAddString.AddString("Since  value is negative ∴ Square Root are not real and out of scope", EColorName.EPink_);
        else
            MathAlgoLibrary.cAddString.AddString("∴ Roots of equation are :" + Math.Sqrt(Ans).ToString() + " and " + (-Math.Sqrt(Ans)).ToString(), EColorName.EPink_);
        Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
    }

    /// <summary>
    /// Writes A·X^2 + B·X = 0 as X(AX+B)=0 and gives the roots 0 and -B/A, first as a decimal and
    /// then as the fraction; 3X^2+6X gives "X(3X+6)=0", then 0 and -2, then 0 and -6/3.
    /// </summary>
    private void SolveWhenCisZero(double A, double B)
    {
        int[] iwhichexpress = new int[2] { 0, 1 };
        string Ans = VariableName + "(";

        for (int j = 0; j < 2; j++)
        {
            for (int i = 0; i < iCorrectOrder.Length; i++)
            {
                // For j = 0 and then 1, finds the slot i whose iCorrectOrder entry equals j and
                // prints sExpressNew[i]: the first pass gives the coefficient (left out when A is
                // 1) with the variable, the second gives the signed value.
                if (iCorrectOrder[i] == iwhichexpress[j])
                {
                    if (j == 0)
                    {
                        string tempanss = (A == 1.0f) ? "" : sExpressNew[i].Value.ToString();
                        Ans += tempanss + VariableName;
                    }
                    else
                        Ans += ((sExpressNew[i].Value > 0) ? "+" : "") + sExpressNew[i].Value.ToString();
                    break;
                }
            }
        }
        Ans += ")=0";
        MathAlgoLibrary.cAddString.AddString(Ans, EColorName.Echartreuse);
        MathAlgoLibrary.cAddString.AddString("∴ Roots of equation are :" + 0.ToString() + " and " + (-B / A).ToString(), EColorName.EPink_);
        MathAlgoLibrary.cAddString.AddString("∴ Roots of equation are :" + 0.ToString() + " and " + (-B).ToString() + "/" + A.ToString(), EColorName.EPink_);
        Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
    }
    /// <summary>
    /// Collapses each group to one number over its own LCM. The group's denominators are combined
    /// by LCM and every term is rewritten over it: terms 1/2 and 1/3 of X give LCM 6 and Value 3 +
    /// 2 = 5, that is 5/6 X. Plain terms are multiplied by the LCM, and groups without denominators
    /// just add their term values.
    /// </summary>
    private bool SolveIndividualExpression()
    {
        //detail documentation at 5121B1_1
        bool isLcmEmployed = false;
        for (int iDefNumber = 0; iDefNumber < iExpressCountNew; iDefNumber++)
        {
            // The result is true if any group had more than one term, so ReducedExpression prints
            // its heading only when something was combined.
            if (sExpressNew[iCorrectOrder[iDefNumber]].Icounter > 1)
                isLcmEmployed = true;

            cLCM objLcm = new cLCM();
            if (sExpressNew[iCorrectOrder[iDefNumber]].sDenoValues != null)
            {
                // dDenoLCM stays 0 for groups without fractions, and later steps use that 0 to
                // recognise them.
                sExpressNew[iCorrectOrder[iDefNumber]].dDenoLCM = double.Parse(objLcm.FindLCM(sExpressNew[iCorrectOrder[iDefNumber]].sDenoValues, 0, true));
                for (int iintExpress = 0; iintExpress < sExpressNew[iCorrectOrder[iDefNumber]].Icounter; iintExpress++)
                {
                    if (sExpressNew[iCorrectOrder[iDefNumber]].MyExpress[iintExpress].Denominator == 0) //constant value
                    {
                        sExpressNew[iCorrectOrder[iDefNumber]].Value += (sExpressNew[iCorrectOrder[iDefNumber]].MyExpress[iintExpress].Value *
                            sExpressNew[iCorrectOrder[iDefNumber]].dDenoLCM);
                    }
                    else
                    {
                        sExpressNew[iCorrectOrder[iDefNumber]].Value += ((sExpressNew[iCorrectOrder[iDefNumber]].dDenoLCM *
                               sExpressNew[iCorrectOrder[iDefNumber]].MyExpress[iintExpress].Numerator) /
                            sExpressNew[iCorrectOrder[iDefNumber]].MyExpress[iintExpress].Denominator);
                    }
                }
                //since no more calculation needed for this part, dump it
                sExpressNew[iCorrectOrder[iDefNumber]].MyExpress = null;
                
            }
            else
            {
                for (int iintExpress = 0; iintExpress < sExpressNew[iCorrectOrder[iDefNumber]].Icounter; iintExpress++)
                {
                    sExpressNew[iCorrectOrder[iDefNumber]].Value += sExpressNew[iCorrectOrder[iDefNumber]].MyExpress[iintExpress].Value;
                }
                //Since no more calculation needed for this part, dump it
                sExpressNew[iCorrectOrder[iDefNumber]].MyExpress = null;
            }
            // Clearing the term list and the count makes AddAllValuesWhenNoDeno add nothing more
            // to this group, so its collapsed Value is not counted twice.
            sExpressNew[iCorrectOrder[iDefNumber]].Icounter = 0;
        }
        return isLcmEmployed;
    }

    /// <summary>
    /// Reduces each collapsed Value/dDenoLCM by their HCF, so 4/6 becomes 2/3, and then takes the
    /// LCM of the reduced denominators other than 1; with 2/3 X^2 and 5/6 X the list "3,6" gives
    /// dFinalDenoValue 6.
    /// </summary>
    private void ReducedExpression(bool PrintInfo)
    {
        #region Reduce individual Expression
        if (PrintInfo)
            MathAlgoLibrary.cAddString.AddString("Reduce individual Expression", EColorName.EAqua_);
        sFinalDenoValue = "";
        dFinalDenoValue = 0.0f;
        string AddExPress = "";
        for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
        {
            sNewExpress_ newExpress = sExpressNew[iCorrectOrder[iDefExpressNumber]];
            // Groups with dDenoLCM 0 had no fractions and are written as a plain value followed by
            // their pattern.
            if (newExpress.dDenoLCM == 0) //denominator not used in this part
                newExpress.sWholeString += newExpress.Value + "" + newExpress.Expression;
            else
            {
                cHCF objDeno = new cHCF();
                var number = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(newExpress.Value) + "," + newExpress.dDenoLCM);
                sExpressNew[iCorrectOrder[iDefExpressNumber]].Value /= number;
                sExpressNew[iCorrectOrder[iDefExpressNumber]].DenoValue /= number;
                var denovalue = newExpress.dDenoLCM / number;
                sExpressNew[iCorrectOrder[iDefExpressNumber]].dDenoLCM = denovalue;
                newExpress.sWholeString += (newExpress.Value / number) + "/" + denovalue + newExpress.Expression;
                // A reduced denominator of 1 is left out; if every group reduces to a whole
                // number, sFinalDenoValue stays empty and dFinalDenoValue stays 0.
                if (denovalue != 1)
                    sFinalDenoValue += denovalue + ",";
            }
            AddExPress += newExpress.sWholeString;
            MathAlgoLibrary.CommonClass.RemoveLastChar(ref sExpressNew[iCorrectOrder[iDefExpressNumber]].sDenoValues);
        }
        AddExPress += "=0";
        if(PrintInfo)
            MathAlgoLibrary.cAddString.AddString(AddExPress, EColorName.EOrange_);
        if (sFinalDenoValue != "")
        {
            MathAlgoLibrary.CommonClass.RemoveLastChar(ref sFinalDenoValue);
            dFinalDenoValue = MathAlgoLibrary.CMaths.GetLCMValue(sFinalDenoValue); // LCM OF ALL COMBINED
        }
        #endregion
    }

    /// <summary>
    /// Multiplies every group by dFinalDenoValue, divided by the group's own reduced denominator
    /// where it has one. For 2/3 X^2 + 5/6 X - 1 with 6: 2·6/3 = 4, 5·6/6 = 5 and -1·6 = -6,
    /// printed as 4X^2+5X-6=0.
    /// </summary>
    private void RemoveAllDenominator()
    {
        if (dFinalDenoValue == 0)
            return;
        MathAlgoLibrary.cAddString.AddString("Remove  Denominator from Equation ", EColorName.EAqua_);
        string AddExPress = "";
        for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
        {
            sNewExpress_ newExpress = sExpressNew[iCorrectOrder[iDefExpressNumber]];
            if (newExpress.dDenoLCM == 0) //if constant or C value this branch calculation executed
            {
                sExpressNew[iCorrectOrder[iDefExpressNumber]].Value = newExpress.Value * dFinalDenoValue;
                newExpress.sWholeString += (newExpress.Value * dFinalDenoValue) + "" + newExpress.Expression;
            }
            else
            {
                sExpressNew[iCorrectOrder[iDefExpressNumber]].Value = (newExpress.Value * dFinalDenoValue) / newExpress.dDenoLCM;
                newExpress.sWholeString += (sExpressNew[iCorrectOrder[iDefExpressNumber]].Value) + "" +
                     newExpress.Expression;
            }
            // The entry stored first in sExpressNew is written without a leading sign; the others
            // get "+" when positive, and negative values carry their own minus.
            if (iCorrectOrder[iDefExpressNumber] == 0)
                AddExPress += newExpress.sWholeString;
            else
            {
                AddExPress += (sExpressNew[iCorrectOrder[iDefExpressNumber]].Value > 0) ? "+" : "";
                AddExPress += newExpress.sWholeString;
            }
        }
        AddExPress += "=0";
        MathAlgoLibrary.cAddString.AddString(AddExPress, EColorName.EOrange_);
    }
    /// <summary>
    /// Prints the groups in squared, linear, constant order, but only when iCorrectOrder differs
    /// from 0,1,2, and records each group's denominators for SolveIndividualExpression. It returns
    /// true when some group has more than one term or a fraction term, which is what makes
    /// SolveQuad run the LCM steps.
    /// </summary>
    private bool RearrangeValuesWithDeno()
    {
        bool bifRearranged = false;

        int CheckIfRearranged = 0;


        // For example [1,0,2] differs in the first slot, so bifRearranged is set.
        foreach (var itemi in iCorrectOrder)
        {
            if (CheckIfRearranged != itemi)
            {
                bifRearranged = true;
                break;
            }
            CheckIfRearranged++;
        }

        bool isWithDeno = false;
        if (bifRearranged)
            MathAlgoLibrary.cAddString.AddString("After Rearranging Equation Becomes", EColorName.EAqua_);
        string AddExPress = "";
        for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
        {
            sNewExpress_ newExpress = sExpressNew[iCorrectOrder[iDefExpressNumber]];
            // A group with several terms is bracketed; for a single term the "(" is removed again,
            // leaving "" or "+".
            newExpress.sWholeString = (iDefExpressNumber == 0) ? "(" : "+(";
            if (newExpress.Icounter == 1)
                MathAlgoLibrary.CommonClass.RemoveLastChar(ref newExpress.sWholeString);
            for (int iintExpress = 0; iintExpress < newExpress.Icounter; iintExpress++)
            {

                if (newExpress.Icounter > 1)
                    isWithDeno = true;

                if (newExpress.MyExpress[iintExpress].Denominator == 0) //denominator not used in this part
                {
                    if (iintExpress == 0)
                    {
                        if (newExpress.Icounter == 1)
                        {
                            // For a single negative term after the first group, the "+" is removed
                            // as well so the value's own minus sign shows.
                            if (iDefExpressNumber > 0)
                            {
                                if (newExpress.MyExpress[iintExpress].Value < 0)
                                    MathAlgoLibrary.CommonClass.RemoveLastChar(ref newExpress.sWholeString);
                            }
                        }
                        newExpress.sWholeString += newExpress.MyExpress[iintExpress].Value;
                    }
                    else
                    {
                        newExpress.sWholeString += (newExpress.MyExpress[iintExpress].Value > 0) ? "+" : "";
                        newExpress.sWholeString += (newExpress.MyExpress[iintExpress].Value);
                    }
                }
                else
                {
                    isWithDeno = true;
                    if (iintExpress == 0)
                    {
                        if (newExpress.Icounter == 1)
                        {
                            if (iDefExpressNumber > 0)
                            {
                                if (newExpress.MyExpress[iintExpress].Value < 0)
                                    MathAlgoLibrary.CommonClass.RemoveLastChar(ref newExpress.sWholeString);
                            }
                        }
                        newExpress.sWholeString += newExpress.MyExpress[iintExpress].Numerator + "/" +
                            newExpress.MyExpress[iintExpress].Denominator;
                    }
                    else
                    {
                        isWithDeno = true;
                        newExpress.sWholeString += (newExpress.MyExpress[iintExpress].Numerator > 0) ? "+" : "";

                        newExpress.sWholeString += newExpress.MyExpress[iintExpress].Numerator + "/" +
                            newExpress.MyExpress[iintExpress].Denominator;
                    }

                    //to be used later
                    sExpressNew[iCorrectOrder[iDefExpressNumber]].sDenoValues+=newExpress.MyExpress[iintExpress].Denominator + ",";

                }
            }

            if (newExpress.Icounter > 1)
                newExpress.sWholeString += ")";
            newExpress.sWholeString += newExpress.Expression;
            AddExPress += newExpress.sWholeString;
            // Drops the trailing comma, so "2,3," becomes "2,3", ready for the LCM call.
            MathAlgoLibrary.CommonClass.RemoveLastChar(ref sExpressNew[iCorrectOrder[iDefExpressNumber]].sDenoValues);
        }
        AddExPress += "=0";
        if (bifRearranged)
            MathAlgoLibrary.cAddString.AddString(AddExPress, EColorName.EOrange_);
        return isWithDeno;
    }
    /// <summary>
    /// Fills iCorrectOrder so that slots 0, 1 and 2 hold the index of the squared, linear and
    /// constant group. Groups parsed as "X", "X^2", "" give [1,0,2]; with only "X^2" and "" the
    /// result is [0,-1,1], compacted to [0,1] and padded to [0,1,2].
    /// </summary>
    private void SetInCorrectOrderAndVariableName()
    {
        iCorrectOrder = new int[] { -1, -1, -1 };
        int iCounter = 0;
        for (int iDefNumber = 0; iDefNumber < iExpressCountNew; iDefNumber++)
        {
            // Groups are classified by their pattern text: an empty pattern is the constant, a
            // pattern with '^' is the squared term and anything else is the linear term, whose
            // text also becomes the variable name. When a class is missing, the present groups
            // move up so the first slots list only the groups that exist.
            if (sExpressNew[iDefNumber].Expression == "")
                iCorrectOrder[2] = iCounter; //I know this solution is fishy :)
            else if (sExpressNew[iDefNumber].Expression.Contains('^'))
                iCorrectOrder[0] = iCounter;
            else
            {
                VariableName = sExpressNew[iDefNumber].Expression;
                iCorrectOrder[1] = iCounter;
            }
            iCounter++;
        }
        // The Where filter keeps only the slots that got a group; the unfilled slots at the end
        // are then padded with their own index.
        iCorrectOrder = iCorrectOrder.Where(i => i >= 0).ToArray();
        int iFound = iCorrectOrder.Length;
        Array.Resize(ref iCorrectOrder, 3);
        for (int i = iFound; i < 3; i++)
            iCorrectOrder[i] = i;
    }
    /// <summary>
    /// Each group's term values are added into its Value; groups already collapsed by
    /// SolveIndividualExpression have Icounter 0 and stay unchanged.
    /// </summary>
    private void AddAllValuesWhenNoDeno() //solution to 8.6x -5.7x -8. 6=0
    {

        for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
        {

            for (int iintExpress = 0; iintExpress < sExpressNew[iDefExpressNumber].Icounter; iintExpress++)
            {

                if (sExpressNew[iDefExpressNumber].Expression == "") //constant Value
                    sExpressNew[iDefExpressNumber].Value += sExpressNew[iDefExpressNumber].MyExpress[iintExpress].Value;
                else if (sExpressNew[iDefExpressNumber].Expression.Contains('^'))
                    sExpressNew[iDefExpressNumber].Value += sExpressNew[iDefExpressNumber].MyExpress[iintExpress].Value;

                else //Variable Value
                    sExpressNew[iDefExpressNumber].Value += sExpressNew[iDefExpressNumber].MyExpress[iintExpress].Value;
            }
        }
    }
    /// <summary>
    /// Reads A, B and C from the groups by pattern, removes decimals and divides out a common
    /// factor. For 0.5X^2+1.5X+1 the most decimal places is 1, so the values become 5, 15 and 10.
    /// Their HCF of 5 makes it call itself with dHCF_ = 5, giving 1, 3 and 2, and the recursion
    /// stops once the HCF is 1.
    /// </summary>
    private void GetABC(ref double A,ref double B, ref double C, double dHCF_ = 1)
    {
        int iDecimalPlaces = 0;
        for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
        {
            if (sExpressNew[iDefExpressNumber].Expression == "") //constant Value
            {
                sExpressNew[iDefExpressNumber].Value /= dHCF_;
                C = sExpressNew[iDefExpressNumber].Value;
                iDecimalPlaces = Math.Max(MathAlgoLibrary.CMaths.FindDecimalPlaces(C), iDecimalPlaces);
            }
            else if (sExpressNew[iDefExpressNumber].Expression.Contains('^'))
            {
                sExpressNew[iDefExpressNumber].Value /= dHCF_;
                A = sExpressNew[iDefExpressNumber].Value;
                iDecimalPlaces = Math.Max(MathAlgoLibrary.CMaths.FindDecimalPlaces(A), iDecimalPlaces);
            }
            else //Variable Value
            {
                sExpressNew[iDefExpressNumber].Value /= dHCF_;
                B = sExpressNew[iDefExpressNumber].Value;
                // The linear pattern becomes VariableName, so printed roots use the letter from
                // the input.
                VariableName = sExpressNew[iDefExpressNumber].Expression;
                iDecimalPlaces = Math.Max(MathAlgoLibrary.CMaths.FindDecimalPlaces(B), iDecimalPlaces);
            }
        }

        if (iDecimalPlaces > 0)
        {
            // Scaling all three by the same power keeps the equation equivalent; the values are
            // written back so that the recursive call and the later steps see whole numbers.
            A *= System.Math.Pow(10, iDecimalPlaces);
            B *= System.Math.Pow(10, iDecimalPlaces);
            C *= System.Math.Pow(10, iDecimalPlaces);
            for (int iDefExpressNumber = 0; iDefExpressNumber < iExpressCountNew; iDefExpressNumber++)
            {
                if (sExpressNew[iDefExpressNumber].Expression == "") //constant Value
                    sExpressNew[iDefExpressNumber].Value = C;
                else if (sExpressNew[iDefExpressNumber].Expression.Contains('^'))
                    sExpressNew[iDefExpressNumber].Value = A;
                else //Variable Value
                    sExpressNew[iDefExpressNumber].Value = B;
            }
        }
        // The heading is printed only on the first call, not on the recursive one that divides by
        // the HCF.
        if (dHCF_ == 1 && iDecimalPlaces > 0)
            MathAlgoLibrary.cAddString.AddString("After Rearranging and Removing Decimal from  Equation Becomes:", EColorName.EAqua_);
        if (iDecimalPlaces > 0 || dHCF_ != 1) //because that now we have decimal changed
            WriteWholeEqu(A,B,C); 

        cHCF obj = new cHCF();
        // The HCF is taken of absolute values, so negative coefficients do not hide a common
        // factor.
        double dHCF = double.Parse(obj.FindHCF(Math.Abs(A) + "," + Math.Abs(B) + "," + Math.Abs(C), true));
        //Check HCF of these equations and final value after decimal in too
        if (dHCF > 1)
        {
            MathAlgoLibrary.cAddString.AddString("Equation Has a commom Value =" + dHCF + " ,Divide Whole Equation by  " + dHCF, EColorName.EPink_);
            GetABC(ref A,ref B,ref C, dHCF);
        }
    }

    /// <summary>
    /// Prints A·X^2 + B·X + C = 0, leaving out zero terms and unit coefficients; A = -1, B = 3, C =
    /// -2 gives "-X&lt;sup&gt;2&lt;/sup&gt;+3X-2= 0".
    /// </summary>
    private void WriteWholeEqu(double A, double B, double C)
    {
        string AddExPress = "";
        if (A != 0)
        {
            string x = (Math.Abs(A) == 1) ? "" : Math.Abs(A).ToString();
            AddExPress = (A <0) ? "-" : "";
            AddExPress += x + VariableName + "<sup>2</sup>";
        }
        if (B != 0)
        {
            string x = (Math.Abs(B) == 1) ? "" : Math.Abs(B).ToString();
            // A "+" is added only when something already precedes the B term.
            string sign = (B < 0) ? "-" : ((AddExPress != "") ? "+" : "");
            AddExPress += sign + x + VariableName;
        }
        if (C != 0)
        {
            AddExPress += (C > 0) ? "+" : "";
            AddExPress += (C);
        }
        AddExPress += "= 0";
        MathAlgoLibrary.cAddString.AddString(AddExPress, EColorName.Echartreuse);
    }

    /// <summary>
    /// Joins the slots as "(slot0 slot2)slot1=0", so WriteFirstFactors and WriteSecondFactors must
    /// have filled them first.
    /// </summary>
    private void WriteFactors()
    {
        MathAlgoLibrary.cAddString.AddString("(" + SFactorString[0] + SFactorString[2] + ")" + SFactorString[1] + "=0",
            EColorName.Echartreuse);
    }

    /// <summary>
    /// Stores the leading term in slot 0 and the bracket in slot 1, reading the linear pattern
    /// through iCorrectOrder[1]; A = 2, B = 1, C = 3 with pattern X gives "2X" and "(X+3)".
    /// </summary>
    private string WriteFirstFactors(double A, double B, double C)
    {

        string AddFirstStr = (A > 0) ? "" : "-";
        AddFirstStr += (A == 1) ? "" : Math.Abs(A).ToString();
        AddFirstStr += sExpressNew[iCorrectOrder[1]].Expression;
        SFactorString[0] = AddFirstStr;

        SFactorString[1] = "(";
        SFactorString[1] += (B == 1) ? "" : B.ToString();
        SFactorString[1] += sExpressNew[iCorrectOrder[1]].Expression;
        SFactorString[1] += (C > 0) ? "+" : "";
        SFactorString[1] += (C);
        SFactorString[1] += ")";
        return (SFactorString[0] + SFactorString[1]);
    }
    /// <summary>
    /// Stores the signed A in slot 2 and returns the signed second part; with A = 1 slot 2 is "+1",
    /// so WriteFactors then shows "(2X+1)(X+3)=0".
    /// </summary>
    private string WriteSecondFactors(double A, double B, double C)
    {
        string AddStrSignStar = (A > 0) ? "+" : "-";
        string AddFirstStr = AddStrSignStar + ((A == 1) ? "" : Math.Abs(A).ToString());
        SFactorString[2] = (A < 0) ? Convert.ToString(A) : "+" + A;

        string AddSecStr = "";
        AddSecStr += "(";
        AddSecStr += (B == 1) ? "" : B.ToString();
        AddSecStr += sExpressNew[iCorrectOrder[1]].Expression;
        AddSecStr += (C > 0) ? "+" : "";
        AddSecStr += (C);
        AddSecStr += ")";
        return (AddFirstStr + AddSecStr);
    }
    /// <summary>
    /// Factors by splitting the middle term when the library's perfect-square check accepts B^2 -
    /// 4AC, and returns true if so. For 2X^2+7X+3 the discriminant is 25, and the roots -2/4 and
    /// -12/4 reduce to -1/2 and -3. These lead to the numbers 1 and 6, whose sum is 7 = B and
    /// product is 6 = A·C. The printed steps are 2X^2+6X+X+3, then 2X(X+3)+(1X+3), then
    /// (2X+1)(X+3), then the roots.
    /// </summary>
    private bool FindFactorS(double A_, double B_, double C_,bool bAddZero=true)
    {
        bool IsFactorsFound = false;
        double AddHere = (B_ * B_) - (4 * A_ * C_);
        if (MathAlgoLibrary.CMaths.CheckPerfactSquare(AddHere))
        {
            IsFactorsFound = true;
            MathAlgoLibrary.cAddString.AddString("Find Two number when Added give Value  =" + B_, EColorName.EYellow_);
            MathAlgoLibrary.cAddString.AddString("Find Two number when Multiply give Value  = " + A_ + "*" + C_ + "=" + A_ * C_, EColorName.EOrange_);
            // Time to find the Factors! 
            double SqrectNum = Math.Sqrt(AddHere); // The Square Root of AddHere 
            var x1Num = -B_ + SqrectNum;
            var x1Deno = 2 * A_; // Finding both the numbers : x1 & x2 

            var x2Num = -B_ - SqrectNum;
            var x2Deno = 2 * A_;

            //divide by their Hcf later 
            double HCF1 = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(x1Num) + " ," + Math.Abs(x1Deno));
            double HCF2 = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(x2Num) + " ," + Math.Abs(x2Deno));

            // Dividing by the negative HCF both reduces each root and flips its sign: -2/4 becomes
            // 1 over 2, and -12/4 becomes 3 over 1.
            x1Num = (x1Num / (-(HCF1)));
            x1Deno = (x1Deno / HCF1);

            x2Num = (x2Num / (-(HCF2)));
            x2Deno = (x2Deno / HCF2);


            // Multiplying by the product of both reduced denominators and dividing by the number's
            // own denominator gives whole numbers: with denominators 2 and 1, 1 becomes 1·2/2 = 1
            // and 3 becomes 3·2/1 = 6.
            double FinalValue = Math.Abs(x1Deno) * Math.Abs(x2Deno);

            x1Num *= FinalValue;
            x2Num *= FinalValue;

            x1Num /= Math.Abs(x1Deno);
            x2Num /= Math.Abs(x2Deno);

            x1Deno = 1;
            x2Deno = 1;

            //Print all the Factors now

            string Str1 = "";
            if (bAddZero)
            {
                Str1 = "=0";
            }

            string sign1 = (x2Num > 0) ? "+" : "";
            string sign2 = (x1Num > 0) ? "+" : "";
            string sign3 = (C_ > 0) ? "+" : "";
            string Strextra1 = (A_ == 1) ? "" : A_.ToString();
            string Stre = (x1Num == 1) ? "" : Convert.ToString(x1Num);
            string Strx = (x2Num == 1) ? "" : Convert.ToString(x2Num);
            MathAlgoLibrary.cAddString.AddString("Numbers are : " + x2Num + " and " + x1Num, EColorName.Echartreuse);
            MathAlgoLibrary.cAddString.AddString(Strextra1 + (VariableName + "^2") + sign1 + Strx + VariableName + sign2 + Stre +
                VariableName + sign3 + (C_) + Str1, EColorName.EOrange_);

            //Show user if we have any factors in A and C

            double HCF3 = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(A_) + " ," + Math.Abs(x2Num));
            // HCF3 is taken out of the first pair (A and the first number) and HCF4 out of the
            // second pair; for 2, 6 and 1, 3 these are 2 and 1.
            double HCF4 = MathAlgoLibrary.CMaths.GetHCFValue(Math.Abs(x1Num) + " ," + Math.Abs(C_));


            var x1NumDiv = A_ / HCF3;
            var x2NumDiv = x2Num / HCF3;

            var x3NumDiv = x1Num / HCF4;
            var x4NumDiv = C_ / HCF4;

            //Find Values of x1NumDiv & x2NumDiv

            string str11 = (x1NumDiv == 1) ? "" : (x1NumDiv == -1) ? "-" : Convert.ToString(x1NumDiv);
            // The two branches differ only in how the sign between the two bracketed pairs is
            // written and in the sign of the first root: a negative product gives "... -
            // HCF4(...)" and the root HCF4, otherwise "+" and the root -HCF4.
            if ((x2NumDiv * x4NumDiv) < 0)
            {
                string str1_ = (HCF3 == 1) ? "" : HCF3.ToString();
                string str2 = str1_ + VariableName + "(" + str11 + VariableName;
                string sign = (x2NumDiv > 0) ? "+" : "";
                string str3 = str2 + sign + x2NumDiv + ")";
                var str4 = (HCF4 == 1) ? "" : HCF4.ToString();
                var str5 = str3 + "-" + str4 + "(";
                sign = (x3NumDiv > 0) ? "-" : "";
                var str6 = str5 + sign + ((Math.Abs(x3NumDiv) == 1) ? "" : Math.Abs(x3NumDiv).ToString()) + VariableName;
                sign = (x4NumDiv > 0) ? "-" : "+";
                MathAlgoLibrary.cAddString.AddString(str6 + sign + Math.Abs(x4NumDiv) + ")" + "=0", EColorName.EOrange_);

                string strF1 = "(" + str1_ + VariableName + "-" + HCF4 + ")";
                string strF2 = "(" + str11 + VariableName;
                sign = (x2NumDiv > 0) ? "+" : "";
                strF2 += (sign + x2NumDiv + ")");

                MathAlgoLibrary.cAddString.AddString(strF1 + strF2 + "=0", EColorName.EOrange_);
                MathAlgoLibrary.cAddString.AddString(strF1 + "=0 or " + strF2 + "=0", EColorName.Echartreuse);

                List<cDivisionRow> MyDeno = new List<cDivisionRow>
                {
                    new cDivisionRow(GenerateDenoNum(VariableName,EColorName_:MathAlgoLibrary.EColorName.EAqua_),1),
                    new cDivisionRow(GenerateDenoNum("=",EColorName_:MathAlgoLibrary.EColorName.EYellow_),1),
                    new cDivisionRow(GenerateDenoNum((HCF4).ToString(),EColorName_:MathAlgoLibrary.EColorName.EAqua_,HighLightString:str1_),1),
                    new cDivisionRow(GenerateDenoNum(" Or ",EColorName_:MathAlgoLibrary.EColorName.EOrange_),1),
                    new cDivisionRow(GenerateDenoNum(VariableName,EColorName_:MathAlgoLibrary.EColorName.EAqua_),1),
                    new cDivisionRow(GenerateDenoNum("=",EColorName_:MathAlgoLibrary.EColorName.EYellow_),1),
                    new cDivisionRow(GenerateDenoNum(((-1)*x2NumDiv*Math.Sign(x1NumDiv)).ToString()
                    ,EColorName_:MathAlgoLibrary.EColorName.EAqua_,HighLightString:Math.Abs(x1NumDiv).ToString()),1)
                };
                // Solution gets the collected lines followed by the two roots laid out by
                // GenerateDivisionRow2.
                Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
                Solution += GenerateDivisionRow2(MyDeno, "DivisionDTD", true, true, false);
            }
            else
            {

                string str1_ = (HCF3 == 1) ? "" : HCF3.ToString();
                string str2 = str1_ + VariableName + "(" + str11 + VariableName;
                string sign = (x2NumDiv > 0) ? "+" : "";
                string str3 = str2 + sign + x2NumDiv + ")";
                string str4 = (HCF4 == 1) ? "" : HCF4.ToString();
                var str5 = str3 + "+" + str4 + "(";
                var str6 = str5 + x3NumDiv + VariableName;
                sign = (x4NumDiv > 0) ? "+" : "-";
                MathAlgoLibrary.cAddString.AddString(str6 + sign + Math.Abs(x4NumDiv) + ")" + "=0", EColorName.EOrange_);

                string strF1 = "(" + str1_ + VariableName + "+" + HCF4 + ")";
                string strF2 = "(" + str11 + VariableName;
                sign = (x2NumDiv > 0) ? "+" : "";
                strF2 += (sign + x2NumDiv + ")");

                MathAlgoLibrary.cAddString.AddString(strF1 + strF2 + "=0", EColorName.EOrange_);
                MathAlgoLibrary.cAddString.AddString(strF1 + "=0 or " + strF2 + "=0", EColorName.Echartreuse);

                List<cDivisionRow> MyDeno = new List<cDivisionRow>
                {
                    new cDivisionRow(GenerateDenoNum(VariableName, EColorName_:MathAlgoLibrary.EColorName.EAqua_),1),
                    new cDivisionRow(GenerateDenoNum("=", EColorName_:MathAlgoLibrary.EColorName.EYellow_),1),
                    new cDivisionRow(GenerateDenoNum("-"+HCF4.ToString(),EColorName_:MathAlgoLibrary.EColorName.EAqua_, HighLightString: str1_),1),
                    new cDivisionRow(GenerateDenoNum(" Or ", EColorName_:MathAlgoLibrary.EColorName.EOrange_),1),
                    new cDivisionRow(GenerateDenoNum(VariableName, EColorName_:MathAlgoLibrary.EColorName.EAqua_),1),
                    new cDivisionRow(GenerateDenoNum("=", EColorName_:MathAlgoLibrary.EColorName.EYellow_),1),
                    new cDivisionRow(GenerateDenoNum(((-1)*x2NumDiv*Math.Sign(x1NumDiv)).ToString()
                    , EColorName_:MathAlgoLibrary.EColorName.EAqua_, HighLightString: Math.Abs(x1NumDiv).ToString()),1)
                };
                Solution = MathAlgoLibrary.cAddString.AddStringToFinalString(1, "OneLiner");
                Solution += GenerateDivisionRow2(MyDeno, "DivisionDTD", true, true, false);
            }

        }
        return IsFactorsFound;
    }
    /// <summary>
    /// Lists each group's pattern ("Constant" for the empty one) and every term as
    /// value::numerator::denominator; it needs the term lists, so SolveQuad calls it right after
    /// parsing.
    /// </summary>
    private void TestValues()
    {
        foreach (var item in sExpressNew)
        {
            if (item.Expression == "")
                MathAlgoLibrary.cAddString.AddString("Constant", MathAlgoLibrary.EColorName.EPink_);
            else
                MathAlgoLibrary.cAddString.AddString(item.Expression, MathAlgoLibrary.EColorName.EPink_);

            foreach (var exp in item.MyExpress)
            {
                MathAlgoLibrary.cAddString.AddString(exp.Value + "::" + exp.Numerator + "::" + exp.Denominator, MathAlgoLibrary.EColorName.EAqua_);
            }
        }
    }

    /// <summary>
    /// Applies the quadratic formula, naming the square root of b²-4ac as D. For a = 1, b = 2, c =
    /// -2, b²-4ac = 12, D ≈ 3.464 and the roots are ≈ 0.732 and -2.732. A negative value is not
    /// rooted; only the message is written.
    /// </summary>
    private void FindRootByDMethod(double a, double b, double c)
    {
        MathAlgoLibrary.cAddString.AddString("∵ Factor dose not exist now we should use Discriminant or D Method ", MathAlgoLibrary.EColorName.EAqua_);
        MathAlgoLibrary.cAddString.AddString("First Calculate sqrt of D", MathAlgoLibrary.EColorName.EAqua_);
        //Print Formula of Root
        MathAlgoLibrary.cAddString.AddString("D=<span>&#8730;</span>(b<sup>2</sup>-4ac)", MathAlgoLibrary.EColorName.Echartreuse);
        string sAddEqu = ("a=" + a+ ",b=" + b + ",c="+c);

        //Find D now
        var objcUpdateEqu = new MathAlgoLibrary.CUpdateEquation();
        // UpdateEquation receives the formula text together with the "a=..,b=..,c=.." list, and D
        // is appended to that list before the root formula is printed.
        MathAlgoLibrary.cAddString.AddString(objcUpdateEqu.UpdateEquation("D = <span>&#8730;</span>(b<sup>2</sup> - 4 * a * c)", sAddEqu),
            MathAlgoLibrary.EColorName.EOrange_);
        double dis = (b * b) - (4 * a * c);
        if (dis >= 0)
        {
            var Dvalue = Math.Sqrt(dis); //Final solution of D
            sAddEqu += (",D= " + Dvalue);
            MathAlgoLibrary.cAddString.AddString("Value of D =" + Dvalue, MathAlgoLibrary.EColorName.EPink_);

            MathAlgoLibrary.cAddString.AddString("Now Calculate Root of Equations using below Formula", MathAlgoLibrary.EColorName.EAqua_);
            MathAlgoLibrary.cAddString.AddString(VariableName + "=(-b±D)/2a", MathAlgoLibrary.EColorName.Echartreuse);
            MathAlgoLibrary.cAddString.AddString(objcUpdateEqu.UpdateEquation(VariableName+" =(-b ± D) / (2 * a)", sAddEqu),
                MathAlgoLibrary.EColorName.EOrange_);

            double root1 = (-b + Dvalue) / (2 * a);
            double root2 = (-b - Dvalue) / (2 * a);
            MathAlgoLibrary.cAddString.AddString("∴ Roots of equation are :" + root1.ToString() + " and " + root2.ToString(), MathAlgoLibrary.EColorName.EPink_);
        }
        else 
        {
            MathAlgoLibrary.cAddString.AddString("Value of D is =" + dis, MathAlgoLibrary.EColorName.EPink_);
            MathAlgoLibrary.cAddString.AddString("Since D value is negative ∴ Square Root are not real and out of scope", MathAlgoLibrary.EColorName.EPink_);
        }
        // This path finishes with AddStringToFinal and "AnswerTable", while the other paths use
        // AddStringToFinalString with "OneLiner".
        Solution = MathAlgoLibrary.cAddString.AddStringToFinal("AnswerTable");
        
    }

    

    /// <summary>
    /// Replaced by the linear group's pattern, and used in every printed equation and factor.
    /// </summary>
    string VariableName = "X";
    /// <summary>
    /// Holds the three text parts of a factored form, filled by WriteFirstFactors and
    /// WriteSecondFactors; ResetAll replaces it with a new array.
    /// </summary>
    string[] SFactorString = new string[3];


    //final expresion in string
    string sFinalDenoValue = "";
    #endregion

    #region Main solve funactions
    /// <summary>
    /// Scans the text once from left to right. Digits build a number, '.' marks decimals, and
    /// letters and '^' build the pattern. '+', '-', '=' and the end of text store the pending term
    /// through Addconstants and CheckExpressionExist, and '/' turns the number before it into a
    /// numerator. "2X^2+3X-5=0" gives X^2 with 2, X with 3 and the constant -5; the trailing 0 adds
    /// nothing.
    /// </summary>
    private void SolveExpression(string QuadExpression)

    {

        // '@' matches none of the cases, so the first digit is never taken as following '^'.
        char cLastChar = '@';
        foreach (char currentChar in QuadExpression)
        {
            bool isInt = int.TryParse(currentChar.ToString(), out int value);
            string sNow = currentChar.ToString().Trim();
            if (isInt)
            {
                //One exception we should check if we have any variablesPower
                if (cLastChar == '^' && isvariable)
                    sOrderofEquation += currentChar.ToString();
                //normal continuing number
                else if (IsNumeric)
                {
                    NumericValue = (NumericValue * 10.0f) + value;
                    if (IsDecimal)
                        IsDecimalCounter++;
                }
                //new beginning of numeric number
                else
                {
                    NumericValue = value;
                    IsNumeric = true;
                    if (IsDecimal)
                        IsDecimalCounter++;
                }
            }
            else if (sNow == ".")
            {
                IsDecimal = true;
            }
            else if ((currentChar >= 'A' && currentChar <= '[') || (currentChar >= 'a' && currentChar <= '{'))
            {
                //Get Variable Name
                if (IsNumeric) //If Numeric Happened Before , Add it accordingly
                    Addconstants();

                sOrderofEquation += currentChar.ToString();
              
                isvariable = true;

                // dFinalNumericValue is 0 only right after a stored term, meaning no coefficient
                // was written before this letter; the implied coefficient is then 1, or -1 after
                // '='.
                if (dFinalNumericValue == 0.0f)
                {
                    dFinalNumericValue = 1.0f;
                    if (IsEqualFound)
                        dFinalNumericValue *= -1;
                }
            }
            else if (currentChar == '^')
            {
                //Get POWER VALUE 
                if (isvariable)
                    sOrderofEquation += currentChar.ToString();
            }
            else if (currentChar == '+')
            {
                //IF NUMBER IS THERE  CONSIDER CONSTANT
                if (IsNumeric)
                    Addconstants();

                CheckExpressionExist();

                iSignValue = 1;
            }
            else if (currentChar == '-')
            {
                // '-' ends the pending term only when a number or variable is pending; a leading
                // '-', or one right after '=', just sets the sign for the next term.
                if (IsNumeric)
                {
                    Addconstants();
                    CheckExpressionExist();
                }
                else if (isvariable)
                    CheckExpressionExist();
                iSignValue = -1;
            }
            else if (currentChar == '=')
            {
                if (IsNumeric)
                    Addconstants();
                CheckExpressionExist(); // Add it in the main variable variable attribute as it is completely formatted 
                // Set after the left side's last term is stored, so only the later terms are
                // negated.
                IsEqualFound = true;
            }
            else if (currentChar == '/')
            {
                // The number before '/' is kept as the numerator; the denominator is taken when
                // the next Addconstants runs.
                if (IsNumeric)
                    AddconstantsForDivision();
                bDivideFound = true;
            }
            cLastChar = currentChar;
        }
        // The text may end without an operator, so the last term is stored here.
        if (IsNumeric)
            Addconstants();
        CheckExpressionExist(); // Add it in the main variable variable attribute as it is completely formatted 
    }

    //Add constant when found
    void Addconstants()
    {
        // Divides the collected digits by 10^IsDecimalCounter, applies the sign and negates after
        // '='; "-2.5" after '=' gives 25 / 10 · -1 · -1 = 2.5.
        dFinalNumericValue = (double)(NumericValue) / Math.Pow(10, IsDecimalCounter) * iSignValue;
        if (IsEqualFound)
            dFinalNumericValue *= -1;
        IsNumeric = false;
        IsDecimal = false;
        IsDecimalCounter = 0;
        NumericValue = 0.0f;
        iSignValue = 1;

        //Assigne Denominators Now
        if (bDivideFound)
        {
            // When '/' came before this number, it is the denominator; the second negation after
            // '=' undoes the first, so "X^2=3/4" stores numerator -3 over denominator 4.
            dDenominatorValue = dFinalNumericValue;
            if (IsEqualFound)
                dDenominatorValue *= -1;
        }
        bDivideFound = false;
    }

    /// <summary>
    /// Uses the same conversion as Addconstants, but keeps the result as the numerator and leaves
    /// bDivideFound set, so the following number becomes the denominator.
    /// </summary>
    void AddconstantsForDivision()
    {
        dFinalNumericValue = (double)(NumericValue) / Math.Pow(10, IsDecimalCounter) * iSignValue;
        if (IsEqualFound)
            dFinalNumericValue *= -1;
        IsNumeric = false;
        IsDecimal = false;
        IsDecimalCounter = 0;
        NumericValue = 0.0f;
        iSignValue = 1;

        //Assigne Numerators Only Now
        dNumeratorValue = dFinalNumericValue;
    }

    //Used for formatting variables into desired format(a^2,bc)
    void CheckExpressionExist()
    {
        //one exception
        //remove+1 only when we have significant numeric value to add

        //Exc ##checking if all the values are zero means no change are deep is true
        bool isFoundInside = false;
        // Appends the pending term to the group with the same pattern, comparing trimmed,
        // uppercased text; a term whose coefficient, numerator and denominator are all zero is not
        // appended, which keeps a trailing "=0" out of the constant group.
        for (int iintExpressNumber = 0; iintExpressNumber < iExpressCountNew; iintExpressNumber++)
        {
            //Check if exist before
            if (sExpressNew[iintExpressNumber].Expression.Trim().ToUpper() == sOrderofEquation.Trim().ToUpper())
            {
                if (dFinalNumericValue != 0 || dNumeratorValue != 0 || dDenominatorValue != 0)
                {
                    sExpressNew[iintExpressNumber].Icounter++;
                    int icintExpressSize = sExpressNew[iintExpressNumber].Icounter;

                    System.Array.Resize(ref (sExpressNew[iintExpressNumber].MyExpress), icintExpressSize);
                    // Plain terms store Value as the coefficient times iSignValue; fractions store
                    // Numerator and Denominator and leave Value at its default.
                    if (dNumeratorValue == 0 && dDenominatorValue == 0)
                        sExpressNew[iintExpressNumber].MyExpress[icintExpressSize - 1].Value = dFinalNumericValue * iSignValue;

                    else
                    {
                        sExpressNew[iintExpressNumber].MyExpress[icintExpressSize - 1].Numerator = dNumeratorValue;
                        sExpressNew[iintExpressNumber].MyExpress[icintExpressSize - 1].Denominator = dDenominatorValue;
                    }
                }
                isFoundInside = true;
                
            }
        }
        // A new pattern opens a new group even when its value is zero, so "X^2+X=0" still gets a
        // constant group with C = 0.
        if (!isFoundInside)
        {
            iExpressCountNew++;
            System.Array.Resize(ref sExpressNew, iExpressCountNew);
            sExpressNew[iExpressCountNew - 1].Expression = sOrderofEquation;
            sExpressNew[iExpressCountNew - 1].Icounter = 1;
            sExpressNew[iExpressCountNew - 1].MyExpress = new sExpress_[1];
            if (dNumeratorValue == 0 && dDenominatorValue == 0)
                sExpressNew[iExpressCountNew - 1].MyExpress[0].Value = dFinalNumericValue * iSignValue;

            else
            {
                sExpressNew[iExpressCountNew - 1].MyExpress[0].Numerator = dNumeratorValue;
                sExpressNew[iExpressCountNew - 1].MyExpress[0].Denominator = dDenominatorValue;
            }
        }
        
        // Clearing all per-term state here is what lets the next letter detect a missing
        // coefficient through dFinalNumericValue == 0.
        sOrderofEquation = "";
        
        isvariable = false;
        iSignValue = 1;
        dNumeratorValue = 0;
        dFinalNumericValue = 0;
        dDenominatorValue = 0;
    }


    #endregion
}
}
