/*
 * Holds two lookup tables of trigonometric function names, keyed and valued in upper case:
 * ComplementaryAngle pairs each function with its co-function, and InverseAngle pairs each with
 * its reciprocal. Every pairing is listed in both directions, so looking a result up again returns
 * the starting name.
 */
using System.Collections.Generic;

public static class cTrigoFormula
{
    /// <summary>
    /// Runs once before either table is first used, so both always hold their six entries when
    /// read.
    /// </summary>
    static cTrigoFormula()
    {
        ComplementaryAngle = new Dictionary<string, string>();
        InverseAngle = new Dictionary<string, string>();
        ComplementaryAngle.Add("SIN", "COS");
        ComplementaryAngle.Add("COS", "SIN");
        ComplementaryAngle.Add("TAN", "COT");
        ComplementaryAngle.Add("COT", "TAN");
        ComplementaryAngle.Add("COSEC", "SEC");
        ComplementaryAngle.Add("SEC", "COSEC");
        InverseAngle.Add("SIN", "COSEC");
        InverseAngle.Add("COS", "SEC");
        InverseAngle.Add("TAN", "COT");
        InverseAngle.Add("COT", "TAN");
        InverseAngle.Add("COSEC", "SIN");
        InverseAngle.Add("SEC", "COS");
    }

    public static Dictionary<string, string> ComplementaryAngle;
    public static Dictionary<string, string> InverseAngle;

}
