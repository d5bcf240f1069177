/*
 * Declares a color enum, difficulty and solution enums, and plain records for variables, matrix
 * work, values, fractions and equation groupings. The structs only carry data between other code.
 */
using System;

namespace MathAlgoLibrary
{
    public enum EColorName
    {
        EOrange_ = 0,
        EPink_ = 1,
        EYellow_ = 2,
        ERed_ = 3,
        EChocolate_ = 4,
        ECornflowerblue = 5,
        EWhite_ = 6,
        Echartreuse =7,
        EAqua_ = 8,
        Eindianred_=9,
        Edarkslategrey=10

    }


  

    public struct ReduceVariableInfo
    {
        public double Coefficeint;
        public string VariableName;
        public double CoefficeintD;
    }
    /// <summary>
    /// The arrays are null until assigned, and copies of this struct share them and the objLinear
    /// reference.
    /// </summary>
    public struct SMatrixOperations
    {
        public string[] MyVariables;
        public double[] MyVariablesValues;
        public Boolean IsSolved;
        public bool OnlyConstant;
        public LinearEquationInOneVariable objLinear;
    }
	
	
    public struct ValueInfo
    {
        public string Svalue;
        public double dValue;
    }
	
	 public enum EDifficultyLevel_
        {
            ESimple_=0,
            /// <summary>
            /// Values jump from 0 to 2, so casting 1 gives an unnamed level.
            /// </summary>
            EMedium_=2,
            EHard_=3
        }
	
	
	
	 /// <summary>
	 /// No member is 0, so default(eSolutionType_) is not a named type.
	 /// </summary>
	 public enum eSolutionType_
        {
            EStepWise_=1,
            EFinalSolution_=2
        }

        public enum ESolutionStatus_
        {
            /// <summary>
            /// ENoVariable_ is 0 and so is the default status.
            /// </summary>
            ENoVariable_=0,
            ESolved_ = 1,
            EMoreVariable_=2	
        }

        public struct sExpressionValues
    {
        public double dNumerator;
        public double dDenominator;
    }

    /// <summary>
    /// iEquationCounter is stored apart from the arrays; nothing here ties it to their lengths.
    /// </summary>
    public struct sGrouping
{
    public string[] SVariable;
    public int iEquationCounter;
    public int[] iEquationNumber;
}







}
