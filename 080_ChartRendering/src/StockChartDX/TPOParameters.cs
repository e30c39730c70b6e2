// Settings of the TPO (time price opportunity) price style; no file held the class. Written from its
// callers (the TPO profile builders and renderers) in the form of the other price style parameters.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using unvell.D2DLib;

namespace StockChartDX
{
    public partial class TPOParameters : PriceStyleParameters
    {
        public enum SpecificLetterColorEnum { Default, Custom }

        public enum VolumePositionEnum { Off, Left, Right }

        public enum ScaleOnEnum { Price, Volume }

        public enum RaceAndORPositionEnum { Left, Right, Hidden }

        public bool GroupByWeek { get; set; } = false;
        public int TpoTimeFrame { get; set; } = 30;
        public bool AutomaticPriceStep { get; set; } = true;
        public double MinPriceStep { get; set; } = 1;
        public bool SplitLetters { get; set; } = false;
        public bool DrawBlockInsteadOfLetters { get; set; } = false;
        public bool IsYZABCEnabled { get; set; } = false;
        public SpecificLetterColorEnum SpecificLetterColor { get; set; } = SpecificLetterColorEnum.Default;
        public Color LetterColor { get; set; } = Color.White;
        public Color OpenLetterColor { get; set; } = Color.Yellow;
        public Color ClosePriceColor { get; set; } = Color.Red;
        public VolumePositionEnum VolumePosition { get; set; } = VolumePositionEnum.Off;
        public bool InfoPanel { get; set; } = true;
        public bool IsPOCLineVisible { get; set; } = true;
        public Color POCColor { get; set; } = Color.Orange;
        public bool IsPOCVolumeLineVisible { get; set; } = false;
        public Color POCVolumeLineColor { get; set; } = Color.Magenta;
        public bool IsValueAreaVisible { get; set; } = true;
        public Color ValueAreaColor { get; set; } = Color.DimGray;
        public bool IsValueAreaVolumeVisible { get; set; } = false;
        public Color ValueAreaVolumeColor { get; set; } = Color.SlateGray;
        public bool IsInitialBalanceVisible { get; set; } = true;
        public Color InitialBalanceColor { get; set; } = Color.DodgerBlue;
        public int InitialBalanceLettersCount { get; set; } = 2;
        public bool HideIBLabels { get; set; } = false;
        public bool IsInitialBalance1Visible { get; set; } = false;
        public int InitialBalance1Percent { get; set; } = 150;
        public Color InitialBalance1Color { get; set; } = Color.LightBlue;
        public bool IsInitialBalance2Visible { get; set; } = false;
        public int InitialBalance2Percent { get; set; } = 200;
        public Color InitialBalance2Color { get; set; } = Color.LightGreen;
        public bool IsInitialBalance3Visible { get; set; } = false;
        public int InitialBalance3Percent { get; set; } = 300;
        public Color InitialBalance3Color { get; set; } = Color.LightPink;
        public bool IsOpenRangeLineVisible { get; set; } = false;
        public int OpenRangeDurationInMin { get; set; } = 5;
        public Color OpenRangeColor { get; set; } = Color.Gold;
        public bool IsReferenceLineEnabled { get; set; } = false;
        public Color ReferenceLinesColor { get; set; } = Color.Silver;
        public bool IsReferenceLineTextLabelsVisible { get; set; } = true;
        public bool IsReferenceLinePriceLabelsVisible { get; set; } = true;
        public bool DrawLastPriceLine { get; set; } = false;
        public Color LastPriceLineColor { get; set; } = Color.Silver;
        public float LastPriceLineWidth { get; set; } = 2;
        public D2DDashStyle LastPriceLineStyle { get; set; } = D2DDashStyle.Dot;
        public bool LastPriceLineFullWidth { get; set; } = false;
        public RaceAndORPositionEnum IBAndORPosition { get; set; } = RaceAndORPositionEnum.Left;

        public List<TPOOptionsReferenceLine> ReferenceLines { get; set; } = new List<TPOOptionsReferenceLine>();

        /// <summary>The price step the profiles were last built with.</summary>
        public double MinPriceStepReal { get; set; }

