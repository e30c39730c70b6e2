/*
 * Represents an American put whose pricing uses the BAW calculation method. Each constructor sets
 * the security type, creates an American put calculator through
 * GammaScalpingSeries.CreateOptionCalc, and subscribes OnExoticAliveChangedHandler to its
 * OnExoticAliveChanged event. WriteBinary passes its own fixed integer to SaveBinaryWriter.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.IO;
using galdaLio.WhatIf;
using System.Runtime.InteropServices;

namespace galdaLio
{
    public class OptionBAWPut : OptionPut
    {
        public OptionBAWPut() { m_securityType = SecurityType.OptionBAWPut; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BAW, 212, 157); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }

        public OptionBAWPut(IDataFeed df, SymbolSelection ss)
            : base(df, ss)
        { m_securityType = SecurityType.OptionBAWPut; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BAW, 72, 1); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }

        /// <summary>
        /// The calculator is created after base(rhs) runs, so this copy ends up with its own
        /// calculator, with the handler bound to this instance.
        /// </summary>
        public OptionBAWPut(OptionBAWPut rhs) : base(rhs) { m_securityType = SecurityType.OptionBAWPut; Calculator = GammaScalpingSeries.CreateOptionCalc(OptionClass.AMERICAN, OptionSeries.PUT, OptionCalcMethod.BAW, 64, 9); Calculator.OnExoticAliveChanged += OnExoticAliveChangedHandler; }
        internal override void WriteBinary(BinaryWriter bw) { SaveBinaryWriter(bw, 696016247); }

        /// <summary>
        /// Auto layout lets the runtime order the list and timestamp fields freely.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct PlanElementsSnapshot
        {
            internal List<WhatIfPlanElement> Elements;
            internal DateTime Timestamp;
        }
    }
}
