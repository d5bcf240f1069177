/*
 * Serializable holder of an integer list and an integer-to-double dictionary, with no logic
 * linking them.
 */
using System;
using System.Collections.Generic;

namespace MathWebsiteDll.Class910
{
    [Serializable]
    public class CMultiFactors2_
    {
        public List<int> PowerKey = new List<int>();
        public Dictionary<int, double> Values = new Dictionary<int, double>();
    }
}
