/*
 * Declares three enums for unit handling, line intersection kinds and line kinds; each has enone
 * at 0 as its default.
 */
using System.Web;

namespace MathWebsiteDll.Class910
{
    public enum eUnitType
    {
        enone = 0,
        ecombine = 1,
        esplit = 2
    }

    public enum elineIntersect
    {
        enone = 0,
        elinePTPABPB = 1,
        eLineFromOutside = 2,
        elineIntersectsOut = 3,
        elineIntersectsin = 4

    }

    public enum eLineType
    {
        enone = 0,
        eRadius = 1,
        eChord = 2,
        eSecant = 3,
        eTangent = 4,
        eCenterpoint = 5,
        elinetocenter = 6,
        elinetoChord = 7,
        /// <summary>
        /// Members 8 to 10 describe points rather than lines.
        /// </summary>
        eCirclePointOnCircumfrence = 8,
        ePointinsideCircle = 9,
        epointOutsideCircle = 10,
        ePartOfSecant = 11

    }
}
