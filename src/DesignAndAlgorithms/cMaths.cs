/*
 * Small helpers: drop a string's last character, put two values in order through ref parameters,
 * and find the smallest or largest of several values or the index where it first occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DesignAndAlgorithms
{
    public static class cMaths
    {
        /// <summary>
        /// An empty string throws ArgumentOutOfRangeException, since the start index becomes -1.
        /// </summary>
        public static void RemoveLastChar( ref string sValues)
        {
            sValues = sValues.Remove(sValues.Length - 1,1);
        }


        /// <summary>
        /// Swaps only when out of order, so afterwards iFirstValue &lt;= iSecondValue; equal values
        /// are left as they are.
        /// </summary>
        public static void ArrangeInAscedingOrder(ref double iFirstValue ,ref double iSecondValue)
        {
            if (iFirstValue > iSecondValue)
            {
                double iTempValue = iFirstValue;
                iFirstValue = iSecondValue;
                iSecondValue = iTempValue;
            }
        }
        public static void ArrangeInDescedingOrder(ref int iFirstValue, ref int iSecondValue)
        {
            if (iFirstValue < iSecondValue)
            {
                int iTempValue = iFirstValue;
                iFirstValue = iSecondValue;
                iSecondValue = iTempValue;
            }
        }



        /// <summary>
        /// Values needs at least one entry; an empty call throws IndexOutOfRangeException at
        /// Values[0].
        /// </summary>
        public static int MinimumNumber(params int[] Values)
        {
            int iReturnValue = Values[0];
            for (int Id = 1; Id < Values.Length; Id++)
            {
                iReturnValue = Math.Min(iReturnValue, Values[Id]);
            }
            return iReturnValue;
        }

        public static int MaximumNumber(params int[] Values)
        {
            int iReturnValue = Values[0];
            for (int Id = 1; Id < Values.Length; Id++)
            {
                iReturnValue = Math.Max(iReturnValue, Values[Id]);
            }
            return iReturnValue;
        }

            /// <summary>
            /// Returns the index of the first occurrence of the smallest value: a later equal value
            /// leaves MinTemp equal to MinValue, so the index stays. For example, {3,1,1} gives 1.
            /// </summary>
            public static int MinimumPos(params double[] Values)
        {
            int iReturnValue = 0;
            double MinValue = Values[0];
            for (int Id = 1; Id < Values.Length; Id++)
            {
                double MinTemp = Math.Min(MinValue, Values[Id]);
                if (MinValue != MinTemp)
                {
                    iReturnValue = Id;
                    MinValue = MinTemp;
                }

            }
            return iReturnValue;
        }

        /// <summary>
        /// Same scan for the largest value, with the index widened to double; for example, {2,5,5}
        /// gives 1.0.
        /// </summary>
        public static double MaximumPos(params double[] Values)
        {
            int iReturnValue = 0;
            double MaxValue = Values[0];
            for (int Id = 1; Id < Values.Length; Id++)
            {
                double MaxTemp = Math.Max(MaxValue, Values[Id]);
                if (MaxValue != MaxTemp)
                {
                    iReturnValue = Id;
                    MaxValue = MaxTemp;
                }

            }
            return iReturnValue;
        }
        
    }
}
