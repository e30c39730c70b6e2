/*
 * Extension methods that save and load three kinds of objects on a binary stream, plus small
 * generic helpers for grid, control, chart and legend members. Each Write method does nothing on a
 * null writer, and otherwise calls ႭႨ with true and stops when the object is null, or calls it
 * with false and then hands the writer to the object's own serializer. Each Read method returns
 * null on a null reader or when Ⴐ returns true, and otherwise lets the type's static reader build
 * the object. Both sides move through one stream in sequence, so reads have to follow the order of
 * the writes.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lorriTix;
using lorriTix.RealMarket;

namespace SpreadGridViews
{
	internal static class BinaryExtensions
	{
		/// <summary>
		/// A null settings object writes nothing beyond the ႭႨ call and never reaches
		/// SaveBinaryWriter, so the stream stays shorter on that path.
		/// </summary>
		internal static void WriteSymbolSettings(this BinaryWriter writer, OrdersSymbolSettings settings)
		{
			if (writer == null)
			{
				return;
			}
			if (settings == null)
			{
				lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, true, 53, 92);
				return;
			}
			lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, false, 960, 937);
			settings.SaveBinaryWriter(writer);
		}

		internal static void WritePairSettings(this BinaryWriter writer, PairOrderPosition position)
		{
			if (writer == null)
			{
				return;
			}
			if (position == null)
			{
				lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, true, 751, 646);
				return;
			}
			lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, false, 755, 666);
			position.ႤႠ(writer);
		}

		internal static void WriteStatisticsPair(this BinaryWriter writer, SpreadPosition position)
		{
			if (writer == null)
			{
				return;
			}
			if (position == null)
			{
				lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, true, 965, 940);
				return;
			}
			lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႨ<BinaryWriter>(writer, false, 228, 141);
			position.SerializeTo(writer);
		}

		/// <summary>
		/// Returns null in two cases: a null reader, or Ⴐ returning true. In the second case the
		/// settings reader is never called.
		/// </summary>
		internal static OrdersSymbolSettings ReadSymbolSettings(this BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			if (lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴐ<BinaryReader>(reader, 'ǈ', 'Ƃ'))
			{
				return null;
			}
			return OrdersSymbolSettings.ReadBinaryReader(reader);
		}

		/// <summary>
		/// The pair and side are not read from the stream; the caller supplies them and they pass
		/// straight to PairOrderPosition.Ⴈ.
		/// </summary>
		internal static PairOrderPosition ReadPairSettings(this BinaryReader reader, CointegrationPair pair, PairSide side)
		{
			if (reader == null)
			{
				return null;
			}
			if (lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴐ<BinaryReader>(reader, 'ʅ', 'ˏ'))
			{
				return null;
			}
			return PairOrderPosition.Ⴈ(reader, pair, side);
		}

		internal static SpreadPosition ReadStatisticsPair(this BinaryReader reader, CointegrationPair pair, PairSide side)
		{
			if (reader == null)
			{
				return null;
			}
			if (lorriTix.Resources.Forms.FrmRealMarketSettings.Ⴐ<BinaryReader>(reader, '7', '}'))
			{
				return null;
			}
			return SpreadPosition.Deserialize(reader, pair, side);
		}

		[System.Security.SecuritySafeCritical]
		internal static GridCell GetGridCell<T0>(T0 args, char key, int seed) where T0 : GridEditEventArgs
		{
			GridElement gridElement = args.GridCell;
			return gridElement as GridCell;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetControlEnabled<T0>(T0 control, bool enabled, int key, int seed) where T0 : Control
		{
			control.Enabled = enabled;
		}

		[System.Security.SecuritySafeCritical]
		internal static Axis GetChartAxis<T0>(T0 args, int key, int seed) where T0 : ViewEventArgs
		{
			return args.Axis;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLegendColors<T0>(T0 item, Color colour, char key, int seed) where T0 : LegendItem
		{
			item.BackSecondaryColor = colour;
			item.MarkerBorderColor = colour;
		}

		/// <summary>
		/// Holds a monitor control, a tab panel and a tab item in public fields, with no logic of
		/// its own.
		/// </summary>
		internal sealed class TabState
		{
			internal lorriTix.ctlCointegrationMonitor Monitor;
			internal SuperTabControlPanel TabPanel;
			internal SuperTabItem TabItem;

			internal TabState()
			{
			}
		}
	}
}
