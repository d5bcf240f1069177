/*
 * Drives the formula pages end to end: each test writes a small CSV of formulas and input columns,
 * builds the page, then submits input strings and checks the answer text. A submit string holds
 * the input values separated by underscores in the order of the row's input columns, with the row
 * index last. Each test builds its page before any submit call.
 */
using System;
using System.IO;
using FenvaLix;
using MathAlgoLibrary;
using Xunit;

namespace MathWebsiteDll.Tests
{
    public class FormulaPageTests
    {
        [Fact]
        public void MensurationPageAnswersASubmittedRow()
        {
            TempFolder.Run(() =>
            {
                File.WriteAllText("Area.csv", "SubHeading,FormulaText,FormulaCountEqual,FormulaCount,InputCount,OtherValue\n" +
                    "Rectangle,Area = L*B,0,1,2,Area:L*B,Length,L,Breadth,B\n" +
                    "Slope,m = (Y2-Y1)/(X2-X1),1,1,4,D=X2-X1,Slope:(Y2-Y1)/D,X1,X1,Y1,Y1,X2,X2,Y2,Y2\n");
                // The input ids join the row's variable names with the row index, as in L_B_0.
                string page = new CAutoFileGeneration().Initalize("Data", "Area.csv", "Mensuration", "Submit(this.id)", 1);
                Assert.Contains("id = L_B_0", page);
                // L=4, B=5 and row 0 give 4*5=20.
                Assert.Equal("Area:20", new CAutoFileGeneration().GetSubmitAnswerA("4_5_0"));
                // Decimal input works: 2.5*4=10.
                Assert.Equal("Area:10", new CAutoFileGeneration().GetSubmitAnswerA("2.5_4_0"));
                Assert.Contains("Input Cannot be empty", new CAutoFileGeneration().GetSubmitAnswerA(" _5_0"));
                // A blank value and a value of only a space are both rejected.
                Assert.Contains("Input Cannot be empty", new CAutoFileGeneration().GetSubmitAnswerA("_5_0"));
                // A named formula first, then a formula that reads it; a negative value closes "X2-X1".
                Assert.Equal("D=4,Answer is =>Slope:2", new CAutoFileGeneration().GetSubmitAnswerA("-1_2_3_10_1"));
                // Whether a value is a term of an AP: n = (x+d-a)/d with the series' own a and d.
                File.WriteAllText("AP.csv", "SubHeading,FormulaText,FormulaCountEqual,FormulaCount,InputCount,FunctionName,OtherValue\n" +
                    "Term,Is x a term,0,0,2,1,FirstTermAndCommonDifferenceAndCheckNumberIsInSeries,Series,A,Value,X\n");
                new CAutoFileGeneration().Initalize("Data", "AP.csv", "AP", "Submit(this.id)", 1);
                // The series 2;5;8 has a=2 and d=3, so x=20 gives n=(20+3-2)/3=7.
                Assert.EndsWith(";n = 7", new CAutoFileGeneration().GetSubmitAnswerA("2;5;8_20_0"));
                // For x=21, n=(21+3-2)/3=22/3, which is not a whole number.
                Assert.EndsWith("So,21 is not a term of the given list of numbers", new CAutoFileGeneration().GetSubmitAnswerA("2;5;8_21_0"));
                // A quadratic step: a negative root is written as a plus and its size.
                File.WriteAllText("Quad.csv", "SubHeading,FormulaText,FormulaCount,StepCount,InputCount,OtherValue\n" +
                    "Roots,ax^2+bx+c=0,0,1,3,A,A,B,B,C,C,Q:0:A:B:C:X:R\n");
                new CAutoFileGeneration().Initalize("Data", "Quad.csv", "Quadratic", "Submit(this.id)", 1);
                // A=1, B=-1, C=-6 give x^2-x-6, which factors as (X-3)(X+2).
                Assert.Contains("(X-3)(X+2)=0", new CAutoFileGeneration().GetSubmitAnswerA("1_-1_-6_0"));
            });
        }

        [Fact]
        public void InterestPageFindsTheUnknownFromItsPattern()
        {
            TempFolder.Run(() =>
            {
                File.WriteAllText("SI.csv", "SubHeading,FormulaText,Pattern,PatternID,FindingPatternValue,FormulaCount,InputCount,OtherValue\n" +
                    "Interest,SI = P*R*T/100,1_1_1_0,1,4,1,4,SI:P*R*T/100,Principal,P,Rate,R,Time,T,Interest,SI\n" +
                    "Principal,P = SI*100/R/T,0_1_1_1,1,1,1,4,P:SI*100/R/T,Principal,P,Rate,R,Time,T,Interest,SI\n");
                Assert.Contains("id = P_R_T_SI_1", CommonClass.InitalizeAP_GPPage("SI.csv", "Interest", "Submit(this.id)", 1));
                // The blank interest is found: 1000*5*2/100=100.
                Assert.Equal("SI:100", new CAutoFileGeneration().GetCIValue("1000_5_2_", 1));
                // The blank principal is found: 100*100/5/2=1000.
                Assert.Equal("P:1000", new CAutoFileGeneration().GetCIValue("_5_2_100", 1));
                Assert.Equal("P:1000", new CAutoFileGeneration().GetSubmitAnswerA("_5_2_100_0"));
                // With two blanks there is no single unknown to find.
                Assert.Contains("Input not sufficient please give more input", new CAutoFileGeneration().GetSubmitAnswerA("_5__100_0"));
                Assert.Contains("Input not sufficient please give more input", new CAutoFileGeneration().GetCIValue("_5__", 1));
            });
        }

        [Fact]
        public void ConicPageSolvesItsTwoUpdateEquations()
        {
            TempFolder.Run(() =>
            {
                File.WriteAllText("Caption.csv", "Captions\n-\nTwo lines\n");
                File.WriteAllText("Conic.csv", "Heading\n-\nr0,Lines,0,0,0,2,0,0,0,3,A*XZA+B*YZA=C,XZA+YZA=5,First,A,Second,B,Third,C\n");
                Assert.Contains("id = A_B_C_0", new CAutoFileGeneration().InitalizeConic("Conic.csv", "Caption.csv", "Conic", "Submit(this.id)", 1));
                // A=2, B=3, C=12 give 2x+3y=12 with x+y=5, so y=2 and x=3.
                Assert.Equal("XZA=3,YZA=2", new CAutoFileGeneration().GetSubmitAnswerA("2_3_12_0"));
                // The third argument set to true returns only the values.
                Assert.Equal("2,3", new CAutoFileGeneration().GetSubmitAnswerA("2_3_12_0", false, true));
            });
        }
    }
}
