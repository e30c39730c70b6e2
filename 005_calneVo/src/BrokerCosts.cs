using System;
using System.IO;

namespace calneVo
{
    /// <summary>
    /// A broker's commission rule as the symbol database holds it: Value is charged per order, per
    /// unit traded (PerUnit) or as a percent of the traded value (ValueBased), then held within
    /// Min and Max (a bound of 0 or less is no bound).
    /// </summary>
    [Serializable]
    public class BrokerCosts
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool PerUnit { get; set; }
        public bool ValueBased { get; set; }
        public double Value { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }

        // Further terms some symbol tables keep beside the rule: the broker account they belong to,
        // the commissions currency, whether that account holds several currencies, whether the
        // costs are active, and the future/forward terms (fixed cost on loss and on trade, cost and
        // margin ratios, and whether opening a position costs margin).
        public string AccountNumber { get; set; }
        public double CommissionsCurrency { get; set; }
        public bool StandardMultipleCurrencyAccounts { get; set; }
        public bool ActiveStatus { get; set; }
        public double FutureFixedTCLoss { get; set; }
        public double FutureFixedTC { get; set; }
        public double RatioTC { get; set; }
        public double RatioMargin { get; set; }
        public bool HasFutureMarginPositionOpeningCosts { get; set; }

        public BrokerCosts()
        {
            Name = string.Empty;
        }

        public BrokerCosts(BrokerCosts rhs) : this()
        {
            if (rhs == null)
                return;
            ID = rhs.ID;
            Name = rhs.Name;
            PerUnit = rhs.PerUnit;
            ValueBased = rhs.ValueBased;
            Value = rhs.Value;
            Min = rhs.Min;
            Max = rhs.Max;
            AccountNumber = rhs.AccountNumber;
            CommissionsCurrency = rhs.CommissionsCurrency;
            StandardMultipleCurrencyAccounts = rhs.StandardMultipleCurrencyAccounts;
            ActiveStatus = rhs.ActiveStatus;
            FutureFixedTCLoss = rhs.FutureFixedTCLoss;
            FutureFixedTC = rhs.FutureFixedTC;
            RatioTC = rhs.RatioTC;
            RatioMargin = rhs.RatioMargin;
            HasFutureMarginPositionOpeningCosts = rhs.HasFutureMarginPositionOpeningCosts;
        }

        public double Calculate(double qty, double price, double pointValue, double lotSize)
        {
            double cost;
            if (ValueBased)
                cost = Math.Abs(qty) * price * pointValue * lotSize * Value / 100.0;
            else if (PerUnit)
                cost = Math.Abs(qty) * Value;
            else
                cost = Value;
            if (Min > 0 && cost < Min)
                cost = Min;
            if (Max > 0 && cost > Max)
                cost = Max;
            return cost;
        }

        public override string ToString()
        {
            return Name;
        }

        public void SaveBinaryWriter(BinaryWriter bw)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter wri = new BinaryWriter(stream))
            {
                wri.Write(30927814);
                wri.Write(1);
                wri.Write(ID);
                wri.Write(Name ?? string.Empty);
                wri.Write(PerUnit);
                wri.Write(ValueBased);
                wri.Write(Value);
                wri.Write(Min);
                wri.Write(Max);
                LoadSave.Write(bw, stream);
            }
        }

        public static BrokerCosts ReadBinaryReader(BinaryReader br)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                LoadSave.Read(br, stream);
                stream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(stream))
                {
                    if (stream.Length < 8 || rdr.ReadInt32() != 30927814)
                        return null;
                    rdr.ReadInt32();
                    return new BrokerCosts
                    {
                        ID = rdr.ReadInt32(),
                        Name = rdr.ReadString(),
                        PerUnit = rdr.ReadBoolean(),
                        ValueBased = rdr.ReadBoolean(),
                        Value = rdr.ReadDouble(),
                        Min = rdr.ReadDouble(),
                        Max = rdr.ReadDouble()
                    };
                }
            }
        }
    }
}
