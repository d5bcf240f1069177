/*
 * Computes the derivative of an expression in the variable x and returns it as text. Solver
 * tokenizes the input, then SolveExpressionN walks the tokens and their bracket children. It
 * writes each token's own derivative into a DifferentationValue: the sValue text uses "*" as the
 * slot for the argument, and the sign already folds in the operator before the token.
 * FinalSolution must run next, going from the deepest brackets up to fill each token's ChildDiff
 * (the inner derivative) and Expression (the argument text). Solver then joins the terms, using
 * the product and quotient rules for tokens linked by '*' or '/', and marks each consumed partner
 * with SkipIt.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Differentiation
{
    /// <summary>
    /// eConstant has the same value as eVariable, so every comparison here treats the two names as
    /// one case; such a token without a child gets an empty derivative in SolveExpressionN.
    /// </summary>
    public enum TokenType
    {
        eVariable,
        ePower,
        eSpecial,
        ePowerSpecial,
        eTrigo,
        ePowerTrigo,
        eSymbol,
        eConstant = eVariable
    }
    /// <summary>
    /// Result of one FinalSolution pass over a token list: Diff is the derivative text, Expression
    /// the written argument, and iSign the derivative sign of the last token that was not skipped.
    /// </summary>
    public class cSolution_
    {
        public string Diff;
        public string Expression;
        public int iSign;
    }
    /// <summary>
    /// Per-token derivative state: SolveExpressionN fills sValue, and AddChildExpression fills
    /// ChildDiff and Expression during FinalSolution, so those two are null until that pass has
    /// run.
    /// </summary>
    public class DifferentationValue
    {
        public string sValue;
        /// <summary>
        /// Kept as "+" or "-"; any int other than -1 is stored as plus.
        /// </summary>
        private string Sign;
        public string ChildDiff;
        public string Expression;
        public DifferentationValue (string svalue, int sign)
        {
            this.sValue = svalue;
            Sign = sign == -1 ? "-" : "+";
        }
        public int GetISign() 
        {
            return this.Sign == "+" ? 1 : -1;
        }
        /// <summary>
        /// At position 0 a plus is left out, so the first term of a result has no leading "+"; at
        /// any other position the sign is always written.
        /// </summary>
        public string GetSign(int Pos = 1)
        {
            if ( Pos == 0)
                return this.Sign == "+" ? "" : "-";
            return this.Sign;
        }
        public void AddChildExpression( string _ChildDiff, string _expression, int iSign, string Variable = "x")
        {
            // A chain factor of 1 is not written, unless the derivative starts with "/" as for ln,
            // or is empty as for a bare bracket.
            this.ChildDiff = _ChildDiff == "1" && sValue != "" && !sValue.StartsWith("/") ? "" : _ChildDiff;
            // An empty argument, as for a token without a bracket, falls back to the variable, so
            // every "*" in sValue has text to take.
            this.Expression = String.IsNullOrEmpty(_expression) ? Variable : _expression ;
            // The sign is replaced, not combined; FinalSolution passes back the token's own sign,
            // so it stays as SolveExpressionN set it.
            Sign = iSign == -1 ? "-" : "+";
        }
    }
    
    /// <summary>
    /// One token of the parsed expression. Sign is the operator after the token that links it to
    /// the next one, which is why Solver reads the sign before a term from the previous token.
    /// child holds the tokens of a bracket attached to this one, and for trig and special tokens
    /// Pos indexes the DiffVariable tables.
    /// </summary>
    public class cTokenValue
    {
        public int Coefficient;
        public string Token;
        public char Sign;
        public string BracketValue;
        public int Power;
        public TokenType eTokenType;
        public int Pos;
        public List<cTokenValue> child;
        public DifferentationValue differentationValue;
        public bool SkipIt;
        /// <summary>
        /// Follows the last child down BracktId levels and returns the token found there, setting
        /// IsFound; for BracktId 2 it steps into the last child and returns that token's last
        /// child. Each level must already hold at least one child. With BracktId 0, or with IsFound
        /// already true, the loop does not run and a new default token is returned.
        /// </summary>
        public cTokenValue GetLastChild(int BracktId, ref bool IsFound)
        {
            cTokenValue tokenValue = new cTokenValue();
            while(BracktId > 0 && !IsFound)
            {
                --BracktId;
                if ( BracktId == 0)
                {
                    if ( child == null )
                    {
                        child = new List<cTokenValue>();
                    }
                    IsFound = true;
                    tokenValue = child[child.Count - 1];
                    return tokenValue;
                }
                
                tokenValue = child[child.Count - 1].GetLastChild(BracktId, ref IsFound);
            }
            return tokenValue;
        }
        /// <summary>
        /// Returns the child list BracktId levels down, following the last child at each level;
        /// BracktId 1 gives this token's own list. The list at the target level is created when
        /// missing, and Count tracks the current depth through the recursion.
        /// </summary>
        public List<cTokenValue> GetChild(int BracktId, int Count = 1)
        {
            List<cTokenValue> child = new List<cTokenValue>();
            if ( BracktId == Count)
            {
                if ( this.child == null )
                {
                    this.child = new List<cTokenValue>();
                }
                return this.child;
            }
            child = this.child[this.child.Count - 1].GetChild(BracktId, Count + 1 );
            return child;
        }
        public void AddChild()
        {
            child = new List<cTokenValue>();
        }
        public cTokenValue() 
        {
            this.Coefficient = 1;
            this.Power = 1;
        }
        /// <summary>
        /// A coefficient of 0 is stored as 1; Power starts at 1.
        /// </summary>
        public cTokenValue(int coefficient, string token, TokenType Type , int pos, char sign = '+')
        {
            this.Coefficient = (coefficient == 0) ? 1 : coefficient;
            this.Token = token;
            this.eTokenType = Type;
            this.Pos = pos;
            this.Power = 1;
            this.Sign = sign;
        }
        /// <summary>
        /// The third argument means Power for ePower and Coefficient for eVariable; for any other
        /// type it is ignored and Coefficient stays 0, which GetExpression writes as "0".
        /// </summary>
        public cTokenValue ( TokenType Type, int pos, int _Power)
        {
            this.eTokenType = Type;
            this.Pos = pos;
            this.Power = 1;
            if (this.eTokenType == TokenType.ePower)
            {
                this.Power = _Power;
            }
            else if ( this.eTokenType == TokenType.eVariable)
            {
                this.Coefficient = _Power;
            }
        }
        public void ChangeSign(char sign)
        {
            this.Sign = sign;
        }
        /// <summary>
        /// Any nonzero power, including 1, promotes a plain, trig or special token to its power
        /// type; a power of 0 is stored but leaves the type as it is.
        /// </summary>
        public void UpdatePower ( int power )
        {
            this.Power = power;
            if ( power == 0)
            {

            }
            else
            {
                this.Power = power;
                if (this.eTokenType == TokenType.eVariable)
                    this.eTokenType = TokenType.ePower;
                else if (this.eTokenType == TokenType.eTrigo)
                    this.eTokenType = TokenType.ePowerTrigo;
                else if (this.eTokenType == TokenType.eSpecial)
                    this.eTokenType = TokenType.ePowerSpecial;
            }
        }
        /// <summary>
        /// Unlike UpdatePower, a power of 0 leaves Power unchanged rather than setting it to 0.
        /// </summary>
        public void AddSignAndPower(char sign, int power)
        {
            this.Sign = sign;
            if (power == 0)
            {

            }
            else
            {
                this.Power = power;
                if (this.eTokenType == TokenType.eVariable)
                    this.eTokenType = TokenType.ePower;
                else if (this.eTokenType == TokenType.eTrigo)
                    this.eTokenType = TokenType.ePowerTrigo;
                else if (this.eTokenType == TokenType.eSpecial)
                    this.eTokenType = TokenType.ePowerSpecial;
            }
        }


    }
    /// <summary>
    /// Lookup tables for function derivatives. TrigoValue, TrigoDiffValue and DiffrentionSign are
    /// parallel by index: sin at 0 pairs with "cos*" and +1, and cos pairs with "sin*" and -1. "*"
    /// marks where the argument goes, and the sign is kept apart from the text.
    /// </summary>
    static public class DiffVariable
    {
        static public  string[] TrigoValue = { "sin", "cos", "tan" ,"sec", "cosec", "cot"};
        static public string[] TrigoDiffValue = { "cos*", "sin*", "sec*^2", "sec*tan*", "cosec*cot*", "cosec*^2" };
        static private string[] SpecialDiffValue = { "1/", "/x", "e^" };
        static public int[] DiffrentionSign = { 1, -1, 1, 1, -1, -1 };
        static public string []  Special = { "log", "ln", "e"};
        static public string GetSpecialDiff ( int Pos, string Variable, int coefficent )
        {
            string Value = "";
            switch ( Pos )
            {
                case 0://1/x*etc
                    Value = (coefficent == 1? SpecialDiffValue[Pos] : SpecialDiffValue[Pos].Replace("1","")) + Variable;
                    break;
                // ln(u) gives "/u", so the chain factor u' becomes the numerator.
                case 1:
                    Value = SpecialDiffValue[0].Replace("1", "") + Variable;
                    break;
                case 2: //e^x
                    Value = SpecialDiffValue[Pos] + Variable;
                    break;
            }
            return Value;
        }
        /// <summary>
        /// Exact, case-sensitive match returning the table index, or -1 when absent; "cos" does not
        /// match "cosec".
        /// </summary>
        static public int FindTrigo( string value)
        {
            int pos = 0;
            foreach ( var x in TrigoValue)
            {
                if ( x == value)
                {
                    return pos;
                }
                ++pos;
            }
            return -1;
        }
        /// <summary>
        /// Same exact search over Special; the index order is the one GetSpecialDiff's cases
        /// follow.
        /// </summary>
        static public int FindSpecial(string value)
        {
            int pos = 0;
            foreach (var x in Special)
            {
                if (x == value)
                {
                    return pos;
                }
                ++pos;
            }
            return -1;
        }

    }
    public class cDifferentiation
    {
        /// <summary>
        /// The text put into empty arguments and "*" slots; Times also matches "x" literally.
        /// </summary>
        string Variable = "x";
        /// <summary>
        /// Token text followed by its argument, with the token's operator character in front except
        /// at position 0.
        /// </summary>
        private string GetExpression(int Pos, cTokenValue First )
        {
            var sValue = "";
            if ( Pos == 0)
            {
                sValue = First.Token + First.differentationValue.Expression;
            }
            else
            {
                sValue = First.Sign.ToString() + First.Token + First.differentationValue.Expression;
            }
            return sValue;
        }
        /// <summary>
        /// Puts the argument into each "*" slot, then writes the sign, the chain factor and that
        /// text. For cos x with sValue "sin*", Expression "x" and a minus sign, at any position
        /// this gives "-sinx".
        /// </summary>
        private string Single(int Pos, cTokenValue First )
        {
            var sValue = "";
            sValue = First.differentationValue.sValue.Replace("*", First.differentationValue.Expression);
            // A chain factor in front of a coefficient, as in 3sin(2x), is joined with "*".
            sValue = First.differentationValue.GetSign(Pos) + First.differentationValue.ChildDiff + (!String.IsNullOrEmpty(First.differentationValue.ChildDiff) && sValue != "" && Char.IsDigit(sValue[0]) ? "*" : "") + sValue;
            return sValue;
        }
        /// <summary>
        /// Product rule f'g + fg'; the second term always carries its own sign, turned by a '-'
        /// before the product (Join -1) as the first term's sign already is.
        /// </summary>
        private string MultiplyDerivative(int Pos, cTokenValue First, cTokenValue Second, int Join)
        {
            var sValue = "";
            // First term: f' with its argument, times g written out. For an ePower g the written
            // form already holds its base, so g's argument is not added again. For f = 3x and g =
            // sinx, "3" from f' is followed by "sin" and "x", giving "3sinx".
            sValue = First.differentationValue.GetSign(Pos) + Chain(First.differentationValue.ChildDiff, First.differentationValue.sValue.Replace("*", First.differentationValue.Expression)) + GetExpression(Second, ' ') + (Second.eTokenType == TokenType.ePower ? "" : Second.differentationValue.Expression);
            // Second term: f written out times g'; f's argument is added only when f is not an
            // ePower.
            sValue += (Second.differentationValue.GetISign() * Join == 1 ? "+" : "-") + Chain(Second.differentationValue.ChildDiff, GetExpression(First, ' ')) + (First.eTokenType == TokenType.ePower ? "" : First.differentationValue.Expression) + Second.differentationValue.sValue.Replace("*", Second.differentationValue.Expression);
            return sValue;
        }
        /// <summary>
        /// Writes a chain factor c before a factor h. A bracket's chain factor of 1 is not written,
        /// and a whole-number c before an h that starts with a number is multiplied into that
        /// number, so 2 before 3x gives 6x and not 23x.
        /// </summary>
        private static string Chain(string c, string h)
        {
            if (c == "1")
                return h;
            string ch = new string(h.TakeWhile(Char.IsDigit).ToArray());
            int n;
            // A c that does not parse, such as "" or null, just goes in front, so an empty chain
            // factor leaves h unchanged.
            return int.TryParse(c, out n) && ch != "" ? (n * int.Parse(ch)).ToString() + h.Substring(ch.Length) : c + h;
        }
        /// <summary>
        /// A token has a derivative when its own part is not empty, and a bracket always has one.
        /// </summary>
        private static bool HasDerivative(cTokenValue t)
        {
            return t.differentationValue.sValue != "" || t.child != null;
        }
        /// <summary>
        /// Writes the signed derivative d times the factor h as one term. A derivative that starts
        /// with a digit takes h's number into its own and h's rest after its rest, and h over
        /// itself, as in x times 1/(x), cancels, and a power of x over x drops by one. Any other
        /// derivative goes after h.
        /// </summary>
        private static string Times(string d, string h)
        {
            // d must hold a sign character and at least one more; d[1] is the first character
            // after the sign.
            if (!Char.IsDigit(d[1]))
                return d.Insert(1, h);
            string c = new string(d.Skip(1).TakeWhile(Char.IsDigit).ToArray()), ch = new string(h.TakeWhile(Char.IsDigit).ToArray());
            string rest = d.Substring(1 + c.Length), hrest = h.Substring(ch.Length);
            // With d "+1/(x)" and h "x", rest "/(x)" equals "/(" + "x" + ")", so both vanish and
            // the result is "+1".
            if (rest == "/(" + hrest + ")")
                rest = hrest = "";
            else if (rest == "/(x)" && hrest.StartsWith("x^"))
            {
                // With d "+3/(x)" and h "2x^3", c is 3, ch 2 and hrest "x^3", so n is 2 and the
                // result is "+6x^2"; the text after "x^" must be a whole number, or int.Parse
                // throws.
                int n = int.Parse(hrest.Substring(2)) - 1;
                rest = "";
                hrest = n == 1 ? "x" : "x^" + n;
            }
            return d[0] + (int.Parse(c) * (ch == "" ? 1 : int.Parse(ch))).ToString() + rest + hrest;
        }
        /// <summary>
        /// Returns the derivative text, or "0" when no term gives one. cTokenize.FirstCharMinus is
        /// read right after tokenizing and again inside SolveExpressionN, so both reads refer to
        /// this input.
        /// </summary>
        public string Solver(string value)
        {
            var Tokens = cTokenize.Token(value);
            bool FirstMinus = cTokenize.FirstCharMinus;
            // SolveExpressionN must run before FinalSolution, which reads each token's
            // differentationValue; FinalSolution then sets the ChildDiff and Expression that the
            // loop below reads.
            SolveExpressionN( Tokens);
            var FinalSolution = this.FinalSolution(Tokens);
            var Solution = "";
            for ( int x = 0; x < Tokens.Count; ++ x)
            {
                var cValue = Tokens[x];
                // A token marked SkipIt was already used as the second factor or the denominator
                // of the term before it.
                if ( !cValue.SkipIt)
                {
                    // The sign before the term; a '-' turns both halves of a product or quotient.
                    int Join = (x == 0 ? FirstMinus : Tokens[x - 1].Sign == '-') ? -1 : 1;
                    if (cValue.Sign == '*' )
                    {
                        var Temp = MultiplyDerivative(x, cValue, Tokens[x + 1], Join);
                        string Prod = cSimplify.GetExpression(cValue, ' ') + cSimplify.GetExpression(Tokens[x + 1], ' ');
                        // The mark keeps the partner from being written again as its own term; the
                        // ++x below also steps past it.
                        Tokens[x+1].SkipIt = true;
                        // Simplify takes a leading '-' but not a leading '+', which is put back below.
                        Temp = cSimplify.Simplify(Temp.TrimStart('+'));
                        // Each further "*" factor h takes the product rule with the product P so far,
                        // (P)'h + Ph'. Tokens[x + 1] must exist, so a trailing "*" throws.
                        while (Tokens[x + 1].Sign == '*' )
                        {
                            ++x;
                            var h = Tokens[x + 1];
                            Temp = "(" + Temp + ")" + cSimplify.GetExpression(h, ' ') + (h.differentationValue.GetISign() * Join == 1 ? "+" : "-") + Chain(h.differentationValue.ChildDiff, Prod) + h.differentationValue.sValue.Replace("*", h.differentationValue.Expression);
                            Prod += cSimplify.GetExpression(h, ' ');
                        }
                        // A term after the first gets "+" unless it already starts with "-".
                        Solution += (Solution == "" || Temp.StartsWith("-") ? "" : "+") + Temp;
                        ++x; 
                    }
                    else if (cValue.Sign == '/')
                    {
                        // Quotient rule (gf' - fg')/g^2: GetSign has turned the sign of g' and a
                        // constant f is in g' already.
                        var Den = Tokens[x + 1];
                        string f = cSimplify.GetExpression(cValue, ' '), g = cSimplify.GetExpression(Den, ' ');
                        Den.SkipIt = true;
                        string fd = Single(1, cValue), gd = (Den.differentationValue.GetISign() * Join == 1 ? "+" : "-") + Single(1, Den).Substring(1);
                        bool df = HasDerivative(cValue), dg = HasDerivative(Den);
                        // For 1/x, f is the constant 1 with an empty derivative, so df is false
                        // and only gd is kept. The denominator's derivative "1" carries the minus
                        // that GetSign gave it, so Temp is "-1" before Simplify and the term ends
                        // in "/(" + g + ")^2".
                        var Temp = (!df ? "" : Times(fd, g)) + (!dg ? "" : !df ? gd : Times(gd, f));
                        Temp = cSimplify.Simplify(Temp.TrimStart('+'));
                        // The difference is bracketed only when both halves are present, so it is
                        // divided as a whole.
                        if (df && dg)
                            Temp = "(" + Temp + ")";
                        Solution += (Solution == "" || Temp.StartsWith("-") ? "" : "+") + Temp + "/(" + g + ")^2";
                        ++x;
                    }
                    else if (HasDerivative(cValue)) {
                        // A term without a derivative, such as a constant, adds nothing; only the
                        // first written term hides its plus.
                        Solution += Single(Solution == "" ? 0 : x, cValue);
                    }
                }
            }
            // An empty Solution means no term gave a derivative.
            return Solution == "" ? "0" : Solution;
        }
        /// <summary>
        /// Gives +1 or -1 for the token at pos + 1 from the operator of the token at pos. A trig
        /// token also takes its own derivative sign, and for a denominator (edivide) the result is
        /// turned, which supplies the minus of the quotient rule. For 2/cosx, '/' with cos gives
        /// -1, and the divide turns that into +1.
        /// </summary>
        private int GetSign(int pos, List<cTokenValue> Tokens, eSignType signtype)
        {
            // Next is read before the check, so pos -1 reads Tokens[0], the first token, which has
            // no operator before it.
            cTokenValue Next = Tokens[pos + 1];
            if ( pos < 0)
            {
                if ( Next.eTokenType == TokenType.eTrigo || Next.eTokenType == TokenType.ePowerTrigo)
                {
                    return DiffVariable.DiffrentionSign[Next.Pos] == 1 ? 1 : -1;
                }
                
                return 1;
            }
            char ch = Tokens[pos].Sign;
            int sign = 1;
            // (3x + 2sinx )^2
            if ( Next.eTokenType == TokenType.eTrigo || Next.eTokenType == TokenType.ePowerTrigo)
            {
                if ( ch == '+' || ch == '*' || ch == '/')
                {
                    sign = DiffVariable.DiffrentionSign[Next.Pos]; 
                }
                else if ( ch == '-')
                {
                    sign = -1 * DiffVariable.DiffrentionSign[Next.Pos] ;
                }
                else return 1;
            }
            else if ( ch == '-')
                sign = -1;
            if ( signtype == eSignType.edivide)
            { // x / 
                sign *= -1;
            }
            // The result is -1 exactly when sign is negative, and 1 otherwise.
            if (Tokens[pos].eTokenType == TokenType.eVariable && sign > 0 && signtype != eSignType.edivide)
                return 1;
            else if (sign < 0)
                return -1;
            return 1;
        }
        /// <summary>
        /// True for the three types that UpdatePower and AddSignAndPower promote to.
        /// </summary>
        private bool IsPower( TokenType T)
        {
            switch (T)
            {
                case TokenType.ePower:
                case TokenType.ePowerTrigo:
                case TokenType.ePowerSpecial: return true;
                default: return false;
            }
        }
        /// <summary>
        /// Builds the derivative and the expression text from the deepest children up. A child's
        /// derivative carries its own signs, and the child's result is placed into the parent's
        /// "*".
        /// </summary>
        private cSolution_ FinalSolution(List<cTokenValue> Tokens, bool bChildSolved = false)
        {
            var Solution = "";
            var Expression = "";
            int Sign = 1;
            int I = 0;
            cSolution_ cSolution;
            int ichildCount = 0;
            foreach ( var t in Tokens)
            {
                if ( !t.SkipIt)
                {
                    string SolutionN = "";
                    string ExpresionN = "";
                    int Signs = t.differentationValue.GetISign();
                    cSolution_ CSolutionN = new cSolution_();
                    // Children are solved first: their Diff becomes this token's ChildDiff and
                    // their Expression becomes its argument.
                    if ( t.child != null)
                    {
                        CSolutionN = FinalSolution(t.child, true);
                        t.differentationValue.AddChildExpression(CSolutionN.Diff, CSolutionN.Expression, Signs);
                        SolutionN = CSolutionN.Diff;
                        ExpresionN = CSolutionN.Expression;
                    }
                    if (!bChildSolved)
                    {
                        if ( t.differentationValue.sValue != "")
                        {
                            // A "*" slot takes the bracket's text, or x when there is no bracket;
                            // without a slot the bracket's text is appended.
                            if ( t.differentationValue.sValue.Contains("*"))
                            {
                                SolutionN += t.differentationValue.sValue.Replace("*", ExpresionN == "" ? Variable : ExpresionN);
                            }
                            else
                                SolutionN += t.differentationValue.sValue + ExpresionN;
                        }
                        ExpresionN = cSimplify.GetExpression2(t) + ExpresionN;
                        t.differentationValue.AddChildExpression(CSolutionN.Diff, CSolutionN.Expression, Signs);

                    }
                    else {
                        if ( t.differentationValue.sValue != "")
                        {
                            string ConnectSign = "+";
                            // The first child term with a derivative hides a leading plus, and
                            // later ones always write their sign.
                            if (ichildCount == 0)
                            {
                                ConnectSign = t.differentationValue.GetSign(0);
                            }
                            else ConnectSign = t.differentationValue.GetSign(ichildCount);
                            // A function or bracket inside the bracket takes its own chain factor.
                            SolutionN = t.child != null ? Single(ichildCount, t) : ConnectSign + t.differentationValue.sValue.Replace("*", Variable);
                            ++ichildCount;
                        }
                        // The text is written with the operator of the token before it, or with
                        // none for the first token.
                        ExpresionN = cSimplify.GetExpression(t, I == 0 ? ' ' : Tokens[I - 1].Sign);
                    }
                    
                    // Sign ends as the sign of the last token taken.
                    Sign = Signs;
                    if (I == 0)
                    {
                        Solution += SolutionN;
                        Expression += ExpresionN;
                    }
                    else
                    {
                        if (SolutionN != "")
                            Solution += SolutionN;
                        Expression += ExpresionN;
                    }
                    ++I;
                }
            }
            cSolution = new cSolution_();
            // More than one derivative term is bracketed so that a chain factor multiplies the
            // whole: inside 3x+2sinx the terms "3" and "+2cosx" become "(3+2cosx)".
            if (ichildCount > 1)
            {
                cSolution.Diff = "(" + Solution + ")";
            }
            else cSolution.Diff = Solution;
            int value;
            // The argument is bracketed unless it parses as an integer, so "2x" becomes "(2x)"
            // while "5" stays; an empty list gives "()".
            if ( !int.TryParse ( Expression, out value) )
            {
                cSolution.Expression = "(" + Expression + ")";
            }
            else cSolution.Expression = Expression;
            cSolution.iSign = Sign;
            return cSolution;
        }
        /// <summary>
        /// Writes a token list as text, each token with a '+' sign character and any bracket's
        /// contents before the token itself; more than one token is bracketed.
        /// </summary>
        private string GetExpression(List<cTokenValue> Tokens)
        {

            var Sign = "";
            int i = 0;
            foreach ( var t in Tokens)
            {
                if ( t.child != null )
                {
                    Sign += GetExpression(t.child);
                }
                Sign += cSimplify.GetExpression(t, '+');
                ++i;
            }
            if (i > 1)
                return  "(" + Sign + ")";
            else return Sign;
        }
        /// <summary>
        /// Joins the non-empty derivatives of exp's children with "+". exp.child must be set and at
        /// least one child must have a derivative, or Remove gets index -1 and throws.
        /// SolveExpressionN calls it only after solving those children, so their sValue is filled.
        /// </summary>
        private string GetDerivative(cTokenValue exp)
        {
            var sValue = "";
            foreach ( var c in exp.child)
            {
                if ( c.differentationValue.sValue != "")
                    sValue += c.differentationValue.sValue + "+";
            }
            sValue = sValue.Remove(sValue.Length-1, 1);
            return sValue;
        }
        /// <summary>
        /// Writes a token as text with the given sign character in front, where '*' and ' ' write
        /// no sign; coefficient 2, an empty Token and Power 3 give "2x^3". A skipped token writes
        /// nothing. differentationValue may still be null when this is called from
        /// SolveExpressionN; the ?. then yields null, which concatenates as empty text.
        /// </summary>
        private string GetExpression( cTokenValue exp, char sSign)
        {
            var value = "";
            var Coefficient = exp.Coefficient;
            
            // A zero coefficient is written as "0", even for a skipped token.
            if (Coefficient == 0)
                return "0";
            if (!exp.SkipIt)
            {
                // A raised bracket is written as its contents.
                var Token = exp.eTokenType == TokenType.ePower && exp.child != null ? exp.differentationValue?.Expression : exp.Token;
                string sSign1 = sSign == '*' ? "": sSign.ToString().Trim();
                // A bracket's coefficient of 1 is not written.
                if (exp.eTokenType == TokenType.eVariable)
                    value = sSign1 + (Coefficient != 0 && (Coefficient != 1 || exp.child == null) ? Coefficient.ToString() : "");
                else
                {
                    if (exp.Power == 1 && Coefficient == 1)
                        value = sSign1 + Token;
                    else if (exp.Power == 1)
                        value = sSign1 + Coefficient.ToString() + Token;
                    else if (Coefficient == 1)
                        value = sSign1 + ((Token == "") ? Variable : Token) + "^" + (exp.Power).ToString();
                    else
                        value = sSign1 + Coefficient.ToString() + (Token == "" ? Variable : Token) + "^" + (exp.Power).ToString();

                }
            }
            return value;
        }
        /// <summary>
        /// Fills differentationValue for every token in the list and, by recursion, in each
        /// bracket. It returns the list written as text, which the parent uses to tell whether a
        /// bracket is non-empty. signtype carries over from one token to the next, so the token
        /// after a '/' is handled as a denominator.
        /// </summary>
        private string SolveExpressionN(List<cTokenValue> Tokens, bool IsChild = false)
        {
            int i = 0;
            var signtype = eSignType.enone;
            int itemp = 0;
            string stemp = "";
            string Expression = "";
            string whole_Expression = "";
            string expression = "";
            foreach (var t in Tokens)
            {
                // U_X is the term's sign and token its derivative text. At the first token
                // signtype is still enone, so the read of Tokens[i - 1] just below is never
                // reached.
                var U_X = 1;
                string token = "";
                // A constant numerator is taken into the derivative of its denominator.
                var Coefficient = signtype == eSignType.edivide && Tokens[i - 1].eTokenType == TokenType.eConstant && Tokens[i - 1].child == null ? Tokens[i - 1].Coefficient : 1;
                // The last token is given '+', so Solver never pairs it with a following token.
                if ( Tokens[Tokens.Count-1] == t)
                {
                    t.Sign = '+';
                }
                // A constant without a bracket keeps sign 1, as its derivative is empty.
                if ( t.eTokenType != TokenType.eVariable || t.child != null)
                    U_X= GetSign(i-1, Tokens, signtype);
                // A leading minus turns the sign of the first term.
                if (i == 0 && !IsChild && cTokenize.FirstCharMinus)
                    U_X = -U_X;
                // The children are solved before GetDerivative reads their derivatives.
                if (t.child != null)
                {
                    expression = SolveExpressionN(t.child, true);
                }
                else expression = "";
                Expression = GetExpression(t,' ');
                if ( !String.IsNullOrEmpty( expression ))
                {
                    var Deri = GetDerivative(t);
                    Expression += "(" + expression  + ")";
                    // For a bracket the text is the children's derivatives, then the token, then
                    // the children's text in brackets; a '+' on the first token becomes a space.
                    Expression = ( i == 0 && t.Sign  == '+' ? ' ' : t.Sign) + Deri + Expression;
                }
                else Expression = ( i == 0 && t.Sign  == '+' ?' ' : t.Sign) + Expression;
                // For a power type, the factor in front is the exponent times both coefficients
                // and is always written, so x^2 gives "2"; for other types the coefficients are
                // written only when their product is not 1.
                if ( t.eTokenType != TokenType.eVariable || t.child != null)
                {
                    if (IsPower(t.eTokenType))
                        token += (t.Power * t.Coefficient * Coefficient) ;
                    else
                        token += t.Coefficient * Coefficient == 1?  "" : (t.Coefficient * Coefficient).ToString();
                }
                if (IsPower(t.eTokenType) )
                {
                    // A function or a bracket keeps a "*" that takes its argument later, as its
                    // derivative does.
                    var TokenName = t.eTokenType == TokenType.ePower && t.child == null ? t.Token : t.Token + "*";
                    // For example, 3x^4 gives "12", the token name and "^3". sin^2 x gives "2sin*"
                    // here and then "cos*" from the trig table, and replacing the slots later
                    // turns that into 2sinxcosx.
                    if (t.Power - 1 > 0)
                    {
                        if (t.Power - 1 == 1)
                        {
                            token +=  TokenName ;
                        }
                        else token += TokenName + "^" + (t.Power - 1).ToString();
                    }
                }
                if (t.eTokenType == TokenType.eTrigo || t.eTokenType == TokenType.ePowerTrigo)
                {
                    token += DiffVariable.TrigoDiffValue[t.Pos];
                }
                else if (t.eTokenType == TokenType.eSpecial || t.eTokenType == TokenType.ePowerSpecial)
                {
                    token += DiffVariable.GetSpecialDiff(t.Pos, "*", t.Coefficient);
                }
                // The token after "/" is the denominator; Solver puts the quotient together from the
                // two derivatives, so the term after the denominator is an ordinary one again.
                if (signtype == eSignType.edivide)
                { // divide by previous
                    signtype = eSignType.enone;
                }
                else if ( t.Sign == '/')
                {
                    signtype = eSignType.edivide;
                    itemp = 0;
                }
                else
                {
                    signtype = eSignType.enone;
                    itemp = 0;
                }
                if ( itemp == 0 && stemp != "")
                {
                    token += stemp;
                    stemp = "";
                }

                // Only the derivative text and sign are set here; AddChildExpression adds the
                // chain factor and argument during FinalSolution.
                t.differentationValue = new DifferentationValue(token, U_X);
                ++i;
                whole_Expression += Expression;

            }
            return whole_Expression;
        }

    }
    
}
