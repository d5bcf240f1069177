/*
 * Gathers binomial trees into one list ordered by tree order and passes it to
 * CBinomialHeapFullSolution in merge mode, which repeats the pairwise merging and returns its
 * HTML. The two-argument overload stores up to two heaps built from strings through
 * CBinomialHeapA. On a call with ArrayId of 2 or more, it rebuilds both stored heaps and unions
 * them. The parameterless overload reorders the live trees of a single heap. Trees are collected
 * through AddBinomialHeapMerge into the shared static MyBinomialMergeHeap.
 */
using System;
using System.Linq;

namespace DesignAndAlgorithms
{
    public static class CBinomialHeapMerge
    {

        /// <summary>
        /// Saved input string and tree list for one of the two heaps, with the tree orders of its
        /// last and first entries.
        /// </summary>
        public struct MergeHeapInfo_
        {
           
            
            public sHeapInfo_[] MyBinomialHeap;
            public int MaxTreeHeap;
            public int MinTreeHeap;
            public string sArray;

        }

        static MergeHeapInfo_[] MyMergeInfo;

        /// <summary>
        /// MyMergeInfo is allocated on the first call only, so later calls with ArrayId 0 or 1
        /// replace one slot and keep the other.
        /// </summary>
        static bool bInitalized = false;

        public static int MaxTreeHeap;
        public static int MinTreeHeap;


        public static sHeapInfo_[] MyBinomialMergeHeap;
        public static int MyBinomialMergeLength;




        /// <summary>
        /// Appends one tree. Callers zero MyBinomialMergeLength first, and because Array.Resize
        /// keeps only the leading entries, an older, longer list is cut to the new count.
        /// </summary>
        public static void AddBinomialHeapMerge(sHeapInfo_ NewHeap)
        {
            MyBinomialMergeLength++;

            Array.Resize(ref MyBinomialMergeHeap, MyBinomialMergeLength);

            MyBinomialMergeHeap[MyBinomialMergeLength - 1] = NewHeap;
        }


        /// <summary>
        /// Lists the live trees from CBinomialHeapA.GetBinomialHeap by ascending order, keeping
        /// slot order within one order, so equal orders sit side by side for the pairing scan. The
        /// list is then merged under the ascending-order heading.
        /// </summary>
        public static string BinomialHeapMerge()
        {
            // A local list, so the two heaps stored for a union are left as they were.
            MergeHeapInfo_[] MyMergeInfo = new MergeHeapInfo_[1];
            MyMergeInfo[0].MyBinomialHeap = CBinomialHeapA.GetBinomialHeap();

            int iCurrentMax = -1;
            int iCurrentMin = -1;
            bool bInitalised = true;

            // Finds the lowest and highest order among live trees; the first live tree seeds the
            // minimum.
            for (int i = 0; i < MyMergeInfo[0].MyBinomialHeap.Length; i++)
            {
                if (!MyMergeInfo[0].MyBinomialHeap[i].bIsDone)
                {
                    iCurrentMax = Math.Max(iCurrentMax, MyMergeInfo[0].MyBinomialHeap[i].iHeapType);
                    if (bInitalised)
                    {
                        iCurrentMin = MyMergeInfo[0].MyBinomialHeap[i].iHeapType;
                    }
                    bInitalised = false;
                    iCurrentMin = Math.Min(iCurrentMin, MyMergeInfo[0].MyBinomialHeap[i].iHeapType);
                }

            }

            MyBinomialMergeLength = 0;
            for (int j = iCurrentMin; j <= iCurrentMax; j++)
            {
                for (int i = 0; i < MyMergeInfo[0].MyBinomialHeap.Length; i++)
                {

                    if (j == MyMergeInfo[0].MyBinomialHeap[i].iHeapType)
                    {
                        if (!MyMergeInfo[0].MyBinomialHeap[i].bIsDone)
                        {
                            AddBinomialHeapMerge(MyMergeInfo[0].MyBinomialHeap[i]);
                        }
                    }
                }

            }
            
         


            CBinomialHeapFullSolution.bInsertElement = false;
           CBinomialHeapFullSolution.bDeleteElement = true;
            CBinomialHeapFullSolution.InitalMergeHeap(MyBinomialMergeHeap);
            // The string argument is ignored in merge mode.
            string sBinomialHeap = CBinomialHeapFullSolution.BinomialHeap( "", true);

            // Reset so the next merge-mode run does not reuse this heading.
            CBinomialHeapFullSolution.bDeleteElement = false;

            return sBinomialHeap;

          
        }

