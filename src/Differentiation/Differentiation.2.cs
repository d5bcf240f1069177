namespace Differentiation
{
    public enum TokenType
    {
        eConstant = 0,
        ePower = 1,
        eTrigo = 2,
        eSpecial = 3,
        ePowerTrigo = 4,
        ePowerSpecial = 5

    }


    public enum eExpressionType
    {
        eParent = 0,
        echild = 1
    }



    public enum eSignType
    {
        enone = 0,
        emultiply = 1,
        edivide = 2

    }

}
