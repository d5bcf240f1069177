/*
 * Helpers for geometry figures whose points are named by letters. sTriangle rotates or sorts a
 * name's letters to build angle keys, and the small classes hold angles and similar-triangle
 * pairs. cLine3Point keeps the letters of points lying on one straight line. Several of its
 * queries scan a list of lines and return the index of the first match or -1. Matching mostly
 * works by cancelling letters shared between a line and the queried letters, one pair at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace nTriangle
{
    public static class sTriangle
    {
        /// <summary>
        /// Builds the rotations of TriangleName that start at its first, second and third letter,
        /// so "ABC" gives "ABC", "BCA" and "CAB". It returns the AngleProp entries found under
        /// those keys in that order, and skips keys that are missing, so the list can hold fewer
        /// than three.
        /// </summary>
        public static List<cAngleTriangle> GetTriangleAngles(string TriangleName, Dictionary<string, cAngleTriangle> AngleProp)
        {
            List<cAngleTriangle> Angles = new List<cAngleTriangle>();
            for (int i = 0; i < 3; i++)
            {
                int j = i;


                string name = "";
                // Reads the full name from position j and wraps back to 0 at the end, so each key
                // has the name's whole length.
                for (int k = 0; k < TriangleName.Length; k++)
                {
                    name += TriangleName[j].ToString();
                    j = j + 1;
                    if (j == TriangleName.Length)
                    {
                        j = 0;
                    }
                }
                if (AngleProp.ContainsKey(name))
                {
                    Angles.Add(AngleProp[name]);
                }
            }
            return Angles;
        }

        /// <summary>
        /// Returns Name's letters sorted by character code and sets MidPosition to the sorted index
        /// of Name[Pos]. With repeated letters the last match wins. For "CAB" with Pos 0 this gives
        /// "ABC" and MidPosition 2.
        /// </summary>
        public static string SortedString(string Name, int Pos, out int MidPosition)
        {
            MidPosition = 0;
            List<int> ints = new List<int>();
            for (int i = 0; i < Name.Length; i++)
            {
                ints.Add(Name[i]);
            }
            ints.Sort();
            string NewName = "";

            foreach ((int name, int index) tuple in ints.Select((name, index) => (name, index)))
            {
                char character = Convert.ToChar(tuple.name);
                if (character == Name[Pos])
                {
                    MidPosition = tuple.index;
                }
                NewName += character.ToString();
            }
            return NewName;
        }

        /// <summary>
        /// Sorts Name, then rotates the sorted letters so that the letter at Pos lands second. The
        /// rotation starts one before that letter's sorted index, or at 2 when it sorts first. For
        /// "CAB" with Pos 0, C sorts to index 2, so reading starts at 1 and the result is "BCA".
        /// With Pos 1, A sorts to index 0, so reading starts at 2 and the result is "CAB". The
        /// fallback of 2 puts the letter second only for three-letter names.
        /// </summary>
        public static string SortedStringWithPos(string Name, int Pos)
        {
            int MidPosition = 0;
            List<int> ints = new List<int>();
            for (int i = 0; i < Name.Length; i++)
            {
                ints.Add(Name[i]);
            }
            ints.Sort();
            string NewName = "";

            foreach ((int name, int index) tuple in ints.Select((name, index) => (name, index)))
            {
                char character = Convert.ToChar(tuple.name);
                if (character == Name[Pos])
                {
                    MidPosition = tuple.index;
                }
                NewName += character.ToString();
            }
            if (MidPosition != 0)
            {
                MidPosition--;
            }
            else
            {
                MidPosition = 2;
            }
            Name = "";

            // Reads every letter from MidPosition, wrapping to 0 at the end, which yields a
            // rotation of the sorted string.
            for (int i = 0; i < NewName.Length; i++)
            {
                Name += NewName[MidPosition].ToString();
                MidPosition = MidPosition + 1;
                if (MidPosition == NewName.Length)
                {
                    MidPosition = 0;
                }
            }
            return Name;
        }

        /// <summary>
        /// Orders letters by character code, so names that differ only in letter order, such as
        /// "CAB" and "BCA", give the same "ABC".
        /// </summary>
        public static string SortedString(string Name)
        {
            List<int> ints = new List<int>();
            for (int i = 0; i < Name.Length; i++)
            {
                ints.Add(Name[i]);
            }
            ints.Sort();
            string NewName = "";
            foreach (int i in ints)
            {
                NewName += Convert.ToChar(i).ToString();
            }
            return NewName;
        }

    }
    /// <summary>
    /// One named angle with its numeric value and its text form. The constructor does not set
    /// Common, so it starts false.
    /// </summary>
    public class cAngleTriangle
    {
        public string Name;
        public float Angle;
        public string sAngle;
        public bool Common;
        public cAngleTriangle(string Name, string sAngle, float Angle)
        {
            this.Name = Name;
            this.sAngle = sAngle;
            this.Angle = Angle;
        }
    }

    /// <summary>
    /// The constructor does not create SideA and SideB, so they stay null until assigned.
    /// </summary>
    public class cSimilarTriangle
    {
        public string TriangleA;
        public string TriangleB;
        public List<string> SideA;
        public List<string> SideB;
        public cSimilarTriangle(string TriangleA, string TriangleB)
        {
            this.TriangleA = TriangleA;
            this.TriangleB = TriangleB;
        }

    }

    /// <summary>
    /// Letters of the points on one straight line, in the order they were added or inserted. The
    /// first and last letters act as the line's ends.
    /// </summary>
    public class cLine3Point
    {
        public List<char> PointOnLine = new List<char>();


        public cLine3Point()
        {

        }
        public char GetPoint(int index)
        {
            return PointOnLine[index];
        }
        /// <summary>
        /// Returns all points except the two ends. GetRange throws if the line holds fewer than two
        /// points.
        /// </summary>
        public List<char> GetMidPoint()
        {
            return PointOnLine.GetRange(1, PointOnLine.Count - 2);
        }
        /// <summary>
        /// Names the line by its end letters, so points A, B, C give "AC".
        /// </summary>
        public string GetLineName()
        {

            return PointOnLine[0].ToString() + PointOnLine[PointOnLine.Count - 1].ToString();
        }
        public cLine3Point(char a, char b, char c)
        {
            PointOnLine.Add(a);
            PointOnLine.Add(b);
            PointOnLine.Add(c);
        }
        public cLine3Point(char a, char b)
        {
            PointOnLine.Add(a);
            PointOnLine.Add(b);
        }

        /// <summary>
        /// Inserts c just after Previouschar. If Previouschar is absent, IndexOf returns -1 and c
        /// goes to the front.
        /// </summary>
        public void AddPoint(char Previouschar, char c)
        {
            PointOnLine.Insert(PointOnLine.IndexOf(Previouschar) + 1, c);
        }
        /// <summary>
        /// Returns the letters of abc2 that this line cannot account for. Each pass cancels the
        /// first abc2 letter matching a remaining line letter, removes one from each list, and
        /// restarts, so a repeated letter cancels only as often as it appears on both sides. Line
        /// A, B, C with abc2 A, D, C returns [D]. An empty result means every letter lies on the
        /// line.
        /// </summary>
        public List<char> RemoveVertexOnLine(List<char> abc2)
        {
            List<char> abc1 = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(this.PointOnLine);

            List<char> abc2_ = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(abc2);

            bool flag = true;

            while (flag)
            {
                flag = false;
                for (int i = 0; i < abc2_.Count; i++)
                {
                    for (int j = 0; j < abc1.Count; j++)
                    {
                        if (abc2_[i] == abc1[j])
                        {
                            abc1.RemoveAt(j);
                            abc2_.RemoveAt(i);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }

            return abc2_;
        }


        /// <summary>
        /// Returns the index of the first line in Line3Points containing z, or -1. It reads nothing
        /// from this instance.
        /// </summary>
        public int IsPointonLine(char z, List<cLine3Point> Line3Points)
        {
            int x = 0;
            foreach (cLine3Point line3Point in Line3Points)
            {
                foreach (char sss in line3Point.PointOnLine)
                {
                    if (sss == z)
                    {
                        return x;
                    }
                }
                x++;
            }
            return -1;
        }

        /// <summary>
        /// Returns the positions in Points of letters that are not on the first line holding z, or
        /// an empty list when no line holds z. For line A, B, C, z 'A' and Points A, D, B, it
        /// returns [1].
        /// </summary>
        public List<int> FindPointNotLine(char z, List<char> Points, List<cLine3Point> Line3Points)
        {
            List<int> PointIndex = new List<int>();
            int Jline = IsPointonLine(z, Line3Points);
            if (Jline != -1)
            {
                List<char> JKL = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(Line3Points[Jline].PointOnLine);

                int cc = 0;
                foreach (char bb in Points)
                {
                    bool aa = false;
                    foreach (char z2 in JKL)
                    {
                        if (z2 == bb)
                        {
                            aa = true;
                            break;
                        }
                    }
                    if (!aa)
                    {
                        PointIndex.Add(cc);
                    }
                    cc++;
                }
            }
            return PointIndex;
        }

        /// <summary>
        /// Returns the index of the first line whose IsPartOfLineSegment accepts str, or -1.
        /// </summary>
        public int GetPartofLine(List<char> str, List<cLine3Point> Line3Points)
        {
            int qqq = 0;
            foreach (cLine3Point q in Line3Points)
            {
                string bb = "";
                if (q.IsPartOfLineSegment(str, out bb))
                {
                    return qqq;
                }
                qqq++;
            }
            return -1;
        }
        /// <summary>
        /// Runs the same search as the list overload after splitting stra into letters.
        /// </summary>
        public int GetPartofLine(string stra, List<cLine3Point> Line3Points)
        {
            List<char> str = new List<char>();
            foreach (char cc in stra)
            {
                str.Add(cc);
            }
            int qqq = 0;

            foreach (cLine3Point q in Line3Points)
            {
                string bb = "";
                if (q.IsPartOfLineSegment(str, out bb))
                {
                    return qqq;
                }
                qqq++;
            }
            return -1;
        }
        /// <summary>
        /// Collects the index of every line on which the single letter ca cancels.
        /// </summary>
        public List<int> GetPartofLine(char ca, List<cLine3Point> Line3Points)
        {
            List<int> I = new List<int>();
            List<char> str = new List<char> { ca };
            int ii = 0;
            foreach (cLine3Point n in Line3Points)
            {
                string thirdCorner = "";
                if (n.IsPartOfLineSegment(str, out thirdCorner))
                {
                    I.Add(ii);
                }
                ii++;
            }
            return I;
        }
        /// <summary>
        /// Returns the index of the first line whose letters cancel every letter of stra, or -1.
        /// </summary>
        public int RemoveVertexOnLine(string stra, List<cLine3Point> Line3Points)
        {
            List<char> str = new List<char>();
            foreach (char c in stra)
            {
                str.Add(c);
            }
            int tt = 0;
            foreach (cLine3Point n in Line3Points)
            {
                if (n.RemoveVertexOnLine(MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(str)).Count == 0)
                {
                    return tt;
                }
                tt++;
            }
            return -1;
        }
        /// <summary>
        /// Uses the same cancellation as the list overload on only the first three letters of sabd,
        /// which must have at least three.
        /// </summary>
        public List<char> RemoveVertexOnLine(string sabd)
        {
            List<char> abc2 = new List<char>();
            abc2.Add(sabd[0]);
            abc2.Add(sabd[1]);
            abc2.Add(sabd[2]);
            List<char> abc1 = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(this.PointOnLine);

            List<char> abc2_ = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(abc2);

            bool flag = true;

            while (flag)
            {
                flag = false;
                for (int i = 0; i < abc2_.Count; i++)
                {
                    for (int j = 0; j < abc1.Count; j++)
                    {
                        if (abc2_[i] == abc1[j])
                        {
                            abc1.RemoveAt(j);
                            abc2_.RemoveAt(i);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }

            return abc2_;
        }
        /// <summary>
        /// Cancels shared letters as RemoveVertexOnLine does. It returns true when nothing of abc2
        /// remains, leaving sAngle empty. It also returns true when exactly one letter remains on
        /// each side and neither is abc2[1]. Then sAngle is the line's leftover, then abc2[1], then
        /// abc2's leftover. Line A, B, C with abc2 A, B, D leaves C and D, so sAngle is "CBD".
        /// </summary>
        public bool IsPartOfLineSegment(List<char> abc2, out string sAngle)
        {
            sAngle = "";
            bool FoundLine = false;
            List<char> abc1 = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(this.PointOnLine);

            List<char> abc2_ = MathWebsiteDll.Common.DeepCopy_.DeepClone<List<char>>(abc2);

            bool flag = true;

            while (flag)
            {
                flag = false;
                for (int j = 0; j < abc2_.Count; j++)
                {
                    for (int i = 0; i < abc1.Count; i++)
                    {
                        if (abc2_[j] == abc1[i])
                        {
                            abc1.RemoveAt(i);
                            abc2_.RemoveAt(j);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }
            if (abc1.Count == 1 && abc2_.Count == 1 && abc1[0] != abc2[1] && abc2_[0] != abc2[1])
            {
                sAngle = abc1[0].ToString() + abc2[1].ToString() + abc2_[0].ToString();
                FoundLine = true;
            }
            else if (abc2_.Count == 0)
            {
                FoundLine = true;
            }


            return FoundLine;
        }

    }
}
