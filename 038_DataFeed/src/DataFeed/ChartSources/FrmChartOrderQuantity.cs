using System;
using System.IO;
using System.Windows.Forms;

namespace DataFeed.ChartSources
{
	/// <summary>
	/// The dialog that edits an order's quantity (written from its callers: built with the current
	/// quantity, shown modally, Quantity read back on OK). Also the string decoder and proxy wrappers that the part's code names under this class. The decoder's
	/// table is not in the source, so its texts are empty; the trailing char/int arguments are ignored.
	/// </summary>
	public partial class FrmChartOrderQuantity : DevComponents.DotNetBar.Metro.MetroForm
	{
		private readonly DevComponents.Editors.IntegerInput quantityInput = new DevComponents.Editors.IntegerInput { Dock = DockStyle.Top, MinValue = 1 };

		public FrmChartOrderQuantity(int quantity)
		{
			var ok = new Button { Dock = DockStyle.Bottom, DialogResult = DialogResult.OK, Text = "OK" };
			Controls.Add(ok);
			Controls.Add(quantityInput);
			AcceptButton = ok;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new System.Drawing.Size(160, 56);
			quantityInput.Value = quantity;
		}

		public int Quantity => quantityInput.Value;

		// The obfuscated build's resource set-up the order manager, the feed picker and the designers run first; the tables it
		// readies are not in the source, so it does nothing.
		internal static void InitializeResources()
		{
		}

		internal static string GetString(int key, int length, int seed, char marker) => string.Empty;

		internal static string GetText(int key, int length, int seed, char marker) => string.Empty;

		internal static DateTime ToUtcDate(ref DateTime date, int key1, int key2) => date.ToUniversalTime();

		internal static string CombinePath<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class => Path.Combine(first as string, second as string);

		/// <summary>Type whose name a designer resolves its panel name from.</summary>
		internal sealed class QuantitySample
		{
		}
	}
}
