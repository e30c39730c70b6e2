/*
 * Attaches a generator curve and a forward curve to a strategy context and moves them to and from
 * a binary byte list through WhatIfExtensionData. Initialize registers the type. The constructor
 * starts the extension with new curve objects. GetExtensionData serializes both curves,
 * SetExtensionData replaces them from bytes, and CheckData decodes bytes and compares them, field
 * by field, with the curves currently held.
 */
#region Using directives

using galdaLio;
using galdaLio.Strategies;
using System;
using System.Collections.Generic;

#endregion

namespace IxroLio.WhatIf
{
    [Serializable]
    public partial class WhatIfExtension : StrategyExtension
    {
        #region Construction

        public static void Initialize()
        {
            Type extensionType = typeof(WhatIfExtension);

            // The Contains check keeps registration idempotent: calling Initialize twice still
            // leaves one entry for this type.
            if (!RegisteredExtensions.Contains(extensionType))
                RegisteredExtensions.Add(extensionType);
        }

        public WhatIfExtension(ref StrategyContext owner)
            : base(ref owner)
        {
            m_curve = new GeneratorCurve();
            m_forwardCurve = new ForwardCurve();
        }

        #endregion

        #region Properties

        public GeneratorCurve Curve => m_curve;
        public ForwardCurve ForwardCurve => m_forwardCurve;

        #endregion

        #region Overrides
        /// <summary>
        /// Converts the object into a datastream
        /// </summary>
        /// <returns></returns>
        public override List<byte> GetExtensionData()
        {
            WhatIfExtensionData data = new WhatIfExtensionData(ref m_curve, ref m_forwardCurve);
            return data.SaveToStreamBinary();
        }

        /// <summary>
        /// Sets up the object with a set of data
        /// </summary>
        public override void SetExtensionData(List<byte> data)
        {
            // Null or empty input returns early and leaves the current curves untouched.
            if (data == null || data.Count < 1)
                return;

            WhatIfExtensionData extensionData = WhatIfExtensionData.ReadFromStreamBinary(data);

            // If decoding yields no object, the existing curves are kept; if it yields an object
            // whose curves are null, those nulls replace the fields.
            if (extensionData != null)
            {
                m_curve = extensionData.Curve;

                m_forwardCurve = extensionData.ForwardCurve;
            }
        }

        /// <summary>
        /// Checks if yhe data represents the object
        /// </summary>
        public override bool CheckData(List<byte> data)
        {
            if (data == null || data.Count < 1)
                return false;

            WhatIfExtensionData extensionData = WhatIfExtensionData.ReadFromStreamBinary(data);

            if (extensionData == null)
                return false;

            // A null on the decoded side fails only when the held value is set; a null held curve
            // or segment list skips the comparison for that part.
            if (extensionData.Curve == null && m_curve != null)
                return false;

            if (extensionData.ForwardCurve == null && m_forwardCurve != null)
                return false;

            if (extensionData.Curve != null && m_curve != null)
            {
                if (extensionData.Curve.Segments == null && m_curve.Segments != null)
                    return false;

                if (extensionData.Curve.Segments != null && m_curve.Segments != null)
                {
                    // The counts must match before the loop, so indexing the decoded list by the
                    // held list's count stays in range.
                    if (extensionData.Curve.Segments.Count != m_curve.Segments.Count)
                        return false;

                    for (int i = 0; i < m_curve.Segments.Count; ++i)
                    {
                        if (extensionData.Curve.Segments[i].Direction != m_curve.Segments[i].Direction)
                            return false;

                        // double.Epsilon is the smallest positive double, so this is close to
                        // exact equality: 1.0 against 1.0000001 differs by 1e-7, which exceeds it
                        // and fails.
                        if (Math.Abs(extensionData.Curve.Segments[i].EndPrice - m_curve.Segments[i].EndPrice) > double.Epsilon)
                            return false;

                        if (Math.Abs(extensionData.Curve.Segments[i].StartPrice - m_curve.Segments[i].StartPrice) > double.Epsilon)
                            return false;

                        if (Math.Abs(extensionData.Curve.Segments[i].Volatility - m_curve.Segments[i].Volatility) > double.Epsilon)
                            return false;
                    }
                }
            }

            if (extensionData.ForwardCurve != null && m_forwardCurve != null)
            {
                if (extensionData.ForwardCurve.Segments == null && m_forwardCurve.Segments != null)
                    return false;

                if (extensionData.ForwardCurve.Segments != null && m_forwardCurve.Segments != null)
                {
                    if (extensionData.ForwardCurve.Segments.Count != m_forwardCurve.Segments.Count)
                        return false;

                    for (int i = 0; i < m_forwardCurve.Segments.Count; ++i)
                    {
                        // Forward segment dates are compared with exact equality, while prices use
                        // the same epsilon test as the generator curve.
                        if (extensionData.ForwardCurve.Segments[i].EndDate != m_forwardCurve.Segments[i].EndDate)
                            return false;

                        if (Math.Abs(extensionData.ForwardCurve.Segments[i].EndPrice - m_forwardCurve.Segments[i].EndPrice) > double.Epsilon)
                            return false;

                        if (extensionData.ForwardCurve.Segments[i].StartDate != m_forwardCurve.Segments[i].StartDate)
                            return false;

                        if (Math.Abs(extensionData.ForwardCurve.Segments[i].StartPrice - m_forwardCurve.Segments[i].StartPrice) > double.Epsilon)
                            return false;

                        // Time frames are matched only on Seconds; a decoded time frame that is
                        // set while the held one is null is not rejected.
                        if (extensionData.ForwardCurve.Segments[i].TimeFrame == null && m_forwardCurve.Segments[i].TimeFrame != null)
                            return false;

                        if (extensionData.ForwardCurve.Segments[i].TimeFrame != null && m_forwardCurve.Segments[i].TimeFrame != null)
                        {
                            if (extensionData.ForwardCurve.Segments[i].TimeFrame.Seconds != m_forwardCurve.Segments[i].TimeFrame.Seconds)
                                return false;
                        }
                    }
                }
            }

            // Reaching here means no checked field differed, including when both sides had null
            // curves or segment lists.
            return true;
        }
        #endregion
    }
}
