/*
 * Runs the transportation and assignment solvers, the right-triangle trigonometry class and the
 * similar-triangles proof through their public calls, then reads the results back out of the HTML
 * or delimited strings they return. Each check builds a fresh solver and pulls values out with
 * regular expressions, so exact tag names, classes, ids and wording in the output are part of what
 * is tested. The ratio self-test also writes a save file into the user profile folder and deletes
 * it again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ORManagement;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class OperationsResearchAndTriangleTests
    {
        // method: 0 north-west, 1 least cost, 2 Vogel, 3 to 5 MODI after north-west, least cost or Vogel.
        [Theory]
        [InlineData("2:3:1:5:4:8:", "20:30:20:", "30:40:", 3, 2, 0, 310)]
        [InlineData("2:3:1:5:4:8:", "20:30:20:", "30:40:", 3, 2, 1, 210)]
        [InlineData("2:3:1:5:4:8:", "20:30:20:", "30:40:", 3, 2, 2, 210)]
        [InlineData("2:3:1:5:4:8:", "20:30:20:", "30:40:", 3, 2, 3, 210)]
        // MODI: a theta tie empties two cells, one leaves and the other stays in the basis with 0.
        [InlineData("10:2:20:11:12:7:9:20:4:14:16:18:", "5:15:15:15:", "15:25:10:", 4, 3, 3, 435)]
        // MODI: the north-west start has fewer than m+n-1 cells, so a zero allocation joins them.
        [InlineData("2:3:11:7:1:0:6:1:5:8:15:9:", "7:5:3:2:", "6:1:10:", 4, 3, 3, 100)]
        [InlineData("2:3:0:5:4:0:", "20:30:20:", "30:40:", 3, 2, 1, 150)]
        [InlineData("0:2:3:0:5:4:", "20:20:30:", "30:40:", 3, 2, 2, 150)]
        [InlineData("16:50:7:31:46:12:3:28:11:", "17:40:18:", "20:40:15:", 3, 3, 2, 2070)]
        [InlineData("5:5:5:5:", "10:10:", "10:10:", 2, 2, 2, 100)]
        public void TransportationProblemEndsWithItsTotalCost(string costs, string demand, string supply, int demands, int supplies, int method, int total)
        {
            // The first case reads as two supply rows 2,3,1 and 5,4,8 against demand columns
            // 20,30,20. North-west then places 20 at cost 2, 10 at 3, 20 at 4 and 20 at 8, which
            // gives 310. Least cost takes cells 1, 2, 4 and 5 and reaches 210.
            var problem = new TransportationProblem();
            // The data has to be loaded before any solver call, because each solver works on the
            // matrix stored here.
            problem.UpdateCostSupplyAndDemand(costs, demand, supply, demands, supplies);
            if (method == 0) problem.SolverNorthWest(false);
            else if (method == 1) problem.MinimumCostMethod(false);
            else if (method == 2) problem.VogelApproximation(false);
            else problem.ModiMethod(method - 2);
            // The output can print several totals, one per table shown, so only the last match
            // counts as the final cost. If no total is printed, indexing at Count - 1 throws.
            var totals = Regex.Matches(string.Join("", problem.My_Matrix()), "Total Cost of Transportation is :(\\d+)");
            Assert.Equal(total.ToString(), totals[totals.Count - 1].Groups[1].Value);
        }

        /// <summary>
        /// For the 3 by 3 matrix, type 1 picks 2 + 6 + 1 = 9 and type 2 picks 7 + 6 + 8 = 21, so
        /// type 1 minimises and type 2 maximises.
        /// </summary>
        [Theory]
        [InlineData(3, "9:2:7:6:4:3:5:8:1:", 1, "R1C2:2 R2C1:6 R3C3:1")]
        [InlineData(3, "9:2:7:6:4:3:5:8:1:", 2, "R1C3:7 R2C1:6 R3C2:8")]
        [InlineData(2, "1:1:1:1:", 1, "R1C1:1 R2C2:1")]
        [InlineData(4, "10:15:24:30:16:20:28:9:12:18:30:16:9:24:32:8:", 1, "R1C3:24 R2C4:9 R3C2:18 R4C1:9")]
        // The passes stall again after an arbitrary allocation: another one is made in the same round.
        [InlineData(3, "1:1:1:1:1:1:1:1:1:", 1, "R1C1:1 R2C2:1 R3C3:1")]
        // The arbitrary choices leave a row unassigned with every line ticked: the round is retried from another zero.
        [InlineData(4, "6:8:6:6:8:7:1:1:2:4:8:8:3:5:4:7:", 1, "R1C3:6 R2C4:1 R3C1:2 R4C2:5")]
        public void AssignmentProblemAllocatesEveryRow(int jobs, string costs, int type, string allocation)
        {
            string html = new cAssignmentProblem().Solver(jobs, costs, type);
            Assert.DoesNotContain("Failed To Make All Allocations", html);
            // Only the last table is searched, so the tables from earlier rounds are skipped. Each
            // id holds one digit for the column and then one for the row, so this pattern reads at
            // most 9 jobs.
            var cells = Regex.Matches(html.Substring(html.LastIndexOf("<table")), "ZerotxtCost_(\\d)(\\d)\" class=\"FinalSolution\">(\\d+)<");
            // The cells are rebuilt as R<row>C<column>:<cost> in the order they appear in the
            // markup.
            Assert.Equal(allocation, string.Join(" ", cells.Cast<Match>().Select(m => "R" + m.Groups[2].Value + "C" + m.Groups[1].Value + ":" + m.Groups[3].Value)));

            // An instance that solved another problem first reduces the same columns.
            var reused = new cAssignmentProblem();
            // Solving a different 3 by 3 problem first leaves whatever state the instance keeps
            // after a solve.
            reused.Solver(3, "9:2:7:6:4:3:5:8:1:", 1);
            // Gathers every "Minimum Value for Column" line up to the next tag, in order, so the
            // column reductions of two runs can be compared as text.
            Func<string, string> columns = h => string.Join(" ", Regex.Matches(h, "Minimum Value for Column[^<]*").Cast<Match>().Select(m => m.Value));
            // The reused instance has to print the same column minima as the fresh one for the
            // same input.
            Assert.Equal(columns(html), columns(reused.Solver(jobs, costs, type)));
        }

        /// <summary>
        /// Turns each ratio row into Name(vertex)=numerator/denominator=value, for example
        /// Sin(C)=AB/AC=3/5. The side names come from the TdLower and TdDeno cells of the nested
        /// fraction table.
        /// </summary>
        private static string Ratios(string html)
        {
            var rows = Regex.Matches(html, "<td>(\\w+\\(\\w\\))</td>.*?TdLower\">(\\w+)</td></tr><tr><td  class=\"TdDeno\">(\\w+)</td></tr></table></td><td>([^<]+)</td>");
            return string.Join(" ", rows.Cast<Match>().Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value + "/" + m.Groups[3].Value + "=" + m.Groups[4].Value));
        }

        [Fact]
        public void RightTriangleFindsTheMissingSideAndTheSixRatios()
        {
            // The arguments are hypotenuse, base, perpendicular and the three vertex names. The
            // reply starts with 1#$# and then lists hypotenuse, perpendicular and base: 5, 3, 4
            // here, where 5 = sqrt(4·4 + 3·3).
            string answer = new cTrigonometry().Solve("", "4", "3", "A:B:C");
            Assert.StartsWith("1#$#5$$3$$4$$", answer);
            Assert.Equal("Sin(C)=AB/AC=3/5 Cos(C)=BC/AC=4/5 Tan(C)=AB/BC=3/4 Cosec(C)=AC/AB=5/3 Sec(C)=AC/BC=5/4 Cot(C)=BC/AB=4/3", Ratios(answer));

            // With hypotenuse 13 and base 12 the perpendicular is sqrt(169 - 144) = 5, so the
            // reply reads 13, 5, 12.
            answer = new cTrigonometry().Solve("13", "12", "", "P:Q:R");
            Assert.StartsWith("1#$#13$$5$$12$$", answer);
            Assert.StartsWith("Sin(R)=PQ/PR=5/13 Cos(R)=QR/PR=12/13", Ratios(answer));

            // The drawing starts with the same status and side prefix, followed by a single SVG
            // element.
            string drawing = new cTrigonometry().DrawTriangle("", "4", "3", "A:B:C");
            Assert.StartsWith("1#$#5$$3$$4$$<svg", drawing);
            Assert.EndsWith("</svg>", drawing);
            // A side over 300 is scaled down rather than to a point.
            Assert.Contains("100,325,400,325,100,100", new cTrigonometry().DrawTriangle("", "400", "300", "A:B:C"));
        }

        [Fact]
        public void RightTriangleMessages()
        {
            // No hypotenuse and only one other side.
            Assert.Equal("0#$#<h1 class=\"ErrorText\" > At least two value's required</h1>", new cTrigonometry().Solve("", "4", "", "A:B:C"));
            // A hypotenuse with neither base nor perpendicular: the last else.
            Assert.Equal("0#$#<h1 class=\"ErrorText\" > At least two value's required</h1>", new cTrigonometry().Solve("5", "", "", "A:B:C"));
            // The second argument is the base, so a hypotenuse of 3 against a base of 4 gets the
            // base message.
            Assert.Equal("0#$#<h1 class=\"ErrorText\" >Hypotenuse cannot be less than Base </h1>", new cTrigonometry().Solve("3", "4", "", "A:B:C"));
            // The third argument is the perpendicular, so the same lengths get the perpendicular
            // message instead.
            Assert.Equal("0#$#<h1 class=\"ErrorText\" >Hypotenuse cannot be less than Perpandicular </h1>", new cTrigonometry().Solve("3", "", "4", "A:B:C"));
        }

        [Fact]
        public void RatioSelfTestAnswerBankAgreesWithItsQuestions()
        {
            var quiz = new cTrigonometry();
            // The quiz keeps the questions it generated, and GetFinalSolution then builds its
            // answer bank from them.
            string html = quiz.CreateTestYourself();
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Listing the folder before and after the save is the only way the test finds the new
            // file. Single throws if no new TrigoRatioTest_ file appears, or if more than one
            // does.
            var before = Directory.GetFiles(profile);
            string bank = quiz.GetFinalSolution("my answers", true);
            string saved = Directory.GetFiles(profile).Except(before).Single(f => f.Contains("TrigoRatioTest_"));
            try
            {
                // A loaded save holds the user's text and the answer bank, separated by $::$.
                var reloaded = new cTrigonometry().LoadSaveFile(saved).Split(new[] { "$::$" }, StringSplitOptions.None);
                Assert.Equal("my answers", reloaded[0]);
                Assert.Equal(bank, reloaded[1]);
            }
            finally
            {
                File.Delete(saved);
            }

            // Each question starts with "<label>Ques ", and the text before the first one is
            // dropped.
            var questions = html.Split(new[] { "<label>Ques " }, StringSplitOptions.None).Skip(1).ToArray();
            // Each answer reads missing::side/side::value three times over, with one answer after
            // each ## marker.
            var answers = bank.Split(new[] { "##" }, StringSplitOptions.None).Skip(1).ToArray();
            Assert.Equal(10, questions.Length);
            // Sorting the letters makes side names order-free, so BA and AB become the same key.
            Func<string, string> key = s => string.Concat(s.OrderBy(c => c));
            for (int q = 0; q < 10; q++)
            {
                string right = Regex.Match(questions[q], "right angled at\\s+<b[^>]*>(\\w)</b>").Groups[1].Value;
                var len = Regex.Matches(questions[q], "(\\w\\w)=(\\d+) units").Cast<Match>().ToDictionary(m => key(m.Groups[1].Value), m => int.Parse(m.Groups[2].Value));
                string asked = Regex.Match(questions[q], "<label>(\\w\\w)</label>").Groups[1].Value;
                // The hypotenuse is the only side that leaves out the right-angle vertex. Its two
                // letters are what remains of all the letters in the three sides once that vertex
                // is removed.
                string hyp = key(new string(asked.Concat(len.Keys.SelectMany(k => k)).Distinct().Where(c => c.ToString() != right).ToArray()));
                // If the asked side is the hypotenuse, the answer is sqrt(a² + b²), so 3 and 4
                // give 5. Otherwise it is sqrt(h² - other²), so 13 and 5 give 12. The result is
                // rounded to a whole number.
                int missing = key(asked) == hyp ? (int)Math.Round(Math.Sqrt(len.Values.Sum(v => v * v)))
                    : (int)Math.Round(Math.Sqrt(len[hyp] * len[hyp] - len.Where(p => p.Key != hyp).Single().Value * len.Where(p => p.Key != hyp).Single().Value));
                // The missing length is stored so that all three sides have lengths for the ratio
                // checks.
                len[key(asked)] = missing;
                var a = answers[q].Split(new[] { "::" }, StringSplitOptions.None);
                Assert.Equal(missing.ToString(), a[0]);
                var ratios = Regex.Matches(questions[q], "<td>(\\w+)\\((\\w)\\)</td>").Cast<Match>().ToArray();
                Assert.Equal(3, ratios.Length);
                for (int r = 0; r < 3; r++)
                {
                    string angle = ratios[r].Groups[2].Value;
                    // The opposite side is the one without the angle letter. The adjacent side
                    // holds both the angle and the right-angle vertex.
                    string opp = len.Keys.Single(k => !k.Contains(angle)), adj = len.Keys.Single(k => k.Contains(angle) && k.Contains(right));
                    // Each ratio name maps to its numerator and denominator sides, and a name not
                    // in the map throws.
                    var pair = new Dictionary<string, string[]> { { "Sin", new[] { opp, hyp } }, { "Cos", new[] { adj, hyp } }, { "Tan", new[] { opp, adj } },
                        { "Cosec", new[] { hyp, opp } }, { "Sec", new[] { hyp, adj } }, { "Cot", new[] { adj, opp } } }[ratios[r].Groups[1].Value];
                    // Ratio r has its side names at index 1 + 2r and its value at index 2 + 2r.
                    // The value is written as unreduced lengths, such as 3/5.
                    var name = a[1 + 2 * r].Split('/');
                    Assert.Equal(pair, name.Select(key).ToArray());
                    Assert.Equal(len[pair[0]] + "/" + len[pair[1]], a[2 + 2 * r]);
                }
            }
        }

        [Fact]
        public void SimilarTrianglesProofFindsTheSimilarPairsAndParallels()
        {
            // With an empty input the solver proves its own fixed figure, and the test checks two
            // similar-triangle pairs and two parallel lines in the text.
            string proof = new nTriangle.cTriangle().Solver("");
            Assert.Contains("△BAC ~ △DAB", proof);
            Assert.Contains("△BCA ~ △DCB", proof);
            Assert.Contains("Line DM is parallel to AB", proof);
            Assert.Contains("Line DN is parallel to BC", proof);
        }
    }
}
