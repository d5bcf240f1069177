/*
 * Generates multi-digit addition and subtraction drill questions with random operands and renders
 * them as nested HTML tables of digit cells and answer input boxes. GenerateMatrix stores its
 * settings in fields, sizes the per-question arrays and the outer grid, then calls
 * GenerateNumbers. GenerateNumbers fills each QuestionInfo through one of four generators, chosen
 * by sign and carry flag. GenerateTable reads those same fields to emit the markup. The addition
 * generators finish with GenerateFinalNumberArray for the answer digits, and the carrying one also
 * calls GenerateCarryOver for the carry row. GetAnswers and GetQuestionInfoForPrint read the
 * stored questions afterwards, so GenerateMatrix must run first on the instance.
 */
using System;
using System.Web;

namespace Elementary
{
    public class cAdditionSubtraction
    {


        /// <summary>
        /// Per-question state. iNumbers holds operand digits by [operand, column], with column 0
        /// the leftmost; iFullNumber holds the operands as integers, and iFinalAnswerDigits holds
        /// one answer digit per displayed column. Because this is a struct held in an array,
        /// elements are changed in place through sQuestionInfo[k], and a new array starts every
        /// element with zero numbers and null arrays and strings.
        /// </summary>
        struct QuestionInfo
        {
            public int iFinalAnswer;
            public int iFinalAnswerDigitCount;
            public int[] iFinalAnswerDigits;
            public int[,] iNumbers;
            public int[] iAfterCarryNumbers;
            /// <summary>
            /// Set for a zero digit of the first operand that became 9 during a borrow chain in
            /// subtraction.
            /// </summary>
            public bool[] IsZeroUpdated;
            public int[] iFullNumber;
            /// <summary>
            /// For addition this has iDigits + 1 entries, where entry k is the carry out of column
            /// k and the last entry stays 0. For subtraction with borrowing it has iDigits entries,
            /// set to 1 where a column borrows or passes a borrow through a zero.
            /// </summary>
            public int[] CarryOver;
            /// <summary>
            /// The CarryOver entries written as digits from left to right, so [1,1,0] gives "110";
            /// only GenerateCarryOver fills it.
            /// </summary>
            public string sCarryOver;
            /// <summary>
            /// Answer rebuilt from the column work when IsTesting is set, and compared with
            /// iFinalAnswer by GetQuestionInfoForPrint.
            /// </summary>
            public int iFullNumberTest;
        };


        /// <summary>
        /// Outer grid size: questions per grid row here and grid rows below, both set in
        /// GenerateMatrix.
        /// </summary>
        int iMaxColTable;
        int iMaxRowTable;
        /// <summary>
        /// Size of one question's inner table: a sign column plus one column per digit (plus a
        /// carry-out column for carrying addition), and rows for carries, operands and the answer.
        /// </summary>
        private int iColTable;
        private int iRowTable;
        private bool IsTesting = false;
        private int iTotalQuestion;
        private int iNumberToAdd;
        private int iDigits;
        private int icarryOver;
        /// <summary>
        /// Column budget for one row of the outer grid; each question takes iColTable of these
        /// columns.
        /// </summary>
        private const int cMaXColumn = 20;
        private QuestionInfo[] sQuestionInfo;

        int iMinRange;
        int iMaxRange;

        Random RmNumber;

        // for testing it self
        private bool ReadFromFile = false;
        /// <summary>
        /// Operands that GenerateNumberWithCarryIn uses instead of random ones when GenerateMatrix
        /// gets bFromFile true; SetTwoNumbers must set them before that call.
        /// </summary>
        int NumA;
        int NumB;
        public void SetTwoNumbers(int A, int B)
        {
            NumA = A;
            NumB = B;
        }
        public void GetDigitsAndNumber(ref int Digit, ref int Number,ref int Question)
        {
            Digit = iDigits;
            Number = iNumberToAdd;
            Question = iTotalQuestion;
        }

