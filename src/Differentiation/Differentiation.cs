/*
 * Simplifies a one-variable expression string in two stages: cTokenize reads the text once into a
 * list of cTokenValue terms, and cSimplify merges those terms and prints them back as text. Inside
 * the list, the contents of a bracket are nested as the child list of the term that opens it. Both
 * classes keep their working state in static fields, so one call must finish before another
 * starts. A term's Sign holds the operator that follows it, so the printer writes each term after
 * the Sign of the term before it. cSimplify works on children first, then keeps merging like
 * trigonometric terms and applying a fixed table of identities until no pair changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace Differentiation
{
    /// <summary>
    /// It will create breakup of token as comma separated to solve differentiation
    /// </summary>
    public static class cTokenize
    {
        /// <summary>
        /// Adds a named term at the current bracket depth. At depth 0 it goes to the top-level
        /// list; inside brackets it goes to the child list that GetChild returns for that depth on
        /// the last top-level term, so nested terms always hang off the newest top-level term.
        /// </summary>
        private static void AddValue(int coefficient, string token, TokenType Type, int pos, char sign = '+')
        {
            if (OpenBracketCount > 0)
            {
                TokenValue[TokenValue.Count - 1].GetChild(OpenBracketCount).Add(new cTokenValue(coefficient, token, Type, pos, sign));
            }
            else
            {
                TokenValue.Add(new cTokenValue(coefficient, token, Type, pos, sign));
            }
        }
        /// <summary>
        /// Stores an operator on the most recent term at the current depth. A later '+' or '-'
        /// overwrites a '*' that AddMultiply set earlier on the same term.
        /// </summary>
        private static void UpdateSign(char _sign)
        {
            // bFindChild is passed by ref to GetLastChild, so it is reset before each call.
            bFindChild = false;
            if (OpenBracketCount > 0)
            {
                TokenValue[TokenValue.Count - 1].GetLastChild(OpenBracketCount, ref bFindChild).Sign = _sign;
            }
            else
            {
                TokenValue[TokenValue.Count - 1].Sign = _sign;
            }
        }
        /// <summary>
        /// Overload for terms with no name, such as a constant. Callers pass the pending number,
        /// such as the 5 of "3x+5", in the last slot, which the cTokenValue constructor receives as
        /// its power.
        /// </summary>
        private static void AddValue(TokenType Type, int pos,int _Power)
        {
            if (OpenBracketCount > 0)
            {
                TokenValue[TokenValue.Count - 1].GetChild(OpenBracketCount).Add(new cTokenValue(Type, pos, _Power));
            }
            else
            {
                TokenValue.Add(new cTokenValue(Type, pos, _Power));
            }
        }
        /// <summary>
        /// Algorith that add multiplication if required
        /// </summary>
        private static bool AddMultiply(char lsign, char CurrentSign,bool isLastCharVariable)
        {
            // Neither '^' nor ')' can begin a factor, so neither asks for a product.
            if (CurrentSign == '^' || CurrentSign == ')')
                return false;

            // After ')', a variable or '^', any other character except '+' or '-' starts a new
            // factor, as in "x(" or "(x)(x)". Digits after '^' also pass here and mark the term
            // '*', until a following operator overwrites that Sign.
            if (lsign == ')' | isLastCharVariable || lsign == '^')
            {
                if (CurrentSign == '+' || CurrentSign == '-')
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Splits the expression into a flat list of tokens with nested child lists for brackets.
        /// All state is static, so this is not reentrant and each call resets the list, the
        /// bracket depth, the cos flag and the leading-minus flag.
        /// </summary>
        public static List<cTokenValue> Token(string sValue, string variable = "x")
        {
            // Only a single-character variable can ever match, since each input character is
            // compared with it as a one-character string.
            Variable = variable;
            TokenValue = new List<cTokenValue>();
            OpenBracketCount = 0;
            CosFound = false;
            FirstCharMinus = false;
            // Collects the letters of a function name until the trig or special lookup recognises
            // them.
            string _sToken = "";
            // Accumulates decimal digits. A value of 0 means no number is pending, so a written 0
            // reads the same as no number.
            int _coefficient = 0;
            // The last significant character: an operator, a bracket, '^' or the variable. Digits
            // and letters do not update it, and a recognised name resets it to a space.
            char Lsign = ' ';
            int i = 0;
            // Set once a function name is recognised, so the variable that follows as its
            // argument, as in "sinx", does not become a term of its own.
            bool recentvarable = false;

            // True only for the character right after the variable; it feeds AddMultiply.
            bool isLastCharOfVariable = false;
            // The previous raw character. It is used only when the last character of the input is
            // a digit.
            char lastSign = ' ';
            sValue = sValue.Trim(); // Remove all leading trailing spaces

            // An empty or all-space input throws IndexOutOfRangeException here. A leading minus is
            // removed and recorded in FirstCharMinus, which Simplify applies to the first term's
            // coefficient.
            if (sValue[0] == '-')
            {
                FirstCharMinus = true;
                sValue = sValue.Remove(0, 1);
            }

            foreach (var sign in sValue)
            {
                // A written '*' is read as the implied product of its neighbours, so "x*e^x" is
                // tokenized as "xe^x".
                if (sign == '*')
                    continue;
                // The check runs before the character is handled, so the '*' lands on the term
                // that precedes it.
                bool muliplyrequired = AddMultiply(Lsign, sign, isLastCharOfVariable);

                if (muliplyrequired)
                    ChangeSignToMultiplyOrDivide('*');

                isLastCharOfVariable = false;

                if (sign == '/')
                {
                    // A number still pending is the power of the last token after '^', or else a
                    // constant numerator unless it follows the variable, as in "x1/x".
                    if (Lsign == '^')
                        UpdatePower(Lsign, ref _coefficient);
                    else if (_coefficient != 0 && Lsign.ToString() != Variable)
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    _coefficient = 0;
                    // '/' is stored as the operator after the last term, so the following term
                    // becomes the divisor.
                    ChangeSignToMultiplyOrDivide('/');
                    Lsign = sign;
                }
                else if (sign >= '0' && sign <= '9')
                {
                    // A digit after a held "cos" closes the name. cos is added first, and the
                    // digit then counts toward the next term.
                    if (CosFound)
                    {
                        // UpdatePower runs before the new term is added, so a number read after
                        // '^' goes to the term before. In "x^2cos(x)", x gets power 2 and cos gets
                        // coefficient 1.
                        UpdatePower(Lsign, ref _coefficient);
                        AddValue(_coefficient, _sToken, TokenType.eTrigo, 1);
                        _coefficient = 0;
                        _sToken = "";
                        CosFound = false;
                    }
                    // Digits build a decimal number from left to right. For "12" the count goes to
                    // 1, then to 1*10+2 = 12.
                    _coefficient = _coefficient * 10 + int.Parse(sign.ToString());
                }
                else if (sign.ToString() == Variable)
                {
                    // A variable right after "cos" is its argument, as in "cosx". cos is added and
                    // the x itself adds no term.
                    if (CosFound)
                    {
                        UpdatePower(Lsign, ref _coefficient);
                        AddValue(_coefficient, _sToken, TokenType.eTrigo, 1);
                        _coefficient = 0;
                        recentvarable = true;
                    }
                    else if (_coefficient != 0 && recentvarable == false)
                    {
                        // After '^' the number is the power of the token before, as in x^2x.
                        UpdatePower(Lsign, ref _coefficient);
                        if (_coefficient == 0)
                            _coefficient = 1;
                        // With no power pending, the count becomes the term's coefficient, so "3x"
                        // gives coefficient 3. The name falls back to the variable when no letters
                        // are held.
                        AddValue(_coefficient, string.IsNullOrEmpty(_sToken) ? sign.ToString() : _sToken, TokenType.ePower, 1);
                        _coefficient = 0;
                    }
                    else if (_sToken == "" && recentvarable == false)
                    {
                        // No number is pending in this branch, so the variable term is added with
                        // a count of 0 as passed.
                        AddValue(_coefficient, Variable, TokenType.ePower, 1);
                    }

                    isLastCharOfVariable = true;
                    CosFound = false;
                    _sToken = "";

                    // After a function argument, Lsign is not set to the variable, so a following
                    // '(' or number is not read as coming after a variable.
                    if (!recentvarable)
                        Lsign = sign;

                    recentvarable = false;
                }
                else if (sign == '(')
                {
                    // On '(' the pending number or function becomes the factor that holds the
                    // bracket as its children. A bare bracket, one after a variable, or one straight
                    // inside another bracket gets coefficient 1 as that factor.
                    if (CosFound)
                    {
                        UpdatePower(Lsign, ref _coefficient);
                        AddValue(_coefficient, _sToken, TokenType.eTrigo, 1);
                    }
                    else if (Lsign.ToString() == Variable)
                    {
                        AddValue(_coefficient, null, TokenType.eConstant, 0);
                    }
                    else if (_coefficient != 0)
                    {
                        UpdatePower(Lsign, ref _coefficient);
                        // "3(" makes a constant 3 that owns the bracket; GetExpression later
                        // writes it as "3(...)".
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    }
                    else if (muliplyrequired || Lsign == ' ' || Lsign == '/' || Lsign == '+' || Lsign == '-' || Lsign == '(')
                    {
                        // After a recognised name, that name's own term already owns the bracket,
                        // so no extra constant is added.
                        if (!recentvarable)
                            AddValue(TokenType.eConstant, 0, 1);
                    }
                    _coefficient = 0;

                    CosFound = false;
                    // The depth rises only after the owner term is added, so the owner sits at the
                    // outer level and everything that follows goes into its children.
                    OpenBracketCount = OpenBracketCount + 1;
                    recentvarable = false;
                    _sToken = "";
                    Lsign = sign;
                }
                else if (sign == ')')
                {
                    // A number after '^' is closed as the power of the last term inside the
                    // bracket, as in "(x^2)".
                    if (Lsign == '^')
                    {
                        AddSignAndCoefforPower(Lsign, 1, _coefficient);
                    }
                    else if (_coefficient != 0)
                    {
                        // Otherwise a pending number becomes a constant term inside the bracket,
                        // such as the 1 of "(x+1)".
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    }

                    _coefficient = 0;
                    // The depth falls only after the pending number is stored, so that number
                    // lands inside the bracket. A ')' with no matching '(' takes the depth below
                    // zero, and later terms then go to the top-level list, since only a positive
                    // depth selects children.
                    OpenBracketCount = OpenBracketCount - 1;
                    _sToken = "";
                    Lsign = sign;
                }
                else if (sign == '+')
                {
                    // A number after '^' becomes the power of the last term, and the '+' is passed
                    // along with it.
                    if (Lsign == '^')
                    {
                        AddSignAndCoefforPower(sign, 1, _coefficient);
                    }
                    else if (Lsign.ToString() == Variable && _coefficient != 0)
                    {
                        // A number straight after the variable, as in "x2+", becomes a variable
                        // term with that coefficient.
                        AddValue(_coefficient, Variable, TokenType.ePower, 0);
                    }
                    else if (_coefficient != 0)
                    {
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    }
                    // The operator is stored on the last term at this depth, where it separates
                    // that term from the next.
                    UpdateSign(sign);
                    Lsign = sign;
                    _coefficient = 0;
                }
                else if (sign == '-')
                {
                    if (Lsign == '^')
                    {
                        AddSignAndCoefforPower(sign, 1, _coefficient);
                    }
                    else if (Lsign.ToString() == Variable && _coefficient != 0)
                    {
                        AddValue(_coefficient, Variable, TokenType.ePower, 0);
                    }
                    else if (_coefficient != 0)
                    {
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    }

                    // As with '+', the '-' only marks the term before it. The next term keeps a
                    // positive coefficient, and the printer writes the '-' in front of it.
                    UpdateSign(sign);
                    _coefficient = 0;
                    Lsign = sign;
                }
                else if (sign == '^')
                {
                    // '^' adds nothing here. The number that follows is held until a later
                    // character decides which term receives it as a power.
                    Lsign = sign;
                }
                else
                {
                    // The implied-product check runs only at the first letter of a name, since
                    // later letters continue the same word.
                    if (_sToken == "")
                    {
                        muliplyrequired = AddMultiply(Lsign, sign, false);
                        if (muliplyrequired)
                            ChangeSignToMultiplyOrDivide('*');
                    }
                    _sToken += sign;
                    // "cos" is held rather than matched at once because it is the start of
                    // "cosec", which the identity table also uses; the next character decides
                    // which name it is.
                    if (_sToken == "cos")
                        CosFound = true;
                    else
                        CosFound = false;

                    if (CosFound == false)
                    {
                        // FindTrigo and FindSpecial return a position or -1. A name is accepted as
                        // soon as the letters read so far match one, and the position found is
                        // stored on the term.
                        int pos = DiffVariable.FindTrigo(_sToken);
                        if (pos != -1)
                        {
                            // Any number left after the power is handled becomes the name's
                            // coefficient, so "3sin" gives sin with coefficient 3.
                            UpdatePower(Lsign, ref _coefficient);
                            recentvarable = true;
                            AddValue(_coefficient, _sToken, TokenType.eTrigo, pos);
                            _coefficient =0;
                            _sToken = "";
                            // Lsign is cleared so that a variable before the name, as in "xsin(x)",
                            // does not take the bracket that follows as its own.
                            Lsign = ' ';
                        }
                        else
                        {
                            pos = DiffVariable.FindSpecial(_sToken);
                            if (pos != -1)
                            {
                                UpdatePower(Lsign, ref _coefficient);
                                recentvarable = true;
                                // Names found by FindSpecial are added the same way, with type
                                // eSpecial.
                                AddValue(_coefficient, _sToken, TokenType.eSpecial, pos);
                                _coefficient = 0;
                                _sToken = "";
                                Lsign = ' ';
                            }
                        }
                    }
                }
                // Digits at the very end have no following character to close them, so they are
                // flushed here: after '^' as a power, after the variable as a variable term, and
                // otherwise as a constant. In "x^2" the 2 becomes the power of x; in "3x+5" the 5
                // becomes a constant.
                if (i == sValue.Length - 1 && _coefficient != 0)
                {
                    if (Lsign == '^')
                    {
                        AddSignAndCoefforPower(Lsign, 1, _coefficient);
                    }
                    else if (lastSign.ToString() == variable)
                    {
                        AddValue(_coefficient, Variable, TokenType.ePower, 0);
                    }
                    else
                    {
                        AddValue(TokenType.eConstant, 0, _coefficient);
                    }
                }
                lastSign = sign;
                i++;
            }

            // Each call assigns a new list to the field, so a list returned earlier is not changed
            // by later calls.
            return TokenValue;
        }
        /// <summary>
        /// Applied only when the previous operator was '^' and a number was read after it, so the
        /// x of "e^x" sets no power. The power is set on the last token at the current depth, and
        /// the counter is reset to 1.
        /// </summary>
        private static void UpdatePower(char sign, ref int power)
        {
            bFindChild = false;
            //  Add power or it is starting
            if (sign == '^' && power != 0)
            {
                if (OpenBracketCount > 0)
                {
                    TokenValue[TokenValue.Count - 1].GetLastChild(OpenBracketCount, ref bFindChild).UpdatePower(power);
                }
                else
                {
                    TokenValue[TokenValue.Count - 1].UpdatePower(power);
                }
                power = 1;
            }
        }
        /// <summary>
        /// Changes the sign of the last token to multiply or divide
        /// </summary>
        private static void ChangeSignToMultiplyOrDivide(char _sign)
        {
            bFindChild = false;
            if (OpenBracketCount > 0)
            {
                TokenValue[TokenValue.Count - 1].GetLastChild(OpenBracketCount, ref bFindChild).ChangeSign(_sign);
            }
            else
            {
                TokenValue[TokenValue.Count - 1].ChangeSign(_sign);
            }
        }

        /// <summary>
        /// Sets a power and the given sign on the last term at this depth. Inside a bracket whose
        /// owner has no child list yet, it instead creates one and adds a variable term with the
        /// given coefficient and sign, and Power plays no part. At top level with no terms, it
        /// likewise adds a variable term.
        /// </summary>
        private static void AddSignAndCoefforPower(char s, int coefficent, int Power)
        {
            bFindChild = false;
            if (OpenBracketCount > 0)
            {
                if (TokenValue[TokenValue.Count - 1].child == null)
                {
                    TokenValue[TokenValue.Count - 1].AddChild();
                    AddValue(coefficent, Variable, TokenType.ePower, 1, s);
                }
                else
                {
                    TokenValue[TokenValue.Count - 1].GetLastChild(OpenBracketCount,ref bFindChild).AddSignAndPower(s, Power);
                }
            }
            else
            {
                if (TokenValue.Count == 0)
                {
                    AddValue(coefficent, Variable, TokenType.ePower, 1, s);
                    return;
                }
                TokenValue[TokenValue.Count - 1].AddSignAndPower(s, Power);
            }
        }
        private static bool bFindChild = false;

        /// <summary>
        /// Public so that cSimplify can read it after Token returns; it describes only the most
        /// recent call.
        /// </summary>
        public static bool FirstCharMinus = false;
        private static string Variable = "x";
        private static List<cTokenValue> TokenValue = new List<cTokenValue>();
        /// <summary>
        /// True while the letters read so far are exactly "cos".
        /// </summary>
        private static bool CosFound = false;
        /// <summary>
        /// The current bracket depth: 0 at top level, raised on '(' and lowered on ')'.
        /// </summary>
        private static int OpenBracketCount = 0;
    }
    /// <summary>
    /// It will do the actual job of smypifying the all math functions
    /// </summary>
    public static class cSimplify
    {
        /// <summary>
        /// The top-level term list of the current Simplify call. It is static, so calls cannot
        /// overlap.
        /// </summary>
        private static List<cTokenValue> TokenValue;
        /// <summary>
        /// Maps term keys to identity results. It is filled on first use and shared by all later
        /// calls.
        /// </summary>
        private static Dictionary<string, string> Formulas = new Dictionary<string, string>();
        private static string Variable = "x";
        /// <summary>
        /// Keys have the form "coefficient,name,power,sign,coefficient,name,power". A constant
        /// leaves out its name, so "1,1" is the constant 1 with power 1. Values have the form
        /// "name,^:power" or "name,(2@)", where @ is replaced by the argument; a leading "-," makes
        /// the result negative.
        /// </summary>
        private static void FillFormula()
        {
            // Returns early after the first fill, since adding the same key twice would throw
            // ArgumentException.
            if (Formulas.Count > 0) return;
            // sin^2 + cos^2 becomes the constant 1.
            Formulas.Add("1,sin,2,+,1,cos,2", "1");


            // Pythagorean forms: 1 - sin^2 is cos^2, and swapping the two terms negates the
            // result.
            Formulas.Add("1,1,-,1,sin,2", "cos,^:2");
            Formulas.Add("1,sin,2,-,1,1", "-,cos,^:2");
            Formulas.Add("1,1,-,1,cos,2", "sin,^:2");
            Formulas.Add("1,cos,2,-,1,1", "-,sin,^:2");

            // sec^2 - 1 is tan^2, and the reverse order gives its negative.
            Formulas.Add("1,sec,2,-,1,1", "tan,^:2");
            Formulas.Add("1,1,-,1,sec,2", "-,tan,^:2");

            Formulas.Add("1,cosec,2,-,1,1", "cot,^:2");
           

            // Double-angle forms give cos of (2@) or its negative.
            Formulas.Add("1,cos,2,-,1,sin,2", "cos,(2@)");
            Formulas.Add("2,cos,2,-,1,1", "cos,(2@)");
            Formulas.Add("2,sin,2,-,1,1", "-,cos,(2@)");
            Formulas.Add("1,1,-,2,cos,2", "-,cos,(2@)");
            Formulas.Add("1,1,-,2,sin,2", "cos,(2@)");
            
           
            // A three-field key used only for products: StringCombination's multiply branch looks
            // up 2·sin·cos here and gets sin(2@).
            Formulas.Add("2,sin,cos", "sin,(2@)");
       }
        #region Helper Methods

        /// <summary>
        /// Builds a fresh term from a table value. The argument is the bare variable when
        /// BracketValue is empty or equals the variable; otherwise it is wrapped in parentheses, so
        /// with argument "x+1" the value "cos,(2@)" gives BracketValue "(2(x+1))". sign is the
        /// operator that followed the second of the merged terms.
        /// </summary>
        private static cTokenValue FormulaAnswer(string Formula, string BracketValue, char sign)
        {
            cTokenValue t = new cTokenValue();
            string bracket = string.IsNullOrEmpty(BracketValue) || BracketValue == Variable ? Variable : "(" + BracketValue + ")";
            t.BracketValue = bracket;
            string[] values = Formula.Split(',');
            // Fields are applied in order, so in "-,cos,^:2" the negation acts on the coefficient
            // the new term starts with, and then the name and power are set.
            foreach (string value in values)
            {
                if (string.IsNullOrEmpty(value))
                    continue;
                // A '-' field makes the result negative.
                if (value.Contains("-"))
                    t.Coefficient = -t.Coefficient;
                else if (value.Contains("@"))
                    t.BracketValue = value.Replace("@", bracket);
                else if (value.Contains("^"))
                    t.Power = int.Parse(value.Split(':')[1]);
                else
                {
                    // Any other field is a trig name if FindTrigo knows it, and otherwise a
                    // number. A field that does not parse sets the coefficient to 0, since
                    // TryParse outputs 0 on failure.
                    int pos = DiffVariable.FindTrigo(value);
                    if (pos != -1)
                    {
                        t.Token = DiffVariable.TrigoValue[pos];
                        t.eTokenType = TokenType.eTrigo;
                    }
                    else
                    {
                        int val = 0;
                        int.TryParse(value, out val);
                        t.Coefficient = val;
                    }
                }
            }
            t.Sign = sign;
            return t;
        }

        #endregion
        /// <summary>
        /// Returns the simplified expression as text. The variable must be one character, because
        /// the tokenizer compares it with single characters.
        /// </summary>
        public static string Simplify(string expression, string variable = "x")
        {
            FillFormula();
            Variable = variable;
            // Token resets FirstCharMinus, so it must run before the flag is read below.
            TokenValue = cTokenize.Token(expression, Variable);
            // A leading minus belongs to the first term.
            if (cTokenize.FirstCharMinus)
                TokenValue[0].Coefficient = -TokenValue[0].Coefficient;
            return solverN(TokenValue);
        }
        private static bool IsTrigoTypes(cTokenValue First)
        {
            if (First.eTokenType == TokenType.eTrigo || First.eTokenType == TokenType.ePowerTrigo)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Merges two trig terms with the same name, argument and power into First. If First is
        /// followed by '*', the pair is a square: the power doubles and the coefficients multiply,
        /// so 2sin(x)·3sin(x) gives 6sin(x)^2. Otherwise the coefficients add, with the second
        /// negated when sign is '-', so 3cos(x) - cos(x) gives 2cos(x).
        /// </summary>
        private static bool Concatenate(cTokenValue First, cTokenValue Second, char sign)
        {
            if (IsTrigoTypes(First) && IsTrigoTypes(Second))
            {
                if (First.BracketValue == Second.BracketValue && First.Token == Second.Token && First.Power == Second.Power)
                {
                    if (First.Sign == '*')
                    {
                        First.Sign = Second.Sign;
                        First.Power = First.Power * 2;
                        First.Coefficient = First.Coefficient * Second.Coefficient;
                    }
                    else
                    {
                        int iCoeff = First.Coefficient + Second.Coefficient * ((sign == '-') ? -1 : 1);
                        First.Coefficient = iCoeff;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// On success, hides the second term and moves its trailing operator to the first, so
        /// printing skips the second term and the operator chain stays intact.
        /// </summary>
        private static bool CompareTwoToken(cTokenValue TokensA, cTokenValue TokensB, char sign)
        {
            bool CombinationHappen = Concatenate(TokensA, TokensB, sign);
            if (CombinationHappen)
            {
                TokensB.SkipIt = true;
                TokensA.Sign = TokensB.Sign;
            }
            return CombinationHappen;
        }
        /// <summary>
        /// Prints one term flat, without children or arguments. The sign comes first (a '*' prints
        /// as nothing), then the coefficient unless it is 1, the name unless it is the variable,
        /// and ^power unless the power is 1. Coefficient 3, name "sin", power 2 and sign '+' give
        /// "+3sin^2". A hidden term gives an empty string.
        /// </summary>
        public static string GetExpression2(cTokenValue exp,char sign = '*', int Coefficient = int.MinValue)
        {
            string myanswer = "";
            // int.MinValue marks an omitted coefficient, so that exact value cannot be passed as
            // an override.
            Coefficient = Coefficient == int.MinValue ? exp.Coefficient : Coefficient;
            if (Coefficient == 0)
                myanswer = "0";
            if (exp.SkipIt == false)
            {
                string _sToken = exp.Token == Variable ? "" : exp.Token;
                string _sign = sign == '*' ? "" : sign.ToString();

                // for constant value power should not appear
                if (exp.eTokenType == TokenType.eConstant)
                    myanswer = _sign + (Coefficient != 0 ? Coefficient.ToString() : "");
                else if (exp.Power == 1 && Coefficient == 1)
                    myanswer = _sign + _sToken;
                else if (exp.Power == 1)
                    myanswer = _sign + ((Coefficient).ToString()) + _sToken;
                else if (Coefficient == 1)
                    myanswer = _sign + _sToken + "^" + (exp.Power).ToString();
                else
                    myanswer = _sign + ((Coefficient).ToString()) + _sToken + "^" + (exp.Power).ToString();
            }
            else
            {
                myanswer = "";
            }
            return myanswer.Trim();
        }
        /// <summary>
        /// Prints a term and its children recursively. Children are printed in order, each after
        /// the Sign of the child before it, and the joined text is wrapped in parentheses unless it
        /// is empty, already contains '(' or is just the variable. For cos with coefficient 2,
        /// power 2 and children for "x+1", after a space sign, it returns "2cos(x+1)^2".
        /// </summary>
        public static string GetExpression(cTokenValue exp,char sign, int Coefficient = int.MinValue)
        {
            string myanswer = "";
            int i = 0;
            Coefficient = Coefficient == int.MinValue ? exp.Coefficient : Coefficient;
            // A zero coefficient prints "0" with no sign and none of the children.
            if (Coefficient == 0)
                return "0";
            if (exp.child != null && exp.child.Count > 0)
            {
                foreach (cTokenValue tempToke in exp.child)
                {
                    if (tempToke.SkipIt == false)
                    {
                        if (i > 0)
                        {
                            // Hidden children still advance i, so the sign used is that of the
                            // list entry directly before, whether hidden or not.
                            myanswer = myanswer + GetExpression(tempToke, exp.child[i - 1].Sign);
                        }
                        else
                        {
                            myanswer = myanswer + GetExpression(tempToke, ' ');
                        }
                    }
                    i = i + 1;
                }
            }
            myanswer = myanswer.Trim();
            // Contains('(') here is the LINQ character search, so text that already holds a
            // bracket anywhere is not wrapped again.
            if (myanswer != ""
                && myanswer.Contains('(') == false
                && myanswer != Variable)
                myanswer = "(" + myanswer + ")";

            // A term without children, such as one built by FormulaAnswer, prints its stored
            // argument, or the variable when none is stored.
            if (exp.child == null && exp.eTokenType != TokenType.eConstant)
                myanswer = string.IsNullOrEmpty(exp.BracketValue) ? Variable : exp.BracketValue;

            if (exp.SkipIt == false)
            {
                // The variable's own name is not printed, since the argument text supplies it. "e"
                // is printed as "e^" so that its argument reads as an exponent.
                string _sToken = exp.Token == Variable ? "" : exp.Token == "e" ? "e^" : exp.Token;
                string _sign = sign == '*' ? "" : sign.ToString().Trim();
                // A negative coefficient turns the sign in front, so -1 is written as a lone minus.
                if (Coefficient < 0)
                {
                    // A '-' before -3 prints "+3", a '+' prints "-3", and a '*' or the first
                    // term's space, both printed as nothing, give "-3".
                    _sign = _sign == "-" ? "+" : _sign == "+" ? "-" : _sign + "-";
                    Coefficient = -Coefficient;
                }

                // for constant value power should not appear; a bracket's coefficient of 1 is not written
                if (exp.eTokenType == TokenType.eConstant)
                    return _sign + (Coefficient != 0 && (Coefficient != 1 || myanswer == "") ? Coefficient.ToString() : "") + myanswer;
                else if (exp.Power == 1 && Coefficient == 1)
                    return _sign + _sToken + myanswer;
                else if (exp.Power == 1)
                    return _sign + ((Coefficient).ToString()) + _sToken + myanswer;
                else if (Coefficient == 1)
                    return _sign + _sToken + myanswer + "^" + (exp.Power).ToString();
                else
                    return _sign + ((Coefficient).ToString()) + ((_sToken == "") ? Variable : _sToken + myanswer) + "^" + (exp.Power).ToString();
            }
            else
            {
                // A hidden term yields only its children's text.
                return myanswer;
            }
        }
        /// <summary>
        /// True when either name is a known trig name; identities are looked up only in that case.
        /// </summary>
        private static bool ContainTrigo(string TokenA, string TokenB)
        {
            if (DiffVariable.FindTrigo(TokenA) == -1)
            {
                if (DiffVariable.FindTrigo(TokenB) == -1)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Applies the identity table to the terms at Pos1 and Pos2. After a '+' or '-', it builds
        /// a key from both terms. After a '*', it tries the double-angle product key in both
        /// orders, or merges equal factors into one power. On success the result replaces Pos1 and
        /// the term at Pos2 is hidden.
        /// </summary>
        private static bool StringCombination(ref List<cTokenValue> Values, int Pos1, int Pos2)
        {
            cTokenValue Token1 = Values[Pos1];
            cTokenValue Token2 = Values[Pos2];
            bool combined = false;

            if (Token1.Sign == '+' || Token1.Sign == '-')
            {
                if (ContainTrigo(Token1.Token, Token2.Token))
                {
                    bool IsTrigoFormula = false;
                    if (Token1.eTokenType != TokenType.eConstant && Token2.eTokenType != TokenType.eConstant)
                        IsTrigoFormula = true;

                    // A sin term and a cos term, each with coefficient 1 and power 2, joined by
                    // '+', give "1,sin,2,+,1,cos,2". A constant 1 minus such a sin term gives
                    // "1,1,-,1,sin,2", because a constant's name is left out.
                    string key = Token1.Coefficient + "," + (Token1.eTokenType == TokenType.eConstant ?"":Token1.Token +",") + Token1.Power + "," + Token1.Sign + "," + Token2.Coefficient + "," +(Token2.eTokenType == TokenType.eConstant?"": Token2.Token +",") + Token2.Power;

                    if (Formulas.ContainsKey(key))
                    {
                        //Change the sign of first token based on formula
                        if (IsTrigoFormula)
                        {
                            // Two trig terms are rewritten, and the second hidden, only when their arguments match.
                            if (Token1.BracketValue == Token2.BracketValue)
                            {
                                Values[Pos1] = FormulaAnswer(Formulas[key], Token1.BracketValue, Token2.Sign);
                                combined = true;
                            }
                        }
                        else
                        {
                            // With a constant on one side, the argument comes from the term that
                            // is not the constant.
                            Values[Pos1] = FormulaAnswer(Formulas[key], Token1.eTokenType == TokenType.eConstant ? Token2.BracketValue : Token1.BracketValue, Token2.Sign);
                            combined = true;
                        }
                    }
                }
                // cos^2 + cos  not possible concatenation
            }
            else if (Token1.Sign == '*')
            {
                // The identity needs an even product so that half of it can replace the 2. For
                // coefficients 4 and 3 the product is 12, and the result is 6sin(2@).
                int xProduct = Token1.Coefficient * Token2.Coefficient;
               
                //if cos(x) * sin(x) take 2 to 1/2cos(x)*sin(x),result stored ofin first token
                //if even value then only take 2 is possible, and only for one argument
                if (xProduct % 2 == 0 && Token1.BracketValue == Token2.BracketValue)
                {
                    //2sin(x)*cos(x)
                    string key = "2," + Token1.Token + "," + Token2.Token;
                    if (Formulas.ContainsKey(key))
                    {
                        combined = true;
                        Token1 = FormulaAnswer(Formulas[key], Token1.BracketValue, Token2.Sign);
                        Token1.Coefficient = xProduct / 2;
                        Values[Pos1] = Token1;
                    }
                    //as multiplication is commutative. 2cos(x)*sin(x) is same as  2sin(x)*cos(x)
                    // 2cos(x) * sin(x) will be treated as sin(x)*2cos(x)
                    key = "2," + Token2.Token + "," + Token1.Token;
                    if (Formulas.ContainsKey(key))
                    {
                        combined = true;
                        Token1 = FormulaAnswer(Formulas[key], Token1.BracketValue, Token2.Sign);
                        Token1.Coefficient = xProduct / 2;
                        Values[Pos1] = Token1;
                    }
                }
                else
                {
                    // cos(x) * cos(x) is same as (cos(x))^2
                    if (Token1.Token == Token2.Token && Token1.BracketValue == Token2.BracketValue)
                    {
                        // The first token takes both powers and coefficients, and the second is hidden.
                        Token1.UpdatePower(Token1.Power + Token2.Power);
                        // A coefficient product of 3 for cos(x)·cos(x) gives 3cos(x)^2. An even
                        // product with equal arguments goes to the table branch above instead, so
                        // it never reaches this merge.
                        Token1.Coefficient = xProduct;
                        combined = true;
                    }
                }
            }

            if (combined)
            {
                // The first term takes the operator that followed the second, so the chain goes on
                // from the merged term.
                Values[Pos1].Sign = Values[Pos2].Sign;
            }
            // solverN calls this only for visible terms, so a failed match leaves the second term
            // visible.
            Values[Pos2].SkipIt = combined;
            return combined;
        }
        /// <summary>
        /// Tells whether the term at PosA stands alone in a sum. It returns false when the operator
        /// before or after that term is '*' or '/' on a visible term, since the term is then a
        /// factor and its coefficient cannot be added to another term's.
        /// </summary>
        private static bool IsSingle(List<cTokenValue> tToken, int PosA, int PosB)
        {
            if (PosA > 0)
            {
                if (tToken[PosA - 1].Sign == '*' || tToken[PosA - 1].Sign == '/')
                {
                    if (tToken[PosA - 1].SkipIt==false)
                        return false;
                }
            }
            if (tToken[PosA].Sign == '*' || tToken[PosA].Sign == '/')
            {
                if (tToken[PosA].SkipIt == false)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Simplifies one term list in place and returns its printed text. Child lists are
        /// simplified first, and each result is stored as the owner's BracketValue, so terms are
        /// later compared by their argument text. Two passes follow: CompareTwoToken merges like
        /// trig terms, and StringCombination applies the identity table.
        /// </summary>
        private static string solverN(List<cTokenValue> tokenvalue)
        {
            foreach (cTokenValue t in tokenvalue)
            {
                if (t.child != null)
                {
                    t.BracketValue = solverN(t.child);
                }
            }

            bool bcombinationCompleted = true;
            // Every repeat follows at least one merge, and every merge hides a visible term, so
            // the loops end.
            while (bcombinationCompleted)
            {
                bcombinationCompleted = false;

                bool inlinecombination = true;
                while (inlinecombination)
                {
                    inlinecombination = false;
                    // Pairs are scanned with i before j. inlinecombination keeps only the result
                    // of the last pair compared, while bcombinationCompleted records any merge and
                    // reruns both passes.
                    for (int i = 0; i < tokenvalue.Count - 1; i++)
                    {
                        for (int j = i + 1; j < tokenvalue.Count; j++)
                        {

                            // When the operator before j is '*', j is a factor, and the pair is
                            // tried as a product.
                            if (tokenvalue[j - 1].Sign == '*')
                            {
                                if (tokenvalue[i].SkipIt == false && tokenvalue[j].SkipIt == false)
                                {
                                    inlinecombination = CompareTwoToken(tokenvalue[i], tokenvalue[j], tokenvalue[j-1].Sign);
                                }
                            }
                            else
                            {
                                if (tokenvalue[i].SkipIt == false && tokenvalue[j].SkipIt == false)
                                {
                                    // For a sum, the search for partners of i stops as soon as i
                                    // is part of a product or quotient.
                                    if (IsSingle(tokenvalue, i, j) == false)
                                        break;
                                    inlinecombination = CompareTwoToken(tokenvalue[i], tokenvalue[j], tokenvalue[j - 1].Sign);
                                }
                            }
                            bcombinationCompleted = inlinecombination ? true : bcombinationCompleted;
                        }
                    }
                }

                inlinecombination = true;

                while (inlinecombination)
                {
                    inlinecombination = false;
                    for (int i = 0; i < tokenvalue.Count - 1; i++)
                    {
                        for (int j = i + 1; j < tokenvalue.Count; j++)
                        {

                            if (tokenvalue[j - 1].Sign == '*')
                            {
                                if (tokenvalue[i].SkipIt == false && tokenvalue[j].SkipIt == false)
                                {
                                    inlinecombination = StringCombination(ref tokenvalue, i, j);
                                }
                            }
                            else
                            {
                                if (tokenvalue[i].SkipIt == false && tokenvalue[j].SkipIt == false)
                                {
                                    if (IsSingle(tokenvalue, i, j) == false)
                                        break;
                                    inlinecombination = StringCombination(ref tokenvalue, i, j);
                                }
                            }
                            bcombinationCompleted = inlinecombination ? true : bcombinationCompleted;
                        }
                    }
                }
            }

            // Printing skips hidden terms but still counts them, so each visible term follows the
            // Sign of the list entry just before it.
            string myanswer = "";
            int i2 = 0;
            foreach (cTokenValue tempToke in tokenvalue)
            {
                if (tempToke.SkipIt == false)
                {
                    if (i2 > 0)
                    {
                        myanswer = myanswer + GetExpression(tempToke, tokenvalue[i2 - 1].Sign);
                    }
                    else
                    {
                        myanswer = myanswer + GetExpression(tempToke, ' ');
                    }
                }
                i2 = i2 + 1;
            }
            return myanswer;
        }
    }
}
