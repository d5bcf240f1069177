/*
 * Small holders that store only what their constructors receive. They hold statement text with a
 * display colour, which defaults to EAqua_, and name pairs for two parallel lines and for two
 * common angles.
 */
using MathAlgoLibrary;

namespace nTriangle
{
    public class cstatement
    {
        public string statement;
        public EColorName color;
        public cstatement(string statement, EColorName color = EColorName.EAqua_)
        {

            this.statement = statement;
            this.color = color;
        }
    }
    public class cParrallelLine
    {
        public string FirstLine;
        public string SecondLine;
        public cParrallelLine(string FirstLine, string SecondLine)
        {
            this.FirstLine = FirstLine;
            this.SecondLine = SecondLine;
        }
    }

    public class cCommonAngles
    {
        public string FirstAngle;
        public string SecondAngle;
        public cCommonAngles(string FirstAngle, string SecondAngle)
        {
            this.FirstAngle = FirstAngle;
            this.SecondAngle = SecondAngle;
        }
    }
}
