/*
 * Holds a one-character variable name with its integer power.
 */
namespace MathForEight
{
    public struct sVariable
    {
        public char VariableName;
        public int VariablePower;
    }


}
