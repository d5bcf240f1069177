/*
 * Finds the integer square root of a number by subtracting the odd numbers 1, 3, 5 and so on until
 * the running value reaches zero or goes below it. Each subtraction is queued as one colored line
 * in the shared cAddString buffer. The number of subtractions is the root when the value lands
 * exactly on zero, because the first n odd numbers sum to n².
 */
using MathAlgoLibrary;
using System.Linq;
using System.Text;

namespace FenvaLix
{
    public class SqaureRootThroughSubtraction
    {
        public string GenerateSolution(int number, bool OnlySolution = false)
        {
            int Samenumber = number;
            int secondNum = 1;

            int rowNum = 1;
            // Reset before queuing so that this solution's lines are built fresh.
            cAddString.ResetString();
            // Example for 9: 9-1=8, 8-3=5, 5-5=0, which is three steps, so √9=3. For 8 the third
            // step is 4-5=-1, and the loop stops with a negative value. Zero or negative input
            // skips the loop entirely.
            while (number > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(" + rowNum + ")");
                sb.Append(number + "-" + secondNum + "=");
                number = number - secondNum;
                sb.Append(number);
                // Only the final subtraction for a non-square can go negative, so that row alone
                // gets the other color.
                if (number < 0)
                {
                    cAddString.AddString(sb.ToString(), EColorName.EAqua_);
                }
                else
                {
                    cAddString.AddString(sb.ToString(), EColorName.Echartreuse);
                }
                rowNum++;
                secondNum = secondNum + 2;
            }
            // rowNum was incremented once past the last step, so subtracting one leaves the step
            // count. For input 0 it is 0, and the else branch reports √0= 0.
            rowNum = rowNum - 1;
            string sAnswer = rowNum.ToString();
            if (number < 0)
            {
                sAnswer = "" + "∵ " + "number become negative,∴ Square Root of for given number(" + Samenumber + "), doesn't exists";
                cAddString.AddString(sAnswer, EColorName.ERed_);
            }
            else
            {
                cAddString.AddString(
                    "From " + Samenumber + ",We have subtracted successive odd number starting from 1 and obtained 0 at " + rowNum + " step ∴ √" + Samenumber + "= " + rowNum, EColorName.EOrange_);
            }
            // The short answer is the step count, or the message when no square root exists.
            if(OnlySolution == true)
            {
                // The steps are not shown, so rendering them only empties the queue for the next caller.
                cAddString.AddStringToFinalString(1, "OneLiner");
                return sAnswer;
            }
            else
            {
                return cAddString.AddStringToFinalString(1, "OneLiner");
            }
        }
    }
}
