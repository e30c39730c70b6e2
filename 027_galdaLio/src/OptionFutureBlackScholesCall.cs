/*
 * Defines a European call on a future, priced with the Black76 calculation, as a kind of
 * OptionCall. Every constructor runs the base constructor, then sets the security type and
 * installs a calculator from GammaScalpingSeries.CreateOptionCalc; unlike the binomial put, it
 * attaches no event handler. Two nested types hold snapshot data and display colors and sizes.
 * WriteBinary forwards the writer to SaveBinaryWriter with a fixed integer.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;

namespace galdaLio
{
    public class OptionFutureBlackScholesCall : OptionCall
    {
        /// <summary>
        /// The constructor sets nothing, so Timestamp starts as DateTime.MinValue and the three
        /// lists stay null until a caller assigns them.
        /// </summary>
        internal sealed class SnapshotBuffer
        {
            internal DateTime Timestamp;
            internal List<Guid> SessionIds;
            internal List<Guid> OrderIds;
            internal List<int> Levels;

            internal SnapshotBuffer()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields as it chooses, so this struct cannot
        /// be marshaled to unmanaged code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ColorScheme
        {
            internal Color Background;
            internal Color Foreground;
            internal Color BorderColor;
            internal Color HighlightColor;
            internal Color ShadowColor;
            internal Color SelectionColor;
            internal Color HoverColor;
            internal int Width;
            internal int Height;
            internal int Padding;
            internal bool IsVisible;
        }

        public OptionFutureBlackScholesCall()
        {
            m_securityType = SecurityType.OPZFutureBlackScholesCall;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACK76);
        }
        public OptionFutureBlackScholesCall(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        {
            m_securityType = SecurityType.OPZFutureBlackScholesCall;
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACK76);
        }
        public OptionFutureBlackScholesCall(OptionFutureBlackScholesCall rhs)
            : base(rhs)
        {
            m_securityType = SecurityType.OPZFutureBlackScholesCall;
            // Set after base(rhs) returns, so it replaces whatever the base copy left in
            // Calculator.
            Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.EUROPEAN, OptionSeries.CALL, OptionCalcMethod.BLACK76);
        }
        internal override void WriteBinary(BinaryWriter wr)
        {
            SaveBinaryWriter(wr, 778959944);
        }
    }
}
