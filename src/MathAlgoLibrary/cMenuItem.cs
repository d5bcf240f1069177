using System;
using System.Web;

namespace MathAlgoLibrary
{
    public class Final2Equation
    {
        public ReduceVariableInfo[] structReduce;
        public Double dReduceConstant;
        public Double dReduceConstantD;
        public String MyEquation;


        /// <summary>
        /// MemberwiseClone shares the structReduce array between the copies.
        /// </summary>
        public Final2Equation ShallowCopy()
        {
            return (Final2Equation)this.MemberwiseClone();
        }


    }
    public class cDenoNum
    {
        public double Num;
        public double Deno;
        public string Variable;

        /// <summary>
        /// A zero denominator is replaced by 1, so division by Deno cannot be by zero. A zero
        /// numerator stays 0, as in the constant of x-y=0.
        /// </summary>
        public cDenoNum(double _Num, double _Deno, string Var_)
        {
            if (_Deno == 0) _Deno = 1;
            Num = _Num;
            Deno = _Deno;
            Variable = Var_;
        }
        public cDenoNum()
        {
            Num = 1;
            Deno = 1;
        }
    }


    public class cSubstitute_
    {
        public cDenoNum XDenoNum_;
        public cDenoNum YDenoNum_;
        public cDenoNum Constant_;

        public cSubstitute_(cDenoNum XDenoNum, cDenoNum YDenoNum, cDenoNum Constant)
        {
            XDenoNum_ = XDenoNum;
            YDenoNum_ = YDenoNum;
            Constant_ = Constant;
        }
    }
}
