/*
 * Holds a fraction as a numerator, a denominator and a separate sign character, all set by the
 * constructor.
 */
namespace MathWebsiteDll.PrimaryClass.ClsFour
{
    public class cFractionNum
    {
        public int Numerator = 0 ;
        public int Denominator = 0 ;



        public char Sign = '+' ;

        public cFractionNum(int num , int Deno , char sign)
        {
            Numerator = num ;
            Denominator = Deno ;
            Sign = sign ;
        }
    }
}
