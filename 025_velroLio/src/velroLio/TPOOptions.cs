using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using calneVo;

namespace velroLio
{
    /// <summary>
    /// Settings of the TPO chart (the options dialog, the ribbon and the series read and write them).
    /// Saved whole with the binary formatter, like the other LoadSave files.
    /// </summary>
    [Serializable]
    public class TPOOptions : IDisposable
    {
        public bool AutomaticPriceStep = true;
        public double MinPriceStep = 0.25;
        public int TpoTimeFrame = 30;
        public int FirstLetter;
        public int FirstLetterStartAt;
        public ProfileTimeFrameTypeEnum ProfileTimeFrameTypeReal = ProfileTimeFrameTypeEnum.Day;
        public int ProfileTimeFrameReal = 1;
        public int NumberOfDays = 5;
        public int NumberOfDaysBack;
        public bool GroupByWeek;
        public bool IsYZABCEnabled;
        public bool SplitLetters;
        public bool DrawBlockInsteadOfLetters;
        public bool ExtendNakedPOCLines;
        public bool HideIBLabels;
        public bool IsGridLinesVisible = true;
        public bool IsOpenRangeLineVisible = true;
        public bool IsPOCLineVisible = true;
        public bool IsPOCVolumeLineVisible;
        public bool IsValueAreaVisible = true;
        public bool IsValueAreaVolumeVisible;
        public bool IsVolumeBarVisible = true;
        public bool IsVolumeBarOverlayVisible;
        public bool IsReferenceLineEnabled;
        public bool IsInitialBalanceVisible = true;
        public bool IsInitialBalance1Visible;
        public bool IsInitialBalance2Visible;
        public bool IsInitialBalance3Visible;
        public int InitialBalance1Percent = 50;
        public int InitialBalance2Percent = 75;
        public int InitialBalance3Percent = 100;
        public int OpenRangeDurationInMin = 5;
        public RaceAndORPositionEnum IBAndORPosition = RaceAndORPositionEnum.Left;
        public ScaleOnEnum ScalePosition = ScaleOnEnum.Right;
        public SpecificLetterColorEnum SpecificLetterColor = SpecificLetterColorEnum.Rainbow;
        public bool LetterColorShading;
        public Font LetterFont = new Font(FontFamily.GenericMonospace, 8f);
        public Color BackgroundColorTop = Color.White;
        public Color BackgroundColorBottom = Color.White;
        public Color ForegroundColor = Color.Black;
        public Color LetterColor = Color.Black;
        public Color OpenLetterColor = Color.Blue;
        public Color ClosePriceColor = Color.Red;
        public Color LastPriceColor = Color.Red;
        public Color VolumeColor = Color.LightGray;
        public Color POCColor = Color.Red;
        public Color POCVolumeLineColor = Color.Orange;
        public Color ValueAreaColor = Color.LightYellow;
        public Color ValueAreaVolumeColor = Color.LightGreen;
        public Color OpenRangeColor = Color.Green;
        public Color InitialBalanceColor = Color.Blue;
        public Color InitialBalance1Color = Color.Blue;
        public Color InitialBalance2Color = Color.Blue;
        public Color InitialBalance3Color = Color.Blue;
        public Color ReferenceLinesColor = Color.Gray;
        public List<TPOOptionsReferenceLine> ReferenceLines = new List<TPOOptionsReferenceLine>();

        /// <summary>The file the default template is kept in.</summary>
        private static string DefaultFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TPOOptions.default"); }
        }

        /// <summary>With loadDefault the template saved by SetAsDefault is taken, when there is one.</summary>
        public TPOOptions(bool loadDefault)
        {
            if (loadDefault && File.Exists(DefaultFile))
                LoadSave.LoadFromFile<TPOOptions>(DefaultFile)?.CloneTo(this);
        }

        public TPOOptions() : this(false)
        {
        }

        /// <summary>The TPO period in seconds.</summary>
        public long TpoTimeFrameReal { get { return TpoTimeFrame * 60L; } }

        /// <summary>The start of the first letter in minutes after midnight.</summary>
        public int FirstLetterStartAtReal { get { return FirstLetterStartAt; } }

        public int OpenRangeDurationInSec { get { return OpenRangeDurationInMin * 60; } }

        public double MinPriceStepReal { get { return MinPriceStep; } }

        /// <summary>Copies every setting into target, so holders of target see them.</summary>
        public void CloneTo(TPOOptions target)
        {
            foreach (System.Reflection.FieldInfo field in typeof(TPOOptions).GetFields())
                field.SetValue(target, field.GetValue(this));
            target.ReferenceLines = ReferenceLines.ConvertAll(line => line.Clone());
        }

        public static object LoadFromFile(string file)
        {
            return LoadSave.LoadFromFile<TPOOptions>(file);
        }

        public bool SaveToFile(string file, bool overwrite)
        {
            if (!overwrite && File.Exists(file))
                return false;
            return LoadSave.SaveToFile(this, file);
        }

        public void SetAsDefault()
        {
            SaveToFile(DefaultFile, true);
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, this);
                bw.Write(ms);
            }
        }

        internal static TPOOptions ReadBinaryReader(BinaryReader br)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                br.Read(ms);
                ms.Seek(0, SeekOrigin.Begin);
                return new BinaryFormatter().Deserialize(ms) as TPOOptions;
            }
        }

        public void Dispose()
        {
        }
    }
}
