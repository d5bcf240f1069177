/*
 * Builds HTML step lines for nPr or nCr and computes the result as an int. Each step takes a new
 * slot that UpdateStringArray adds to the end of MySolution. Multiply computes a falling product
 * and also writes its factors into the current last slot, which the callers then read back and
 * wrap in a larger line. After Calculate, read the steps with My_Solution and the number with
 * EndSolution.
 */
using System;

namespace MathAlgoLibrary
{
    public class PermComb
    {
        #region(Declaration)

        int _EndResult = 1;
        int _Numerator = 1;
        int _Denominator = 1;
        int myStringCount;
        /// <summary>
        /// Grows by one slot per step and is never cleared by Calculate. Steps from a later call on
        /// the same instance follow the earlier ones.
        /// </summary>
        string[] MySolution;


        int _N;
        int _R;

        #endregion


        public string[] My_Solution()
        {
            return MySolution;
        }
        public int EndSolution()
        {
            return _EndResult;
        }
        /// <summary>
        /// Type_ 0 runs the permutation and 1 the combination. Any other value only stores _N and
        /// _R.
        /// </summary>
        public void Calculate(int Type_, int N, int R)
        {
            _N = N;
            _R = R;

            switch (Type_)
            {
                case 0:
                    CalculatePermutation();
                    break;

                case 1:
                    CalculateCombination();
                    break;
            }

        }


