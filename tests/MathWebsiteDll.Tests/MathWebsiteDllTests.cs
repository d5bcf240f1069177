/*
 * xUnit facts that run the math library's solvers and check the HTML they return, either by
 * reading the coloured `<font>` pieces after the last copy of a marker or by flattening the last
 * answer table to plain text. Starting from the last marker means only the final answer is
 * checked, not the working shown before it. Some facts first load CSV data from a Data folder
 * beside the test binaries, because the solvers read that data from static state. The circle fact
 * saves the static tables it changes and puts them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MathAlgoLibrary;
using MathWebsiteDll.Class910;
using MathWebsiteDll.Elementary;
using MathWebsiteDll.ImageSvd;
using MathWebsiteDll.MathGLibrary;
using MathWebsiteDll.PrimaryClass.ClsFour;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class MathWebsiteDllTests
    {
        /// <summary>
        /// Resolved against the app domain base directory, so Trigonometry.csv, EnglishRules.csv
        /// and CircleFormula.csv must be copied to the test output folder.
        /// </summary>
        static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        // The coloured text pieces of the last table that starts with the given marker.
        static List<string> LastPieces(string html, string marker)
        {
            // Starts at the last occurrence so earlier working tables are skipped; if the marker
            // is absent, LastIndexOf gives -1 and Substring throws, which fails the test.
            string part = html.Substring(html.LastIndexOf(marker));
            // Captures only font text with no nested tag and trims it, so "<font color=red> 5
            // </font>" yields "5".
            return Regex.Matches(part, "<font color=[^>]*>([^<]*)</font>").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToList();
        }

        static string Text(string html)
        {
            // Tags become spaces before whitespace is collapsed, so "<td>1</td><td>2</td>" reads
            // "1 2" and a stacked fraction 1 over 2 also reads "1 2".
            return Regex.Replace(Regex.Replace(html, "<[^>]*>", " "), @"\s+", " ").Trim();
        }

        static string LastFraction(string html)
        {
            // The final two coloured pieces are the answer's numerator and denominator, joined
            // here as "a/b".
            var p = LastPieces(html, "<table class=\"AnswerTable\">");
            return p[p.Count - 2] + "/" + p[p.Count - 1];
        }

        [Fact]
        public void FractionsAddSubtractAndCompare()
        {
            // Mode 2 evaluates an expression: 1/2+1/3 = 3/6+2/6 = 5/6.
            Assert.Equal("5/6", LastFraction(new cFraction().Solver("1/2+1/3", 2)));
            Assert.Equal("5/12", LastFraction(new cFraction().Solver("2/3-1/4", 2)));
            Assert.Equal("2/5", LastFraction(new cFraction().Solver("1/5+3/5-2/5", 2)));
            // Mode 1 compares two fractions and ends on the larger: 3/4 = 9/12 beats 2/3 = 8/12.
            Assert.Equal("3/4", LastFraction(new cFraction().Solver("3/4,2/3", 1)));
            Assert.Equal("5/7", LastFraction(new cFraction().Solver("2/7,5/7", 1)));
            // A third operand is rejected in both modes.
            Assert.Contains("Given Expression is not Correct", new cFraction().Solver("1/2+1/3+1/4", 2));
            Assert.Contains("Given Expression is not Correct", new cFraction().Solver("1/2,1/3,1/4", 1));
        }

        [Fact]
        public void DmasEndsWithTheValue()
        {
            // 12/4+2*5 = 3+10 = 13; division and multiplication are done before addition, and
            // spaces make no difference.
            Assert.Equal("13", LastPieces(new cDmas().SolveExpression("12/4+2*5"), "OnelinerNew").Last());
            Assert.Equal("13", LastPieces(new cDmas().SolveExpression("12 / 4 + 2 * 5"), "OnelinerNew").Last());
        }

        [Fact]
        public void FactorsOfANumber()
        {
            // With true the factors come back as a bare comma list instead of HTML.
            Assert.Equal("1,2,3,4,6,12", new cFindFactorsToNumber().FindFactorForNumberMultiply("12", true));
            Assert.Equal("1,2,3,4,6,9,12,18,36", LastPieces(new cFindFactorsToNumber().FindFactorForNumberMultiply("36"), "Factors are").Last());
            Assert.Equal("1,2,4,7,14,28", LastPieces(new cFindFactorsToNumber().FindFactorForNumberDivision("28"), "Factors are").Last());
        }

        [Fact]
        public void DecimalToFraction()
        {
            // "0.75" is reduced to 3/4, and a whole number comes back unchanged.
            Assert.Equal("3/4", ClsDecimalToFraction.ConvertToDecimal("0.75"));
            Assert.Equal("5", ClsDecimalToFraction.ConvertToDecimal("5"));
        }

        [Fact]
        public void BarChartFormHasCaptionAndRows()
        {
            string html = new cBarchart().GenerateTable(3);
            Assert.Contains("id = \"txtCaption\"", html);
            // Three rows give six value cells; the id txtvalue_2_2 shows that the row and column
            // indices reach 2.
            Assert.Equal(6, Regex.Matches(html, "class = \"AMatrixvalue\"").Count);
            Assert.Contains("id = \"txtvalue_2_2\"", html);
        }

        static double LastValue(string html)
        {
            // double.Parse uses the current culture here, so the answer must be written with a dot
            // where that culture expects one.
            return double.Parse(LastPieces(html, "<table class=\"AnswerTable\">").Last());
        }

        [Fact]
        public void StatisticsMeanMedianMode()
        {
            // Four class intervals, then their four frequencies, each followed by a colon. Mean:
            // midpoints 5,15,25,35 give (10+75+175+140)/18 = 400/18 = 22.222.
            string g = "0-10:10-20:20-30:30-40:2:5:7:4:";
            // All three mean methods must give the same value, compared to four decimal places.
            for (int method = 1; method <= 3; method++)
                Assert.Equal(22.22222, LastValue(new cStatistics().GenerateMeanTable(g, 2, method)), 4);
            // N/2 = 9 falls in 20-30 (cumulative 7 before it, f = 7): 20 + (9-7)/7·10 = 22.857.
            Assert.Equal(22.85714, LastValue(new cStatistics().GenerateMedianTable(g, 2)), 4);
            // Modal class 20-30: 20 + (7-5)/(2·7-5-4)·10 = 24.
            Assert.Equal(24, LastValue(new cStatistics().GenerateModeTable(g, 2)), 4);
            // Ungrouped values 2,4,6 with frequencies 3,5,2: (6+20+12)/10 = 3.8.
            Assert.Equal(3.8, LastValue(new cStatistics().GenerateMeanTable("2:4:6:3:5:2:", 1, 2)), 4);
        }

        static string Trigo(string expression)
        {
            string html = new cNewPostfixTrigo().SolveGenericExpression(expression);
            // Only the text after the last MainAnswerTable is kept, so a result like 1/2 reads "1
            // 2".
            return Text(html.Substring(html.LastIndexOf("<table class=MainAnswerTable>")));
        }

        [Fact]
        public void TrigonometryAtStandardAngles()
        {
            // Loads the angle values into static state, so this must run before any Trigo call.
            TrigoSpecificAngle.ReadTrigonometryFile(Path.Combine(DataFolder, "Trigonometry.csv"));
            // 1/2 + 1/2 = 1.
            Assert.EndsWith("= 1", Trigo("SIN30+COS60"));
            // 1 ÷ 1/2 = 2.
            Assert.Equal("2", Trigo("TAN45/SIN30"));
            Assert.EndsWith("= 1", Trigo("SIN30^2+COS30^2"));
            Assert.Equal("1", Trigo("COSEC30-COT45"));
            // The sum stays over its common denominator as "1-1 over 2" before it reaches 0.
            Assert.Equal("1-1 2 = 0", Trigo("SIN30-COS60"));
            // Function names are accepted in lower case.
            Assert.EndsWith("= 1", Trigo("sin30+cos60"));
            // An angle whose value is 0: a zero operand last and first drops out of the sum, and a zero product is 0.
            Assert.Equal("1 2", Trigo("SIN30+SIN0"));
            Assert.Equal("1", Trigo("SIN0+COS0"));
            Assert.Equal("0", Trigo("SIN0*TAN45"));
            // A factor after ")" multiplies the whole bracket; a bracket under "/" is one denominator.
            Assert.EndsWith("= 2", Trigo("(SIN30+COS60)*2"));
            // 1/2 ÷ (1+1) = 1/4.
            Assert.Equal("1 4", Trigo("SIN30/(1+TAN45)"));
            // A power after ")" raises the bracket alone, not the factor before it.
            Assert.Equal("(4+2\u221A3) 4", Trigo("(SIN30+COS30)^2"));
            // 2·((1+√3)/2)^2 = 2(4+2√3)/4; the factor 2 stays outside the squared bracket.
            Assert.Equal("2(4+2\u221A3) 4", Trigo("2(SIN30+COS30)^2"));
            // A power after a plain number raises that number alone.
            Assert.Equal("1 8", Trigo("COS60/2^2"));
            // A bracket repeated in every denominator or every numerator is taken once.
            Assert.EndsWith("(20-10\u221A3)", Trigo("2/(1+COS30)+3/(1+COS30)"));
            // 2(1+√3/2) + 4(1+√3/2) = 6 + 3√3 = 3(2+√3).
            Assert.EndsWith("= 3(2+\u221A3)", Trigo("2(1+COS30)+4(1+COS30)"));
            // A common factor folded into a numerator of two factors is kept.
            Assert.Equal("(8-4\u221A3)(7+4\u221A3)", Trigo("2(2+2SIN60)^2/(1+COS30)"));
            // A factor before a bracket that the other operands lack stays in the sum.
            Assert.EndsWith("= (6+2\u221A3) 2", Trigo("1+2(1+COS30)"));
            // 1/2 + 2·(1+1)^2 = 1/2 + 8 = 17/2.
            Assert.EndsWith("= 17 2", Trigo("SIN30+2(1+TAN45)^2"));
            // A denominator of several trig factors scales the other numerators by what they lack, not its own numerator.
            Assert.EndsWith("= (1+sin20cos20) sin20cos20", Trigo("1/(SIN20*COS20)+1"));
            Assert.EndsWith("= (2tan20+3sin20cos20) sin20cos20tan20", Trigo("2/(SIN20*COS20)+3/TAN20"));
            // A trig factor a term lacks is taken as often as the common denominator holds it.
            Assert.EndsWith("= (3+2cos 2 20) cos 2 20", Trigo("3/(COS20*COS20)+2"));
        }

        [Fact]
        public void CircleTangentAndSecant()
        {
            // A shallow clone of the static table array; the null-conditional keeps a null table
            // as null so the finally block can restore it.
            var savedTable = (CommonClass.TableInfo[])CommonClass.sTableInfo?.Clone();
            int savedCounter = CommonClass.iTableCounter;
            var savedRules = sEnglishRules.englishRules;
            try
            {
                // FindValue reads both files from static state, so they are loaded first.
                sEnglishRules.ReadEnglishRules(Path.Combine(DataFolder, "EnglishRules.csv"));
                CommonClass.ReadMensurationFile2(Path.Combine(DataFolder, "CircleFormula.csv"));

                // The output has sections separated by "###", and the answer is in the third. PT²
                // = PA·PB = 4·9 = 36, so PT = 6.
                string[] parts = new cCircleSecantTangent().FindValue("PT is a tangent. PAB is a secant. PA=4. PB=9.").Split(new[] { "###" }, StringSplitOptions.None);
                Assert.EndsWith("PT=6", Text(parts[2]));
                // 2.5·10 = 25, so PT = 5.
                parts = new cCircleSecantTangent().FindValue("PT is a tangent. PAB is a secant. PA=2.5. PB=10.").Split(new[] { "###" }, StringSplitOptions.None);
                Assert.EndsWith("PT=5", Text(parts[2]));
                // Without PB there is nothing to multiply, and a message is returned instead of a
                // length.
                parts = new cCircleSecantTangent().FindValue("PT is a tangent. PAB is a secant. PA=4.").Split(new[] { "###" }, StringSplitOptions.None);
                Assert.Equal("Input not sufficient please give more input", Text(parts[2]));
                // The value of a spaced "=" is not also given to the line before it.
                parts = new cCircleSecantTangent().FindValue("PAB is a secant. PT is a tangent and PA = 4 and PB = 9.").Split(new[] { "###" }, StringSplitOptions.None);
                Assert.EndsWith("PT=6", Text(parts[2]));
                // The external point comes from the secant, not from a centre stated after it.
                var centre = new cEnglishRules { NumberofValues = 1, LineorPontType = "center", ConditionCount = 3 };
                centre.Values.Add(0);
                centre.Conditions.AddRange(new[] { "#", "is", "center" });
                sEnglishRules.englishRules.Add(centre);
                parts = new cCircleSecantTangent().FindValue("PT is a tangent. PAB is a secant. O is the center. PA=4. PB=9.").Split(new[] { "###" }, StringSplitOptions.None);
                Assert.EndsWith("PT=6", Text(parts[2]));
            }
            finally
            {
                CommonClass.sTableInfo = savedTable;
                CommonClass.iTableCounter = savedCounter;
                sEnglishRules.englishRules = savedRules;
            }
        }

        [Fact]
        public void PolynomialReaderTakesEachTermsPowerAndCoefficient()
        {
            // Tokenize keeps the terms in input order, not by power, and reports the highest power
            // separately.
            int maxPower;
            string variable;
            // A constant before another term is a term of power 0.
            var terms = cCommonMaths.Tokenize("6-5x+x^2", out maxPower, out variable);
            // A bare x counts as coefficient 1.
            Assert.Equal(new[] { "0:6", "1:-5", "2:1" }, terms.Select(t => t.Power + ":" + t.Coefficient));
            terms = cCommonMaths.Tokenize("x^2-6+x^3", out maxPower, out variable);
            Assert.Equal(new[] { "2:1", "0:-6", "3:1" }, terms.Select(t => t.Power + ":" + t.Coefficient));
            Assert.Equal(3, maxPower);
            // A last term of power 1 keeps the coefficient read before its variable.
            terms = cCommonMaths.Tokenize("x^2-5x", out maxPower, out variable);
            Assert.Equal(new[] { "2:1", "1:-5" }, terms.Select(t => t.Power + ":" + t.Coefficient));
        }

        [Fact]
        public void SolveExpressionAtAValue()
        {
            // X = 3: 2·3+1 = 7.
            Assert.Equal(7f, new ClsSolveExpression().Solve("2X+1", 3));
            Assert.Equal(5f, new ClsSolveExpression().Solve("X^2-4", 3));
            // Angles are in radians: sin 3 ≈ 0.14112.
            Assert.Equal(0.14112, new ClsSolveExpression().Solve("SINX", 3), 4);
            // A bracket at the end, an operator after ")", and a "+" after ")" that folds the "*" before it.
            Assert.Equal(8f, new ClsSolveExpression().Solve("2*(X+1)", 3));
            // (3+1)·(3-1) = 8.
            Assert.Equal(8f, new ClsSolveExpression().Solve("(X+1)*(X-1)", 3));
            // 2·4+3 = 11.
            Assert.Equal(11f, new ClsSolveExpression().Solve("2*(X+1)+3", 3));
            // sec 0 = 1/cos 0 = 1.
            Assert.Equal(1f, new ClsSolveExpression().Solve("SECX", 0));
            // 1/sin 1 ≈ 1.18840.
            Assert.Equal(1.18840, new ClsSolveExpression().Solve("COSECX", 1), 4);
            // e^1 ≈ 2.71828.
            Assert.Equal(2.71828, new ClsSolveExpression().Solve("E^X", 1), 4);
            // A function written with its bracket.
            Assert.Equal(-0.75680, new ClsSolveExpression().Solve("SIN(X+1)", 3), 4);
            // A leading minus, and a minus just after "(", are taken from 0.
            Assert.Equal(-5f, new ClsSolveExpression().Solve("-X^2+4", 3));
            Assert.Equal(-6f, new ClsSolveExpression().Solve("2*(-X)", 3));
        }

        [Fact]
        public void CombinationsAndPermutations()
        {
            // Size-2 combinations in the input order of the items.
            Assert.Equal(new[] { "AB", "AC", "BC" }, sCombination.GenerateAllCombination(new List<string> { "A", "B", "C" }, 2));
            // With no size given, every size from 1 up is listed, smallest sizes first.
            Assert.Equal(new[] { "A", "B", "C", "AB", "AC", "BC", "ABC" }, sCombination.GenerateAllCombination(new List<string> { "A", "B", "C" }));
            // Each pair appears in both orders before the next pair begins.
            Assert.Equal(new[] { "AB", "BA", "AC", "CA", "BC", "CB" }, sPermutation.GetAllPermutation(new[] { "A", "B", "C" }, 2));
        }

        [Fact]
        public void ImageToGrayscaleMatrix()
        {
            TempFolder.Run(() =>
            {
                // A 2×2 image with one pure colour per pixel, so each grey level can be checked on
                // its own.
                using (var image = new Bitmap(2, 2))
                {
                    image.SetPixel(0, 0, Color.Red);
                    image.SetPixel(1, 0, Color.White);
                    image.SetPixel(0, 1, Color.Blue);
                    image.SetPixel(1, 1, Color.Black);
                    // Written as PNG to a fixed path despite the .jpg name; LoadBitmMap takes no
                    // argument, so the image must exist before that call.
                    image.Save("D:\\SvdImage.jpg", ImageFormat.Png);
                }
                CTextSvd.LoadBitmMap();
                // MatrixA is indexed [y, x], so pixel (1,0), which is white, lands in [0,1]. Red
                // gives 0.3, blue 0.11, white 1 and black 0.
                Assert.Equal(new double[,] { { 0.3, 1 }, { 0.11, 0 } }, CTextSvd.MatrixA);
            });
        }
    }
}
