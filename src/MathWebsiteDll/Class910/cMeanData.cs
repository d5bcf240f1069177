/*
 * Holds one row of a frequency table. Both constructors fix FiXi as MeanValue times Frequency, so
 * 15 with frequency 4 gives 60. CumulativeFrequency, D and U stay zero.
 */
namespace MathWebsiteDll.Class910
{
    public class cMeanData
    {
        public float MinValue;
        public float MaxValue;
        public float MeanValue;
        public float Frequency;
        public float CumulativeFrequency;
        public float D;
        public float U;
        public float FiXi;
        public cMeanData(float _MinValue, float _MaxValue, float _MeanValue, float _Frequency)
        {

            MinValue = _MinValue;
            MaxValue = _MaxValue;
            MeanValue = _MeanValue;
            Frequency = _Frequency;
            FiXi = MeanValue * Frequency;
        }
        /// <summary>
        /// MinValue and MaxValue stay zero in this form.
        /// </summary>
        public cMeanData(float _MeanValue, float _Frequency)
        {
            MeanValue = _MeanValue;
            Frequency = _Frequency;

            FiXi = MeanValue * Frequency;
        }
    }
}
