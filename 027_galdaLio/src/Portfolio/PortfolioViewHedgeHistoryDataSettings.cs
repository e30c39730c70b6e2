/*
 * Holds the eleven colors of a hedge-history chart, sets their defaults from the current theme,
 * and stores them in a binary form with a version number. The constructor reads a theme canvas
 * color, reduces it to a luminance, and picks every default from a light or dark set. SaveSettings
 * writes each color as an int, in a fixed order, together with a flag that says whether all of
 * them still equal a freshly built default instance. LoadSettings reads the same order, skipping
 * fields that older versions lack. When that flag is true, it swaps in the defaults computed now,
 * not the stored values.
 */
using System;
using System.Drawing;
using System.IO;

using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio.Portfolio
{
	public class PortfolioViewHedgeHistoryDataSettings
	{
		/// <summary>
		/// These five colors live directly on the class. The other six and the default flag live in
		/// the struct below, and the getters, setters and persistence treat the two groups alike.
		/// </summary>
		Color atNow, backgroundTop, disabled, markToMarket, unRealized;
        /// <summary>
        /// Groups six chart colors with the flag that records whether every color, including the
        /// five outside this struct, matched a default instance at the last check.
        /// </summary>
        internal struct ChartColors
		{
			///<summary>Background Bottom Color</summary>
			internal Color BackgroundBottom;
			///<summary>Foreground Color</summary>
			internal Color Foreground;
			///<summary>Grid Color</summary>
			internal Color Grid;
			///<summary>CrossHair Color</summary>
			internal Color Crosshair;
			///<summary>Positive Color</summary>
			internal Color Positive;
			///<summary>Negative Color</summary>
			internal Color Negative;
			///<summary>True while all colors match the theme defaults</summary>
			internal bool IsDefault;
		}

		/// <summary>
		/// A struct field, so passing colors.X by ref hands the helper this instance's own storage
		/// rather than a copy.
		/// </summary>
		private ChartColors colors;

		/// <summary>
		/// Runs once before the first instance is built or any static member is used, so the
		/// resolver registration comes before any color helper below is called.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static PortfolioViewHedgeHistoryDataSettings()
		{
			FXOptionBinaryCall.EnsureResolverRegistered();
		}

		public PortfolioViewHedgeHistoryDataSettings()
		{
			// Every color assigned in this first block is overwritten again further down, from the
			// luminance comparison on, so these are not the values a new instance ends with.
			atNow = PortfolioViewCommitmentSettings.ResolveColor(159, 231);
			colors.BackgroundBottom = Color.Black;
			backgroundTop = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 686, 'ʯ');
			colors.Crosshair = Color.White;
			disabled = Color.DimGray;
			colors.Foreground = Color.White;
			colors.Grid = Color.DimGray;
			colors.IsDefault = true;
			markToMarket = FXOptionEuropeanVanillaCall.CreateColor(251, 251, 152, 212, 'Õ');
			colors.Negative = PortfolioViewCashFlowSettings.ResolveNamedColor(1009, 'ϟ');
			colors.Positive = PortfolioViewCommitmentSettings.ResolveColor(819, 843);
			unRealized = FXOptionEuropeanVanillaCall.CreateColor(251, 152, 152, 273, 'Đ');
			MetroColorGeneratorParameters payoffChartTemplate = PayoffChartTemplate.GetMetroColorParameters('Ο', 1011);
			// Builds theme parameters from the template, takes the canvas color from them, and
			// reduces it to the int luminance that picks every final default below.
			int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(
				ref payoffChartTemplate, 531, 620), 254, 193);
			payoffChartTemplate = PayoffChartTemplate.GetMetroColorParameters('Ȏ', 610);
			backgroundTop = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref payoffChartTemplate, 908, 1011);
			payoffChartTemplate = PayoffChartTemplate.GetMetroColorParameters('S', 63);
			colors.BackgroundBottom = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref payoffChartTemplate, 515, 636);
			// The 127 threshold splits the luminance range in half. For example, a luminance of
			// 200 gives Black foreground, Gainsboro grid, Green positive and Red negative, while
			// 40 gives White, DimGray, PaleGreen and Coral.
			colors.Foreground = luminance > 127 ? Color.Black : Color.White;
            colors.Grid = luminance > 127 ? Color.Gainsboro : Color.DimGray;
            // Disabled, Crosshair and AtNow copy the values just assigned above, so these three
            // lines must stay after the lines that set Grid, Foreground and Positive.
            disabled = colors.Grid;
            colors.Crosshair = colors.Foreground;
            colors.Positive = luminance > 127 ? Color.Green : Color.PaleGreen;
            colors.Negative = luminance > 127 ? Color.Red : Color.Coral;
            atNow = colors.Positive;
            unRealized = luminance > 127 ? Color.FromArgb(103, 4, 4) : Color.FromArgb(251, 152, 152);
            markToMarket = luminance > 127 ? Color.FromArgb(103, 103, 4) : Color.FromArgb(251, 251, 152);
        }

        /// <summary>
        /// Each Get/Set pair below turns one color into the int written by SaveSettings and back
        /// from the int read by LoadSettings. The helpers' numeric arguments are passed exactly as
        /// given.
        /// </summary>
        int GetBackgroundTopValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref backgroundTop, 535, 'ȍ');
		}
		void SetBackgroundTopValue(int value)
		{
			backgroundTop = UnderlyingStock.MakeColor(value, 813, 877);
		}

		int GetBackgroundBottomValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.BackgroundBottom, 146, '\u0088');
		}
		void SetBackgroundBottomValue(int value)
		{
			colors.BackgroundBottom = UnderlyingStock.MakeColor(value, 1007, 943);
		}
		int GetForegroundValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Foreground, 261, 'ğ');
		}
		void SetForegroundValue(int value)
		{
			colors.Foreground = UnderlyingStock.MakeColor(value, 282, 346);
		}
		int GetGridValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Grid, 429, 'Ʒ');
		}
		void SetGridValue(int value)
		{
			colors.Grid = UnderlyingStock.MakeColor(value, 750, 686);
		}
		int GetDisabledValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref disabled, 167, '½');
		}
		void SetDisabledValue(int value)
		{
			disabled = UnderlyingStock.MakeColor(value, 243, 179);
		}
		int GetAtNowValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref atNow, 350, 'ń');
		}
		void SetAtNowValue(int value)
		{
			atNow = UnderlyingStock.MakeColor(value, 41, 105);
		}
		int GetUnRealizedValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref unRealized, 889, 'ͣ');
		}
		void SetUnRealizedValue(int value)
		{
			unRealized = UnderlyingStock.MakeColor(value, 718, 654);
		}
		int GetMarkToMarketValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref markToMarket, 671, 'ʅ');
		}
		void SetMarkToMarketValue(int value)
		{
			markToMarket = UnderlyingStock.MakeColor(value, 125, 61);
		}
		int GetCrosshairValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Crosshair, 699, 'ʡ');
		}
		void SetCrosshairValue(int value)
		{
			colors.Crosshair = UnderlyingStock.MakeColor(value, 49, 113);
		}
		int GetPositiveValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Positive, 90, '@');
		}
		void SetPositiveValue(int value)
		{
			colors.Positive = UnderlyingStock.MakeColor(value, 933, 997);
		}
		int GetNegativeValue()
		{
			return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Negative, 231, 'ý');
		}
		void SetNegativeValue(int value)
		{
			colors.Negative = UnderlyingStock.MakeColor(value, 189, 253);
		}

		/// <summary>
		/// These properties read and write the fields directly and leave IsDefault unchanged. The
		/// flag is only recomputed when SaveSettings calls UpdateDefaultFlag.
		/// </summary>
		public Color BackgroundTopColor
		{
			get => this.backgroundTop;
			set => this.backgroundTop = value;
		}

		public Color BackgroundBottomColor
		{
			get => this.colors.BackgroundBottom;
			set => this.colors.BackgroundBottom = value;
		}

		public Color ForegroundColor
		{
			get => this.colors.Foreground;
			set => this.colors.Foreground = value;
		}

		public Color GridColor
		{
			get => this.colors.Grid;
			set => this.colors.Grid = value;
		}

		public Color DisabledColor
		{
			get => this.disabled;
			set => this.disabled = value;
		}

		public Color AtNow
		{
			get => this.atNow;
			set => this.atNow = value;
		}

		public Color UnRealized
		{
			get => this.unRealized;
			set => this.unRealized = value;
		}

		public Color MarkToMarket
		{
			get => this.markToMarket;
			set => this.markToMarket = value;
		}

		public Color CrosshairColor
		{
			get => this.colors.Crosshair;
			set => this.colors.Crosshair = value;
		}

		public Color PositiveColor
		{
			get => this.colors.Positive;
			set => this.colors.Positive = value;
		}

		public Color NegativeColor
		{
			get => this.colors.Negative;
			set => this.colors.Negative = value;
		}

		/// <summary>
		/// Builds a fresh default instance, which reruns the theme lookup, and compares all eleven
		/// colors by their int form. IsDefault ends true only if every comparison matches, since a
		/// single false in the &amp;= chain keeps it false.
		/// </summary>
		private void UpdateDefaultFlag()
		{
			bool sameAsDefault = true;
			object defaults = new PortfolioViewHedgeHistoryDataSettings();
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref backgroundTop, 438, 'Ƭ') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref ((PortfolioViewHedgeHistoryDataSettings)defaults).backgroundTop, 901, 'Ο');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.BackgroundBottom, 360, 'Ų') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.BackgroundBottom, 948, 'ή');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Foreground, 498, 'Ǩ') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Foreground, 390, 'Ɯ');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref colors.Grid, 359, 'Ž') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref (defaults as PortfolioViewHedgeHistoryDataSettings).colors.Grid, 178, '¨');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref disabled, 930, 'θ') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref (defaults as PortfolioViewHedgeHistoryDataSettings).disabled, 217, 'Ã');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref atNow, 795, '́') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref ((PortfolioViewHedgeHistoryDataSettings)defaults).atNow, 788, '̎');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref unRealized, 205, '×') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref (defaults as PortfolioViewHedgeHistoryDataSettings).unRealized, 902, 'Μ');
			sameAsDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref markToMarket, 852, '͎') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref ((PortfolioViewHedgeHistoryDataSettings)defaults).markToMarket, 277, 'ď');
			// For the last three colors the comparison uses Color.ToArgb directly instead of the
			// helper. The outcome still rests on equal ints.
			sameAsDefault &= colors.Crosshair.ToArgb() == (defaults as PortfolioViewHedgeHistoryDataSettings).colors.Crosshair.ToArgb();
			sameAsDefault &= colors.Positive.ToArgb() == ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Positive.ToArgb();
			sameAsDefault &= colors.Negative.ToArgb() == ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Negative.ToArgb();
            colors.IsDefault = sameAsDefault;
		}

		/// <summary>
		/// When IsDefault is set, copies all eleven colors from a newly constructed instance. The
		/// result follows the theme in effect at load time rather than the colors that were stored.
		/// </summary>
		private void ApplyDefaultsIfUnchanged()
		{
			object defaults;
			if (colors.IsDefault)
			{
				defaults = new PortfolioViewHedgeHistoryDataSettings();
				this.backgroundTop = ((PortfolioViewHedgeHistoryDataSettings)defaults).backgroundTop;
				this.colors.BackgroundBottom = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.BackgroundBottom;
				this.colors.Foreground = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Foreground;
				this.colors.Grid = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Grid;
				this.disabled = ((PortfolioViewHedgeHistoryDataSettings)defaults).disabled;
				this.unRealized = ((PortfolioViewHedgeHistoryDataSettings)defaults).unRealized;
				this.atNow = ((PortfolioViewHedgeHistoryDataSettings)defaults).atNow;
				this.markToMarket = ((PortfolioViewHedgeHistoryDataSettings)defaults).markToMarket;
				this.colors.Crosshair = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Crosshair;
				this.colors.Positive = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Positive;
				this.colors.Negative = ((PortfolioViewHedgeHistoryDataSettings)defaults).colors.Negative;
			}
		}

        /// <summary>
        /// A null writer is ignored without error. The record is built in a memory buffer first and
        /// then passed, whole, to the output.
        /// </summary>
        internal void SaveSettings(BinaryWriter output)
		{
			if (output == null)
			{
				return;
			}
			using (Stream buffer = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(buffer as MemoryStream))
				{
					// The header int and the version 3 written next are what LoadSettings checks.
					// The color order below must match the read order there exactly.
					writer.Write(885705752);
					writer.Write(3);

					// Must run before the flag is written at the end, so the stored flag reflects
					// the colors as they are now.
					UpdateDefaultFlag();
					writer.Write(this.GetBackgroundTopValue());
					writer.Write(this.GetBackgroundBottomValue());
					writer.Write(this.GetForegroundValue());
					writer.Write(this.GetGridValue());
					writer.Write(GetDisabledValue());
					writer.Write(GetAtNowValue());
					writer.Write(GetUnRealizedValue());
					writer.Write(GetMarkToMarketValue());
					writer.Write(GetCrosshairValue());
					writer.Write(GetPositiveValue());
					writer.Write(GetNegativeValue());
					writer.Write(colors.IsDefault);

					calneVo.LoadSave.Write(output, buffer as MemoryStream);
				}
			}
		}

        /// <summary>
        /// Returns null for a null reader or when the first int is not the expected header.
        /// Otherwise it always returns a new instance.
        /// </summary>
        internal static PortfolioViewHedgeHistoryDataSettings LoadSettings(BinaryReader input)
		{
			if (input == null)
			{
				return null;
			}
			using (Stream buffer = new MemoryStream())
			{
				// Copies the stored record into a local buffer, then moves back to its start so
				// the reader begins at the header.
				ChainSelection.ReadInto<MemoryStream, BinaryReader>(input, buffer as MemoryStream, ' ', 10);
				GenericComparer.SeekStream<Stream>((MemoryStream)buffer, 0L, SeekOrigin.Begin, 125, '\u0003');
				using (BinaryReader reader = new BinaryReader((MemoryStream)buffer))
				{
					if (reader.ReadInt32() == 885705752)
					{
						int version = reader.ReadInt32();
						// Starting from a constructed instance means any field a version does not
						// store keeps its theme default. The same holds for IsDefault, which the
						// constructor sets to true.
						PortfolioViewHedgeHistoryDataSettings settings = new PortfolioViewHedgeHistoryDataSettings();
						settings.SetBackgroundTopValue(reader.ReadInt32());
						settings.SetBackgroundBottomValue(reader.ReadInt32());
						settings.SetForegroundValue(reader.ReadInt32());
						settings.SetGridValue(reader.ReadInt32());
						settings.SetDisabledValue(reader.ReadInt32());
						settings.SetAtNowValue(reader.ReadInt32());
						settings.SetUnRealizedValue(reader.ReadInt32());
						settings.SetMarkToMarketValue(reader.ReadInt32());

						// Version 1 stores only the first eight colors, so Crosshair, Positive and
						// Negative keep their defaults.
						if (version > 1)
						{
							settings.SetCrosshairValue(reader.ReadInt32());
							settings.SetPositiveValue(reader.ReadInt32());
							settings.SetNegativeValue(reader.ReadInt32());
						}

						// Only version 3 or higher stores the flag. For versions 1 and 2,
						// IsDefault stays true, so the next call replaces every color just read.
						if (2 < version)
						{
							settings.colors.IsDefault = reader.ReadBoolean();
						}
						settings.ApplyDefaultsIfUnchanged();
						return settings;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Chooses the property by the key and salt alone. For example, when key XOR salt equals
		/// 67, the expression gives 1 and value becomes the DisplayIndex, while every other
		/// combination sets Width.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyColumnLayout<T0>(T0 column, int value, int key, char salt) where T0 : GridColumn
		{
			if ((key ^ salt) - 66 == 1)
			{
				column.DisplayIndex = value;
			}
			else
			{
				column.Width = value;
			}
		}

		/// <summary>
		/// The key and salt are not used, so the result is just the element's Visible flag.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsElementVisible<T0>(T0 element, short key, int salt) where T0 : GridElement
		{
			return element.Visible;
		}

		/// <summary>
		/// Uses an inclusive comparison, so two equal DateTime values return true. The two char
		/// parameters do not affect the result.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static bool IsDateNotAfter(DateTime first, DateTime second, char key, char salt)
		{
			return first <= second;
		}
	}
}
