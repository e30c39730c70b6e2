/*
 * Extension and helper methods: a null-aware binary encoding for InstrumentCache and TradeRecord
 * values, plus one-line wrappers over WinForms, DotNetBar grid, ADO.NET, BitConverter and Json.NET
 * calls. Each write puts a marker through CtlAccountBalance.WriteFlag ahead of the payload, and
 * each read asks AccountDetailsControl.ReadFlag whether a payload follows, so values must be read
 * back in the order they were written. Two nested classes only hold fields.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using SaxoBank.Resources.Controls.AccountDetails;

namespace App.Streaming
{
	internal static partial class AppHelpers
	{
		#region Extensions

		/// <summary>
		/// A null writer writes nothing. A null value writes only the marker with true, while a
		/// real value writes the marker with false followed by the object's own WriteTo bytes.
		/// </summary>
		internal static void WriteRecord(this BinaryWriter bw, InstrumentCache v)
		{
			if (bw == null) return;
			if (v == null) { CtlAccountBalance.WriteFlag(bw, true, '\u031D', 824); return; }

			CtlAccountBalance.WriteFlag(bw, false, '\u02CE', 747);
			v.WriteTo(bw);
		}
		/// <summary>
		/// Same layout as WriteRecord, but the payload comes from TradeRecord.Save.
		/// </summary>
		internal static void WriteSnapshot(this BinaryWriter bw, TradeRecord v)
		{
			if (bw == null) return;
			if (v == null) { CtlAccountBalance.WriteFlag(bw, true, 'c', 70); return; }

			CtlAccountBalance.WriteFlag(bw, false, 'D', 97);
			v.Save(bw);
		}

		/// <summary>
		/// When ReadFlag reports true, no payload follows and null is returned. Otherwise
		/// InstrumentCache.ReadFrom consumes the bytes.
		/// </summary>
		internal static InstrumentCache ReadRecord(this BinaryReader br)
		{
			if (br == null) return null;
			if (AccountDetailsControl.ReadFlag(br, 497, 438)) return null;
			return InstrumentCache.ReadFrom(br);
		}
		/// <summary>
		/// Mirror of ReadRecord for TradeRecord.Load.
		/// </summary>
		internal static TradeRecord ReadSnapshot(this BinaryReader br)
		{
			if (br == null) return null;
			if (AccountDetailsControl.ReadFlag(br, 325, 258)) return null;
			return TradeRecord.Load(br);
		}

		#endregion

		#region Helpers

		internal static void SetColumnAutoSize<T>(T c, ColumnAutoSizeMode mode, char o, short t) where T : GridColumn
		{
			c.AutoSizeMode = mode;
		}
		/// <summary>
		/// This is a direct cast, so a Background of any other color-table type throws
		/// InvalidCastException rather than returning null.
		/// </summary>
		internal static SuperTabLinearGradientColorTable GetGradientTable<T>(T sct, char e, short o) where T : SuperTabColorTable
		{
			return (SuperTabLinearGradientColorTable)sct.Background;
		}
		internal static void SetTreeButton<T>(T c, bool show, int o, short t) where T : GridContainer
		{
			c.ShowTreeButton = show;
		}
		internal static GridCaption GetCaption<T>(T gemf, int e, short o) where T : GridPanel
		{
			return gemf.Caption;
		}
		internal static GridColumnHeader GetColumnHeader<T>(T gemf, int e, char o) where T : GridPanel
		{
			return gemf.ColumnHeader;
		}
		internal static void SetAccessibleRole<T>(T ctl, AccessibleRole role, short o, int t) where T : Control
		{
			ctl.AccessibleRole = role;
		}
		internal static TableLayoutRowStyleCollection GetRowStyles<T>(T panel, int e, short o) where T : TableLayoutPanel
		{
			return panel.RowStyles;
		}
		internal static bool IsDisposing<T>(T ctl, int e, int o) where T : Control
		{
			return ctl.Disposing;
		}
		internal static void HideControl<T>(T ctl, int e, char o) where T : Control
		{
			ctl.Hide();
		}
		/// <summary>
		/// The as-cast yields null for a non-string argument, and ToLower then throws
		/// NullReferenceException. The conversion uses the current culture.
		/// </summary>
		internal static string ToLowerText<T>(T text, char e, char o) where T : class
		{
			return (text as string).ToLower();
		}
		internal static int AddCell<TCell, TCollection>(TCollection col, TCell cell, char o, char t) where TCell : DevComponents.AdvTree.Cell where TCollection : DevComponents.AdvTree.CellCollection
		{
			return col.Add(cell);
		}
		internal static void DisposeComponent<T>(T component, int e, char o) where T : Component
		{
			component.Dispose();
		}
		/// <summary>
		/// Reads four bytes starting at index in the machine's byte order. It throws if fewer than
		/// four bytes remain after index.
		/// </summary>
		internal static int ReadInt32(byte[] buff, int index, int o, char t)
		{
			return BitConverter.ToInt32(buff, index);
		}
		/// <summary>
		/// The ref argument is left unchanged. A value of kind Unspecified is treated as UTC, and a
		/// Local value comes back as is.
		/// </summary>
		internal static DateTime ToLocalTime(ref DateTime date, short e, int o)
		{
			return date.ToLocalTime();
		}
		internal static WebResponse GetResponse<T>(T exp, int e, int o) where T : WebException
		{
			return exp.Response;
		}
		/// <summary>
		/// Null when no form of this application has focus.
		/// </summary>
		internal static Form GetActiveForm(short c, int e)
		{
			return Form.ActiveForm;
		}
		/// <summary>
		/// Decimal arithmetic is always checked, so a sum beyond the decimal range throws
		/// OverflowException; the same holds for MultiplyDecimal.
		/// </summary>
		internal static decimal AddDecimal(decimal a, decimal b, short o, short t)
		{
			return a + b;
		}
		internal static int GetIntValue<T>(T reader, int ordinal, int o, int t) where T : DbDataReader
		{
			return reader.GetInt32(ordinal);
		}
		internal static bool ReadRow<T>(T reader, int e, short o) where T : DbDataReader
		{
			return reader.Read();
		}
		/// <summary>
		/// Text that is not a string reaches NotifyProgress as null.
		/// </summary>
		internal static void ReportProgress<TText, TForm>(TForm progress, int value, int maximum, TText text, short v, int key) where TText : class where TForm : beeUI.frmProgress
		{
			progress.NotifyProgress(value, maximum, text as string);
		}
		internal static decimal MultiplyDecimal(decimal a, decimal b, short o, int t)
		{
			return a * b;
		}
		internal static void SetShowOnlyOptions<T>(T window, bool show, int o, short t) where T : DataFeed.SymbolSelectionWindow
		{
			window.ShowOnlyOptions = show;
		}
		/// <summary>
		/// Uses Json.NET's default settings, so a null argument yields the text "null".
		/// </summary>
		internal static string SerializeToJson<T>(T s, char e, char o)
		{
			return JsonConvert.SerializeObject(s);
		}

		#endregion

		/// <summary>
		/// Holds the container, panel and grid that belong to one form.
		/// </summary>
		internal sealed class FormControls
		{
			internal IContainer components;
			internal DevComponents.DotNetBar.PanelEx panel;
			internal beeUI.beeSuperGrid grid;
		}

		/// <summary>
		/// Plain settings fields. Size is a long, while all the other fields are strings.
		/// </summary>
		internal sealed class SettingsRecord
		{
			internal string Title;
			internal string Author;
			internal string Path;
			internal string Symbol;
			internal string Exchange;
			internal string Currency;
			internal string Category;
			internal string Description;
			internal long Size;
		}
	}
}