        /// <summary>
        /// Builds a comma list: the rebuilt test answer, each operand, the real answer, and the
        /// real answer minus the rebuilt one. A last field of 0 means the column work matched; with
        /// operands 58 and 67 and testing on, the result is "125,58,67,125,0". Q must be a valid
        /// question index.
        /// </summary>
        public string GetQuestionInfoForPrint(int Q)
        {
            string Answer = sQuestionInfo[Q].iFullNumberTest.ToString() + ",";
            for ( int i = 0; i < iNumberToAdd; i++ )
            {
                Answer += sQuestionInfo[Q].iFullNumber[i].ToString() + ",";
            }
            Answer += sQuestionInfo[Q].iFinalAnswer.ToString() + ",";
            Answer += (sQuestionInfo[Q].iFinalAnswer - sQuestionInfo[Q].iFullNumberTest).ToString();
            return Answer;
        }

        public bool ISTesting()
        {
            return IsTesting;
        }

        /// <summary>
        /// Joins every answer with a trailing colon, e.g. "125:80:". In carry mode it then appends
        /// "#" and each question's carry string in the same way. sCarryOver is filled only on the
        /// addition path, so subtraction questions add just a colon there.
        /// </summary>
        public string GetAnswers()
        {
            string Answer = "";
            for (int i = 0; i < iTotalQuestion; i++)
            {
                Answer += sQuestionInfo[i].iFinalAnswer.ToString() + ":";
            }
            if ( icarryOver == 1 )
            {
                Answer += "#";
                for (int i = 0; i < iTotalQuestion; i++)
                {
                    Answer += sQuestionInfo[i].sCarryOver + ":";
                }
            }
            return Answer;
        }

        /// <summary>
        /// Stores the settings in the fields that the generators and GenerateTable read, so those
        /// must not be called before this method. Returns the HTML table, or an empty string when
        /// WriteFile is true; the questions are still generated in that case, for GetAnswers.
        /// carryOver is expected to be 0 or 1, since the generators test it against 1 while the
        /// sizing adds it directly.
        /// </summary>
        public string GenerateMatrix(int iQuestion, int NumberToAdd, int Digits, int carryOver , string sign, bool bFromFile = false,bool WriteFile = false)
        {
            ReadFromFile = bFromFile;
            IsTesting = false;  // This is for testing,Ctrol f5 or f5
            iTotalQuestion = iQuestion;
            int iRemainder;
            
            iNumberToAdd = NumberToAdd;
            iDigits = Digits;
            icarryOver = carryOver;
           
            if( sign == "+" )
            {
                // Sign column, one column per digit, and for carrying addition an extra leftmost
                // column for the carry out of the top digit; 3 digits with carrying gives 5
                // columns.
                iColTable = 1 + iDigits + (1 * icarryOver);
            }
            else
            {
                iColTable = 1 + iDigits;
            }
            
            // One row per operand plus the answer row, and with carrying an extra top row of carry
            // boxes; two operands with carrying give 4 rows.
            iRowTable = NumberToAdd + 1 + (1 * icarryOver);

            // GenerateNumbers branches on sSign, so it is set before that call.
            sSign = sign;
            sQuestionInfo = new QuestionInfo[iQuestion];

            for( int i = 0; i < iQuestion; i++ )
            {
                // Only the operand arrays are allocated here; each generator allocates its own
                // answer and carry arrays.
                sQuestionInfo[i].iNumbers = new int[NumberToAdd, Digits];
                sQuestionInfo[i].iFullNumber = new int[NumberToAdd];
            }
            

            // Digit range of the operands: 3 digits gives 100 to 999. Convert.ToInt32 overflows
            // from 10 digits upward.
            iMinRange = Convert.ToInt32(Math.Pow(10, iDigits - 1));
            iMaxRange = Convert.ToInt32(Math.Pow(10, iDigits)) - 1;

             RmNumber = new Random();

            // calculate remainder 
            iRemainder = cMaXColumn % iColTable;

            // Counts the whole questions that fit in the 20-column budget: with iColTable 5 this
            // is 4. An iColTable above 20 makes it 0, and the modulo below then throws
            // DivideByZeroException.
            iMaxColTable = ((cMaXColumn - iRemainder) / (iColTable));

            // Pads the question count up to a full last grid row before dividing. For example, 10
            // questions at 4 per row leave remainder 2, so the padding is 2 and (10 + 2) / 4 gives
            // 3 rows.
            iRemainder = iTotalQuestion % iMaxColTable;

            if( iRemainder > 0 )
            {
                iRemainder = iMaxColTable - iRemainder;
            }

            iMaxRowTable = ((iTotalQuestion + iRemainder) / iMaxColTable);
            
            string sRetValue;
             
            // Questions are generated before rendering because GenerateTable reads the digits,
            // answers and carries stored here.
            GenerateNumbers();
           
            sRetValue = "";

            if (WriteFile == false)
            {
                sRetValue = GenerateTable();
            }

            return (sRetValue);
        }

