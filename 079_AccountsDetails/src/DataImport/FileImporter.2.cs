/*
 * Builds SQL for the importer's shared SQLite connection, runs it, and turns raw text fields into
 * typed command parameters. An initialization script and a maintenance statement are each
 * assembled from many decoded pieces and executed on that connection. BeginProcessing starts work
 * on the thread pool only when the connection is open and a SettingsHelper.TestAndSetFlag call on
 * the busy field succeeds. The parameter helpers map blank or unparseable text either to DBNull or
 * to a caller-supplied fallback. FormatTimestamp rewrites a text timestamp from one exact format
 * into another.
 */
using OblaRel.Properties;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.IO.Compression;
using System.Threading.Tasks;
using calneVo;
using OblaRel;
using static OblaRel.OblaRel;

namespace DataImport
{
	internal sealed partial class FileImporter : IDisposable
	{
		/// <summary>
		/// Assembles one SQL text piece by piece and runs it as a single non-query. Each call takes
		/// the text built so far as its first argument, so moving or dropping a line changes the
		/// resulting script.
		/// </summary>
		private void ExecuteInitScript()
		{
			string script = Resources.CombineStrings(frmMIFID2.DecodeString(7, 2, 375723823), OrderEntryPanel.DecodeString(679495225, 0, typeof(NameValuePair)), 409, 'ǫ');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(22, 8, 375723481), 465, 'ƣ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\r', 6, 211913508), 973, 'ο');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679495198, 0, typeof(CashBalanceView.DelegateCache)), 154, 'è');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(3, 3, 375723629), 759, 'ʅ');
			script = Resources.CombineStrings(script, AccountTabsControl.DecodeString(6, null, 1774445569, 6), 139, 'ù');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(11, 4, 375724691), 782, 'ͼ');
			script = Resources.CombineStrings(script, AccountTabsControl.DecodeString(29, null, 1774445755, 7), 397, 'ǿ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679494678, 2, typeof(MemberKey)), 737, 'ʓ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679495324, 7, typeof(SymbolCache.OptionRecord)), 146, 'à');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679494886, 3, typeof(ProgressForm)), 125, '\u000f');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u009f', 7, 211913025), 611, 'ȑ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679494833, 2, typeof(SymbolCache.OptionListBuilder)), 799, 'ͭ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, 'I', 7, 211913086), 547, 'ɑ');
			script = Resources.CombineStrings(script, AccountTabsControl.DecodeString(31, null, 1774444872, 3), 546, 'ɐ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u0090', 1, 211912987), 478, 'Ƭ');
			script = Resources.CombineStrings(script, AccountTabsControl.DecodeString(28, null, 1774446209, 8), 512, 'ɲ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u008b', 8, 211914433), 970, 'θ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679494785, 5, typeof(SettingsHelper.CellHandlers)), 271, 'Ž');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '³', 0, 211914486), 40, 'Z');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(4, 3, 375723318), 798, 'ͬ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u0015', 3, 211914389), 711, 'ʵ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679500619, 0, typeof(SymbolCache.SymbolRecord)), 448, 'Ʋ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u008d', 5, 211914421), 780, ';');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679500584, 8, typeof(CashBalanceView)), 1014, '΄');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, '\u0001', 5, 211914338), 201, '»');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679500792, 8, typeof(ColumnKey)), 472, 'ƪ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, 'Ì', 7, 211914257), 948, 'φ');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679500746, 1, typeof(ProgressForm.UpdateInvoker)), 753, 'ʃ');
			script = Resources.CombineStrings(script, Resources.DecodeString(null, 'Î', 3, 211914696), 882, '̀');
			script = Resources.CombineStrings(script, OrderEntryPanel.DecodeString(679500710, 1, typeof(SymbolSelectionForm)), 531, 'ɡ');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(13, 6, 375723603), 65, '3');
			script = Resources.CombineStrings(script, frmMIFID2.DecodeString(3, 8, 375723424), 155, 'é');
			// From here on, pieces are appended with plain string.Concat instead of
			// Resources.CombineStrings.
			script = string.Concat(script, Resources.DecodeString(null, '\u009f', 2, 211914745));
			script = string.Concat(script, AccountTabsControl.DecodeString(7, null, 1774444817, 4));
			script = string.Concat(script, Resources.DecodeString(null, 'ü', 2, 211914670));
			script = string.Concat(script, OrderEntryPanel.DecodeString(679500415, 4, typeof(FileImporter.ActionBatch)));
			script = string.Concat(script, Resources.DecodeString(null, '2', 4, 211912849));
			script = string.Concat(script, OrderEntryPanel.DecodeString(679500378, 8, typeof(OcoOrderGroup)));
			script = string.Concat(script, AccountTabsControl.DecodeString(15, null, 1774444904, 5));
			script = string.Concat(script, OrderEntryPanel.DecodeString(679500332, 2, typeof(ProgressForm.UpdateInvoker)));
			script = string.Concat(script, Resources.DecodeString(null, '=', 2, 211914577));
			script = string.Concat(script, AccountTabsControl.DecodeString(6, null, 1774444607, 3));
			script = string.Concat(script, Resources.DecodeString(null, 'm', 5, 211912812));
			script = string.Concat(script, OrderEntryPanel.DecodeString(679494968, 0, typeof(FileImporter.ParameterTypeMarker)));
			// Nothing here opens or checks connection, so callers must have it open before this
			// runs. The using block disposes the command once the script has executed.
			using (SQLiteCommand sqliteCommand = new SQLiteCommand(script, connection))
			{
				sqliteCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs two commands in a fixed order on the shared connection. The first is a statement
		/// built from decoded pieces and passed to LoginPanel.ExecuteCommand. The second is a
		/// single decoded statement run directly with ExecuteNonQuery.
		/// </summary>
		private void ExecuteMaintenance()
		{
			string statement = Resources.CombineStrings(OrderEntryPanel.DecodeString(679500541, 2, typeof(SettingsHelper)), Resources.DecodeString(null, 'F', 8, 211913514), 306, 'ŀ');
			statement = Resources.CombineStrings(statement, OrderEntryPanel.DecodeString(679495229, 4, typeof(TableKey)), 398, 'Ǽ');
			statement = Resources.CombineStrings(statement, AccountTabsControl.DecodeString(29, null, 1774444696, 3), 638, 'Ȍ');
			statement = Resources.CombineStrings(statement, frmMIFID2.DecodeString(30, 1, 375723877), 663, '˥');
			statement = Resources.CombineStrings(statement, AccountTabsControl.DecodeString(0, null, 1774445427, 5), 951, 'υ');
			statement = Resources.CombineStrings(statement, frmMIFID2.DecodeString(23, 0, 375723896), 371, 'ā');
			statement = Resources.CombineStrings(statement, OrderEntryPanel.DecodeString(679494975, 7, typeof(IndexKey)), 91, ')');
			using (SQLiteCommand sqliteCommand = new SQLiteCommand(statement, connection))
			{
				LoginPanel.ExecuteCommand<DbCommand>(sqliteCommand, 555, 520);
			}
			using (SQLiteCommand sqliteCommand = new SQLiteCommand(frmMIFID2.DecodeString(28, 4, 375723918), connection))
			{
				sqliteCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Starts background processing for the given label and returns without waiting for it. If
		/// the preconditions below fail, it returns silently and reports nothing.
		/// </summary>
		public void BeginProcessing(string label)
		{
			// CallbackHolder carries this importer and the label to its Execute method, which runs
			// on the thread pool. It is created before the checks, so on an early return it is
			// simply discarded.
			CallbackHolder callbackHolder = new CallbackHolder();
			callbackHolder.Owner = this;
			callbackHolder.Label = label;
			if (connection == null || connection.State != ConnectionState.Open)
			{
				return;
			}
			// The busy field is tested with false and true; a false result ends the call without
			// starting any work.
			if (!SettingsHelper.TestAndSetFlag(busy, false, true, 716, 662))
			{
				return;
			}
			// The Task returned by Task.Run is not kept, so this method neither waits for Execute
			// nor sees its exceptions.
			Task.Run(new Action(callbackHolder.Execute));
		}

		/// <summary>
		/// Builds a String-typed parameter. Text that HasNoText reports as empty becomes DBNull, so
		/// the column receives NULL instead of the raw text.
		/// </summary>
		private static SQLiteParameter CreateStringParameter(string name, string value)
		{
			SQLiteParameter sqliteParameter = new SQLiteParameter(name);
			sqliteParameter.DbType = DbType.String;
			if (SettingsHelper.HasNoText(value, 'ɞ', 'ɳ'))
			{
				sqliteParameter.Value = DBNull.Value;
			}
			else
			{
				sqliteParameter.Value = value;
			}
			return sqliteParameter;
		}

		/// <summary>
		/// Builds a Double-typed parameter that is NULL when the text is blank or when
		/// ConvertToDoubleValue returns NaN. Any other converted number is stored as is.
		/// </summary>
		private static SQLiteParameter CreateNumericParameter(string name, string value)
		{
			SQLiteParameter sqliteParameter = new SQLiteParameter(name);
			sqliteParameter.DbType = DbType.Double;
			if (SettingsHelper.HasNoText(value, 'A', 'l'))
			{
				sqliteParameter.Value = DBNull.Value;
				return sqliteParameter;
			}
			double number = NameValuePair.ConvertToDoubleValue<object>(value, 457, 471);
			if (double.IsNaN(number))
			{
				sqliteParameter.Value = DBNull.Value;
			}
			else
			{
				sqliteParameter.Value = number;
			}
			return sqliteParameter;
		}

		/// <summary>
		/// Works like CreateNumericParameter but never yields NULL. Blank text, or a result that
		/// IsNotANumber flags, stores fallback instead; for example, blank text with fallback 0
		/// stores 0.
		/// </summary>
		private static SQLiteParameter CreateDoubleParameter(string name, string value, double fallback)
		{
			SQLiteParameter sqliteParameter = new SQLiteParameter(name);
			sqliteParameter.DbType = DbType.Double;
			if (SettingsHelper.HasNoText(value, 'ζ', 'Λ'))
			{
				sqliteParameter.Value = fallback;
				return sqliteParameter;
			}
			double number = NameValuePair.ConvertToDoubleValue<object>(value, 915, 909);
			if (SettingsHelper.IsNotANumber(number, 565, 'ɿ'))
			{
				sqliteParameter.Value = fallback;
			}
			else
			{
				sqliteParameter.Value = number;
			}
			return sqliteParameter;
		}

		/// <summary>
		/// Despite the DateTime name, the value is stored as an Int32 parsed by
		/// AccountTabsControl.TryParseValue. Blank or unparseable text becomes NULL.
		/// </summary>
		private static SQLiteParameter CreateDateTimeParameter(string name, string value)
		{
			SQLiteParameter sqliteParameter = new SQLiteParameter(name);
			sqliteParameter.DbType = DbType.Int32;
			if (SettingsHelper.HasNoText(value, 'Ĩ', 'ą'))
			{
				sqliteParameter.Value = DBNull.Value;
				return sqliteParameter;
			}
			// number starts at 0 and reaches the parameter only when TryParseValue returns true.
			int number = 0;
			if (AccountTabsControl.TryParseValue(value, ref number, 324, 284))
			{
				sqliteParameter.Value = number;
			}
			else
			{
				sqliteParameter.Value = DBNull.Value;
			}
			return sqliteParameter;
		}

		/// <summary>
		/// Integer counterpart of CreateDoubleParameter, so the parameter is never NULL. Blank or
		/// unparseable text stores fallback; for example, fallback 1 with text that fails to parse
		/// stores 1.
		/// </summary>
		private static SQLiteParameter CreateIntegerParameter(string name, string value, int fallback)
		{
			SQLiteParameter sqliteParameter = new SQLiteParameter(name);
			sqliteParameter.DbType = DbType.Int32;
			if (SettingsHelper.HasNoText(value, '̸', '̕'))
			{
				sqliteParameter.Value = fallback;
				return sqliteParameter;
			}
			int number = 0;
			if (AccountTabsControl.TryParseValue(value, ref number, 414, 454))
			{
				sqliteParameter.Value = number;
			}
			else
			{
				sqliteParameter.Value = fallback;
			}
			return sqliteParameter;
		}

		/// <summary>
		/// Parses text with one exact format and the culture from GetCurrentCulture, then writes it
		/// back out in a second format. Blank text, or text that does not match the format, yields
		/// string.Empty, never null.
		/// </summary>
		private static string FormatTimestamp(string value)
		{
			if (SettingsHelper.HasNoText(value, 'Ņ', 'Ũ'))
			{
				return string.Empty;
			}
			DateTime dateTime;
			// With DateTimeStyles.None, leading or trailing whitespace is not allowed, so padded
			// input fails the exact parse and the method returns an empty string.
			if (DateTime.TryParseExact(value, frmMIFID2.DecodeString(21, 0, 375722017), SymbolGridControl.GetCurrentCulture(823, 792), DateTimeStyles.None, out dateTime))
			{
				// This ToString call uses the current thread culture, unlike the parse above,
				// which uses the culture passed to TryParseExact.
				return dateTime.ToString(OrderEntryPanel.DecodeString(679495969, 7, typeof(FormatKey)));
			}
			return string.Empty;
		}
	}
}