        /// <summary>
        /// Adds an empty slot at the end, and Array.Resize creates the array on first use. The new
        /// slot stays null until it is written.
        /// </summary>
        void UpdateStringArray()
        {
            myStringCount++;
            Array.Resize(ref MySolution, myStringCount);
        }
        /// <summary>
        /// Computes N*(N-1)*...*(N-R+1) via Multiply(_N, N-R). For N=5, R=2: _Temp is 3, Multiply
        /// writes "5*4" into the new slot and returns 20. That slot then becomes "=(5*4*3!) /
        /// (3!)", and later lines show "=5*4" and 20. If R exceeds N, the loop passes through 0 and
        /// the result is 0.
        /// </summary>
        void CalculatePermutation()
        {
            UpdateStringArray();

            MySolution[myStringCount - 1] = "<h2> p(n,r) = n!/(n-r)!</h2></br>";
            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h2>  p(" + _N.ToString() + "," + _R.ToString() + ")= <sup>" + _N.ToString() + "</sup>P<sub>" + _R.ToString() + "</sub>=" + _N.ToString() + "!/(" + _N.ToString() + "-" + _R.ToString() + " )!</h2></br>";

            int _Temp = _N - _R;

            UpdateStringArray();

            _EndResult = Multiply(_N, _Temp);

            string sTemp = MySolution[myStringCount - 1];

            MySolution[myStringCount - 1] = "<h3>=(" + MySolution[myStringCount - 1] + "*" + _Temp.ToString() + "!) / (" + _Temp.ToString() + "!) </h3></br>";
            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h3 id=\"Tag2\"> Divide " + _Temp.ToString() + "! Factorial From Numerator and Denominator</h3></br>";
            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h3>=" + sTemp + " </h3></br>";
            UpdateStringArray();

            MySolution[myStringCount - 1] = "<h3>multiply the number and solution is =" + _EndResult.ToString() + " </h3></br>";
        }
        /// <summary>
        /// Cancels the larger of (N-R)! and R! against N!, keeps the remaining factors as the
        /// numerator, and uses the smaller factorial as the denominator. For N=5, R=2: _Temp 3 &gt;
        /// 2, numerator Multiply(5,3)=20, denominator Multiply(2,0)=2, result 10. When _Temp equals
        /// R, the else branch cancels R!, so N=4, R=2 gives 12/2 = 6.
        /// </summary>
        void CalculateCombination()
        {
            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h2> C(n,r) = n!/r!(n-r)!</h2></br>";
            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h2>  C(" + _N.ToString() + "," + _R.ToString() + ")= <sup>" + _N.ToString() + "</sup>C<sub>" + _R.ToString() + "</sub>=" + _N.ToString() + "!/" + _R.ToString() + "!(" + _N.ToString() + "-" + _R.ToString() + " )!</h2></br>";

            int _Temp = _N - _R;

            UpdateStringArray();
            MySolution[myStringCount - 1] = "<h2> On Subtract : (" + _N.ToString() + "-" + _R.ToString() + ")! we get :" + _Temp.ToString() + "!</h2></br>";
            UpdateStringArray();
            if (_Temp > _R)
            {
                _Numerator = Multiply(_N, _Temp);
            }
            else
            {
                _Numerator = Multiply(_N, _R);
            }

            string sTemp = MySolution[myStringCount - 1];

            if (_Temp > _R)
            {

                MySolution[myStringCount - 1] = "<h3>=(" + MySolution[myStringCount - 1] + "*" + _Temp.ToString() + "!) / (" + _R.ToString() + "!" + _Temp.ToString() + "!) </h3></br>";
            }
            else
            {
                MySolution[myStringCount - 1] = "<h3>=(" + MySolution[myStringCount - 1] + "*" + _R.ToString() + "!) / (" + _R.ToString() + "!" + _Temp.ToString() + "!) </h3></br>";
            }

            UpdateStringArray();
            if (_Temp > _R)
            {
                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\"> Expand Numerator upto  " + _Temp.ToString() + "! Factorial  </h3></br>";

                UpdateStringArray();
                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\"> Divide " + _Temp.ToString() + "! Factorial From Numerator and Denominator </h3></br>";

                UpdateStringArray();

                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\" + > Expand denominator  Factorial " + _R.ToString() + " </h3></br>";

                UpdateStringArray();
                // An End of 0 makes Multiply run down to 1, giving a full factorial. Multiply(0,0)
                // returns 1, so R=0 or R=N gives a denominator of 1.
                _Denominator = Multiply(_R, 0);
            }
            else
            {
                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\"> Expand Numerator upto  " + _R.ToString() + "! Factorial  </h3></br>";

                UpdateStringArray();

                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\"> Divide " + _R.ToString() + "! Factorial From Numerator and Denominator</h3></br>";

                UpdateStringArray();
                MySolution[myStringCount - 1] = "<h3 id=\"Tag2\" + > Expand denominator  Factorial " + _Temp.ToString() + "</h3></br>";

                UpdateStringArray();
                _Denominator = Multiply(_Temp, 0);
            }
            string dsha = MySolution[myStringCount - 1];

            MySolution[myStringCount - 1] = "<h3>=(" + sTemp + ") / (" + dsha + " )</h3></br>";

            UpdateStringArray();
            // The quotient is a binomial coefficient, so the integer division leaves no remainder
            // as long as no product overflowed int.
            _EndResult = _Numerator / _Denominator;
            MySolution[myStringCount - 1] = "<h3>=" + _EndResult.ToString() + " </h3></br>";
        }

        /// <summary>
        /// Returns start*(start-1)*...*(End+1) and appends those factors, joined by '*', to the
        /// last MySolution slot; appending to a null slot yields just the text. If start &lt;= End
        /// the loop never runs, so it returns 1 and writes nothing. Products are int, so large
        /// inputs overflow.
        /// </summary>
        int Multiply(int start, int End = 1)
        {
            int i;
            int dResult = 1;
            bool first = true;
            for (i = start; i > End; i--)
            {
                dResult = dResult * i;

                if (first)
                {
                    MySolution[myStringCount - 1] = MySolution[myStringCount - 1] + i.ToString();
                }
                else
                {
                    MySolution[myStringCount - 1] = MySolution[myStringCount - 1] + "*" + i.ToString();
                }
                first = false;
            }

            return dResult;
        }

    }
}