        /// <summary>
        /// Picks one generator per question by sign and carry flag; any sign other than "+" takes
        /// the subtraction branch.
        /// </summary>
        public void GenerateNumbers()
        {
            if (sSign == "+")
            {
                for (int k = 0; k < iTotalQuestion; k++)
                {
                    if (icarryOver == 1)
                    {
                        GenerateCarryOverNumberS(k);
                    }
                    else
                    {
                        GenerateNumberWithOutCarryOver(k);
                    }
                }
            }
            else
            {
                for( int k = 0; k < iTotalQuestion; k++ )
                {
                    if( icarryOver == 1 )
                    {
                        GenerateNumberWithCarryIn(k);
                    }
                    else
                    {
                        GenerateNumberWithoutCarryIn(k);
                    }
                }
            }
        }

        /// <summary>
        /// Subtraction with no borrowing. It draws the first operand, then draws each digit of the
        /// second from below the matching digit of the first, so no column needs a borrow and the
        /// answer digits are the column differences. Only operand rows 0 and 1 are used. For
        /// example, 748 may be paired with 325, giving answer digits 4, 2, 3.
        /// </summary>
        public void GenerateNumberWithoutCarryIn( int QuestionNumber )
        {
            int iZeroCount = 0;
            sQuestionInfo[QuestionNumber].iFinalAnswerDigits = new int[iDigits];

            // Random.Next excludes its upper bound, so with 3 digits the first operand is 100 to
            // 998.
            sQuestionInfo[QuestionNumber].iFullNumber[0] = RmNumber.Next(iMinRange, iMaxRange);
            for( int k = 0; k < iDigits; k++ )
            {
                // Splits the operand into digits by position in its decimal string; the operand
                // has exactly iDigits digits here.
                sQuestionInfo[QuestionNumber].iNumbers[0, k] = int.Parse(sQuestionInfo[QuestionNumber].iFullNumber[0].ToString().Substring(k, 1));
                if (sQuestionInfo[QuestionNumber].iNumbers[0, k] == 0)
                {
                    iZeroCount++;
                }
            }

            for (int k = 0; k < iDigits; k++)
            {
                int j = sQuestionInfo[QuestionNumber].iNumbers[0, k];

                // With two or more zero digits in the first operand, subtrahend digits are kept at
                // 1 or more wherever the top digit allows.
                if(iZeroCount > 1)
                {
                    // Random.Next with an equal lower and upper bound returns that bound, so a
                    // digit of 1 here gives 1 and the column result is 0, and a digit of 0 gives 0.
                    sQuestionInfo[QuestionNumber].iNumbers[1, k] = RmNumber.Next(Math.Min(1, j), j);
                }
                else
                {
                    // Next(0, j) gives 0 to j - 1 for a digit above 0, and 0 for a zero digit, so
                    // the bottom digit is below the top digit except in a 0-over-0 column.
                    sQuestionInfo[QuestionNumber].iNumbers[1, k] = RmNumber.Next(0, j);
                }

                sQuestionInfo[QuestionNumber].iFinalAnswerDigits[k] = j - sQuestionInfo[QuestionNumber].iNumbers[1, k];

                // Builds the second operand by shifting in one digit per column. A leading 0 digit
                // leaves it shorter than the first operand, e.g. digits 0, 4, 2 give 42.
                if ( k == 0 )
                {
                    sQuestionInfo[QuestionNumber].iFullNumber[1] = sQuestionInfo[QuestionNumber].iNumbers[1, k];
                }
                else
                {
                    sQuestionInfo[QuestionNumber].iFullNumber[1] = (sQuestionInfo[QuestionNumber].iFullNumber[1] * 10) + sQuestionInfo[QuestionNumber].iNumbers[1, k];
                }
            }

            // Equals the number formed by iFinalAnswerDigits, because no column borrows.
            sQuestionInfo[QuestionNumber].iFinalAnswer = sQuestionInfo[QuestionNumber].iFullNumber[0] - sQuestionInfo[QuestionNumber].iFullNumber[1];
        }


