using System;
using DesignAndAlgorithms;

namespace Example
{
    /// <summary>
    /// Sorts the comma-separated list given on the command line by insertion sort and prints it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string list = args.Length > 0 ? args[0] : "12,11,13,5,6";
            Console.WriteLine(cInsertionSort.SortArray(list, 1, true).TrimEnd(','));
        }
    }
}
