/*
 * Holds a power and a position code, both set once by the constructor in public fields.
 */
namespace MathAlgoLibrary
{
    public class cSqrtInfo_
    {

        /// <param name="Pos_">1=>Numerator 2=>Denominator 0=>Just Root</param>
        public cSqrtInfo_(int Pow_, int Pos_)
        {
            Power = Pow_;
            Position = Pos_;
        }
        public int Power;
        public int Position;
    }
}
