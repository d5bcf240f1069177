/*
 * Builds solution markup (strings with HTML sub tags) for mean, median and mode of frequency data,
 * and an empty input grid. Each public Generate method first calls FillData, which parses a
 * colon-separated string into cMeanData entries, appends them to one of the three list fields and
 * sets iFrequencyID, the entry count that later sizes the tables. The method then computes its
 * statistic from those entries and lays out a table through GenerateMatrixWithIndex or cAddString.
 * It then appends formula rows built as cDivisionRow lists and passed to GenerateDivisionRow2:
 * first in symbols, then with numbers filled in. The mean path keeps its running sums and result
 * in instance fields shared between its computing half and its display half.
 */
using MathAlgoLibrary;
using MathWebsiteCommon.MatriX;
using System;
using System.Collections.Generic;
using static MathWebsiteCommon.MatriX.cMatrix;

namespace MathWebsiteDll.Class910
{
    public class cStatistics
    {
        /// <summary>
        /// Put in front of f&lt;sub&gt;i&lt;/sub&gt; style labels to show summation in the Total
        /// rows and formula cells.
        /// </summary>
        string sigma = "Σ" ;
        /// <summary>
        /// Running total built by GenerateMeanTable. For the direct method it is Σf·x, for the
        /// assumed mean Σf·d, and for step deviation Σf·u, because each method stores its product
        /// in FiXi before adding it here.
        /// </summary>
        float SumFixi;
        /// <summary>
        /// Running total of frequencies (Σf) from GenerateMeanTable and the divisor of every mean
        /// formula. A zero total yields infinity or NaN in float arithmetic, not an exception.
        /// </summary>
        float SumFi;
        /// <summary>
        /// Result of GenerateMeanTable's switch, read again when the final formula cell is built.
        /// </summary>
        float Mean;
        /// <summary>
        /// Number of entries from the latest FillData call, half the count of colon-separated
        /// parts. It sizes the row arrays and marks the row where the Total line goes.
        /// </summary>
        int iFrequencyID;
        /// <summary>
        /// Entry lists for the mean, mode and median methods. FillData appends to the list it is
        /// given rather than replacing it.
        /// </summary>
        List<cMeanData> _MeanData = new List<cMeanData>();
        List<cMeanData> _ModeData = new List<cMeanData>();
        List<cMeanData> _MedianData = new List<cMeanData>();
        /// <summary>
        /// Returns the mode of grouped data by L + (f1 - f0)/(2f1 - f0 - f2) × H. Here the modal
        /// class has the highest frequency, f0 and f2 are its neighbours' frequencies and H is its
        /// width. Example: classes 10-20, 20-30, 30-40 with frequencies 5, 8, 3 give modal class
        /// 20-30, f1 = 8, f0 = 5, f2 = 3, L = 20 and H = 10, so Mode = 20 + 3/8 × 10 = 23.75.
        /// </summary>
        public string GenerateModeTable(string Values, int sTableType)
        {
            string sMode = "";
            // Only the interval form (any sTableType other than 1) passes class limits to
            // cMeanData, and L and H below are taken from those limits.
            FillData(Values, sTableType, ref _ModeData);
            int iIndex = 0;
            float Temp = float.MinValue;
            // Finds the first entry with the largest frequency. The comparison is strict, so on a
            // tie the earlier class stays modal. If the list is empty the loop is skipped and the
            // indexing below throws ArgumentOutOfRangeException.
            for(int iIndexing = 0; iIndexing < _ModeData.Count; iIndexing++)
            {
                // Temp starts at float.MinValue, so the first entry's frequency normally replaces
                // it at once and later entries must beat the best seen so far.
                if (_ModeData[iIndexing].Frequency != Temp && _ModeData[iIndexing].Frequency>Temp)
                {
                    iIndex = iIndexing;
                    Temp = _ModeData[iIndexing].Frequency;

                }
            }
            float Maxfreq = _ModeData[iIndex].Frequency;
            // A modal class at the start has no preceding class, so f0 falls back to 0; likewise
            // f2 is 0 when the modal class is last.
            float LeadFreq = iIndex > 0 ? _ModeData[iIndex - 1].Frequency : 0;
            float NextFreq = iIndex + 1 < _ModeData.Count ? _ModeData[iIndex + 1].Frequency : 0;
            float MinValue= _ModeData[iIndex].MinValue;
            float MaxValue = _ModeData[iIndex].MaxValue;
            // Class width H comes from the modal class alone, so other classes' widths have no
            // effect on it.
            float h = MaxValue - MinValue;
            // AddString's return values are not kept, so sMode grows only from the
            // AddStartingTable, AddStringToFinal and AddEndingTable results. The order start,
            // lines, final, end is the same in the median method.
            sMode = cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("Maximum Frequency (f<sub>1</sub>) is =" + _ModeData[iIndex].Frequency.ToString(), EColorName.EAqua_, "", "");
            cAddString.AddString("Model class for Maximum Frequency is =" + MinValue.ToString() + "-" + MaxValue.ToString(), EColorName.ECornflowerblue, "", "");
            cAddString.AddString("Lower limit of model class is (L) =" + MinValue.ToString(), EColorName.Echartreuse, "", "");
            cAddString.AddString("Class size(H) =" + h.ToString(), EColorName.Echartreuse, "", "");
            cAddString.AddString("Frequency (f<sub>0</sub>) of class preceding the modal class =" + LeadFreq.ToString(), EColorName.EWhite_, "", "");
            cAddString.AddString("Frequency (f<sub>2</sub>) of class succeeding the modal class =" + NextFreq.ToString(), EColorName.EWhite_, "", "");
            sMode += cAddString.AddStringToFinal("AnswerTable");
            sMode += cAddString.AddEndingTable();

            // First formula row, in symbols. The fifth cell passes both parts of the fraction
            // together, with brackets on both sides.
            List<cDivisionRow> DivMeanRow = new List<cDivisionRow>();
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Mode", EColorName.EAqua_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("L", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("f<sub>1</sub>-f<sub>0</sub>", EColorName.Echartreuse, "2f<sub>1</sub>-f<sub>0</sub>-f<sub>2</sub>", BracketType_.eBoth_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("H", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            sMode += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);

            // Second row repeats the formula with numbers substituted, then the simplified
            // fraction, then the result, all in one row.
            DivMeanRow = new List<cDivisionRow>();
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Mode", EColorName.EAqua_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(MinValue.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{Maxfreq.ToString()}-{LeadFreq.ToString()}", EColorName.Echartreuse, $"2*{Maxfreq.ToString()}-{LeadFreq.ToString()}-{NextFreq.ToString()}", BracketType_.eBoth_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(h.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(MinValue.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            // num and Dom are the fraction's parts; in the example, num = 8 - 5 = 3 and Dom = 16 -
            // 5 - 3 = 8. A Dom of 0, as when f0 + f2 equals 2f1, gives infinity or NaN from float
            // division, and that value is printed as is.
            float num = (Maxfreq - LeadFreq);
            float Dom = ((2 * Maxfreq) - LeadFreq - NextFreq);
            float Mode = MinValue + ((h * num) / Dom);
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(num.ToString(), EColorName.Echartreuse,Dom.ToString(), BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(h.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Mode.ToString(), EColorName.EYellow_, "", BracketType_.eNone_), 1));
            sMode += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);


            return sMode;
        }
        /// <summary>
        /// Returns a cumulative-frequency table and the median L + (n/2 - cf)/f × H. Example with
        /// classes 10-20, 20-30, 30-40 and frequencies 5, 8, 3: the cumulative values are 5, 13,
        /// 16, so n = 16 and n/2 = 8. The first cumulative value above 8 is 13, giving class 20-30
        /// with cf = 5, f = 8 and H = 10, so Median = 20 + 3/8 × 10 = 23.75.
        /// </summary>
        public string GenerateMedianTable(string Values, int sTableType)
        {
            string sMedian = "";
            FillData(Values, sTableType, ref this._MedianData);
            // The first entry seeds the running total. An empty input throws here because
            // _MedianData[0] does not exist.
            _MedianData[0].CumulativeFrequency = _MedianData[0].Frequency;
            for (int iIndexing = 1; iIndexing < _MedianData.Count; iIndexing++)
            {
                // Each later entry gains its own frequency plus the previous entry's cumulative
                // value, so the last entry holds the total n read further down.
                _MedianData[iIndexing].CumulativeFrequency += _MedianData[iIndexing].Frequency + _MedianData[iIndexing - 1].CumulativeFrequency;

            }
            //median part
            int iTotalColInInputMatrix = 4;
            // Four headers but only three data cells per row. The Index header has no cell in
            // sRowValueMatrix, while GenerateMatrixWithIndex is told there are four columns.
            string[] sColumInoutMatrix = new string[iTotalColInInputMatrix];
            sColumInoutMatrix[0] = "Index";
            // Row count is iFrequencyID with no extra Total row, unlike the mean tables.
            string[,] sRowValueMatrix = new string[iFrequencyID, iTotalColInInputMatrix - 1];
            sColumInoutMatrix[1] = "Class Interval (x<sub>i</sub>)";
            sColumInoutMatrix[2] = "Frequency (f)";
            sColumInoutMatrix[3] = "Cumulative frequency(cf)";
            int iCount = 0;
            foreach (var item in _MedianData)
            {
                sRowValueMatrix[iCount, 0] = item.MinValue.ToString() + "-" + item.MaxValue.ToString();
                sRowValueMatrix[iCount, 1] = item.Frequency.ToString();
                sRowValueMatrix[iCount, 2] = item.CumulativeFrequency.ToString();
                iCount++;
            }

            // The cumulative table comes first in the returned string; the summary block and
            // formulas are appended after it.
            sMedian = GenerateMatrixWithIndex("Solution", sColumInoutMatrix, sRowValueMatrix, iFrequencyID, iTotalColInInputMatrix, false);

            // n is the last cumulative value, the running total of all frequencies.
            float value = _MedianData[_MedianData.Count - 1].CumulativeFrequency;
            /* n/2 part*/
            float n2 = value / 2;
            int iIndex = 0;
            // Picks the first class whose cumulative frequency is strictly greater than n/2, so a
            // class ending exactly at n/2 is passed over for the next one. If none exceeds it, as
            // when all frequencies are 0, iIndex stays 0 and the first class is used.
            for (int iIndexing = 0; iIndexing < _MedianData.Count; iIndexing++)
            {
                if (_MedianData[iIndexing].CumulativeFrequency > n2)
                {
                    iIndex = iIndexing;
                    break;
                }
            }

            // cf of the class before the median class; 0 when the median class is first.
            float CumulativepreClass = iIndex > 0 ? _MedianData[iIndex - 1].CumulativeFrequency : 0;
            // ModeClass holds the median class's frequency f, the divisor of the formula. A 0
            // there gives infinity or NaN.
            float ModeClass = _MedianData[iIndex].Frequency;
            float MinValue = _MedianData[iIndex].MinValue;
            float MaxValue = _MedianData[iIndex].MaxValue;
            float h = _MedianData[iIndex].MaxValue - MinValue;
            string ClassInterval = MinValue.ToString() + "-" + MaxValue.ToString();
            // Summary block built the same way as in GenerateModeTable, appended after the
            // cumulative table.
            sMedian += cAddString.AddStartingTable("SolutionTable");
            cAddString.AddString("Total Cumulative frequency (n) is= " + value.ToString(), EColorName.EAqua_, "", "");
            cAddString.AddString("Median class= n/2 =" + n2.ToString(), EColorName.EAqua_, "", "");
            cAddString.AddString("Now locate the class whose cumulative frequency is greater than and nearest to median class which is  =" + ClassInterval, EColorName.EYellow_, "", "");
            cAddString.AddString("Lower limit of median class is (L) =" + MinValue.ToString(), EColorName.Echartreuse, "", "");
            cAddString.AddString("Class size(H) =" + h.ToString(), EColorName.Echartreuse, "", "");
            cAddString.AddString("Frequency f) of median class =" + ModeClass.ToString(), EColorName.EWhite_, "", "");
            cAddString.AddString("Cumulative Frequency (cf) of class preceding the median class =" + CumulativepreClass.ToString(), EColorName.EWhite_, "", "");

            sMedian += cAddString.AddStringToFinal("AnswerTable");
            sMedian += cAddString.AddEndingTable();
            /*Proper solution format*/
            List<cDivisionRow> DivMeanRow = new List<cDivisionRow>();
            // Symbolic median formula row; a second row with values and the result follows.
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Median", EColorName.EAqua_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("L", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("n/2-cf", EColorName.Echartreuse, "f", BracketType_.eBoth_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("H", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            sMedian += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);

            DivMeanRow = new List<cDivisionRow>();
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Median", EColorName.EAqua_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(MinValue.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{n2.ToString()}-{CumulativepreClass.ToString()}", EColorName.Echartreuse, $"{ModeClass.ToString()}", BracketType_.eBoth_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(h.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(MinValue.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            // Num is n/2 - cf. In the example that is 8 - 5 = 3, and Median = 20 + (3 × 10)/8 =
            // 23.75.
            float Num = n2 - CumulativepreClass;
            float Dom = ModeClass;
            float Median = MinValue + ((Num * h) / Dom);
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Num.ToString(), EColorName.Echartreuse, Dom.ToString(), BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(h.ToString(), EColorName.Echartreuse, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
            DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Median.ToString(), EColorName.EYellow_, "", BracketType_.eNone_), 1));
            sMedian += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);
            return sMedian;
        }
        /// <summary>
        /// Parses Values into cMeanData entries appended to _Data and sets iFrequencyID. Values
        /// must end with one extra character, which is dropped. The rest is split on ':' into a
        /// first half of x values or min-max intervals and a second half of their frequencies in
        /// the same order. Example: "10-20:20-30:5:8:" becomes [10-20, 20-30, 5, 8], iFrequencyID =
        /// 2, with frequencies 5 and 8. An empty Values makes Remove throw, and unreadable numbers
        /// make float.Parse throw FormatException.
        /// </summary>
        void FillData(string Values, int sTableType, ref List<cMeanData> _Data)
        {
            Values = Values.Remove(Values.Length - 1, 1);
            string[] ary = Values.Split(':');
            // With an odd number of parts the division truncates: five parts give two entries
            // whose frequencies come from parts 2 and 3, and the last part is not read.
            iFrequencyID = ary.Length / 2;
            for (int iCol = 0; iCol < ary.Length / 2; iCol++)
            {
                // sTableType 1 means single observations; any other value is read as intervals.
                if (sTableType == 1)
                {
                    float xi = float.Parse(ary[iCol]);
                    float Frequency = float.Parse(ary[iFrequencyID + iCol]);
                    _Data.Add(new cMeanData(xi, Frequency));
                }
                else
                {
                    // first col
                    string[] values = ary[iCol].Split('-');
                    // Limits are read from the text on either side of '-', so each interval must
                    // be two unsigned numbers joined by one hyphen, or values[1] is missing.
                    float MinValue = float.Parse(values[0]);
                    float MaxValue = float.Parse(values[1]);
                    // The class mark is the interval midpoint, e.g. (10 + 20)/2 = 15, and the mean
                    // methods use it as x.
                    float MeanValue = (MinValue + MaxValue) / 2;
                    float Frequency = float.Parse(ary[iFrequencyID + iCol]);
                    _Data.Add(new cMeanData(MinValue, MaxValue, MeanValue, Frequency));
                }
            }
        }
        /// <summary>
        /// Computes the mean by the method iMethodType selects (the case comments name them) and
        /// returns the worked table plus formula rows. Any other method value computes nothing and
        /// returns an empty string. Every method writes its per-entry product into FiXi, so the
        /// display half reads one field whatever the method.
        /// </summary>
        public string GenerateMeanTable(string Values, int sTableType, int iMethodType)
        {

            // Only the interval form sets the limits shown in the grouped tables below.
            FillData(Values, sTableType, ref this._MeanData);
            int index = 0;
            float U1 = 0;
            switch (iMethodType)
            {
                // Σf·x over Σf. This case reads FiXi without setting it, so the product comes from
                // cMeanData.
                case 1://Direct
                    foreach (cMeanData _Data in _MeanData)
                    {
                        SumFixi += _Data.FiXi;
                        SumFi += _Data.Frequency;
                    }

                    Mean = SumFixi / SumFi;
                    break;
                case 2://Assumed
                    // Both branches give iFrequencyID / 2 in integer division, so the assumed mean
                    // a is the class at that position. With 5 classes that is index 2, the middle
                    // one; with 4 classes it is also index 2, the upper of the two middle ones.
                    index = iFrequencyID % 2 == 0 ? iFrequencyID / 2 : ((iFrequencyID - 1) / 2);
                    foreach (cMeanData _Data in _MeanData)
                    {
                        // d = x - a, and FiXi is reused for f·d. Example: marks 5, 15, 25, 35, 45,
                        // frequencies 2, 3, 5, 6, 4 and a = 25 give f·d = -40, -30, 0, 60, 80.
                        // Then Σf·d = 70, Σf = 20 and Mean = 25 + 3.5 = 28.5.
                        _Data.D = _Data.MeanValue - _MeanData[index].MeanValue;
                        _Data.FiXi = _Data.D * _Data.Frequency;
                        SumFixi += _Data.FiXi;
                        SumFi += _Data.Frequency;
                    }

                    Mean = (SumFixi / SumFi) + _MeanData[index].MeanValue;
                    break;
                case 3://Step Deviation
                    index = iFrequencyID % 2 == 0 ? iFrequencyID / 2 : ((iFrequencyID - 1) / 2);
                    // The step h is the gap between the first two class marks, which assumes
                    // evenly spaced marks. It needs at least two entries, otherwise _MeanData[1]
                    // throws, and an h of 0 makes every u infinite or NaN.
                    U1 = _MeanData[1].MeanValue - _MeanData[0].MeanValue;//h
                    foreach (cMeanData _Data in _MeanData)
                    {
                        _Data.D = _Data.MeanValue - _MeanData[index].MeanValue;
                        // u = d/h, and FiXi now holds f·u. With the example above h = 10 and u =
                        // -2, -1, 0, 1, 2, so Σf·u = 7. Mean = 10 × 7/20 + 25 = 28.5, matching the
                        // direct result 570/20.
                        _Data.U = _Data.D / U1;
                        _Data.FiXi = _Data.U * _Data.Frequency;
                        SumFixi += _Data.FiXi;
                        SumFi += _Data.Frequency;
                    }

                    Mean = (U1 * SumFixi / SumFi) + _MeanData[index].MeanValue;
                    break;
                default:
                    break;
            }
            string sSolutionMatrix = "";
            // Grouped tables (sTableType 2) show interval, frequency, mark and product; others
            // show observation, frequency and product. Rows number iFrequencyID + 1 so the last
            // row can hold the totals, and each row has one cell fewer than the headers because
            // Index has no cell.
            if (iMethodType == 1)
            {
                int iTotalColInInputMatrix = 0;
                if (sTableType == 2)
                {
                    iTotalColInInputMatrix = 5;
                }
                else
                {
                    iTotalColInInputMatrix = 4;
                }
                string[] sColumInoutMatrix = new string[iTotalColInInputMatrix];
                sColumInoutMatrix[0] = "Index";
                string[,] sRowValueMatrix = new string[(iFrequencyID + 1), iTotalColInInputMatrix - 1];
                int iCount = 0;
                if (sTableType == 2)
                {
                    sColumInoutMatrix[1] = "Class Interval (x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "Class Marks(x<sub>i</sub>)";
                    sColumInoutMatrix[4] = "f<sub>i</sub>x<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MinValue + "-" + _Data.MaxValue;
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 3] = _Data.FiXi.ToString();
                        iCount++;
                    }

                    // The Total row sits at index iFrequencyID, and cells not set here stay null.
                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 2] = $"";
                    sRowValueMatrix[iCount, 3] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                else
                {
                    sColumInoutMatrix[1] = "observation(x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "f<sub>i</sub>x<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.FiXi.ToString();
                        iCount++;
                    }
                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 2] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                // The row count passed includes the Total row, and the column count includes
                // Index.
                sSolutionMatrix = GenerateMatrixWithIndex("Solution", sColumInoutMatrix, sRowValueMatrix, iFrequencyID + 1, iTotalColInInputMatrix, false);
                // Formula row: Σfx/Σf, then the two sums, then the result.
                List<cDivisionRow> DivMeanRow = new List<cDivisionRow>();
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Mean", EColorName.EAqua_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(sigma+"f<sub>i</sub>x<sub>i</sub>", EColorName.Echartreuse, sigma + "f<sub>i</sub>", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{SumFixi.ToString()}", EColorName.Echartreuse, $"{SumFi.ToString()}", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Mean.ToString(), EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                sSolutionMatrix += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);
            }
            else if (iMethodType == 2)
            {
                // The assumed-mean table adds a d column, so headers and cells grow by one against
                // the direct table.
                int iTotalColInInputMatrix = 0;
                if (sTableType == 2)
                {
                    iTotalColInInputMatrix = 6;
                }
                else
                {
                    iTotalColInInputMatrix = 5;
                }
                string[] sColumInoutMatrix = new string[iTotalColInInputMatrix];
                sColumInoutMatrix[0] = "Index";
                string[,] sRowValueMatrix = new string[(iFrequencyID + 1), iTotalColInInputMatrix - 1];
                int iCount = 0;
                if (sTableType == 2)
                {
                    sColumInoutMatrix[1] = "Class Interval (x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "Class Marks(x<sub>i</sub>)";
                    // The d header shows the chosen a as a number, so the reader sees which class
                    // mark was taken.
                    sColumInoutMatrix[4] = "d<sub>i</sub>=x<sub>i</sub>-" + _MeanData[index].MeanValue.ToString();
                    sColumInoutMatrix[5] = "f<sub>i</sub>d<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MinValue + "-" + _Data.MaxValue;
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 3] = _Data.D.ToString();
                        sRowValueMatrix[iCount, 4] = _Data.FiXi.ToString();
                        iCount++;
                    }

                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 2] = $"";
                    sRowValueMatrix[iCount, 4] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                else
                {
                    sColumInoutMatrix[1] = "observation(x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "d<sub>i</sub>=x<sub>i</sub>-" + _MeanData[index].MeanValue.ToString();
                    sColumInoutMatrix[4] = "f<sub>i</sub>d<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.D.ToString();
                        sRowValueMatrix[iCount, 3] = _Data.FiXi.ToString();
                        iCount++;
                    }
                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 3] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                sSolutionMatrix = GenerateMatrixWithIndex("Solution", sColumInoutMatrix, sRowValueMatrix, iFrequencyID + 1, iTotalColInInputMatrix, false);
                List<cDivisionRow> DivMeanRow = new List<cDivisionRow>();
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Mean", EColorName.EAqua_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                // a stands for the assumed mean and is filled in two cells later with
                // _MeanData[index].MeanValue.
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("a", EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(sigma + "f<sub>i</sub>d<sub>i</sub>", EColorName.Echartreuse, sigma + "f<sub>i</sub>", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{_MeanData[index].MeanValue.ToString()}", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{SumFixi.ToString()}", EColorName.Echartreuse, $"{SumFi.ToString()}", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Mean.ToString(), EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                sSolutionMatrix += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);
            }
            else if (iMethodType == 3)
            {
                // The step-deviation table adds both d and u columns, one more than the
                // assumed-mean table.
                int iTotalColInInputMatrix = 0;
                if (sTableType == 2)
                {
                    iTotalColInInputMatrix = 7;
                }
                else
                {
                    iTotalColInInputMatrix = 6;
                }
                string[] sColumInoutMatrix = new string[iTotalColInInputMatrix];
                sColumInoutMatrix[0] = "Index";
                string[,] sRowValueMatrix = new string[(iFrequencyID + 1), iTotalColInInputMatrix - 1];
                int iCount = 0;
                if (sTableType == 2)
                {
                    sColumInoutMatrix[1] = "Class Interval (x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "Class Marks(x<sub>i</sub>)";
                    sColumInoutMatrix[4] = "d<sub>i</sub>=x<sub>i</sub>-" + _MeanData[index].MeanValue.ToString();
                    // The u header shows a and h as numbers, e.g. (x<sub>i</sub>-25)/10 in the
                    // example above.
                    sColumInoutMatrix[5] = $"u<sub>i</sub>=(x<sub>i</sub>-{_MeanData[index].MeanValue.ToString()})/{U1.ToString()}";
                    sColumInoutMatrix[6] = "f<sub>i</sub>u<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MinValue + "-" + _Data.MaxValue;
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 3] = _Data.D.ToString();
                        sRowValueMatrix[iCount, 4] = _Data.U.ToString();
                        sRowValueMatrix[iCount, 5] = _Data.FiXi.ToString();
                        iCount++;
                    }

                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 2] = $"";
                    sRowValueMatrix[iCount, 5] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                else
                {
                    sColumInoutMatrix[1] = "observation(x<sub>i</sub>)";
                    sColumInoutMatrix[2] = "Frequency (f<sub>i</sub>)";
                    sColumInoutMatrix[3] = "d<sub>i</sub>=x<sub>i</sub>-" + _MeanData[index].MeanValue.ToString();
                    sColumInoutMatrix[4] = $"u<sub>i</sub>=(x<sub>i</sub>-{_MeanData[index].MeanValue.ToString()})/{U1.ToString()}";
                    sColumInoutMatrix[5] = "f<sub>i</sub>u<sub>i</sub>";
                    foreach (cMeanData _Data in _MeanData)
                    {
                        sRowValueMatrix[iCount, 0] = _Data.MeanValue.ToString();
                        sRowValueMatrix[iCount, 1] = _Data.Frequency.ToString();
                        sRowValueMatrix[iCount, 2] = _Data.D.ToString();
                        sRowValueMatrix[iCount, 3] = _Data.U.ToString();
                        sRowValueMatrix[iCount, 4] = _Data.FiXi.ToString();
                        iCount++;
                    }
                    sRowValueMatrix[iFrequencyID, 0] = "Total";
                    sRowValueMatrix[iFrequencyID, 1] = $"{sigma}f<sub>i</sub>={SumFi}";
                    sRowValueMatrix[iCount, 4] = $"{sigma}f<sub>i</sub>x<sub>i</sub>={SumFixi}";
                }
                sSolutionMatrix = GenerateMatrixWithIndex("Solution", sColumInoutMatrix, sRowValueMatrix, iFrequencyID + 1, iTotalColInInputMatrix, false);
                List<cDivisionRow> DivMeanRow = new List<cDivisionRow>();
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("Mean", EColorName.EAqua_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("a", EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                // This row reads the same U1, SumFixi and SumFi as the switch, so the shown
                // numbers agree with Mean.
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("h", EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(sigma + "f<sub>i</sub>x<sub>i</sub>", EColorName.Echartreuse, sigma + "f<sub>i</sub>", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{_MeanData[index].MeanValue.ToString()}", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("+", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{U1.ToString()}", EColorName.Echartreuse, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("*", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum($"{SumFixi.ToString()}", EColorName.Echartreuse, $"{SumFi.ToString()}", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum("=", EColorName.EYellow_, "", BracketType_.eNone_), 1));
                DivMeanRow.Add(new cDivisionRow(GenerateDenoNum(Mean.ToString(), EColorName.ECornflowerblue, "", BracketType_.eNone_), 1));
                sSolutionMatrix += GenerateDivisionRow2(DivMeanRow, "DivisionDTD", true, true, false);
            }
            return sSolutionMatrix;
        }
        /// <summary>
        /// Returns an empty three-column grid with Id rows for input; iType 2 relabels the first
        /// data column for intervals. Id must parse as an int, or int.Parse throws.
        /// </summary>
        public string GenerateInputMatrix(string Id,int iType)
        {
            int ID = int.Parse(Id);
            string[] sColum = new string[] { "Index", "Observation (x<sub>i</sub>)", "Frequency (f<sub>i</sub>)" };
            if (iType == 2)
            {
                sColum[1] = "Class Interval (x<sub>i</sub>)";
            }
            return GenerateEmptyMatrixWithIndex(ID, 3, "INPUT VALUE MATRIX", sColum, false);
        }
    }
}
