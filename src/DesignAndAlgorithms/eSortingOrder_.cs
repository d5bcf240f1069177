/*
 * Declares a sort-direction enum and plain data structs holding line endpoints with two positions,
 * placed graph elements, rectangles and text labels; none of them has behavior.
 */
using System;



namespace DesignAndAlgorithms
{
   public enum eSortingOrder_
    {
        /// <summary>
        /// EDescending_ is 0, so a default-initialized eSortingOrder_ means descending.
        /// </summary>
        EDescending_ = 0,
        EAscending_ = 1,
    }
    [Serializable]
    public  struct sLineInfo_
    {
        public double FirstX;
        public double FirstY;
        public double SecondX;
        public double SecondY;
        public int POSONE;
        public int POSTWO;
    }
    [Serializable]
    public struct GraphInfo_
    {
        public int PosX;
        public int PosY;
        public int Element;
        public string ClassName;
    }
    public struct Rect_
    {
        public int PosX;
        public int PosY;
        public int width;
        public int Height;
        public Boolean IsUpdated;
    }

    public struct TextInfo_
    {
        public int PosX;
        public int PosY;
        public string Text;
    }

}
