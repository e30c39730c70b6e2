using System;
using System.IO;
using System.Reflection;

namespace elbeRen
{
    public abstract partial class OptionCalc
    {
        /// <summary>
        /// Reads a calculator as SaveBinaryWriter wrote it: the magic number names the calculator class
        /// (the one whose MAGIC_NUMBER it is), then the common state follows in write order. The state is
        /// read in full either way; an unknown magic number gives null.
        /// </summary>
        public static OptionCalc Read(BinaryReader br)
        {
            int magicNumber = br.ReadInt32();
            OptionCalc calc = null;
            foreach (Type type in typeof(OptionCalc).Assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(OptionCalc).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                FieldInfo magic = type.GetField("MAGIC_NUMBER", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (magic != null && magic.IsLiteral && Convert.ToInt32(magic.GetRawConstantValue()) == magicNumber)
                {
                    calc = (OptionCalc)Activator.CreateInstance(type);
                    break;
                }
            }

            bool futureOption = br.ReadBoolean();
            double underlyingPrice = br.ReadDouble();
            double strike = br.ReadDouble();
            double volatility = br.ReadDouble();
            DateTime analysisDate = DateTime.FromBinary(br.ReadInt64());
            DateTime expiryDate = DateTime.FromBinary(br.ReadInt64());
            double riskFreeRate = br.ReadDouble();
            double foreignRiskFreeRate = br.ReadDouble();
            double theoreticalDividends = br.ReadDouble();
            int numSteps = br.ReadInt32();
            double upperBarrier = br.ReadDouble();
            double lowerBarrier = br.ReadDouble();
            double barrierRebate = br.ReadDouble();
            DateTime windowStartDate = DateTime.FromBinary(br.ReadInt64());
            DateTime windowEndDate = DateTime.FromBinary(br.ReadInt64());
            if (calc == null)
                return null;

            calc.m_calcEnabled = false;
            calc.m_futureOption = futureOption;
            calc.m_underlyingPrice = underlyingPrice;
            calc.m_strike = strike;
            calc.m_volatility = volatility;
            calc.m_analysisDate = analysisDate;
            calc.m_expiryDate = expiryDate;
            calc.m_riskFreeRate = riskFreeRate;
            calc.m_LLRiskFreeRate = riskFreeRate * 0.01;
            calc.m_foreignRiskFreeRate = foreignRiskFreeRate;
            calc.m_LLForeignRiskFreeRate = foreignRiskFreeRate * 0.01;
            calc.m_theoreticalDividends = theoreticalDividends;
            calc.m_numSteps = numSteps;
            calc.m_upperBarrier = upperBarrier;
            calc.m_lowerBarrier = lowerBarrier;
            calc.m_barrierRebate = barrierRebate;
            calc.m_windowStartDate = windowStartDate;
            calc.m_windowEndDate = windowEndDate;
            calc.CalcEnabled = true;
            return calc;
        }
    }
}
