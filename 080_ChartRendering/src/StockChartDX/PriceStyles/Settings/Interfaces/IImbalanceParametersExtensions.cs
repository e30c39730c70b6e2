/*
 * Sets up, copies and serializes imbalance-style settings held behind IImbalanceParameters.
 * Default applies fixed values, while SetDefault applies the same values but picks buy and sell
 * colors from the chart's background brightness. SaveBinaryWriter builds a marker-prefixed payload
 * in memory and hands it to DateTimeConversions, and ReadBinaryReader reverses that, so the two
 * must keep the same field order and types.
 */
namespace StockChartDX.PriceStyles.Settings.Interfaces
{
		using System.IO;

		using Charting;

		using unvell.D2DLib;

		public static class IImbalanceParametersExtensions
		{
				/// <summary>
				/// Fills p with the built-in defaults, using the dark-background buy and sell
				/// colors; a null p is ignored.
				/// </summary>
				public static void Default(this IImbalanceParameters p)
				{
						if (p == null)
								return;

						p.ImbalanceRatio = 3;
						p.TickGrouping = 1;
						p.ShowSupportResistanceZones = true;

						p.SupportResistanteConsecutiveImbalance = 3;

						p.SRZonesLength = SupportResistanceZonesLength.ToChartEnd;

						p.SRLengthBars = 30;

						p.BuyColor = D2DColor.PaleGreen;
						p.SellColor = D2DColor.Coral;

						p.ImbalanceColor = D2DColor.DodgerBlue;
				}

				/// <summary>
				/// Copies every setting field from src onto dest and does nothing if either is
				/// null.
				/// </summary>
				public static void CopyTo(this IImbalanceParameters src, IImbalanceParameters dest)
				{
						if (src == null || dest == null)
								return;

						dest.ImbalanceRatio = src.ImbalanceRatio;
						dest.TickGrouping = src.TickGrouping;
						dest.ShowSupportResistanceZones = src.ShowSupportResistanceZones;

						dest.SupportResistanteConsecutiveImbalance = src.SupportResistanteConsecutiveImbalance;

						dest.SRZonesLength = src.SRZonesLength;

						dest.SRLengthBars = src.SRLengthBars;

						dest.BuyColor = src.BuyColor;
						dest.SellColor = src.SellColor;

						dest.ImbalanceColor = src.ImbalanceColor;
				}

				/// <summary>
				/// This is not an extension method, so it is called as
				/// IImbalanceParametersExtensions.SetDefault(dest, owner); owner supplies the
				/// background gradient used to choose colors.
				/// </summary>
				public static void SetDefault(IImbalanceParameters dest, StockChartControl owner)
				{
						if (dest == null || owner == null)
								return;

						D2DColor backColor = owner.BackGradientTop;
						int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref backColor, 357, '\u0111');
						backColor = owner.BackGradientBottom;
						// Averages the luminance of the top and bottom gradient colors; for
						// example, 200 and 100 give 150, which exceeds 127 and counts as a light
						// background.
						int backgroundLuminance = (topLuminance + OnChangeChartStyleParametersEventArgs.GetLuminance(ref backColor, 971, '\u03BF')) / 2;
						bool lightBackground = backgroundLuminance > 127;

						dest.ImbalanceRatio = 3;
						dest.TickGrouping = 1;
						dest.ShowSupportResistanceZones = true;

						dest.SupportResistanteConsecutiveImbalance = 3;

						dest.SRZonesLength = SupportResistanceZonesLength.ToChartEnd;

						dest.SRLengthBars = 30;

						// On a light background, darker green and red values replace PaleGreen and
						// Coral.
						dest.BuyColor = lightBackground ? D2DColor.FromArgb(57, 197, 57) : D2DColor.PaleGreen;
						dest.SellColor = lightBackground ? D2DColor.FromArgb(238, 88, 88) : D2DColor.Coral;

						dest.ImbalanceColor = D2DColor.DodgerBlue;
				}

				public static void SaveBinaryWriter(this IImbalanceParameters p, BinaryWriter bw)
				{
						if (p == null || bw == null)
								return;

						using (var ms = new MemoryStream())
						{
								using (var wr = new BinaryWriter(ms))
								{
										// ReadBinaryReader checks this fixed marker; the 1 that
										// follows is written but skipped on read.
										wr.Write(177005756);
										wr.Write(1);

										wr.Write(p.ImbalanceRatio);
										wr.Write(p.TickGrouping);

										wr.Write(p.ShowSupportResistanceZones);

										wr.Write(p.SupportResistanteConsecutiveImbalance);

										wr.Write((int)p.SRZonesLength);
										wr.Write(p.SRLengthBars);

										wr.Write(p.BuyColor.ToInt());
										wr.Write(p.SellColor.ToInt());
										wr.Write(p.ImbalanceColor.ToInt());

										// Passes the finished in-memory payload to bw through
										// DateTimeConversions, so bw receives data only after
										// every field is serialized.
										DateTimeConversions.WriteStream(bw, ms);
								}
						}
				}

				/// <summary>
				/// Returns p filled from br, or null when p or br is null, the marker does not
				/// match, or any read throws; after an exception, p may already hold some of the
				/// new values.
				/// </summary>
				public static IImbalanceParameters ReadBinaryReader(this IImbalanceParameters p, BinaryReader br)
				{
						IImbalanceParameters par = null;
						try
						{
								if (p == null || br == null)
										return null;

								using (var ms = new MemoryStream())
								{
										DateTimeConversions.ReadIntoStream(br, ms);
										// Rewinds ms after loading it, so reading starts at the
										// marker.
										ms.Seek(0, SeekOrigin.Begin);

										using (var rd = new BinaryReader(ms))
										{
												if (rd.ReadInt32() != 177005756)
														return null;

												rd.ReadInt32();

												// ImbalanceRatio is read as a double, matching the
												// type written by SaveBinaryWriter.
												p.ImbalanceRatio = rd.ReadDouble();
												p.TickGrouping = rd.ReadInt32();

												p.ShowSupportResistanceZones = rd.ReadBoolean();

												p.SupportResistanteConsecutiveImbalance = rd.ReadInt32();

												p.SRZonesLength = (SupportResistanceZonesLength)rd.ReadInt32();
												p.SRLengthBars = rd.ReadInt32();

												p.BuyColor = D2DColor.FromInt(rd.ReadInt32());
												p.SellColor = D2DColor.FromInt(rd.ReadInt32());
												p.ImbalanceColor = D2DColor.FromInt(rd.ReadInt32());

												// Clamps TickGrouping to at least 1, so a stored 0
												// or negative value becomes 1.
												if (p.TickGrouping < 1)
														p.TickGrouping = 1;

												par = p;
										}
								}
						}
						catch 
						{
								par = null;
						}

						return par;
				}
		}
}
