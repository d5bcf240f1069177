/*
 * Runs the sorting classes, the binary heap, the binomial heaps and the Fibonacci heaps, most of
 * them through static methods. Those methods keep the current heap between calls, so a test builds
 * a heap first and then modifies, deletes, extracts or merges on it in order. Three helpers reduce
 * the HTML and SVG output to short text: Row reads the final numbers of a table, Heap reads the
 * node values of the last tree picture, and Forest rebuilds root{children} trees from circle and
 * line coordinates. The last test writes and reads CSV files under the absolute path D:\Sorting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DesignAndAlgorithms;
using NumericalAnalysis.LinearAlgebra;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class SortingAndHeapTests
    {
        // The last n numbers after the last marker, with the markup removed.
        internal static string Row(string html, string marker, int n)
        {
            // Tags are replaced by spaces, not removed, so that numbers in adjacent cells do not
            // run together.
            string s = Regex.Replace(html.Substring(html.LastIndexOf(marker) + marker.Length), "<[^>]*>", " ");
            var nums = Regex.Matches(s, "-?\\d+").Cast<Match>().Select(m => m.Value).ToList();
            // If the text holds fewer than n numbers, Skip gets a negative count and returns them
            // all.
            return string.Join(",", nums.Skip(nums.Count - n));
        }

        // The node values of the last tree drawing of CHeapSort, in array order.
        static string Heap(string html)
        {
            // Only the last SVG is read, and its text values are taken in document order, which
            // the tests compare with array order.
            return string.Join(",", Regex.Matches(html.Substring(html.LastIndexOf("<svg")), "SVGElement\">(-?\\d+)</text>")
                .Cast<Match>().Select(m => m.Groups[1].Value));
        }

        // The binomial trees drawn after the last marker, as root{children} from left to right.
        static string Forest(string html, string marker = null)
        {
            var trees = new List<string>();
            // With no marker every SVG in the page is read. Otherwise reading starts at the last
            // occurrence of the marker.
            foreach (Match svg in Regex.Matches(html.Substring(marker == null ? 0 : html.LastIndexOf(marker)), "<svg.*?</svg>"))
            {
                var nodes = Regex.Matches(svg.Value, "<circle cx  =\" ([-\\d.]+)\" cy =\" ([-\\d.]+)\".*?SVGElement\">(-?\\d+)</text>").Cast<Match>()
                    .Select(m => new { X = double.Parse(m.Groups[1].Value), Y = double.Parse(m.Groups[2].Value), V = m.Groups[3].Value }).ToList();
                // Every node starts as a root and gains a parent only when a line ends at it.
                var parent = new int[nodes.Count].Select(p => -1).ToArray();
                foreach (Match l in Regex.Matches(svg.Value, "points =\" ([-\\d.]+),([-\\d.]+),([-\\d.]+),([-\\d.]+)\""))
                {
                    double[] p = Enumerable.Range(1, 4).Select(g => double.Parse(l.Groups[g].Value)).ToArray();
                    // A line starts 15 below its parent's centre and ends 15 above its child's
                    // centre, so the end points are matched back to circle centres. If no centre
                    // matches, FindIndex gives -1 and the indexing throws.
                    parent[nodes.FindIndex(q => q.X == p[2] && q.Y == p[3] + 15)] = nodes.FindIndex(q => q.X == p[0] && q.Y == p[1] - 15);
                }
                Func<int, string> tree = null;
                tree = i =>
                {
                    // Children are ordered by x and rendered recursively, so a tree with root 7
                    // reads 7{15{28},25}.
                    var kids = Enumerable.Range(0, nodes.Count).Where(c => parent[c] == i).OrderBy(c => nodes[c].X).Select(tree).ToList();
                    return nodes[i].V + (kids.Count > 0 ? "{" + string.Join(",", kids) + "}" : "");
                };
                // The roots of every SVG, ordered left to right, become separate trees in the
                // result.
                trees.AddRange(Enumerable.Range(0, nodes.Count).Where(i => parent[i] == -1).OrderBy(i => nodes[i].X).Select(tree));
            }
            return string.Join(" ", trees);
        }

        [Fact]
        public void SelectionSortReturnsTheSortedList()
        {
            // With true the sort returns only the values, each followed by a comma.
            Assert.Equal("11,12,22,25,64,", cSelectionSort.SortArray("64,25,12,22,11", true));
            // The input repeats a value, so the final row checks that duplicates are kept.
            Assert.Equal("1,2,3,3", Row(cSelectionSort.SortArray("3,1,3,2"), "Final Sorted Answer", 4));
        }

        [Fact]
        public void MergeSortReturnsTheSortedList()
        {
            Assert.Equal("1,2,2,3,4,5,6,6,", cDivideAndMerge.SortArray("5,2,4,6,1,3,2,6"));
            Assert.Equal("1,3,3,7,9,", cDivideAndMerge.SortArray("9,3,3,1,7"));
            // A single value comes back as "4,".
            Assert.Equal("4,", cDivideAndMerge.SortArray("4"));
        }

        [Fact]
        public void QuickSortsEndOnEqualValues()
        {
            Assert.Equal("1,2,4,6,7,8,9,", cQuickSort.SortArray("9,4,7,1,8,2,6", true));
            Assert.Equal("3,3,3,3,", cQuickSort.SortArray("3,3,3,3", true));
            // The repeated 5s and 1s test partitions that meet equal values.
            Assert.Equal("1,1,3,5,5", Row(cQuickSort.SortArray("5,1,5,3,1"), "Final Sorted Answer", 5));
            Assert.Equal("1,2,4,6,7,8,9,", cQuickSort2.SortArray("9,4,7,1,8,2,6"));
            Assert.Equal("3,3,3,3,", cQuickSort2.SortArray("3,3,3,3"));
            Assert.Equal("1,1,3,5,5,", cQuickSort2.SortArray("5,1,5,3,1"));
        }

        [Fact]
        public void ShellRadixAndBucketSortsReturnTheSortedList()
        {
            Assert.Equal("1,2,3,8,12,23,34,54,", cShellSort.SortArray("23,12,1,8,34,54,2,3", true));
            Assert.Equal("1,3,3,5,5", Row(cShellSort.SortArray("5,3,5,1,3"), "Final Sorted Answer", 5));
            Assert.Equal("2,24,45,66,75,90,170,802,", cRadixSort.SortArrayNew2("170,45,75,90,802,24,2,66", true));
            // A fifth digit place needs a place name of its own.
            Assert.Equal("90,678,12345,", cRadixSort.SortArrayNew2("12345,678,90", true));
            Assert.Equal("4,31,31,100", Row(cRadixSort.SortArrayNew2("31,4,100,31"), "Final Sorted Answer", 4));
            Assert.Equal("3,9,21,25,29,37,43,49,", cBucketSort.SortArray("29,25,3,49,9,37,21,43", 10, true));
            Assert.Equal("5,7,12,12,30", Row(cBucketSort.SortArray("12,5,12,30,7", 5), "Final Sorted Answer", 5));
        }

        [Fact]
        public void CountingSortEndsWithTheSortedRow()
        {
            Assert.Equal("1,2,2,3,3,4,8", Row(cCountingSort.SortArray("4,2,2,8,3,3,1"), "Final Sorted Answer", 7));
            Assert.Equal("0,4,3,6,2,1,5,", cCountingSort.SortArray("4,2,2,8,3,3,1", true));
            // The negative values have to land before 0 in the final row.
            Assert.Equal("-2,-2,0,5", Row(cCountingSort.SortArray("-2,5,0,-2"), "Final Sorted Answer", 4));
        }

        [Fact]
        public void HeapBuildGivesAMaxOrMinHeapAlsoAfterADeterminant()
        {
            // Building a max heap from 4,10,3,5,1 gives the array 10,5,3,4,1. Passing false gives
            // the min heap 1,4,3,5,10.
            Assert.Equal("10,5,3,4,1", Heap(CHeapSort.HeapSort("4,10,3,5,1")));
            Assert.Equal("1,4,3,5,10", Heap(CHeapSort.HeapSort("4,10,3,5,1", false)));
            Assert.Equal("1,2,5,3,5,6,5,3,3", Row(CHeapSort.HeapSort("3,2,5,3,5,6,5,3,1", false), "Final Sorted Answer", 9));
            // The same build must give the same heap after cDeterminant has run.
            new cDeterminant().FindDeterminant(new double[,] { { 1, 2, 3 }, { 0, 1, 4 }, { 5, 6, 0 } }, 3);
            Assert.Equal("10,5,3,4,1", Heap(CHeapSort.HeapSort("4,10,3,5,1")));
        }

        [Fact]
        public void HeapOperationsKeepTheHeap()
        {
            // The array 1,10,2,11,12,3,4 is already a min heap and becomes the heap that the
            // following calls change.
            CHeapSort.GenerateHeap("1,10,2,11,12,3,4", false);
            // Deleting 11 moves the last value 4 into its slot. 4 then rises above 10, giving
            // 1,4,2,10,12,3.
            Assert.Equal("1,4,2,10,12,3", Heap(CHeapSort.DeleteElement(11)));
            Assert.Contains("Element <b>99 </b> not present in the Heap .", CHeapSort.DeleteElement(99));
            Assert.Contains("Element <b>99 </b> not present in the Heap .", CHeapSort.ModifyHeapElement(99, 1));
            // 3 sits in the last slot and is just dropped. Raising 2 to 20 leaves it in place
            // because it has no children. Heap reads the last picture, which comes from the
            // modify.
            Assert.Equal("1,4,20,10,12", Heap(CHeapSort.DeleteElement(3) + CHeapSort.ModifyHeapElement(2, 20)));
            Assert.True(CHeapSort.IsElementPresentInHeap(12));
            Assert.False(CHeapSort.IsElementPresentInHeap(2));
            CHeapSort.GenerateHeap("4,10,3,5,1", true);
            // Extracting 10 moves 1 to the root. 1 then sinks past 5 and 4, giving 5,4,3,1.
            Assert.Equal("5,4,3,1", Heap(CHeapSort.ExtractMaxElement("", true)));
            // Inserting 9 at the end makes it rise past 4 and then 5, giving 9,5,3,1,4.
            Assert.Equal("9,5,3,1,4", Heap(CHeapSort.InsertElement(9)));
            // The value deleted sits in the last slot: the final tree is still drawn.
            CHeapSort.GenerateHeap("40,15,22,9,3", true);
            Assert.Equal("40,15,22,9", Heap(CHeapSort.DeleteElement(3)));
            CHeapSort.GenerateHeap("7", true);
            // Extracting the only value empties the heap, and the reply says so.
            Assert.Contains("all elements are deleted from heap.", CHeapSort.ExtractMaxElement("", true));
        }

        [Fact]
        public void BinomialHeapBuildModifyAndDelete()
        {
            // 13 items form trees of 1, 4 and 8 nodes, matching the set bits of binary 1101.
            Assert.Equal("12 7{15{28},25} 1{2{6{10},8},33{41},9}", Forest(CBinomialHeapA.BinomialHeap("12,7,25,15,28,33,41,1,9,8,2,6,10")));
            // The trees, with their drawn nodes and lines, serialize and read back.
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, CBinomialHeapA.GetBinomialHeap());
                ms.Position = 0;
                // The third entry is the 8-node tree: 8 drawn nodes, 7 lines and root value 1.
                sHeapInfo_ b3 = ((sHeapInfo_[])formatter.Deserialize(ms))[2];
                Assert.Equal(new[] { 8, 7, 1 }, new[] { b3.GraphInfo.Length, b3.MyLineInfo.Length, b3.MyHeap.ivalue });
            }
            CBinomialHeapA.BinomialHeap("10,4,7,1");
            // Lowering 7 to 0 lifts it to the root of the single 4-node tree.
            Assert.Equal("0{4{10},1}", Forest(CBinomialHeapA.ModifiyElement(7, 0), "Final Binomial Heap"));
            // The stored input list stays as it was given, even after the modify.
            Assert.Equal("10,4,7,1", CBinomialHeapA.GetBinomialArray());
            CBinomialHeapA.BinomialHeap("1,2,9,3");
            // Raising the root 1 to 8 lets 2 take its place as the root.
            Assert.Equal("2{3{9},8}", Forest(CBinomialHeapA.ModifiyElement(1, 8), "Final Binomial Heap"));
            // Deleting the root 2 leaves two trees: 3{9} and 8.
            Assert.Equal("3{9} 8", Forest(CBinomialHeapA.DeleteElemet(2)));
            Assert.Contains("Element 99 not found", CBinomialHeapA.ModifiyElement(99, 1));
            Assert.Contains("Element 99 not found", CBinomialHeapA.DeleteElemet(99));
            // Values under a deleted root are changed and deleted in their own trees, not in the deleted one.
            CBinomialHeapA.BinomialHeap("4,6,1,2,9,3");
            CBinomialHeapA.DeleteElemet(1);
            // Before the modify, deleting 1 left the trees 4{6}, 2 and 3{9}. 0 replaces 9 under 3
            // and rises to the root of that tree.
            Assert.Equal("4{6} 0{3} 2", Forest(CBinomialHeapA.ModifiyElement(9, 0), "Final Binomial Heap"));
            Assert.Equal("4{6} 2 3", Forest(CBinomialHeapA.DeleteElemet(0)));
            // With 33 items the 32-node tree, wider than 800, starts a row and takes it alone.
            string forest = Forest(CBinomialHeapA.BinomialHeap(string.Join(",", Enumerable.Range(1, 33))));
            // 33 = 32 + 1, so there is one single node and one 32-node tree. The check confirms
            // that every value from 1 to 33 is drawn exactly once.
            Assert.StartsWith("1 2{", forest);
            Assert.Equal(Enumerable.Range(1, 33), Regex.Matches(forest, "\\d+").Cast<Match>().Select(m => int.Parse(m.Value)).OrderBy(v => v));
        }

        [Fact]
        public void BinomialHeapMergeWalkthrough()
        {
            // This walkthrough accepts only 2, 4, 8 or 16 items and ends with one tree.
            Assert.Equal("1{4{10},7}", Forest(CBinomialHeapFullSolution.BinomialHeap("10,4,7,1"), "Final Binomial Heap"));
            Assert.Equal("1{3{3{8},5},3{5},2}", Forest(CBinomialHeapFullSolution.BinomialHeap("5,3,3,8,3,5,1,2"), "Final Binomial Heap"));
            Assert.Contains("total Elements size  must be 2,4,8 or 16", CBinomialHeapFullSolution.BinomialHeap("1,2,3"));
        }

        [Fact]
        public void BinomialHeapUnionInsertAndRebuild()
        {
            // Mode 0 stores the first heap, mode 1 stores the second, and mode 2 merges them and
            // draws the result.
            CBinomialHeapMerge.BinomialHeapMerge("3,9", 0);
            CBinomialHeapMerge.BinomialHeapMerge("5", 1);
            Assert.Equal("5 3{9}", Forest(CBinomialHeapMerge.BinomialHeapMerge("", 2), "Final Binomial Heap"));
            CBinomialHeapA.BinomialHeap("4,6,1,2,9,3");
            CBinomialHeapA.DeleteElemet(1);
            // With no arguments, the merge works on what CBinomialHeapA left after its delete. The
            // trees 4{6} and 3{9} have equal degree and are joined into 3{4{6},9}.
            Assert.Equal("2 3{4{6},9}", Forest(CBinomialHeapMerge.BinomialHeapMerge(), "Final Binomial Heap"));
            CBinomialHeapMerge.BinomialHeapMerge("4,6", 1);
            Assert.Equal("3{4{6},9}", Forest(CBinomialHeapMerge.BinomialHeapMerge("", 2), "Final Binomial Heap"));
            CBinomialHeapMerge.BinomialHeapMerge("2,8,5", 0);
            CBinomialHeapMerge.BinomialHeapMerge("1", 1, true);
            Assert.Equal("1{5{8},2}", Forest(CBinomialHeapMerge.BinomialHeapMerge("", 2, true), "Final Binomial Heap"));
            // A tree wider than 800 takes a row alone; the trees before and after it are drawn too.
            CBinomialHeapMerge.BinomialHeapMerge(string.Join(",", Enumerable.Range(1, 32)), 0);
            CBinomialHeapMerge.BinomialHeapMerge("33", 1);
            // The 32-node tree is wider than 800, so the lone 33 is drawn first and the large tree
            // follows it.
            Assert.StartsWith("33 1{", Forest(CBinomialHeapMerge.BinomialHeapMerge("", 2), "Final Binomial Heap"));
            CBinomialHeapMerge.BinomialHeapMerge(string.Join(",", Enumerable.Range(1, 96)), 0);
            CBinomialHeapMerge.BinomialHeapMerge(string.Join(",", Enumerable.Range(97, 32)), 1);
            // 96 + 32 = 128 nodes are drawn in each of 4 pictures.
            Assert.Equal(4 * 128, Regex.Matches(CBinomialHeapMerge.BinomialHeapMerge("", 2), "<circle").Count);
        }

        [Fact]
        public void FibonacciHeapCopiesWorkAsTheBinomialOnes()
        {
            // The six values form the trees 4{10} and 1{7,6{8}}.
            Assert.Equal("4{10} 1{7,6{8}}", Forest(cFibonacciheap.FibonacciHeap("10,4,7,1,8,6", true, true)));
            Assert.Equal("4{10} 0{1,6{8}}", Forest(cFibonacciheap.ModifiyElement(7, 0), "Final Fibonacci Heap"));
            cFibonacciheap.FibonacciHeap("1,9,3,4", true, true);
            Assert.Equal("3{9,4{8}}", Forest(cFibonacciheap.ModifiyElement(1, 8), "Final Fibonacci Heap"));
            Assert.Contains("Element 99 not found", cFibonacciheap.ModifiyElement(99, 1));
            Assert.Contains("Element 99 not found", cFibonacciheap.DeleteElemet(99));
            // With true the call returns a string carrying the input list, the element and its new
            // value. The stored list stays as it was given.
            Assert.Contains("HeapModifyElement=1,9,3,4_9_0", cFibonacciheap.ModifiyElement(9, 0, true));
            Assert.Equal("1,9,3,4", cFibonacciheap.GetFibonacciArray());
            cFibonacciheap.FibonacciHeap("4,6,1,2,9,3", true, true);
            cFibonacciheap.DeleteElemet(1);
            Assert.Equal("4{6} 2 0{3}", Forest(cFibonacciheap.ModifiyElement(9, 0), "Final Fibonacci Heap"));
            Assert.Equal("4{6} 2 3", Forest(cFibonacciheap.DeleteElemet(0)));
            // A tree split off by a delete is drawn whole, grandchildren included.
            cFibonacciheap.FibonacciHeap(string.Join(",", Enumerable.Range(1, 12)), true, true);
            // Deleting 5 cuts its tree apart, and the pieces 6 and 7{8} become roots of their own.
            Assert.Equal("1{2,3{4}} 6 7{8} 9{10,11{12}}", Forest(cFibonacciheap.DeleteElemet(5)));
            // From 16 items a sibling has two or more children of its own.
            Assert.Equal("-6{9,-6{2},-1{13,0{4}},-3{11,5{7},1{8,2{10}}}}", Forest(cFibonacciheap.FibonacciHeap("-6,2,9,-6,0,4,13,-1,5,7,-3,11,8,1,2,10", true, true)));
            // The full solution builds the same shape as the Fibonacci heap, except that the
            // children 2 and -6 of the root are swapped.
            Assert.Equal("-6{2,-6{9},-1{13,0{4}},-3{11,5{7},1{8,2{10}}}}", Forest(CFibonacciFullSolution.BinomialHeap("-6,2,9,-6,0,4,13,-1,5,7,-3,11,8,1,2,10"), "Final Binomial Heap"));
            Assert.Contains("total Elements size  must be 2,4,8 or 16", CFibonacciFullSolution.BinomialHeap("1,2,3"));
            // Each of the 17 steps draws all 16 nodes, also where a row of trees overflows.
            Assert.Equal(17 * 16, Regex.Matches(CFibonacciFullSolution.BinomialHeap(string.Join(",", Enumerable.Range(1, 16))), "<circle").Count);
            // With 33 items the 32-node tree, wider than 800, starts a row and takes it alone.
            string forest = Forest(cFibonacciheap.FibonacciHeap(string.Join(",", Enumerable.Range(1, 33)), true, true));
            Assert.StartsWith("1 2{", forest);
            Assert.Equal(Enumerable.Range(1, 33), Regex.Matches(forest, "\\d+").Cast<Match>().Select(m => int.Parse(m.Value)).OrderBy(v => v));
            // Merging 96 and 32 items: each of the 4 pictures draws the 128 live nodes, none of a merged-away tree.
            cFibonacciheap.FibonacciHeap(string.Join(",", Enumerable.Range(1, 96)), true, false);
            sHeapInfo_[] big = cFibonacciheap.GetFibonacciHeap();
            cFibonacciheap.FibonacciHeap(string.Join(",", Enumerable.Range(97, 32)), true, false);
            // The combined forest holds the 64- and 32-node trees from the 96 items and the single
            // 32-node tree from the second heap, in the order given here.
            CFibonacciFullSolution.InitalMergeHeap(new[] { big[0], cFibonacciheap.GetFibonacciHeap()[0], big[1] });
            Assert.Equal(4 * 128, Regex.Matches(CFibonacciFullSolution.BinomialHeap("", true), "<circle").Count);
        }

        [Fact]
        public void SortTestingFilesAreReadSortedAndWritten()
        {
            TempFolder.Run(() =>
            {
                // Writing has to come first, because the read step sorts those files and writes
                // the results back.
                cSortingTesting.WriteSortTestingFile();
                cSortingTesting.ReadSortTestingFile();
                // Each row holds the input, then ",$$,", then the sorted values, each followed by
                // a comma.
                string[] rows = File.ReadAllLines("D:\\Sorting\\SortA_7.csv");
                Assert.Equal(1000, rows.Length);
                Assert.All(rows, r =>
                {
                    string[] halves = r.Split(new[] { ",$$," }, StringSplitOptions.None);
                    int[] given = halves[0].Split(',').Select(int.Parse).ToArray();
                    // All 7 values of each input fall between 0 and 998.
                    Assert.Equal(7, given.Count(v => v >= 0 && v < 999));
                    Assert.Equal(string.Concat(given.OrderBy(v => v).Select(v => v + ",")), halves[1]);
                });
            });
        }
    }
}