        /// <summary>
        /// Checksum of the settings that change how profiles are built; a built profile whose
        /// checksum differs is built again.
        /// </summary>
        public int Crc()
        {
            unchecked
            {
                int crc = 17;
                crc = crc * 31 + GroupByWeek.GetHashCode();
                crc = crc * 31 + TpoTimeFrame;
                crc = crc * 31 + AutomaticPriceStep.GetHashCode();
                crc = crc * 31 + MinPriceStep.GetHashCode();
                crc = crc * 31 + SplitLetters.GetHashCode();
                crc = crc * 31 + InitialBalanceLettersCount;
                crc = crc * 31 + OpenRangeDurationInMin;
                return crc;
            }
        }

        public override PriceStyleParameters CreateCopy()
        {
            var copy = (TPOParameters)MemberwiseClone();
            copy.ReferenceLines = new List<TPOOptionsReferenceLine>();
            foreach (var line in ReferenceLines)
                copy.ReferenceLines.Add(line.Clone());
            return copy;
        }

        // The defaults every price style's SetDefault restores (OHLCParameters, KagiParameters, ...): the last-price line off,
        // silver, 2 wide, dotted; without an owner nothing changes. The TPO's colours are fixed, not read from the background.
        public override void SetDefault(StockChartControl owner)
        {
            if (owner == null)
                return;
            DrawLastPriceLine = false;
            LastPriceLineColor = Color.Silver;
            LastPriceLineWidth = 2;
            LastPriceLineStyle = D2DDashStyle.Dot;
        }

        public override void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (var ms = new MemoryStream())
            {
                using (var bw2 = new BinaryWriter(ms))
                {
                    bw2.Write(1414549327);
                    bw2.Write(2);
                    bw2.Write(GroupByWeek);
                    bw2.Write(TpoTimeFrame);
                    bw2.Write(AutomaticPriceStep);
                    bw2.Write(MinPriceStep);
                    bw2.Write(SplitLetters);
                    bw2.Write(DrawBlockInsteadOfLetters);
                    bw2.Write(IsYZABCEnabled);
                    bw2.Write((int)SpecificLetterColor);
                    bw2.Write(LetterColor.ToArgb());
                    bw2.Write(OpenLetterColor.ToArgb());
                    bw2.Write(ClosePriceColor.ToArgb());
                    bw2.Write((int)VolumePosition);
                    bw2.Write(InfoPanel);
                    bw2.Write(IsPOCLineVisible);
                    bw2.Write(POCColor.ToArgb());
                    bw2.Write(IsPOCVolumeLineVisible);
                    bw2.Write(POCVolumeLineColor.ToArgb());
                    bw2.Write(IsValueAreaVisible);
                    bw2.Write(ValueAreaColor.ToArgb());
                    bw2.Write(IsValueAreaVolumeVisible);
                    bw2.Write(ValueAreaVolumeColor.ToArgb());
                    bw2.Write(IsInitialBalanceVisible);
                    bw2.Write(InitialBalanceColor.ToArgb());
                    bw2.Write(InitialBalanceLettersCount);
                    bw2.Write(HideIBLabels);
                    bw2.Write(IsInitialBalance1Visible);
                    bw2.Write(InitialBalance1Percent);
                    bw2.Write(InitialBalance1Color.ToArgb());
                    bw2.Write(IsInitialBalance2Visible);
                    bw2.Write(InitialBalance2Percent);
                    bw2.Write(InitialBalance2Color.ToArgb());
                    bw2.Write(IsInitialBalance3Visible);
                    bw2.Write(InitialBalance3Percent);
                    bw2.Write(InitialBalance3Color.ToArgb());
                    bw2.Write(IsOpenRangeLineVisible);
                    bw2.Write(OpenRangeDurationInMin);
                    bw2.Write(OpenRangeColor.ToArgb());
                    bw2.Write(IsReferenceLineEnabled);
                    bw2.Write(ReferenceLinesColor.ToArgb());
                    bw2.Write(IsReferenceLineTextLabelsVisible);
                    bw2.Write(IsReferenceLinePriceLabelsVisible);
                    bw2.Write(DrawLastPriceLine);
                    bw2.Write(LastPriceLineColor.ToArgb());
                    bw2.Write(LastPriceLineWidth);
                    bw2.Write((int)LastPriceLineStyle);
                    bw2.Write(LastPriceLineFullWidth);
                    bw2.Write(ReferenceLines.Count);
                    foreach (var line in ReferenceLines)
                        line.Serialize(bw2);
                    bw2.Write((int)IBAndORPosition);
                    Charting.DateTimeConversions.WriteStream(bw, ms);
                }
            }
        }

