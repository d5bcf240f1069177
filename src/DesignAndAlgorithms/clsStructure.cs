/*
 * Serializable data holders for a heap drawing: sBinomialHeapInfo_ is a node linked to its parent,
 * its siblings and its children, with a drawn position, and sHeapInfo_ groups a root node with
 * line and graph arrays, their counts, layout sizes and status flags.
 */
using System;

namespace DesignAndAlgorithms
{
    [Serializable]
    public class sBinomialHeapInfo_
    {
        public int ivalue;
        /// <summary>
        /// The number of children in use is kept apart from this array, in iChildCount.
        /// </summary>
        public sBinomialHeapInfo_[] SChild;
        public int iChildCount;
        public sBinomialHeapInfo_ SParent;
        public sBinomialHeapInfo_ sRightSibling;
        public sBinomialHeapInfo_ sLeftSibling;

        public int SPosX;
        public int SPosY;
        public int GraphId;

        public bool IsTraversed;
    }
    [Serializable]
    public class sHeapInfo_
    {
        public int[] iTotalElement;
        public int iHeapType;
        public sBinomialHeapInfo_ MyHeap;
        public sLineInfo_[] MyLineInfo;
        public int iLineCount;
        public GraphInfo_[] GraphInfo;
        public int iGraphCount;
        public int iMaxWidth;
        public bool bIsDone;
        public int iMaxHeight;
        public string sTotalElement;
        public bool bInsertedElement;
        public bool UpdateRectagle;
    }
}
