/*
 * Declares two enums whose zero members, eParent and enone, are their defaults.
 */
namespace Differentiation
{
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
