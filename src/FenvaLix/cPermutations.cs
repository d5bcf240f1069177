/*
 * Lists every ordering of a string's characters by swapping each remaining character into the
 * current position and recursing, storing a result once only the last position is left. "abc"
 * gives abc, acb, bac, bca, cba, cab; repeated characters yield repeated results.
 */
using System;

namespace FenvaLix
{
    public static class CPermutations
    {
       private static string[] sSolution;
        private static int iSolutionType;
        private static char[] cString;
        /// <summary>
        /// Resets the result count, so the first stored result shrinks sSolution and drops the
        /// previous call's list.
        /// </summary>
        public static string[] solver(string sExpression)
        {
            iSolutionType = 0;
            cString = new char[sExpression.Length];
            FindPermutations(sExpression, 0);
            return sSolution;
        }
        private static void RestCharArray(string sExpression)
        {
            for (int i = 0; i < sExpression.Length; i++)
            {
                cString[i] = sExpression[i];
            }
        }
        private static void FindPermutations(string sExpression, int Starting = 0)
        {
            if (Starting >= sExpression.Length)
            {
                return;
            }
            if (Starting == sExpression.Length - 1)
            {
                iSolutionType++;
                Array.Resize(ref sSolution, iSolutionType);
                sSolution[iSolutionType - 1] = sExpression;
                return;
            }
            for (int i = Starting; i < sExpression.Length; i++)
            {
                // cString is shared by every recursion level, so it is reloaded from this level's
                // string before each swap.
                RestCharArray(sExpression);
                char cStringLocal = sExpression[Starting];
                char cStringLocal1 = sExpression[i];
                cString[i] = cStringLocal;
                cString[Starting] = cStringLocal1;
                string sExpressionLocal = "";
                for (int j = 0; j < sExpression.Length; j++)
                {
                    sExpressionLocal += cString[j].ToString();
                }
                FindPermutations(sExpressionLocal, Starting + 1);
            }
        }
    }
}
