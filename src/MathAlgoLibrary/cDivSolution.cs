/*
 * Bundles a quotient, a remainder, quotient strings and line records into one object whose public
 * fields the constructor fills.
 */
namespace MathAlgoLibrary
{
    public class cDivSolution
    {
        public FenvaLix.LineInfos_[] sLineInfos;
        public double Remainder;
        public decimal Quotient;
        public string[] sQuotient;
        /// <summary>
        /// The arrays are stored by reference, not copied, so later changes the caller makes to
        /// them show through here.
        /// </summary>
        public cDivSolution(string[] squotient, FenvaLix.LineInfos_[] sLineInfos, double remainder, decimal quotient)
        {
            this.sLineInfos = sLineInfos;
            this.Remainder = remainder;
            Quotient = quotient;
            sQuotient = squotient;
        }
    }
}
