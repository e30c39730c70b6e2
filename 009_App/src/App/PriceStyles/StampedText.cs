/*
 * Pairs a timestamp with a text value through plain get and set methods, and also holds stateless
 * generic helpers that each read or write one property on a control, chart setting, grid event,
 * SQLite command, gauge layout or logger. The extra key arguments are read only by
 * ApplyControlLayout, where they choose which property gets the value.
 */
namespace App.PriceStyles {
	
internal sealed class StampedText
{
	private System.DateTime timestamp;

	private string text;

	/// <summary>
	/// Both fields are set through the setters, so the object is filled once built; neither value
	/// is checked, so a null text is kept as given.
	/// </summary>
	public StampedText(System.DateTime a, string c)
	{
		SetTimestamp(a);
		SetText(c);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.DateTime GetTimestamp()
	{
		return timestamp;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetTimestamp(System.DateTime a)
	{
		timestamp = a;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string GetText()
	{
		return text;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void SetText(string a)
	{
		text = a;
	}

	internal static int MeasureControlHeight<T0>(T0 control, int keyA, char keyB) where T0 : System.Windows.Forms.Control
	{
		return control.Height;
	}

	internal static unvell.D2DLib.D2DColor GetDownColor<T0>(T0 parameters, char keyA, int keyB) where T0 : StockChartDX.CandlesParameters
	{
		return parameters.DownColor;
	}

	internal static int GetSrLengthBars<T0>(T0 parameters, char keyA, char keyB) where T0 : StockChartDX.CandlesImbalanceParameters
	{
		return parameters.SRLengthBars;
	}

	internal static void SetAreaLineWidth<T0>(T0 parameters, float width, short keyA, short keyB) where T0 : StockChartDX.PriceStyles.Settings.AreaParameters
	{
		parameters.LineWidth = width;
	}

	internal static void AssignSecondSeries<T0, T1>(T1 data, T0 series, short keyA, short keyB) where T0 : StockChartDX.AreaSeriesIdentifier where T1 : StockChartDX.ColoredAreaData
	{
		data.Series2 = series;
	}

	internal static string ReadParamAsString<T0>(T0 parameter, short keyA, int keyB) where T0 : beeScripts.Param
	{
		// The as cast gives null when Value holds anything other than a string, rather than
		// throwing.
		return (object)parameter.Value as string;
	}

	internal static void LogError<T0, T1>(T1 logger, T0 exception, char keyA, short keyB) where T0 : System.Exception where T1 : zalneBex.Logger
	{
		logger.Error(exception);
	}

	internal static void ApplyControlLayout<T0>(T0 control, int value, int keyA, int keyB) where T0 : System.Windows.Forms.Control
	{
		// The keys XORed minus 3 pick the target: keyA 5 and keyB 6 give 3, so selector 0 sets
		// TabIndex; keyA 1 and keyB 5 give 4, so selector 1 sets Left; any other result changes
		// nothing.
		int selector = (keyB ^ keyA) - 3;
		if (selector == 0)
		{
			control.TabIndex = value;
		}
		else if (selector == 1)
		{
			control.Left = value;
		}
	}

	internal static int GetRowIndex<T0>(T0 args, short keyA, short keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs
	{
		return args.Index;
	}

	internal static System.Data.SQLite.SQLiteDataReader ExecuteDataReader<T0>(T0 command, short keyA, char keyB) where T0 : System.Data.Common.DbCommand
	{
		// The command must really be a SQLiteCommand; any other DbCommand makes the cast throw
		// InvalidCastException before any query runs.
		return ((System.Data.SQLite.SQLiteCommand)(object)command).ExecuteReader();
	}

	internal static void SetTickLength<T0>(T0 layout, float length, char keyA, short keyB) where T0 : DevComponents.Instrumentation.TickMarkLayout
	{
		layout.Length = length;
	}
}
}
