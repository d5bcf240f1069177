/*
 * Checks the graph solvers (maximum flow, shortest paths, Hamiltonian cycles), the LCS and
 * knapsack steppers, and the worksheet generators against answers known in advance. Each test
 * calls the public entry points and then pulls the numbers back out of the returned HTML or
 * delimited strings with regular expressions. The graph classes keep their graph in static state,
 * so every graph helper calls ResetGraph first. Draw then replays the clicks a user would make:
 * every node first, then every line. Knapsack needs GenerateArrayMatrix, then Solver, and only
 * then FillMatrixValues, which steps through the frames from the current position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using AlgoDesign.Cormen;
using AlgoDesign.Cormen.NPCompleteness;
using Cormen.Greedy;
using DesignAndAlgorithms;
using Elementary;
using Elementary.Conversion;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class GraphAndWorksheetTests
    {
        // Nodes are clicked at (50 + 100i, 50 or 150); a line is two clicks with soltype 4.
        private static void Draw(Func<int, int, int, string> addGraph, int nodes, IEnumerable<int[]> lines)
        {
            // Even nodes sit at y = 50 and odd nodes at y = 150, so node 3 is placed at (350,
            // 150); soltype 2 places a node.
            for (int i = 0; i < nodes; i++)
                addGraph(50 + 100 * i, 50 + 100 * (i % 2), 2);
            foreach (int[] l in lines)
            {
                // The first click picks l[0] as the line's first end, which the reset check below
                // reads back through FirstElement.
                addGraph(50 + 100 * l[0], 50 + 100 * (l[0] % 2), 4);
                addGraph(50 + 100 * l[1], 50 + 100 * (l[1] % 2), 4);
            }
        }

        /// <summary>
        /// The third entry of each edge is its capacity; node 0 is the source. Solver prints one
        /// maximum-flow figure per augmenting round, and this method returns the sum of those
        /// figures.
        /// </summary>
        private static int MaxFlow(int nodes, int[][] edges, int sink)
        {
            cMaxFlowFordFulkerson.ResetGraph();
            Draw(cMaxFlowFordFulkerson.AddGraph, nodes, edges);
            foreach (int[] e in edges)
                cMaxFlowFordFulkerson.AddFlowRate(e[0], e[1], e[2]);
            cMaxFlowFordFulkerson.AddSourceSink(0, sink);
            string html = cMaxFlowFordFulkerson.Solver();
            // The lazy .*?> skips the markup between the label and the number that follows it.
            return Regex.Matches(html, @"Maximum Flow among above all path is : .*?>(\d+)<").Cast<Match>().Sum(m => int.Parse(m.Groups[1].Value));
        }

        /// <summary>
        /// Each edge is written as two letters and a weight, as in "AB4"; letter minus 'A' gives
        /// the node index, and Substring(2) gives the weight 4. The source is A and the target is
        /// the last node. The method returns "letter distance" pairs such as "B3".
        /// </summary>
        private static string ShortestPaths(string edges, int nodes, bool bellmanFord)
        {
            cDijkstraAndBellmanFord.ResetGraph();
            string[] list = edges.Split(',');
            Draw(cDijkstraAndBellmanFord.AddGraph, nodes, list.Select(e => new[] { e[0] - 'A', e[1] - 'A' }));
            foreach (string e in list)
                cDijkstraAndBellmanFord.AddFlowRate(e[0], e[1], int.Parse(e.Substring(2)));
            cDijkstraAndBellmanFord.AddSourceSink(0, nodes - 1);
            string html = bellmanFord ? cDijkstraAndBellmanFord.BellmanFordSolver() : cDijkstraAndBellmanFord.DijkstraSolver();
            // Only the last frame between *** markers is used, since it holds the distances after
            // all relaxation; the part before @@@ lists the nodes.
            string last = Regex.Matches(html, @"\*\*\*(.*?)\*\*\*").Cast<Match>().Last().Groups[1].Value;
            string nodesPart = last.Substring(0, last.IndexOf("@@@"));
            return string.Join(",", Regex.Matches(nodesPart, @":([A-Z]):(\d+)").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value));
        }

        private static string[] Cycles(int nodes, params int[][] lines)
        {
            CHamiltonianCycle.ResetGraph();
            Draw(CHamiltonianCycle.AddGraph, nodes, lines);
            // Every comma-joined run of capital letters in the output counts as one cycle, for
            // example "A,B,C,D,A".
            return Regex.Matches(CHamiltonianCycle.GenerateAdjacencyMatrix(), @"[A-Z](,[A-Z])+").Cast<Match>().Select(m => m.Value).ToArray();
        }

        [Fact]
        public void MaxFlowAddsTheRoundsToTheNetworkCapacity()
        {
            int[][] clrs = { new[] { 0, 1, 16 }, new[] { 0, 2, 13 }, new[] { 1, 3, 12 }, new[] { 2, 1, 4 }, new[] { 2, 4, 14 },
                new[] { 3, 2, 9 }, new[] { 3, 5, 20 }, new[] { 4, 3, 7 }, new[] { 4, 5, 4 } };
            // Augmenting paths over these nine edges must total 23 for the test to pass.
            Assert.Equal(23, MaxFlow(6, clrs, 5));
            // Nine edges among six nodes: ten dots per edge, one circle per node; no nodes gives the dots alone.
            Assert.Equal(9 * 10 + 6, Regex.Matches(ClsDrawTreeGraph.DrawGraphMaxFlowNetwork(cGraph.MyGraphs, cGraph.MyLineInFo), "<circle").Count);
            Assert.Equal(9 * 10, Regex.Matches(ClsDrawTreeGraph.DrawGraphMaxFlowNetwork(null, cGraph.MyLineInFo), "<circle").Count);
            // 10 needs a path 0-1-2-... that sends back flow already sent on 2-1.
            int[][] reroute = { new[] { 0, 1, 7 }, new[] { 0, 2, 4 }, new[] { 1, 3, 5 }, new[] { 2, 1, 3 }, new[] { 2, 3, 2 },
                new[] { 1, 4, 3 }, new[] { 3, 4, 8 } };
            Assert.Equal(10, MaxFlow(5, reroute, 4));
            // Deleting the line 1-2 after its rate was set leaves the line 0-1 with its rate.
            cMaxFlowFordFulkerson.ResetGraph();
            Draw(cMaxFlowFordFulkerson.AddGraph, 3, new[] { new[] { 0, 1 }, new[] { 1, 2 } });
            cMaxFlowFordFulkerson.AddFlowRate(0, 1, 5);
            cMaxFlowFordFulkerson.AddFlowRate(1, 2, 3);
            // Soltype 5 clicks remove drawn items; the string each click returns describes the
            // lines left.
            cMaxFlowFordFulkerson.AddGraph(150, 150, 5);
            // The last record runs from (65,50) to (135,150), between nodes 0 and 1, and still
            // carries the rate 5.
            Assert.Matches(@"@@@65:50:135:150:rgb\(\d+,\d+,\d+\):0:0:5-5-0$", cMaxFlowFordFulkerson.AddGraph(250, 50, 5));
            // A node picked before a reset is not kept as the first end of the next line.
            cMaxFlowFordFulkerson.ResetGraph();
            Draw(cMaxFlowFordFulkerson.AddGraph, 5, new int[0][]);
            // This soltype 4 click at node 4 picks the first end of a line; the ResetGraph that
            // follows must drop that pick.
            cMaxFlowFordFulkerson.AddGraph(450, 50, 4);
            cMaxFlowFordFulkerson.ResetGraph();
            Draw(cMaxFlowFordFulkerson.AddGraph, 2, new[] { new[] { 1, 0 } });
            Assert.Single(cGraph.MyLineInFo);
            // Only the line drawn 1 to 0 exists, and its first end is 1 rather than the stale 4.
            Assert.Equal(1, cGraph.MyLineInFo[0].FirstElement);
        }

        [Fact]
        public void LongestCommonSubsequenceEndsWithItsLengthAndTracesIt()
        {
            // The second pair has column indexes of two digits in its trace.
            foreach (var pair in new[] { new[] { "ABCBDAB", "BDCABA", "BDAB" }, new[] { "AGGTABQRSTUV", "GXTXAYBQRSTU", "GTABQRSTU" } })
            {
                // Splitting on "&&&&" gives the table frames first and the trace frames second;
                // each part is split into frames on "@@@@".
                string[] parts = cLCSDynamicProgram.LCS_DP_Solver(pair[0], pair[1]).Split(new[] { "&&&&" }, StringSplitOptions.None);
                string lastFrame = parts[0].Split(new[] { "@@@@" }, StringSplitOptions.RemoveEmptyEntries).Last();
                // The last value of the final table frame is the bottom-right cell, the LCS
                // length: 4 for BDAB.
                Assert.Equal(pair[2].Length.ToString(), lastFrame.TrimEnd(':').Split(':').Last());
                // The last trace frame holds the i:j moves; a move that lowers both takes the
                // character at j of the second string.
                int[] moves = parts[1].Split(new[] { "@@@@" }, StringSplitOptions.RemoveEmptyEntries).Last().Split(':').Select(int.Parse).ToArray();
                string lcs = "";
                // The moves come as i,j pairs. The loop compares each pair with the one before it
                // and prepends the character it takes, because the trace runs from the end of the
                // strings back to the start.
                for (int m = 2; m + 1 < moves.Length; m += 2)
                    if (moves[m] < moves[m - 2] && moves[m + 1] < moves[m - 1])
                        lcs = pair[1][moves[m - 1] - 1] + lcs;
                Assert.Equal(pair[2], lcs);
            }
        }

        [Fact]
        public void DijkstraAndBellmanFordGiveTheShortestDistances()
        {
            const string sample = "AB4,AC1,CB2,BD1,CE5,DF3,EF1";
            // The route A→C→B costs 1+2 = 3, which beats AB at 4. Then D = 3+1 = 4, E = 1+5 = 6,
            // and F = min(4+3, 6+1) = 7. Both solvers must agree.
            Assert.Equal("B3,C1,D4,E6,F7", ShortestPaths(sample, 6, false));
            Assert.Equal("B3,C1,D4,E6,F7", ShortestPaths(sample, 6, true));
            // Deleting the line B-C after its weight was set leaves the line A-B with its weight.
            cDijkstraAndBellmanFord.ResetGraph();
            Draw(cDijkstraAndBellmanFord.AddGraph, 3, new[] { new[] { 0, 1 }, new[] { 1, 2 } });
            cDijkstraAndBellmanFord.AddFlowRate('A', 'B', 5);
            cDijkstraAndBellmanFord.AddFlowRate('B', 'C', 3);
            cDijkstraAndBellmanFord.AddGraph(150, 150, 5);
            // Unlike the max-flow record, the weight here is just 5, with no dash-joined fields.
            Assert.Matches(@"@@@65:50:135:150:rgb\(\d+,\d+,\d+\):0:0:5$", cDijkstraAndBellmanFord.AddGraph(250, 50, 5));
        }

        [Fact]
        public void HamiltonianCyclesAreListedBothWays()
        {
            // The square A-B-C-D yields its one cycle in both directions, each starting and ending
            // at A.
            Assert.Equal(new[] { "A,B,C,D,A", "A,D,C,B,A" }, Cycles(4, new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 0 }));
            // The chord A-C leads to the dead end A,C,B, from which the search backtracks.
            Assert.Equal(new[] { "A,B,C,D,E,A", "A,E,D,C,B,A" },
                Cycles(5, new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 4 }, new[] { 4, 0 }, new[] { 0, 2 }));
            // Nine vertices joined unless their letters are 3 or 6 apart take about 15000 search
            // steps, which the search runs without nesting a call for each step.
            string[] dense = Cycles(9, Enumerable.Range(0, 9).SelectMany(i => Enumerable.Range(i + 1, 8 - i).Where(j => (j - i) % 3 != 0).Select(j => new[] { i, j })).ToArray());
            Assert.Equal(3168, dense.Length);
            Assert.Equal("A,B,C,D,E,F,G,H,I,A", dense[0]);
            // With B deleted, the live vertices C, D, E sit at other places than their graph indexes.
            CHamiltonianCycle.ResetGraph();
            Draw(CHamiltonianCycle.AddGraph, 5, new int[0][]);
            // This soltype 3 click lands on B at (150,150); the other letters keep their names, so
            // the lines are then drawn between nodes A, C, D and E only.
            CHamiltonianCycle.AddGraph(150, 150, 3);
            Draw(CHamiltonianCycle.AddGraph, 0, new[] { new[] { 0, 2 }, new[] { 2, 3 }, new[] { 3, 4 }, new[] { 4, 0 } });
            Assert.Equal(new[] { "A,C,D,E,A", "A,E,D,C,A" },
                Regex.Matches(CHamiltonianCycle.GenerateAdjacencyMatrix(), @"[A-Z](,[A-Z])+").Cast<Match>().Select(m => m.Value));
            // Deleting the line A-B after its weight was set leaves the line B-C drawn.
            CHamiltonianCycle.ResetGraph();
            Draw(CHamiltonianCycle.AddGraph, 3, new[] { new[] { 0, 1 }, new[] { 1, 2 } });
            CHamiltonianCycle.AddFlowRate('A', 'B', 5);
            CHamiltonianCycle.AddGraph(50, 50, 5);
            // The line B-C runs from (165,150) to (235,50), and its weight field is empty because
            // only A-B was given one.
            Assert.Matches(@"@@@165:150:235:50:rgb\(\d+,\d+,\d+\):0:0:$", CHamiltonianCycle.AddGraph(150, 150, 5));
            CHamiltonianCycle.ResetGraph();
            // Once the graph is reset, the output is the empty string.
            Assert.Equal("", CHamiltonianCycle.GenerateAdjacencyMatrix());
        }

        [Fact]
        public void FractionalKnapsackFillsByProfitPerWeight()
        {
            // The array must be sized for three items before Solver runs. The string lists the
            // profits and then the weights, the capacity is 50, and mode 1 is the fractional kind.
            // Profit per weight is 6, 5 and 4, so items 0 and 1 go in whole and 20 of item 2's 30
            // fills the rest.
            CKnapsackProblem.GenerateArrayMatrix(3);
            string frames = CKnapsackProblem.Solver("60:100:120:10:20:30:", 50, 1).Split(new[] { "####" }, StringSplitOptions.None)[1];
            // The expected tail pairs items 0, 1 and 2 with 10, 20 and 20.
            Assert.EndsWith("20:20:0:0:10:1:20:2:20:@@@@", frames);
        }

        [Fact]
        public void ZeroOneKnapsackTracesTheItemsOfTheMaxProfit()
        {
            CKnapsackProblem.GenerateArrayMatrix(3);
            // Mode 0 is the 0/1 kind. With weights 1, 2, 3 and capacity 5 the best load is 100 +
            // 120 = 220.
            CKnapsackProblem.Solver("60:100:120:1:2:3:", 5, 0);
            Assert.Equal("", CKnapsackProblem.FillMatrixValues(-1));
            // Stepping back with -1 before the first step answers empty, while 0 starts at a frame
            // that begins with @@@.
            Assert.StartsWith("@@@", CKnapsackProblem.FillMatrixValues(0));
            // An argument of 16 jumps to the frame that states the maximum; each 1 after it walks
            // the trace back. Taking 120 leaves 100, and taking 100 leaves 0.
            Assert.Contains("Max Profit is 220", CKnapsackProblem.FillMatrixValues(16));
            Assert.Contains("Remaining profit is 100", CKnapsackProblem.FillMatrixValues(1));
            Assert.Contains("Remaining profit is 0", CKnapsackProblem.FillMatrixValues(1));
            // Next after the last step answers empty, as Previous before the first does, and
            // Previous then goes back one step.
            Assert.Equal("", CKnapsackProblem.FillMatrixValues(1));
            Assert.Contains("Remaining profit is 100", CKnapsackProblem.FillMatrixValues(-1));
            CKnapsackProblem.GenerateArrayMatrix(2);
            CKnapsackProblem.Solver("10:1:5:5:", 5, 0);
            // Both items weigh 5, so only one fits; the profit 10 already appears in row 1, so a
            // single step both skips item 2 and reaches 0.
            Assert.Contains("Max Profit is 10", CKnapsackProblem.FillMatrixValues(11));
            string step = CKnapsackProblem.FillMatrixValues(1);
            Assert.Contains("present on the previous Row 1", step);
            Assert.Contains("Remaining profit is 0", step);
            // The remaining profit 9 is in row 1 at capacity 6 to 8, not at the capacity 4 left.
            CKnapsackProblem.GenerateArrayMatrix(3);
            CKnapsackProblem.Solver("9:9:4:6:4:4:", 8, 0);
            // Two items of weight 4 give 9 + 4 = 13 within a capacity of 8.
            Assert.Contains("Max Profit is 13", CKnapsackProblem.FillMatrixValues(25));
            Assert.Contains("include this item with weight 4.", CKnapsackProblem.FillMatrixValues(1));
            step = CKnapsackProblem.FillMatrixValues(1);
            Assert.Contains("include this item with weight 4.", step);
            Assert.Contains("Remaining profit is 0", step);
        }

        [Fact]
        public void LongDivisionGivesQuotientAndRemainderOrDecimal()
        {
            // The divisor comes first and the dividend second, so 7 ÷ 2 gives quotient 3 remainder
            // 1, or 3.5 as a decimal.
            Assert.Contains("Solution is: Quotient 3 and Remainder is  1", new Division_().GenerateMatrix("2", "7", true));
            Assert.Contains("Solution is: 3.5<", new Division_().GenerateMatrix("2", "7", false));
            // With the trailing flag set, the call answers only the bare value: 1 ÷ 3 to four
            // places.
            Assert.Equal("0.3333", new Division_().GenerateMatrix("3", "1", false, 0, "", true));
            // A divisor of 0 is refused instead of searching for a multiple without end.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Division_().GenerateMatrix("0", "7", true));
            var division = new Division_();
            division.GenerateMatrix("4", "98", true);
            // 98 ÷ 4 = 24 remainder 2; FinalSolution exposes the quotient as a decimal and the
            // remainder as a double.
            Assert.Equal(24m, division.FinalSolution().Quotient);
            Assert.Equal(2.0, division.FinalSolution().Remainder);
            // 1234 ÷ 8 = 154.25.
            Assert.Contains("Solution is: 154.25<", new Division_().GenerateMatrix("8", "1234", false));
        }

        // Rows of digit cells per question, read from "txtDigit_question_row_column" ids.
        private static Dictionary<string, long> Rows(string html, string cellClass, bool unitsFirst)
        {
            var rows = new Dictionary<string, long>();
            // The id gives the question, row and column; the cell's text gives one digit.
            foreach (Match m in Regex.Matches(html, "txtDigit_(\\d+)_(\\d+)_(\\d+)\" class = \"" + cellClass + "\"/>(\\d)<"))
            {
                string key = m.Groups[1].Value + "_" + m.Groups[2].Value;
                long digit = int.Parse(m.Groups[4].Value);
                rows.TryGetValue(key, out long value);
                // Read left to right, the digits 3, 0, 5 build 305. With units first, column 1
                // holds units and column c adds digit × 10^(c−1), so 5 in column 1 and 3 in column
                // 3 make 305 as well.
                rows[key] = unitsFirst ? value + digit * (long)Math.Pow(10, int.Parse(m.Groups[3].Value) - 1) : value * 10 + digit;
            }
            return rows;
        }

        [Fact]
        public void AdditionAndSubtractionAnswersMatchTheirQuestions()
        {
            // 200 four-digit subtractions without borrow almost surely draw a first number with two
            // zeros, such as 3005. Operands of 5 and 6 digits are drawn as well.
            foreach (var (sign, carry, operands, count, digits) in new[] { ("+", 1, 3, 8, 4), ("+", 0, 2, 8, 4), ("-", 0, 2, 200, 4), ("-", 1, 2, 8, 4), ("+", 1, 2, 8, 5), ("-", 1, 2, 8, 6) })
            {
                var sheet = new cAdditionSubtraction();
                // The tuple holds sign, carry, operand count, question count and digit count,
                // passed as GenerateMatrix(count, operands, digits, carry, sign).
                string html = sheet.GenerateMatrix(count, operands, digits, carry, sign);
                var rows = Rows(html, "DigitCell", false);
                string[] answers = sheet.GetAnswers().Split('#')[0].TrimEnd(':').Split(':');
                for (int q = 1; q <= count; q++)
                {
                    // A key like "1_0" does not match question 11 because of the underscore;
                    // sorting by key puts the operand rows in order.
                    long[] numbers = rows.Where(r => r.Key.StartsWith(q + "_")).OrderBy(r => r.Key).Select(r => r.Value).ToArray();
                    // For "+" the answer must equal the sum of the rows; for "-" it must equal the
                    // first row minus the second.
                    Assert.Equal(sign == "+" ? numbers.Sum() : numbers[0] - numbers[1], long.Parse(answers[q - 1]));
                }
            }
            var fixedSheet = new cAdditionSubtraction();
            fixedSheet.SetTwoNumbers(503, 178);
            // The trailing true makes the sheet use the numbers set just before: 503 − 178 = 325,
            // which needs a borrow across the zero.
            fixedSheet.GenerateMatrix(1, 2, 3, 1, "-", true);
            Assert.Equal("325:#:", fixedSheet.GetAnswers());
        }

        [Fact]
        public void MultiplicationAnswersMatchTheirQuestions()
        {
            // Without carrying there is no carry row, so the multiplier is row 0, and the sign of a
            // one-digit multiplier takes a column beyond the answer's digits.
            foreach (var (count, carry, firstRow) in new[] { (6, 1, 1), (3, 0, 0) })
            {
                string html = CMultiplication.GenerateMatrix(count, 1, 2, carry);
                var rows = Rows(html, "DigitCell", true);
                // Answers are comma-separated. The last "::" part of each holds the product's
                // digits units first, with Z markers, so the code strips the Zs and reverses the
                // rest.
                string[] answers = CMultiplication.GetTestAnswer().TrimEnd(',').Split(',');
                for (int q = 1; q <= count; q++)
                {
                    string product = new string(answers[q - 1].Split(new[] { "::" }, StringSplitOptions.None).Last().Replace("Z", "").Reverse().ToArray());
                    // Multiplicand times multiplier, both read units first, must equal the
                    // product.
                    Assert.Equal(rows[q + "_" + firstRow] * rows[q + "_" + (firstRow + 1)], long.Parse(product));
                }
            }
        }

        [Fact]
        public void CountingMissingNumbersAndSmallestLargestWorksheets()
        {
            var counting = new cCounting();
            counting.GenerateMatrix(5, 12);
            // Counting from 5 up to 12 gives the eight values 5..12; swapping the arguments counts
            // down.
            Assert.Equal(Enumerable.Range(5, 8), counting.GetCountingAnswer());
            counting = new cCounting();
            counting.GenerateMatrix(12, 5);
            Assert.Equal(Enumerable.Range(5, 8).Reverse(), counting.GetCountingAnswer());

            var missing = new cMissingNumberS();
            string html = missing.GenerateMatrix(3, 6, 1, 100);
            // Each answer row starts with its first value; the rest of the row names the columns
            // drawn with a value.
            string[] rows = missing.GetMatrixAnswer().Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
            for (int r = 0; r < 3; r++)
            {
                int[] answer = rows[r].TrimEnd(':').Split(':').Select(int.Parse).ToArray();
                var shown = Regex.Matches(html, "txtAvalue_" + r + "_(\\d)\" class = \"AMatrixvalue\"/>(\\d+)<").Cast<Match>().ToArray();
                Assert.Equal(answer.Skip(1).OrderBy(p => p), shown.Select(m => int.Parse(m.Groups[1].Value)));
                // The cell in column c holds first value + c, so each row is a run of consecutive
                // numbers.
                Assert.All(shown, m => Assert.Equal(answer[0] + int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)));
            }
            // Six values from 1 to 10 start at 4 at the latest.
            missing.GenerateMatrix(20, 6, 1, 10);
            Assert.All(missing.GetMatrixAnswer().Split(new[] { "##" }, StringSplitOptions.RemoveEmptyEntries), row => Assert.InRange(int.Parse(row.Split(':')[0]), 1, 4));

            var smallLarge = new FindSmallestAndLargest();
            html = smallLarge.GenerateMatrix(3, 5, 1, 50);
            int[,] extremes = smallLarge.GetMatrixAnswer();
            for (int r = 0; r < 3; r++)
            {
                int[] values = Regex.Matches(html, "txtAvalue_" + r + "_\\d\" class = \"AMatrixvalue\"/>(\\d+)<").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
                Assert.Equal(5, values.Length);
                // Column 0 of the answer is each row's minimum and column 1 its maximum.
                Assert.Equal(values.Min(), extremes[r, 0]);
                Assert.Equal(values.Max(), extremes[r, 1]);
            }
        }

        [Fact]
        public void NumbersAndTimesTableWorksheets()
        {
            var numbers = new cNumericToNumber();
            numbers.GenerateMatrix(1, 7);
            Assert.Equal(Enumerable.Range(1, 7), numbers.GetCountingAnswer());
            numbers = new cNumericToNumber();
            string html = numbers.GenerateMatrixForRandom(4, 10, 30);
            int[] shown = Regex.Matches(html, "txtNumber_\\d+\" class = \"txtIDvalue\"/>(\\d+)<").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.Equal(shown.OrderBy(n => n), numbers.GetCountingAnswer().OrderBy(n => n));
            Assert.Equal(4, shown.Distinct().Count());
            // Four distinct numbers come back, all between 10 and 30.
            Assert.All(shown, n => Assert.InRange(n, 10, 30));
            // More numbers than the range holds repeat some, and the sheet still comes back.
            numbers = new cNumericToNumber();
            numbers.GenerateMatrixForRandom(10, 1, 5);
            // The asserted range of 1 to 4 shows that the upper argument 5 itself is never drawn.
            Assert.All(numbers.GetCountingAnswer(), n => Assert.InRange(n, 1, 4));

            var table = new cWriteTable();
            table.GenerateMatrixForTable(7, 1, 10);
            // Seven times 1 through 10.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => 7 * i), table.GetCountingAnswer());
            // Three questions leave the last right-hand cell empty.
            table = new cWriteTable();
            table.GenerateMatrixForTable(12, 3, 5);
            // The arguments are table, first multiplier and last multiplier: 12 × 3, 4, 5.
            Assert.Equal(new[] { 36, 48, 60 }, table.GetCountingAnswer());
            table = new cWriteTable();
            html = table.GenerateMatrixForRandomTable(6, 2, 10, 1, 11);
            // Each question is shown as "a*b", and its product must match one of the answers.
            var products = Regex.Matches(html, "class = \"txtNumber\"/>(\\d+)\\*(\\d+)<").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value) * int.Parse(m.Groups[2].Value));
            Assert.Equal(products.OrderBy(n => n), table.GetCountingAnswer().OrderBy(n => n));
            Assert.Equal(6, products.Count());
        }

        [Fact]
        public void ConversionEndsWithTheConvertedAmount()
        {
            // Removes the tags, the &nbsp markers and all whitespace, so only the plain text is
            // compared.
            string Text(string html) => Regex.Replace(Regex.Replace(html, "<[^>]*>", ""), "&nbsp|\\s", "");
            // 3 of the larger unit and 25 of the smaller give 3·1000 + 25 = 3025 grams; the next
            // two cases convert 2500 of the smaller unit into 2.500, and 4 and 7 into 4007 ml.
            Assert.EndsWith("3025Gram", Text(new cConversion().ConvertTO(3, 25, 1, 0)));
            Assert.EndsWith("=2.500", Text(new cConversion().ConvertTO(0, 2500, 2, 0)));
            Assert.EndsWith("4007Ml", Text(new cConversion().ConvertTO(4, 7, 1, 1)));
        }
    }
}