        /// <summary>
        /// ArrayId 0 or 1 builds and stores one heap and returns its HTML. A higher ArrayId unions
        /// the two stored heaps and can mark heap 1's first tree as inserted.
        /// </summary>
        public static string BinomialHeapMerge(string MyArray, int ArrayId, bool IsInsertElement = false)
        {
            string sSolution = "";

            if (ArrayId < 2)
            {

                if (!bInitalized)
                {
                    MyMergeInfo = new MergeHeapInfo_[2];
                }

                bInitalized = true;

                sSolution = CBinomialHeapA.BinomialHeap(MyArray, false, true);


                MyMergeInfo[ArrayId].sArray = MyArray;
                MyMergeInfo[ArrayId].MyBinomialHeap = CBinomialHeapA.GetBinomialHeap();
                MyMergeInfo[ArrayId].MaxTreeHeap = MyMergeInfo[ArrayId].MyBinomialHeap[MyMergeInfo[ArrayId].MyBinomialHeap.Length - 1].iHeapType;
                MyMergeInfo[ArrayId].MinTreeHeap = MyMergeInfo[ArrayId].MyBinomialHeap[0].iHeapType;
            }
            else
            {

                // Both tree lists are built again from their saved strings before the union.
                for (int i = 0; i < MyMergeInfo.Length; i++)
                {
                    sSolution = CBinomialHeapA.BinomialHeap(MyMergeInfo[i].sArray, false, false);


                    MyMergeInfo[i].MyBinomialHeap = CBinomialHeapA.GetBinomialHeap();

                    if (IsInsertElement && i == 1)
                    {
                        MyMergeInfo[i].MyBinomialHeap[0].bInsertedElement = IsInsertElement;
                    }


                    MyMergeInfo[i].MaxTreeHeap = MyMergeInfo[i].MyBinomialHeap[MyMergeInfo[i].MyBinomialHeap.Length - 1].iHeapType;
                    MyMergeInfo[i].MinTreeHeap = MyMergeInfo[i].MyBinomialHeap[0].iHeapType;
                }

                MyBinomialMergeLength = 0;

                MaxTreeHeap = Math.Max(MyMergeInfo[0].MaxTreeHeap, MyMergeInfo[1].MaxTreeHeap);
                MinTreeHeap = Math.Min(MyMergeInfo[0].MinTreeHeap, MyMergeInfo[1].MinTreeHeap);


                // For each order, heap 0's entries come before heap 1's, so the combined list runs
                // in ascending order.
                for (int j = MinTreeHeap; j <= MaxTreeHeap; j++)
                {
                    for (int i = 0; i < MyMergeInfo.Length; i++)
                    {
                        for (int k = 0; k < MyMergeInfo[i].MyBinomialHeap.Length; k++)
                        {
                            if (j == MyMergeInfo[i].MyBinomialHeap[k].iHeapType)
                            {
                                AddBinomialHeapMerge(MyMergeInfo[i].MyBinomialHeap[k]);
                            }
                        }
                    }
                }


                // Selects the insert heading in BinomialHeap; bDeleteElement is left unchanged.
                CBinomialHeapFullSolution.bInsertElement = IsInsertElement;
                CBinomialHeapFullSolution.InitalMergeHeap(MyBinomialMergeHeap);
                sSolution = CBinomialHeapFullSolution.BinomialHeap("", true);
            }







            return sSolution;
        }







    }
}
