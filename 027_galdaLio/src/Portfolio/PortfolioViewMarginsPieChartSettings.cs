/*
 * Holds the colours and the zero-strategy filter for a margins pie chart, and saves them to or
 * loads them from a binary stream. The constructor builds theme-based defaults, and the
 * Deserialize method uses it to make each loaded object. When saving, the colours are compared
 * with a fresh default object to record whether they are defaults. When loading, a true flag makes
 * the object take freshly computed theme colours instead of the stored ones.
 */
using System.Drawing;
using calneVo;
using System.IO;
using DevComponents.DotNetBar.Metro.ColorTables;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Portfolio
{
	public partial class PortfolioViewMarginsPieChartSettings
	{
		private Color foregroundColor;

		private Color disabledColor;

		private bool excludeZeroStrategies;

		/// <summary>
		/// True when all four colours match a freshly built default object. ExcludeZeroStrategies
		/// is not part of this check.
		/// </summary>
		private bool isDefault;

		private Color backgroundTopColor;

		private Color backgroundBottomColor;

		public Color BackgroundTopColor
		{
			get
			{
				return backgroundTopColor;
			}
			set
			{
				backgroundTopColor = value;
			}
		}

		public Color BackgroundBottomColor
		{
			get
			{
				return backgroundBottomColor;
			}
			set
			{
				backgroundBottomColor = value;
			}
		}

		public Color ForegroundColor
		{
			get
			{
				return foregroundColor;
			}
			set
			{
				foregroundColor = value;
			}
		}

		public Color DisabledColor
		{
			get
			{
				return disabledColor;
			}
			set
			{
				disabledColor = value;
			}
		}

		public bool ExcludeZeroStrategies
		{
			get
			{
				return excludeZeroStrategies;
			}
			set
			{
				excludeZeroStrategies = value;
			}
		}

		public PortfolioViewMarginsPieChartSettings()
		{
			isDefault = true;
			excludeZeroStrategies = true;
			// Both background colours come from the canvas colour of the current parameters, so
			// the chart's default colours follow them.
			MetroColorGeneratorParameters metroColorGeneratorParameters = PayoffChartTemplate.GetMetroColorParameters('Ƌ', 487);
			int luminance = ChainDownloadStatus.GetColorLuminance(metroColorGeneratorParameters.CanvasColor, 448, 511);
			backgroundTopColor = metroColorGeneratorParameters.CanvasColor;
			backgroundBottomColor = metroColorGeneratorParameters.CanvasColor;
			// Text contrasts with the canvas. A luminance of 200 gives Black text and Silver for
			// disabled items, while 127 or below gives White and DimGray.
			foregroundColor = ((luminance > 127) ? Color.Black : Color.White);
			disabledColor = ((luminance > 127) ? Color.Silver : Color.DimGray);
		}

		internal void Serialize(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(stream))
				{
					// The reader checks this marker and returns null if it differs. The version
					// that follows tells the reader whether an isDefault flag is present.
					binaryWriter.Write(64340619);
					binaryWriter.Write(2);
					// Refreshes isDefault from the current colours before it is written below.
					UpdateIsDefault();
					binaryWriter.Write(ExcludeZeroStrategies);
					binaryWriter.Write(BackgroundTopColorArgb);
					binaryWriter.Write(BackgroundBottomColorArgb);
					binaryWriter.Write(ForegroundColorArgb);
					binaryWriter.Write(DisabledColorArgb);
					binaryWriter.Write(isDefault);
					LoadSave.Write(writer, stream);
				}
			}
		}

		internal static PortfolioViewMarginsPieChartSettings Deserialize(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream destination = new MemoryStream())
			{
				ChainSelection.ReadInto(reader, destination, 'ȿ', 533);
				destination.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(destination))
				{
					if (binaryReader.ReadInt32() != 64340619)
					{
						return null;
					}
					int num = binaryReader.ReadInt32();
					// Starts from constructor defaults, so isDefault is already true before any
					// data is read.
					PortfolioViewMarginsPieChartSettings portfolioViewMarginsPieChartSettings = new PortfolioViewMarginsPieChartSettings();
					portfolioViewMarginsPieChartSettings.ExcludeZeroStrategies = binaryReader.ReadBoolean();
					portfolioViewMarginsPieChartSettings.BackgroundTopColorArgb = binaryReader.ReadInt32();
					portfolioViewMarginsPieChartSettings.BackgroundBottomColorArgb = binaryReader.ReadInt32();
					portfolioViewMarginsPieChartSettings.ForegroundColorArgb = binaryReader.ReadInt32();
					portfolioViewMarginsPieChartSettings.DisabledColorArgb = binaryReader.ReadInt32();
					PortfolioViewMarginsPieChartSettings portfolioViewMarginsPieChartSettings2 = portfolioViewMarginsPieChartSettings;
					// Version 1 data has no flag, so isDefault stays true and ApplyDefaults below
					// discards the stored colours.
					if (num > 1)
					{
						portfolioViewMarginsPieChartSettings2.isDefault = binaryReader.ReadBoolean();
					}
					// Must follow the reads, because it replaces the loaded colours whenever
					// isDefault is true.
					portfolioViewMarginsPieChartSettings2.ApplyDefaults();
					return portfolioViewMarginsPieChartSettings2;
				}
			}
		}

		/// <summary>
		/// Colours are stored as ARGB integers. Reading one back through Color.FromArgb gives a
		/// colour with the same components, whether or not the original was a named colour.
		/// </summary>
		private int BackgroundTopColorArgb
		{
			get
			{
				return backgroundTopColor.ToArgb();
			}
			set
			{
				backgroundTopColor = Color.FromArgb(value);
			}
		}

		private int BackgroundBottomColorArgb
		{
			get
			{
				return backgroundBottomColor.ToArgb();
			}
			set
			{
				backgroundBottomColor = Color.FromArgb(value);
			}
		}

		private int ForegroundColorArgb
		{
			get
			{
				return foregroundColor.ToArgb();
			}
			set
			{
				foregroundColor = Color.FromArgb(value);
			}
		}

		private int DisabledColorArgb
		{
			get
			{
				return disabledColor.ToArgb();
			}
			set
			{
				disabledColor = Color.FromArgb(value);
			}
		}

		private void UpdateIsDefault()
		{
			// Comparing ToArgb values makes a named colour and an ARGB colour with the same
			// components count as equal.
			PortfolioViewMarginsPieChartSettings portfolioViewMarginsPieChartSettings = new PortfolioViewMarginsPieChartSettings();
			bool flag = true;
			flag &= backgroundTopColor.ToArgb() == portfolioViewMarginsPieChartSettings.backgroundTopColor.ToArgb();
			flag &= backgroundBottomColor.ToArgb() == portfolioViewMarginsPieChartSettings.backgroundBottomColor.ToArgb();
			flag &= foregroundColor.ToArgb() == portfolioViewMarginsPieChartSettings.foregroundColor.ToArgb();
			flag &= disabledColor.ToArgb() == portfolioViewMarginsPieChartSettings.disabledColor.ToArgb();
			isDefault = flag;
		}

		/// <summary>
		/// Does nothing for customised colours. For defaults, it takes the colours from a new
		/// instance, so they match the current canvas luminance rather than the luminance at save
		/// time.
		/// </summary>
		private void ApplyDefaults()
		{
			if (!isDefault)
			{
				return;
			}
			PortfolioViewMarginsPieChartSettings portfolioViewMarginsPieChartSettings = new PortfolioViewMarginsPieChartSettings();
			backgroundTopColor = portfolioViewMarginsPieChartSettings.backgroundTopColor;
			backgroundBottomColor = portfolioViewMarginsPieChartSettings.backgroundBottomColor;
			foregroundColor = portfolioViewMarginsPieChartSettings.foregroundColor;
			disabledColor = portfolioViewMarginsPieChartSettings.disabledColor;
		}
	}
}
