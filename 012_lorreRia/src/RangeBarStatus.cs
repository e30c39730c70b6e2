/*
 * Holds three flags. IsUp and ContainsHighest have their own fields, while ContainsLowest reads
 * and writes the IsVisible flag of a stored ValueIndices value.
 */
namespace lorreRia
{
    public struct RangeBarStatus
    {
        private bool m_isup;
        private bool m_containsHighest;
        private DataManagerVirtualData.ValueIndices m_lowestIndices;

        public bool IsUp
        {
            get { return this.m_isup; }
            set { this.m_isup = value; }
        }

        public bool ContainsHighest
        {
            get { return this.m_containsHighest; }
            set { this.m_containsHighest = value; }
        }

        /// <summary>
        /// No separate field backs this; the value lives in m_lowestIndices.
        /// </summary>
        public bool ContainsLowest
        {
            get { return this.m_lowestIndices.IsVisible; }
            set { this.m_lowestIndices.IsVisible = value; }
        }
    }
}
