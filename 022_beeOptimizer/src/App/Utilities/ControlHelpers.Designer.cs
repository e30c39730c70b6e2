namespace App.Utilities;

internal sealed class ControlHelpers
{
	public static string SelectText(string text, string alternative)
	{
		if (beeOptimizer.beeOptimizerBruteForce.ႭႰႠႤ.Ⴗ<object>(text, 711, 717))
		{
			return alternative;
		}
		return text;
	}

	[System.Security.SecuritySafeCritical]
	internal static byte PickColorChannel(ref System.Drawing.Color color, int key1, short key2)
	{
		switch ((key1 ^ key2) - 9)
		{
		case 0:
			return color.R;
		case 1:
			return color.B;
		default:
			return 7;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static System.Threading.CancellationToken GetCancellationToken<T0>(T0 options, int key1, short key2) where T0 : System.Threading.Tasks.ParallelOptions
	{
		if ((key1 ^ key2) - 100 == 0)
		{
			return options.CancellationToken;
		}
		return default(System.Threading.CancellationToken);
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetColumnHeader<T0, T1>(T1 column, T0 header, short key1, short key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
	{
		if ((key2 ^ key1) - 80 == 0)
		{
			column.HeaderText = (string)(object)header;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetRibbonLicenseKey<T0, T1>(T0 ribbonBar, T1 licenseKey, int key1, short key2) where T0 : DevComponents.DotNetBar.RibbonBar where T1 : class
	{
		if ((key1 ^ key2) - 99 == 0)
		{
			ribbonBar.LicenseKey = (string)(object)licenseKey;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static Nevron.Chart.NSettings GetChartSettings<T0>(T0 chartControl, short key1, short key2) where T0 : Nevron.Chart.WinForm.NChartControl
	{
		if ((key1 ^ key2) - 93 == 0)
		{
			return chartControl.Settings;
		}
		return null;
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetAnnotationOrientation<T0>(T0 annotation, float orientation, char key1, char key2) where T0 : Nevron.Chart.NAnnotation
	{
		if ((key1 ^ key2) - 1 == 0)
		{
			annotation.Orientation = orientation;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static void CompleteGridUpdate<T0>(T0 grid, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
	{
		if ((key1 ^ key2) - 21 == 0)
		{
			grid.EndUpdate();
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetStripLineForeColor<T0>(T0 stripLine, System.Drawing.Color color, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine
	{
		if ((key2 ^ key1) - 59 == 0)
		{
			stripLine.ForeColor = color;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static void SetSmoothPalette<T0>(T0 series, bool smoothPalette, char key1, char key2) where T0 : Nevron.Chart.NSurfaceSeriesBase
	{
		if ((key1 ^ key2) - 15 == 0)
		{
			series.SmoothPalette = smoothPalette;
		}
	}

	[System.Security.SecuritySafeCritical]
	internal static object GetComboSelection<T0>(T0 comboBox, short key1, char key2) where T0 : DevComponents.DotNetBar.ComboBoxItem
	{
		if ((key2 ^ key1) - 15 == 0)
		{
			return comboBox.SelectedItem;
		}
		return null;
	}

	[System.Security.SecuritySafeCritical]
	internal static DevComponents.Instrumentation.TickMarkLayout GetTickMarkLayout<T0>(T0 tickMark, int key1, short key2) where T0 : DevComponents.Instrumentation.GaugeTickMarkBase
	{
		if ((key2 ^ key1) - 15 == 0)
		{
			return tickMark.Layout;
		}
		return null;
	}
}
