/// <summary>
/// Maps symbol kinds to display strings through a two-entry table indexed by the enum's values.
/// Lookups fall back to an empty string: any root power other than 2, or an enum value past the
/// table's end, gives "". A character counts as present when its one-character string equals one of
/// the table entries.
/// </summary>
public static class cSymbol
    {
    
    public static string[] symbols = { "√", "A" };
    public enum eSymbols_
    {
        eSquareRoot,
        eTheta
    }
        
        public static string GetSymbolRoot(int RootPower )
        {
            string sSymbol = "";
            if (RootPower == 2)
            {
                sSymbol = symbols[(int)eSymbols_.eSquareRoot];
            }
            return sSymbol;
        }

        

        public static bool SymbolPresent(char Ch)
        {
            bool bpresent = false;
            foreach(string c in symbols)
            {
                if(c == Ch.ToString())
                {
                    bpresent = true;
                    break;
                }
            }
            return bpresent;

        }

        public static string GetSymbol(eSymbols_ Symbols_)
        {
            int iSymbol = (int)Symbols_;
            if (iSymbol < symbols.Length)
            {
                return symbols[iSymbol];
            }
            else
            {
                return "";
            }
        }
    }