        /// <summary>
        /// Subtraction with borrowing. It takes two operands, the second below the first, splits
        /// them into digits, and works the columns right to left as written borrowing does.
        /// CarryOver receives the borrow marks and iFinalAnswerDigits the column results. Example:
        /// 503 - 247 borrows into the units (13 - 7 = 6), the zero tens becomes 9 (9 - 4 = 5), and
        /// the hundreds becomes 4 (4 - 2 = 2), giving 256.
        /// </summary>
        public void GenerateNumberWithCarryIn( int QuestionNumber )
        {
            if( ReadFromFile == false )
            {
                // The second operand is drawn from iMinRange up to but below the first, so both
                // have iDigits digits and the answer is not negative. If the first operand equals
                // iMinRange, Next with equal bounds returns it and the answer is 0.
                sQuestionInfo[QuestionNumber].iFullNumber[0] = RmNumber.Next(iMinRange, iMaxRange);
                sQuestionInfo[QuestionNumber].iFullNumber[1] = RmNumber.Next(iMinRange, sQuestionInfo[QuestionNumber].iFullNumber[0]);
            }
            else
            {
                // Operands from SetTwoNumbers must both have iDigits digits, or the digit split
                // below throws.
                sQuestionInfo[QuestionNumber].iFullNumber[0] = NumA;
                sQuestionInfo[QuestionNumber].iFullNumber[1] = NumB;

            }
                
            sQuestionInfo[QuestionNumber].iFinalAnswer = sQuestionInfo[QuestionNumber].iFullNumber[0] - sQuestionInfo[QuestionNumber].iFullNumber[1];

            // Reads iFullNumber for each of iNumberToAdd operands, but only the first two are set.
            // This path therefore expects NumberToAdd of 2; a zero third operand makes Substring
            // throw when iDigits is above 1.
            for (int i = 0; i < iNumberToAdd; i++)
            {
                for (int j = 0; j < iDigits; j++)
                {
                    sQuestionInfo[QuestionNumber].iNumbers[i, j] = int.Parse(sQuestionInfo[QuestionNumber].iFullNumber[i].ToString().Substring(j, 1));
                }
            }

            sQuestionInfo[QuestionNumber].IsZeroUpdated = new bool[iDigits];
            sQuestionInfo[QuestionNumber].CarryOver = new int[iDigits];
            sQuestionInfo[QuestionNumber].iAfterCarryNumbers = new int[iDigits];
            sQuestionInfo[QuestionNumber].iFinalAnswerDigits = new int[iDigits];

            // Working copy of the top digits that borrowing changes; iNumbers keeps the original
            // digits.
            for ( int i = iDigits - 1; i >= 0; i-- )
            {
                sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i] = sQuestionInfo[QuestionNumber].iNumbers[0, i];
            }
            
            // Goes right to left, so a borrow reaches only columns that have not been processed
            // yet.
            for( int i = iDigits-1; i >= 0; i-- )
            {
                // A top digit below the bottom digit borrows: it gains 10 and is marked in
                // CarryOver.
                if (sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i] < sQuestionInfo[QuestionNumber].iNumbers[1, i])
                {
                    sQuestionInfo[QuestionNumber].CarryOver[i] = 1;
                    sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i] = 10 + sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i];

