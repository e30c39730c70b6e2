using elbeRen;

namespace galdaLio.Options
{
    public partial class Option
    {
        /// <summary>The upper barrier level, held by the option's calculator.</summary>
        public double UpperBarrier
        {
            get { return m_calculator != null ? m_calculator.UpperBarrier : double.NaN; }
            set { if (m_calculator != null) m_calculator.UpperBarrier = value; }
        }

        /// <summary>The lower barrier level, held by the option's calculator.</summary>
        public double LowerBarrier
        {
            get { return m_calculator != null ? m_calculator.LowerBarrier : double.NaN; }
            set { if (m_calculator != null) m_calculator.LowerBarrier = value; }
        }

        /// <summary>The exotic kind of the option's calculator.</summary>
        public ExoticType ExoticType
        {
            get { return m_calculator != null ? m_calculator.ExoticType : default(ExoticType); }
            set { if (m_calculator != null) m_calculator.ExoticType = value; }
        }
    }
}
