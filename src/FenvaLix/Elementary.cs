/*
 * Declares an order enum and plain value-type records for factor lists, table cells, factored
 * expressions and fraction-like expression parts. None has behavior, so how each field is filled
 * and read depends on other code.
 */
using System;


namespace FenvaLix
{
    /// <summary>
    /// No member is 0, so default(EOrderType) matches neither named value.
    /// </summary>
    public enum EOrderType
    {
        EAscending_=1,
        EDsecnding_=2
    }

    /// <summary>
    /// Copying this struct copies only the array references, so both copies share the same factor
    /// and flag arrays.
    /// </summary>
    public struct  HCFFACTORS_
    {
        /// <summary>
        /// Arrays are null in a default instance and must be allocated before use.
        /// </summary>
        public double[] iFactors;
        public bool[] ISFound;
        public int iCounter;
        public double Number;
    }


    public struct LineInfos_
{
    public string[] Cellinfo;
    public bool MinusSign;
    public int MinusSignPos;
    public Boolean TwoDigits;
}

    public struct SFactorExpression
    {
        public int[] ExpressValue;
        public string[] ExpressVar;
        public double dCoefficient;
        public sbyte bSign;
        public bool IsPerfectSquare;
        public string sPerfectExpression;
        public int iTotalExpression;
        public string sExpression;
    }

    public struct SFactorSolution
    {
        public string sCommonExpression;
        public string[] sFactors;
        public int iCount;

    }


    /// <summary>
    /// Numerator and Denominator sit beside Value, so a value can be kept both as a double and as a
    /// fraction.
    /// </summary>
    public struct sExpress_
    {
        public double Value;
        public string Expression;
        public double	Numerator;
        public double Denominator;
    }

    public struct sFactorIdentity4
    {
        public int dFirstPos;
        public int dSecPos;
        public int dThirdPos;
        public bool bIsTypeFour;
    }

    public struct sNewExpress_
    {
        public string Expression;
        public sExpress_[] MyExpress;
        public double Value;
        public double DenoValue;
        public string sWholeString;
        public int Icounter;
        public string sDenoValues;
        public double dDenoLCM;
    }



    public struct sSquareValue_
    {
        public string Expression;
        public int ExpressionPower;
    }
}
