/*
 * Checks the bubble and insertion sorts. Called with 1 and true, they return the sorted values
 * joined by commas, with a trailing comma. Called with only the list, their step output is checked
 * at its final sorted row. A double array is also sorted in descending order.
 */
using DesignAndAlgorithms;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class SortingTests
    {
        [Fact]
        public void BubbleSortReturnsTheSortedList()
        {
            Assert.Equal("1,2,4,5,8,", cBubbleSort.SortArray("5,1,4,2,8", 1, true));
            Assert.Equal("1,2,3,3", SortingAndHeapTests.Row(cBubbleSort.SortArray("3,1,3,2"), "Final Sorted Answer", 4));
        }

        [Fact]
        public void InsertionSortReturnsTheSortedList()
        {
            // Duplicate values are kept, so 3,2,1,2 gives both 2s.
            Assert.Equal("1,2,2,3,", cInsertionSort.SortArray("3,2,1,2", 1, true));
        }

        [Fact]
        public void InsertionSortStepsEndWithTheSortedRow()
        {
            Assert.Equal("5,6,11,12,13", SortingAndHeapTests.Row(cInsertionSort.SortArray("12,11,13,5,6"), "Final Sorted Answer", 5));
            Assert.Equal(new double[] { 3, 2, 1 }, cInsertionSort.SortArray(new double[] { 1, 3, 2 }, eSortingOrder_.EDescending_));
        }
    }
}
