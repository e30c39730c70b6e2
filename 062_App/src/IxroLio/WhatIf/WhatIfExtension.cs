using System;
using System.Collections.Generic;
using beeTheoreticalsUI;
using DataFeed;

namespace IxroLio.WhatIf
{
    /// <summary>
    /// Represent strategy extension, that allow using Wha-If simulation with Monte-Carlo in this strategy.
    /// </summary>
    [Serializable]
    public class WhatIfExtension : galdaLio.Strategies.StrategyExtension
    {
        /// <summary>
        /// Curve definition represent per-segment parameters of volatilities and prices.
        /// </summary>
        protected GeneratorCurve m_curve;
        /// <summary>
        /// Represent so called forward curve. This curve is used in-series with timeframes,
        /// where record one simulation step.
        /// </summary>
        protected ForwardCurve m_forwardCurve;

        /// <summary>
        /// Acces to current curve.
        /// </summary>
        public GeneratorCurve Curve { get => m_curve; }
        /// <summary>
        /// Acces to current forward curve.
        /// </summary>
        public ForwardCurve ForwardCurve { get => m_forwardCurve; }

        /// <summary>
        /// Register this extension to galdaLio for future serialization.
        /// </summary>
        public static void Initialize()
        {
            Type extType = typeof(WhatIfExtension);
            // Registration is guarded, so calling this method several times adds the type only
            // once.
            if (galdaLio.Strategies.StrategyExtension.RegisteredExtensions.Contains(extType) == false)
                galdaLio.Strategies.StrategyExtension.RegisteredExtensions.Add(extType);
        }

        /// <summary>
        /// Represent strategy extension, that allow using Wha-If simulation with Monte-Carlo in this strategy.
        /// </summary>
        /// <param name="owner">Synchronization context of owner strategy, that define context for independent operations.</param>
        public WhatIfExtension(ref galdaLio.Strategies.StrategyContext owner) : base(ref owner)
        {
            // Both curves start non-null, so a new extension always has something to serialize.
            m_curve = new GeneratorCurve();
            m_forwardCurve = new ForwardCurve();
            // A null owner is allowed; the extension is then created without being announced to
            // any strategy.
            if (owner != null)
                owner.AddExtension(this);
        }

        /// <summary>
        /// Access to data, wich shoud be serialized into strategy.
        /// </summary>
        /// <returns>Serialized in binary data of extension as bytes.</returns>
        public override List<byte> GetExtensionData()
        {
            // The fields are passed by reference, so the data object works on the live curves.
            WhatIfExtensionData wed = new WhatIfExtensionData(ref m_curve, ref m_forwardCurve);
            return wed.SaveToStreamBinary();
        }

        /// <summary>
        /// Read serialized data and apply it.
        /// </summary>
        /// <param name="data">Data chunk to read and restore extension.</param>
        public override void SetExtensionData(List<byte> data)
        {
            // Empty or missing data leaves the current curves unchanged.
            if (data == null || data.Count < 1) return;

            // A null result leaves the current curves unchanged.
            WhatIfExtensionData wed = WhatIfExtensionData.ReadFromStreamBinary(data);
            if (wed != null)
            {
                // The stored curves replace the current instances; nothing is merged into them.
                m_curve = wed.Curve;
                m_forwardCurve = wed.ForwardCurve;
            }
        }

        /// <summary>
        /// Check, if exists extension data.
        /// </summary>
        /// <param name="data">Dsta to check.</param>
        /// <returns>Return TRUE, if exists valid extension data.</returns>
        public override bool CheckData(List<byte> data)
        {
            // Empty data can never match, even when the current curves are empty.
            if (data == null || data.Count < 1) return false;

            WhatIfExtensionData wed = WhatIfExtensionData.ReadFromStreamBinary(data);
            if (wed == null) return false;

            // Stored data that lacks a curve does not match when a current curve exists.
            if (wed.Curve == null && m_curve != null) return false;
            if (wed.ForwardCurve == null && m_forwardCurve != null) return false;

            if (wed.Curve != null && m_curve != null)
            {
                // Stored data that lacks segments does not match when the current curve has
                // segments.
                if (wed.Curve.Segments == null && m_curve.Segments != null) return false;

                if (wed.Curve.Segments != null && m_curve.Segments != null)
                {
                    // Differing segment counts fail here, before the loop indexes both lists by
                    // the current count.
                    if (wed.Curve.Segments.Count != m_curve.Segments.Count) return false;

                    // Segments are compared by index, so the same segments stored in another order
                    // do not match.
                    for (int s = 0; s < m_curve.Segments.Count; s++)
                    {
                        if (wed.Curve.Segments[s].Direction != m_curve.Segments[s].Direction) return false;
                        // Double.Epsilon is the smallest positive double, so any nonzero
                        // difference in a price or volatility counts as a mismatch. In practice
                        // the values must be bit-for-bit equal.
                        if (Math.Abs(wed.Curve.Segments[s].EndPrice - m_curve.Segments[s].EndPrice) > double.Epsilon) return false;
                        if (Math.Abs(wed.Curve.Segments[s].StartPrice - m_curve.Segments[s].StartPrice) > double.Epsilon) return false;
                        if (Math.Abs(wed.Curve.Segments[s].Volatility - m_curve.Segments[s].Volatility) > double.Epsilon) return false;
                    }
                }
            }

            if (wed.ForwardCurve != null && m_forwardCurve != null)
            {
                if (wed.ForwardCurve.Segments == null && m_forwardCurve.Segments != null) return false;

                if (wed.ForwardCurve.Segments != null && m_forwardCurve.Segments != null)
                {
                    if (wed.ForwardCurve.Segments.Count != m_forwardCurve.Segments.Count) return false;

                    for (int s = 0; s < m_forwardCurve.Segments.Count; s++)
                    {
                        // Dates must match exactly, including any time-of-day part.
                        if (wed.ForwardCurve.Segments[s].EndDate != m_forwardCurve.Segments[s].EndDate) return false;
                        if (Math.Abs(wed.ForwardCurve.Segments[s].EndPrice - m_forwardCurve.Segments[s].EndPrice) > double.Epsilon) return false;
                        if (wed.ForwardCurve.Segments[s].StartDate != m_forwardCurve.Segments[s].StartDate) return false;
                        if (Math.Abs(wed.ForwardCurve.Segments[s].StartPrice - m_forwardCurve.Segments[s].StartPrice) > double.Epsilon) return false;
                        if (wed.ForwardCurve.Segments[s].TimeFrame == null && m_forwardCurve.Segments[s].TimeFrame != null) return false;

                        if (wed.ForwardCurve.Segments[s].TimeFrame != null && m_forwardCurve.Segments[s].TimeFrame != null)
                        {
                            // Only the Seconds value of a time frame is compared, so two time
                            // frames with equal seconds are treated as the same.
                            if (wed.ForwardCurve.Segments[s].TimeFrame.Seconds != m_forwardCurve.Segments[s].TimeFrame.Seconds) return false;
                        }
                    }
                }
            }

            // Any difference not caught above, such as a stored curve where the current one is
            // null, is accepted.
            return true;
        }
    }
}
