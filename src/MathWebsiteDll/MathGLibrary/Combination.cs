/*
 * Builds combinations and permutations of string lists and keeps the results in static fields.
 * sCombination walks indices in ascending order, so each combination of a chosen size is produced
 * once, and stores both the concatenated string and the element list. sPermutation asks
 * sCombination for combinations of MaxDepth values, reads them back through GetCombinationInList,
 * and then orders each one every possible way. Each public call resets the static results, so a
 * later call replaces the output of an earlier one.
 */
using MathWebsiteDll.Common;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace MathWebsiteDll.MathGLibrary
{
    public class CRemainingValues_
    {
        /// <summary>
        /// The constructor leaves this null.
        /// </summary>
        public List<int> iValue;
        public CRemainingValues_()
        {
           
        }
    }

    public static class sPermutation
    {
        public static List<List<string>> permutations = new List<List<string>>();
        static List<string> lpermutations = new List<string>();

        /// <summary>
        /// Returns every ordered pick of MaxDepth values as a concatenated string. For
        /// ["a","b","c"] and 2 it gives ab, ba, ac, ca, bc, cb. The matching element lists go to
        /// permutations.
        /// </summary>
        public static List<string> GetAllPermutation(string[] VList, int MaxDepth)
        {
            permutations = new List<List<string>>();
            lpermutations = new List<string>();
            // This must run before GetCombinationInList, which returns only what this call stored.
            sCombination.GenerateAllCombination(VList.ToList(), MaxDepth);
            var c = sCombination.GetCombinationInList();
            foreach (var l in c)
            {
                // Holds one flag per element, marking positions already placed in the current
                // ordering.
                bool[] Iterated = new bool[l.Count];
                GetAllPermutation2(l.ToList(), Iterated, MaxDepth, 0, new List<string>());
            }
            return lpermutations;
        }
        public static List<string> GetAllPermutation(List<string> VList, int MaxDepth)
        {
            permutations = new List<List<string>>();
            lpermutations = new List<string>();
            sCombination.GenerateAllCombination(VList, MaxDepth);
            var c = sCombination.GetCombinationInList();
            foreach (var l in c)
            {
                bool[] Iterated = new bool[l.Count];
                GetAllPermutation2(l, Iterated, MaxDepth, 0, new List<string>());
            }
            return lpermutations;
        }
        /// <summary>
        /// Works depth first: each level places one unused element and recurses until CDepth
        /// reaches MaxDepth-1. The loop bound MaxDepth assumes VList holds exactly MaxDepth
        /// elements, as the combinations passed in do.
        /// </summary>
        private static void GetAllPermutation2(List<string> VList, bool[] iterated, int MaxDepth, int CDepth, List<string> Str)
        {
            List<string> sLocal = new List<string>();
            for (int i = 0; i < MaxDepth; i++)
            {
                if (!iterated[i])
                {
                    iterated[i] = true;
                    // At the last level only one flag is still clear, so Str gains exactly one
                    // element.
                    if (CDepth + 1 < MaxDepth)
                    {
                        sLocal = Common.DeepCopy_.DeepClone(Str);
                        sLocal.Add(VList[i]);
                        GetAllPermutation2(VList, iterated, MaxDepth, CDepth + 1, sLocal);
                    }
                    else
                    {
                        Str.Add(VList[i]);
                        string x = "";
                        foreach (var j in Str)
                        {
                            x += j;
                        }
                        lpermutations.Add(x);
                        permutations.Add(Str);
                    }
                    // Clearing the flag lets later branches place this element in another
                    // position.
                    iterated[i] = false;
                }
            }
        }
    }
    public static class sCombination
    {
        static List<string> CombinationA = new List<string>();
        static List<List<string>> CombinationB = new List<List<string>>();
        public static List<List<string>> GetCombinationInList()
        {
            return CombinationB;
        }
        /// <summary>
        /// Collects combinations of every size from 1 to Values.Count, smallest first. For
        /// ["a","b","c"] it gives a, b, c, ab, ac, bc, abc.
        /// </summary>
        public static List<string> GenerateAllCombination(List<string> Values)
        {
            CombinationA = new List<string>();
            CombinationB = new List<List<string>>();
            int CurrentDepth = 0;
            for (int i = 1; i <= Values.Count; i++)
            {
                for (int j = 0; j < Values.Count; j++)
                {
                    List<string> lValue = new List<string>();
                    lValue.Add(Values[j]);
                    GenerateCombinationCount(Values, lValue, i, CurrentDepth + 1, j + 1);
                }
            }
            return CombinationA;
        }
        /// <summary>
        /// Collects only combinations of exactly Length values. A starting value with too few
        /// values after it yields nothing.
        /// </summary>
        public static List<string> GenerateAllCombination(List<string> Values, int Length)
        {
            CombinationA = new List<string>();
            CombinationB = new List<List<string>>();
            int CurrentDepth = 0;
            for (int j = 0; j < Values.Count; j++)
            {
                List<string> lValue = new List<string>();
                lValue.Add(Values[j]);
                GenerateCombinationCount(Values, lValue, Length, CurrentDepth + 1, j + 1);
            }
            return CombinationA;
        }
        /// <summary>
        /// pos counts the values already in Value, and Current is the next index allowed, so
        /// indices only increase and no set appears twice in another order. For ["a","b","c"] with
        /// count 2, Value [a], pos 1 and Current 1, it adds b and then c, giving ab and ac.
        /// </summary>
        private static void GenerateCombinationCount(List<string> MainString, List<string> Value, int count, int pos, int Current)
        {
            List<string> Local = Value;
            // A count of 1 or less stores Value as it stands.
            if (pos < count)
            {
                pos = pos + 1;
                for (var i = Current; i < MainString.Count; i++)
                {
                    List<string> LocalList = Common.DeepCopy_.DeepClone(Local);
                    LocalList.Add(MainString[i]);
                    GenerateCombinationCount(MainString, LocalList, count, pos, i + 1);
                }
            }
            else
            {
                string l = "";
                foreach (var i in Value)
                {
                    l += i;
                }
                // CombinationA and CombinationB receive entries in the same order, so their
                // indexes line up.
                CombinationA.Add(l);

                CombinationB.Add(Value);
            }
        }
    }
}
