/*
 * Holds a quantity/amount mode together with a base quantity (default 1) and a base amount, and
 * round-trips them through a binary format. Save writes the fields into a memory buffer headed by
 * a signature and version and passes that buffer to calneVo.LoadSave.Write. Load fills a buffer
 * through OpenInterestExport.ReadStream and rebuilds the object from it. The remaining static
 * helpers forward to library members, and two of them choose their action from two XOR-combined
 * integer selectors.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;

namespace DataFeed
{
	public class QuantityAmountSelection
	{
		private const int FileSignature = 216911881;

		private const int FileVersion = 1;

		public calneVo.QuantityAmountMode QuantityAmount;

		public double BaseAmount;

		public int BaseQuantity = 1;

		public QuantityAmountSelection()
		{
		}

		/// <summary>
		/// A null rhs leaves the defaults in place: the default mode, BaseQuantity 1 and BaseAmount
		/// 0.
		/// </summary>
		public QuantityAmountSelection(QuantityAmountSelection rhs)
		{
			if (rhs != null)
			{
				QuantityAmount = rhs.QuantityAmount;
				BaseQuantity = rhs.BaseQuantity;
				BaseAmount = rhs.BaseAmount;
			}
		}

		/// <summary>
		/// A null writer writes nothing. The order signature, version, mode as int, BaseQuantity,
		/// BaseAmount must match the order in which Load reads them.
		/// </summary>
		internal void Save(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter dataWriter = new BinaryWriter(stream))
				{
					dataWriter.Write(FileSignature);
					dataWriter.Write(FileVersion);
					dataWriter.Write((int)QuantityAmount);
					dataWriter.Write(BaseQuantity);
					dataWriter.Write(BaseAmount);
					calneVo.LoadSave.Write(writer, stream);
				}
			}
		}

		internal static QuantityAmountSelection Load(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				OpenInterestExport.ReadStream(reader, stream, '\u035D', '\u0350');
				// Rewinds the filled buffer so that reading starts at the signature.
				stream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader dataReader = new BinaryReader(stream))
				{
					// A buffer that does not begin with the signature yields null instead of a
					// partly read object.
					if (dataReader.ReadInt32() != FileSignature)
					{
						return null;
					}
					// The version is read only to move past it and is not compared.
					dataReader.ReadInt32();
					return new QuantityAmountSelection
					{
						QuantityAmount = (calneVo.QuantityAmountMode)dataReader.ReadInt32(),
						BaseQuantity = dataReader.ReadInt32(),
						BaseAmount = dataReader.ReadDouble()
					};
				}
			}
		}

		internal static double CalculateBrokerCost<T0>(T0 costs, double b, double c, double e, double i, short key1, int key2) where T0 : calneVo.BrokerCosts
		{
			return costs.Calculate(b, c, e, i);
		}

		internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, short key1, char key2) where T0 : Stream
		{
			return stream.Seek(offset, origin);
		}

		internal static double ComputeMaximum(double a, double b, short key1, short key2)
		{
			return Math.Max(a, b);
		}

		internal static void ApplyFormSize<T0>(T0 form, Size size, int key1, char key2) where T0 : Form
		{
			form.Size = size;
		}

		internal static ElementStyle GetPanelStyle<T0>(T0 panel, short key1, char key2) where T0 : PanelControl
		{
			return panel.Style;
		}

		/// <summary>
		/// With the default arguments, (0 ^ 0) - 20 = -20 returns false. For example, selector1 0
		/// with selector2 20 returns ShowSelectionHelp, and selector2 21 returns
		/// ShowRealTimeConnectionsWarning.
		/// </summary>
		internal static bool ShouldShowHelpWarning(short selector1 = 0, int selector2 = 0)
		{
			switch ((selector2 ^ selector1) - 20)
			{
			case 0:
				return beeSettings.DataFeed.ShowSelectionHelp;
			case 1:
				return beeSettings.DataFeed.ShowRealTimeConnectionsWarning;
			default:
				return false;
			}
		}

		internal static void ApplyCellAlignment<T0>(T0 style, Alignment alignment, char key1, char key2) where T0 : CellVisualStyle
		{
			style.Alignment = alignment;
		}

		/// <summary>
		/// An XOR result of 94 sets TopMost and 95 sets MaximizeBox; any other value leaves the
		/// form unchanged.
		/// </summary>
		internal static void ApplyWindowOptions<T0>(T0 form, bool value, short selector1, int selector2) where T0 : Form
		{
			switch ((selector2 ^ selector1) - 94)
			{
			case 0:
				form.TopMost = value;
				break;
			case 1:
				form.MaximizeBox = value;
				break;
			}
		}

		/// <summary>
		/// Pairs a component container with a beeDoubleInput field; both are left unset by the
		/// constructor.
		/// </summary>
		internal sealed class ControlHost
		{
			internal System.ComponentModel.IContainer Container;

			internal beeUI.beeDoubleInput DoubleInput;

			internal ControlHost()
			{
			}
		}
	}
}