        internal static PriceStyleParameters RecoverState(MemoryStream ms)
        {
            if (ms == null)
                return null;
            ms.Seek(0, SeekOrigin.Begin);
            using (var br = new BinaryReader(ms))
            {
                if (br.ReadInt32() != 1414549327)
                    return null;
                int version = br.ReadInt32();
                var p = new TPOParameters();
                p.GroupByWeek = br.ReadBoolean();
                p.TpoTimeFrame = br.ReadInt32();
                p.AutomaticPriceStep = br.ReadBoolean();
                p.MinPriceStep = br.ReadDouble();
                p.SplitLetters = br.ReadBoolean();
                p.DrawBlockInsteadOfLetters = br.ReadBoolean();
                p.IsYZABCEnabled = br.ReadBoolean();
                p.SpecificLetterColor = (SpecificLetterColorEnum)br.ReadInt32();
                p.LetterColor = Color.FromArgb(br.ReadInt32());
                p.OpenLetterColor = Color.FromArgb(br.ReadInt32());
                p.ClosePriceColor = Color.FromArgb(br.ReadInt32());
                p.VolumePosition = (VolumePositionEnum)br.ReadInt32();
                p.InfoPanel = br.ReadBoolean();
                p.IsPOCLineVisible = br.ReadBoolean();
                p.POCColor = Color.FromArgb(br.ReadInt32());
                p.IsPOCVolumeLineVisible = br.ReadBoolean();
                p.POCVolumeLineColor = Color.FromArgb(br.ReadInt32());
                p.IsValueAreaVisible = br.ReadBoolean();
                p.ValueAreaColor = Color.FromArgb(br.ReadInt32());
                p.IsValueAreaVolumeVisible = br.ReadBoolean();
                p.ValueAreaVolumeColor = Color.FromArgb(br.ReadInt32());
                p.IsInitialBalanceVisible = br.ReadBoolean();
                p.InitialBalanceColor = Color.FromArgb(br.ReadInt32());
                p.InitialBalanceLettersCount = br.ReadInt32();
                p.HideIBLabels = br.ReadBoolean();
                p.IsInitialBalance1Visible = br.ReadBoolean();
                p.InitialBalance1Percent = br.ReadInt32();
                p.InitialBalance1Color = Color.FromArgb(br.ReadInt32());
                p.IsInitialBalance2Visible = br.ReadBoolean();
                p.InitialBalance2Percent = br.ReadInt32();
                p.InitialBalance2Color = Color.FromArgb(br.ReadInt32());
                p.IsInitialBalance3Visible = br.ReadBoolean();
                p.InitialBalance3Percent = br.ReadInt32();
                p.InitialBalance3Color = Color.FromArgb(br.ReadInt32());
                p.IsOpenRangeLineVisible = br.ReadBoolean();
                p.OpenRangeDurationInMin = br.ReadInt32();
                p.OpenRangeColor = Color.FromArgb(br.ReadInt32());
                p.IsReferenceLineEnabled = br.ReadBoolean();
                p.ReferenceLinesColor = Color.FromArgb(br.ReadInt32());
                p.IsReferenceLineTextLabelsVisible = br.ReadBoolean();
                p.IsReferenceLinePriceLabelsVisible = br.ReadBoolean();
                p.DrawLastPriceLine = br.ReadBoolean();
                p.LastPriceLineColor = Color.FromArgb(br.ReadInt32());
                p.LastPriceLineWidth = br.ReadSingle();
                p.LastPriceLineStyle = (D2DDashStyle)br.ReadInt32();
                p.LastPriceLineFullWidth = br.ReadBoolean();
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                    p.ReferenceLines.Add(TPOOptionsReferenceLine.Deserialize(br));
                if (version >= 2)
                    p.IBAndORPosition = (RaceAndORPositionEnum)br.ReadInt32();
                return p;
            }
        }
    }
}