                    // A borrow in column 0 has nothing to its left to take from, so only inner
                    // columns walk left.
                    if (i != 0)
                    {
                        bool IsLoop = true;
                        int j = i - 1;

                        // Walks left over zero digits of the original top operand, turning each
                        // into 9 and marking it, until a non-zero digit lends. j ends one past
                        // that lending digit, hence the j + 1 below. The first operand has no
                        // leading zero, so the walk stops by column 0.
                        while (IsLoop)
                        {
                            IsLoop = false;
                            if (sQuestionInfo[QuestionNumber].iNumbers[0, j] == 0)
                            {
                                sQuestionInfo[QuestionNumber].iAfterCarryNumbers[j] = 9;
                                sQuestionInfo[QuestionNumber].CarryOver[j] = 1;
                                sQuestionInfo[QuestionNumber].IsZeroUpdated[j] = true;
                                IsLoop = true;
                            }

                            j--;
                        }

                        // The lending column loses 1 from its original digit; in 503 - 247 the 5
                        // becomes 4.
                        sQuestionInfo[QuestionNumber].iAfterCarryNumbers[j + 1] = (sQuestionInfo[QuestionNumber].iNumbers[0, j + 1] - 1);
                    }
                }

                sQuestionInfo[QuestionNumber].iFinalAnswerDigits[i] = (sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i] - sQuestionInfo[QuestionNumber].iNumbers[1, i]);

                // Runs after the answer digit is taken, so it changes only iAfterCarryNumbers and
                // not the answer.
                if (i != 0 && sQuestionInfo[QuestionNumber].IsZeroUpdated[i] )
                {
                    sQuestionInfo[QuestionNumber].iAfterCarryNumbers[i]--;
                }
            }

            // Rebuilds the answer from iFinalAnswerDigits for the comparison in
            // GetQuestionInfoForPrint; GenerateMatrix sets IsTesting to false.
            if( IsTesting )
            {
                for( int i = 0; i < iDigits; i++ )
                {
                    sQuestionInfo[QuestionNumber].iFullNumberTest = sQuestionInfo[QuestionNumber].iFullNumberTest * 10;
                    sQuestionInfo[QuestionNumber].iFullNumberTest += sQuestionInfo[QuestionNumber].iFinalAnswerDigits[i];
                }
            }

        }

        /// <summary>
        /// Splits iFinalAnswer into decimal digits, left to right, and records how many there are.
        /// The count is at least iDigits and becomes iDigits + 1 when the top column carries; e.g.
        /// 3-digit operands summing to 1123 give 4 digits, and GenerateTable uses them to fill the
        /// extra column. The answer must have at least iDigits digits, or Substring reads past the
        /// end of the string and throws.
        /// </summary>
        public void GenerateFinalNumberArray( int QuestionNumber )
        {
            int iNoOfDigits = sQuestionInfo[QuestionNumber].iFinalAnswer.ToString().Length;
            if (iNoOfDigits < iDigits)
            {
                iNoOfDigits = iDigits;
            }

            sQuestionInfo[QuestionNumber].iFinalAnswerDigitCount = iNoOfDigits;
            sQuestionInfo[QuestionNumber].iFinalAnswerDigits = new int[iNoOfDigits];

            for (int i = 0; i < iNoOfDigits; i++)
            {
                sQuestionInfo[QuestionNumber].iFinalAnswerDigits[i] = int.Parse(sQuestionInfo[QuestionNumber].iFinalAnswer.ToString().Substring(i, 1));
            }
        }
        /// <summary>
        /// Recomputes the column sums right to left over all operands, adding the carry from the
        /// column on the right, and stores each carry out. Example 58 + 67: units 8 + 7 = 15 stores
        /// CarryOver[1] = 1, and tens 5 + 6 + 1 = 12 stores CarryOver[0] = 1. CarryOver is then
        /// [1,1,0] and sCarryOver "110". With three or more operands a carry can exceed 1.
        /// </summary>
        public void GenerateCarryOver(int QuestionNumber)
        {
            sQuestionInfo[QuestionNumber].CarryOver = new int[iDigits + 1];
            double iCounter = 0;
            for (int k = iDigits - 1; k >= 0; k--)
            {
                int iSum = 0;
                for (int i = 0; i < iNumberToAdd; i++)
                {
                    iSum += sQuestionInfo[QuestionNumber].iNumbers[i, k];
                }

                // CarryOver[iDigits] is never written, so the rightmost column starts with a carry
                // of 0.
                iSum += (sQuestionInfo[QuestionNumber].CarryOver[k + 1]);

                // The tens of the sum; for a non-negative sum this equals iSum / 10.
                int iCarryDigits = ((iSum - (iSum % 10)) / 10);
                sQuestionInfo[QuestionNumber].CarryOver[k] = iCarryDigits;
                     
                    // Rebuilds the answer from the column sums. Each column adds its units digit
                    // at its place value and the leftmost column adds its whole sum, so 15 and 12
                    // give 5 + 120 = 125.
                    if( IsTesting )
                    {
                        int NumberForCarry = 0;
            
                        if( k == 0 )
                        {
                            NumberForCarry = iSum * Convert.ToInt32(Math.Pow(10, iCounter));
                        }
                        else
                        {
                            NumberForCarry = (iSum % 10) * Convert.ToInt32(Math.Pow(10, iCounter));
                        }
                        
                        sQuestionInfo[QuestionNumber].iFullNumberTest += NumberForCarry;
                        iCounter++;
                    }
            }

            // sCarryOver is null in a fresh QuestionInfo and concatenates as empty, so it starts
            // as the first digit.
            for( int i = 0; i < iDigits+1; i++ )
            {
                sQuestionInfo[QuestionNumber].sCarryOver += sQuestionInfo[QuestionNumber].CarryOver[i].ToString();
            }
             
        }

        /// <summary>
        /// Addition with no carrying. Digits are filled column by column, and each operand gets a
        /// digit from what is left of a column budget of 9, so no column sum exceeds 9 and the
        /// answer digits are the column sums. The operands are built by shifting in digits, which
        /// relies on iFullNumber and iFinalAnswer starting at 0.
        /// </summary>
        public void GenerateNumberWithOutCarryOver(int QuestionNumber)
        {
            for (int j = 0; j < iDigits; j++)
            {
                int iAdd2Numbers = 0;
                // Room left in the column: 9 minus the digits placed so far.
                int iBorrowForNext = 9;

                for (int i = 0; i < iNumberToAdd; i++)
                {
                    // A full column forces the digits of the remaining operands to 0.
                    if (iBorrowForNext == 0)
                    {
                        sQuestionInfo[QuestionNumber].iNumbers[i, j] = 0;
                    }
                    else
                    {
                        // Next(1, b) gives 1 to b - 1, or 1 when b is 1. So the first operand's
                        // digit is 1 to 8 and the column sum reaches at most 9: with a running sum
                        // of 8, b is 1 and the digit 1 makes 9.
                        sQuestionInfo[QuestionNumber].iNumbers[i, j] = RmNumber.Next(1, iBorrowForNext);
                    }

                    iAdd2Numbers += sQuestionInfo[QuestionNumber].iNumbers[i, j];

                    iBorrowForNext = 9 - iAdd2Numbers;

                    if (iAdd2Numbers > 9)
                    {
                        iBorrowForNext = 0;
                    }

                    sQuestionInfo[QuestionNumber].iFullNumber[i] = (sQuestionInfo[QuestionNumber].iFullNumber[i] * 10) + sQuestionInfo[QuestionNumber].iNumbers[i, j];
                }

            }

            // Sum of all operands; since no column carries, it equals the number formed by the
            // column sums.
            for (int i = 0; i < iNumberToAdd; i++)
            {
                sQuestionInfo[QuestionNumber].iFinalAnswer += sQuestionInfo[QuestionNumber].iFullNumber[i];
            }

            GenerateFinalNumberArray(QuestionNumber);
        }

        /// <summary>
        /// Addition in carry mode. It draws every operand at random within the digit range, sums
        /// them, splits each into digits, then fills the answer digits and carries. Carrying can
        /// happen but is not forced, because no digits are chosen to produce it.
        /// </summary>
        public void GenerateCarryOverNumberS(int QuestionNumber)
        {
            for (int i = 0; i < iNumberToAdd; i++)
            {
                sQuestionInfo[QuestionNumber].iFullNumber[i] = RmNumber.Next(iMinRange, iMaxRange);
                sQuestionInfo[QuestionNumber].iFinalAnswer += sQuestionInfo[QuestionNumber].iFullNumber[i];
                for (int j = 0; j < iDigits; j++)
                {
                    sQuestionInfo[QuestionNumber].iNumbers[i, j] = int.Parse(sQuestionInfo[QuestionNumber].iFullNumber[i].ToString().Substring(j, 1));
                }
            }

            GenerateFinalNumberArray(QuestionNumber);
            GenerateCarryOver(QuestionNumber);
        }

        /// <summary>
        /// Emits an outer table of iMaxRowTable rows with up to iMaxColTable questions in each,
        /// every question being an inner table of iRowTable by iColTable cells. Column 0 is the
        /// sign column. For carrying addition, column 1 holds the carry out of the top digit and
        /// digit k sits in column k + 2; otherwise digit k sits in column k + 1. Input ids embed
        /// the 1-based question number and the cell position, e.g. txtAnswer_3_2.
        /// </summary>
        public string GenerateTable()
        {
            string BorderColor_ = " class=\"TDAddSub\"";
            string sRetVal = "";
            int iQuestion_ = 0;
            sRetVal = "<table class=\"SolutionTable\">";

            for (int rowCntr = 0; rowCntr < iMaxRowTable; rowCntr++)
            {
                sRetVal += "<tr>";

                for( int colCntr = 0; colCntr < iMaxColTable; colCntr++ )
                {
                    // Stops filling the last outer row once every question has been placed.
                    if( iQuestion_  == iTotalQuestion )
                    {
                        sRetVal += "</tr>";
                        break;
                    }

                    // Counts from 1 from here on, so question data is read at iQuestion_ - 1.
                    iQuestion_++;
                    sRetVal += "<td>";
                    sRetVal += "<table class=\"SolutionTable\">";
                    for (int i = 0; i < iRowTable; i++)
                    {
                        string tdColor = "";
                        // Alternates the inner row shading by question number.
                        if ((iQuestion_ % 2) == 0)
                        {
                            sRetVal += "<tr class = \"trOne\">";
                            tdColor = "<td class = \"trOne\">";
                        }
                        else
                        {
                            sRetVal += "<tr class = \"trTwo\">";
                            tdColor = "<td class = \"trTwo\">";
                        }

                        for (int j = 0; j < iColTable; j++)
                        {
                            if( icarryOver == 1 )
                            {
                                // Top row of carry or borrow boxes, one above each column except
                                // the sign column.
                                if( i == 0 && j > 0 )
                                {

                                    string iQuestion = "\"txtCarryOver_" + iQuestion_.ToString() + "_" + j.ToString() + "\"";

                                    if (IsTesting == false)
                                    {
                                        sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"CarryOver\"/>";
                                        sRetVal += "</td>";
                                    }
                                    else
                                    {
                                        string Temp = "";
                                        // Prefilled carries. For addition CarryOver has iDigits +
                                        // 1 entries, so CarryOver[j - 1] places the carry into
                                        // digit j - 2 above that digit and the carry out of the
                                        // top digit above column 1. For subtraction, column j
                                        // shows the borrow mark of digit j - 1.
                                        if (sSign == "+")
                                        {
                                            if (sQuestionInfo[iQuestion_ - 1].CarryOver.Length == iDigits && j > 1)
                                            {
                                                Temp = sQuestionInfo[iQuestion_ - 1].CarryOver[j - 2].ToString();
                                            }
                                            else
                                            {
                                                Temp = sQuestionInfo[iQuestion_ - 1].CarryOver[j - 1].ToString();
                                            }
                                        }
                                        else
                                        {
                                            Temp = sQuestionInfo[iQuestion_ - 1].CarryOver[j - 1].ToString();
                                        }

                                        sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"CarryOver\"" + "value =";
                                        sRetVal += Temp;
                                        sRetVal += "></td>";
                                    }
                                }
                                else if( (i > 0 && i < (iRowTable - 1)) && ((j > 1 && sSign == "+") || (j > 0 && sSign == "-")) )
                                {
                                    // Operand rows lie between the carry row and the answer row;
                                    // row i shows operand i - 1, shifted by the extra carry-out
                                    // column for addition.
                                    string iQuestion = "\"txtDigit_" + iQuestion_.ToString() + "_" + i.ToString() + "_" + j.ToString() + "\"";
                                    if( sSign == "+" )
                                    {
                                        sRetVal = sRetVal + "<td" + " id = " + iQuestion + " class = \"DigitCell\"/>" + sQuestionInfo[iQuestion_ - 1].iNumbers[i - 1, j - 2].ToString() + "</td>";
                                    }
                                    else
                                    {
                                        sRetVal = sRetVal + "<td" + " id = " + iQuestion + " class = \"DigitCell\"/>" + sQuestionInfo[iQuestion_ - 1].iNumbers[i - 1, j - 1].ToString() + "</td>";
                                    }
                                }
                                else if ((i == iRowTable - 1) && j > 0)
                                {
                                    string iQuestion = "\"txtAnswer_" + iQuestion_.ToString() + "_" + j.ToString() + "\"";
                                    // True only when addition carries out of the top digit, giving
                                    // iDigits + 1 answer digits that fill columns 1 onward.
                                    // Subtraction never sets this count, so it takes the other
                                    // branch.
                                    if (sQuestionInfo[iQuestion_ - 1].iFinalAnswerDigitCount > iDigits)
                                    {
                                        if (IsTesting)
                                        {
                                            sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"" + "value =";
                                            sRetVal += sQuestionInfo[iQuestion_ - 1].iFinalAnswerDigits[j - 1].ToString();
                                            sRetVal += "></td>";
                                        }
                                        else
                                        {
                                            sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"/>";
                                            sRetVal += "</td>";
                                        }
                                    }
                                    else
                                    {
                                        // Without a final carry the addition answer has iDigits
                                        // digits, so column 1 gets a disabled box.
                                        if (j == 1 && sSign == "+")
                                        {
                                            sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCarryOverValue\" disabled/>";
                                            sRetVal += "</td>";
                                        }
                                        else if (IsTesting)
                                        {
                                            sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"" + "value =";

                                            if (sSign == "+")
                                            {
                                                sRetVal += sQuestionInfo[iQuestion_ - 1].iFinalAnswerDigits[j - 2].ToString();
                                            }
                                            else
                                            {
                                                sRetVal += sQuestionInfo[iQuestion_ - 1].iFinalAnswerDigits[j - 1].ToString();
                                            }

                                            sRetVal += "></td>";
                                        }
                                        else
                                        {
                                            sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"/>";
                                            sRetVal += "</td>";
                                        }
                                    }

                                }
                                else if( i == (iRowTable - 1) && j == 0 )
                                {
                                    string iQuestion = "\"txtSign_" + iQuestion_.ToString() + "\"";
                                    sRetVal = sRetVal + "<td" + " id = " + iQuestion + " class = \"AddSignValue\"" + "/>" + sSign + "</td>";
                                }
                                else
                                {
                                    sRetVal = sRetVal + tdColor;
                                    sRetVal += "</td>";
                                }
                            }
                            else
                            {
                                // Without carries there is no carry row, so row i shows operand i
                                // and digit k sits in column k + 1.
                                if( i < (iRowTable - 1) && j > 0 )
                                {
                                    string iQuestion = "\"txtDigit_" + iQuestion_.ToString() + "_" + i.ToString() + "_" + j.ToString() + "\"";
                                    sRetVal = sRetVal + "<td" + " id = " + iQuestion + " class = \"DigitCell\"" + "/>" + sQuestionInfo[iQuestion_ - 1].iNumbers[i, j - 1].ToString() + "</td>";
                                }
                                else if( i == (iRowTable - 1) && j == 0 )
                                {
                                    string iQuestion = "\"txtSign_" + iQuestion_.ToString() + "\"";
                                    sRetVal = sRetVal + "<td" + " id = " + iQuestion + " class = \"AddSignValue\"" + "/>" + sSign + "</td>";
                                }
                                else if (i == (iRowTable - 1) && j > 0)
                                {
                                    string iQuestion = "\"txtAnswer_" + iQuestion_.ToString() + "_" + j.ToString() + "\"";
                                    if (IsTesting)
                                    {
                                        sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"" + "value =" ;
                                        sRetVal += sQuestionInfo[iQuestion_ - 1].iFinalAnswerDigits[j-1].ToString();
                                        sRetVal += "></td>";
                                    }
                                    else
                                    {
                                        sRetVal = sRetVal + "<td" + BorderColor_ + ">" + "<input type = \"text\"" + " id = " + iQuestion + " class = \"AnswerCell\"/>";
                                        sRetVal += "</td>";
                                    }
                                }
                                else
                                {
                                    sRetVal = sRetVal + tdColor;
                                    sRetVal += "</td>";
                                }
                            }
                         }
                         sRetVal += "</tr>";
                     }
                    sRetVal += "</table >";
                    sRetVal += "</td>";
               }
               sRetVal += "</tr>";
            }

            sRetVal += "</table >";

            return (sRetVal);
        }

        /// <summary>
        /// Operator chosen in GenerateMatrix: "+" selects addition throughout, and anything else
        /// selects subtraction.
        /// </summary>
        private string sSign = "";
    }
}
