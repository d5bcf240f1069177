/*
 * AddKeyCount maps each integer power to a double, while a list records the powers in
 * first-insertion order.
 */
using System;
using System.Collections.Generic;

namespace MathWebsiteDll.Class910
{
    [Serializable]
    public class CMultiFactor
    {
        public void AddKeyCount(int Power, double Value)
        {
            // Repeating a power overwrites its value without adding a duplicate list entry.
            if (PowerFactors.ContainsKey(Power))
                PowerFactors[Power] = Value;
            else
            {
                PowerKey.Add(Power);
                PowerFactors.Add(Power, Value);
            }
        }

        public List<int> PowerKey = new List<int>();
        public Dictionary<int, double> PowerFactors = new Dictionary<int, double>();
    }
}
