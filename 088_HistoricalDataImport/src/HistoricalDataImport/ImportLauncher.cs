/*
 * Builds an .xlsx workbook from command-line arguments with NPOI, opens it through
 * SystemHelpers.StartProcess, waits for that process to exit, then runs a companion executable
 * beside the program's assembly, reporting each failed step as a negative exit code. Main drives
 * the sequence and calls CreateWorkbook to write the file; ColumnName turns column indexes into
 * letters for formula references. FieldNames, filled once in the static constructor, supplies the
 * row labels of the optional per-item sheets. Errors are shown in message boxes, and the workbook
 * is deleted at the end unless its folder differs from a folder under Documents.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using XlsImporterHistoricalData.Properties;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using calneVo;
using ReflectionHelpers = SystemHelpers.ReflectionHelpers;
using TextHelpers = SystemHelpers.ReflectionHelpers.TextHelpers;

namespace HistoricalDataImport
{
	/// <summary>
	/// Spreadsheet function whose every call evaluates to the #N/A error, whatever arguments or
	/// context NPOI passes in.
	/// </summary>
	internal sealed class NotAvailableFunction : FreeRefFunction
	{
		public NotAvailableFunction()
		{
		}

		ValueEval FreeRefFunction.Evaluate(ValueEval[] args, OperationEvaluationContext ec)
		{
			return ErrorEval.NA;
		}
	}

	internal static class ImportLauncher
	{
		/// <summary>
		/// Eighteen labels, each becoming one row on every per-item sheet that CreateWorkbook adds.
		/// </summary>
		private static readonly string[] FieldNames;

		[SecuritySafeCritical]
		static ImportLauncher()
		{
			Resources.HookResourceResolve();
			FieldNames = new string[18]
			{
				SystemHelpers.DecodeString(1, 1001190975, null),
				SystemHelpers.DecodeString(7, 1001190972, null),
				SystemHelpers.DecodeString(2, 1001190962, null),
				SystemHelpers.DecodeString(1, 1001191116, null),
				SystemHelpers.DecodeString(4, 1001191118, null),
				SystemHelpers.DecodeString(1, 1001191110, null),
				SystemHelpers.DecodeString(8, 1001191124, null),
				SystemHelpers.DecodeString(5, 1001191132, null),
				SystemHelpers.DecodeString(1, 1001191127, null),
				SystemHelpers.DecodeString(7, 1001191124, null),
				SystemHelpers.DecodeString(1, 1001191145, null),
				SystemHelpers.DecodeString(0, 1001191141, null),
				SystemHelpers.DecodeString(0, 1001191139, null),
				SystemHelpers.DecodeString(3, 1001191163, null),
				SystemHelpers.DecodeString(5, 1001191152, null),
				SystemHelpers.DecodeString(8, 1001191162, null),
				SystemHelpers.DecodeString(8, 1001191047, null),
				SystemHelpers.DecodeString(2, 1001191046, null)
			};
		}

		[STAThread]
		[SecuritySafeCritical]
		private static int Main(string[] args)
		{
			Resources.HookResourceResolve();
			// Registered before any other work, so exceptions escaping outside the try below still
			// produce a message box.
			Resources.GetCurrentDomain('Ϛ', 908).UnhandledException += OnUnhandledException;
			// Needs at least three arguments: args[0] is a base path, args[1] is compared with a
			// fixed string to choose whether per-item sheets are made, and args[2] onward are the
			// items.
			if (args == null || args.Length < 3)
			{
				return -1;
			}
			string text = args[0];
			// The workbook path combines args[0] with a fixed segment; args[0] itself is kept in
			// text and checked again at the end.
			string text2 = TextHelpers.CombinePaths<string, string>(args[0], SystemHelpers.DecodeString(2, 1001190478, null), 'Ý', 153);
			bool flag = Resources.IsSame<string, string>(args[1], SystemHelpers.DecodeString(0, 1001190492, null), 789, 830);
			bool deleteWorkbook = true;
			try
			{
				if (!CreateWorkbook(text2, flag, ref args))
				{
					return -3;
				}
				// One-second pause before confirming the written file exists; a missing file gives
				// -4.
				TextHelpers.Pause(1000, 548, 563);
				if (!SystemHelpers.PathExists<string>(text2, 818, 'ͨ'))
				{
					return -4;
				}
				// Target folder under the user's Documents folder; when it does not exist it is
				// passed to SystemHelpers.DateHelpers.
				string text3 = Resources.CombinePaths<string, string, string>(Resources.GetDocumentsFolder('Σ', 976), SystemHelpers.DecodeString(8, 1001190481, null), SystemHelpers.DecodeString(2, 1001190481, null), 517, 597);
				if (!SystemHelpers.PathExists<string>(text3, 565, 'ɮ'))
				{
					SystemHelpers.DateHelpers<string>(text3, 571, 529);
				}
				// When the workbook's folder matches that target, a copy is attempted with
				// overwrite and any copy failure is ignored; otherwise deleteWorkbook turns false
				// so the finally block keeps the file.
				if (Resources.IsSame<string, string>(TextHelpers.TransformString<string>(Path.GetDirectoryName(text2), 263, 261), text3, 312, 276))
				{
					text3 = TextHelpers.CombinePaths<string, string>(text3, TextHelpers.TransformString<string>(Path.GetFileName(text2), 289, 290), 'ϼ', 954);
					try
					{
						Resources.CopyFile<string, string>(text2, text3, true, 437, 452);
					}
					catch
					{
					}
				}
				else
				{
					deleteWorkbook = false;
				}
				Process process = SystemHelpers.StartProcess<string>(text2, 948, 944) as Process;
				if (process == null)
				{
					return -5;
				}
				// Waits up to 1,800,000 ms, that is thirty minutes; a process still running
				// afterwards returns -5, the same code as failing to start.
				ReflectionHelpers.WaitForProcessExit<Process>(process, 1800000, 383, 280);
				if (!ReflectionHelpers.HasProcessExited<Process>(process, 275, 293))
				{
					return -5;
				}
				TextHelpers.Pause(1000, 281, 270);
				// The companion executable is looked up in the folder that holds the program
				// assembly; -6 if it is absent.
				string text4 = TextHelpers.CombinePaths<string, string>(TextHelpers.TransformString<string>(Path.GetDirectoryName(ReflectionHelpers.GetAssemblyLocation<Assembly>(TextHelpers.GetProgramAssembly('ɳ', 'Ʌ'), 192, 191)), 303, 301), SystemHelpers.DecodeString(7, 1001190499, null), 'Ǧ', 416);
				if (!SystemHelpers.PathExists<string>(text4, 732, 'ʆ'))
				{
					return -6;
				}
				// The decoded format receives the workbook path as argument 0 and args[0] as
				// argument 1.
				string text5 = string.Format(SystemHelpers.DecodeString(0, 1001190518, null), text2, text);
				process = Process.Start(text4, text5);
				if (process == null)
				{
					return -7;
				}
				// The companion gets ten seconds; timing out returns -7, as does a null process.
				if (!process.WaitForExit(10000))
				{
					return -7;
				}
				// -8 when a file still exists at args[0] after the companion has finished.
				if (File.Exists(text))
				{
					return -8;
				}
			}
			catch (Exception ex)
			{
				// After the message, control passes through finally and Main returns 0, the same
				// code as success.
				MessageBox.Show(SystemHelpers.DecodeString(8, 1001190412, null) + ex.ExtendedMessage(-1), SystemHelpers.DecodeString(6, 1001190460, null));
			}
			finally
			{
				if (deleteWorkbook && File.Exists(text2))
				{
					File.Delete(text2);
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns false for fewer than three arguments or, after showing a message, for any
		/// exception while building or saving; on success the file at path has been created or
		/// overwritten.
		/// </summary>
		private static bool CreateWorkbook(string path, bool createSheets, ref string[] args)
		{
			if (args == null || args.Length < 3)
			{
				return false;
			}
			try
			{
				IWorkbook workbook = new XSSFWorkbook();
				workbook.AddToolPack(new CustomUdfFinder());
				ISheet sheet = workbook.CreateSheet(SystemHelpers.DecodeString(3, 1001190449, null));
				int num = 0;
				// startDate is today's date part minus three days, for example the 10th gives the
				// 7th; it replaces item dates that are missing or unparsable.
				DateTime dateTime = TextHelpers.GetCurrentTime(384, 474);
				dateTime = TextHelpers.GetDatePart(ref dateTime, 454, 'ƕ');
				DateTime startDate = dateTime.AddDays(-3.0);
				// Six label/value rows fill rows 0 to 5: row 1 holds today's date, row 2 startDate
				// and row 4 an empty string.
				IRow row = sheet.CreateRow(num++);
				int num2 = 0;
				row.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(0, 1001190601, null));
				row.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(8, 1001190601, null));
				IRow row2 = sheet.CreateRow(num++);
				num2 = 0;
				row2.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(1, 1001190618, null));
				ICell cell = row2.CreateCell(num2++);
				dateTime = TextHelpers.GetCurrentTime(114, 40);
				cell.SetCellValue(TextHelpers.GetDatePart(ref dateTime, 456, 'ƛ'));
				IRow row3 = sheet.CreateRow(num++);
				num2 = 0;
				row3.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(6, 1001190632, null));
				row3.CreateCell(num2++).SetCellValue(startDate);
				IRow row4 = sheet.CreateRow(num++);
				num2 = 0;
				row4.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(8, 1001190635, null));
				row4.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(1, 1001190651, null));
				IRow row5 = sheet.CreateRow(num++);
				num2 = 0;
				row5.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(0, 1001190646, null));
				row5.CreateCell(num2++).SetCellValue(string.Empty);
				IRow row6 = sheet.CreateRow(num++);
				num2 = 0;
				row6.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(8, 1001190529, null));
				row6.CreateCell(num2++).SetCellValue(SystemHelpers.DecodeString(3, 1001190546, null));
				// dateRow, nameRow and formulaRow are rows 6, 7 and 8, so the one-based numbers
				// used in A1 references are "7" for dates and "8" for names.
				IRow dateRow = sheet.CreateRow(num++);
				string dateRowNumber = (dateRow.RowNum + 1).ToString();
				IRow nameRow = sheet.CreateRow(num++);
				IRow formulaRow = sheet.CreateRow(num++);
				string nameRowNumber = (nameRow.RowNum + 1).ToString();
				DateTime date = default(DateTime);
				for (int i = 2; i < args.Length; i++)
				{
					// Items occupy every other column: i = 2 gives column 3 ("D"), i = 3 gives
					// column 5 ("F"); the formula goes one column to the left, into C, E and so
					// on.
					int column = i * 2 - 1;
					string columnName = ColumnName(column);
					string nameCell = string.Concat(columnName, nameRowNumber);
					// An item is a name and a date separated by '§'; one without a separator is
					// skipped, leaving its columns empty.
					string[] array = args[i].Split(new char[1] { '§' }, StringSplitOptions.None);
					if (array == null || array.Length < 2)
					{
						continue;
					}
					string text = array[0];
					// The date is parsed with a fixed format under the invariant culture; failure
					// becomes MinValue, and MinValue or MaxValue is then replaced by startDate.
					if (!TextHelpers.TryParseDate<IFormatProvider, string, string>(array[1], SystemHelpers.DecodeString(8, 1001190565, null), ReflectionHelpers.GetInvariantCulture(572, 599), DateTimeStyles.None, ref date, 221, 247))
					{
						date = DateTime.MinValue;
					}
					if (TextHelpers.AreDatesEqual(date, DateTime.MinValue, 976, 907) || TextHelpers.AreDatesEqual(date, DateTime.MaxValue, 270, 341))
					{
						date = startDate;
					}
					dateRow.CreateCell(column).SetCellValue(date);
					string dateCell = string.Concat(columnName, dateRowNumber);
					// The formula pattern takes the name and date cell references, for example
					// "D8" and "D7"; semicolons become commas because NPOI parses formulas with
					// comma separators.
					string formula = TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(3, 1001190561, null), nameCell, dateCell, 233, 255);
					formula = Resources.ReplaceText<string>(formula, ';', ',', 'ɮ', 558);
					nameRow.CreateCell(column).SetCellValue(text);
					formulaRow.CreateCell(column - 1).SetCellFormula(formula);
				}
				// All per-item sheets share one try block, so an exception such as a repeated item
				// name in CreateSheet stops further sheets silently while the workbook is still
				// saved.
				if (createSheets)
				{
					try
					{
						for (int i = 2; i < args.Length; i++)
						{
							string[] array = args[i].Split(new char[1] { '§' }, StringSplitOptions.None);
							if (array == null || array.Length < 2)
							{
								continue;
							}
							string text2 = array[0];
							ISheet sheet2 = workbook.CreateSheet(text2);
							num = 0;
							// Seven header cells; below them one row per FieldNames entry, rows 1
							// to 18, where six formula columns are each built from a pattern with
							// the sheet name and field name.
							IRow headerRow = sheet2.CreateRow(num++);
							int num3 = 0;
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(2, 1001190729, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(5, 1001190724, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(0, 1001190747, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(2, 1001190767, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(0, 1001190759, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(3, 1001190778, null));
							headerRow.CreateCell(num3++).SetCellValue(SystemHelpers.DecodeString(3, 1001190768, null));
							foreach (string fieldName in FieldNames)
							{
								IRow fieldRow = sheet2.CreateRow(num++);
								num3 = 0;
								fieldRow.CreateCell(num3++).SetCellValue(fieldName);
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(2, 1001190663, null), text2, fieldName, 326, 336));
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(0, 1001190695, null), text2, fieldName, 176, 166));
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(4, 1001190853, null), text2, fieldName, 508, 490));
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(7, 1001190906, null), text2, fieldName, 4, 18));
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(4, 1001190813, null), text2, fieldName, 942, 952));
								fieldRow.CreateCell(num3++).SetCellFormula(TextHelpers.FormatText<string, object, object>(SystemHelpers.DecodeString(8, 1001190991, null), text2, fieldName, 92, 74));
							}
						}
					}
					catch
					{
					}
				}
				using (FileStream fileStream = File.Create(path))
				{
					workbook.Write(fileStream);
				}
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(SystemHelpers.DecodeString(5, 1001191014, null) + ex.ExtendedMessage(-1), SystemHelpers.DecodeString(1, 1001190459, null));
				return false;
			}
		}

		/// <summary>
		/// Converts a zero-based index to letters in bijective base 26: 0 gives "A", 25 gives "Z",
		/// 26 gives "AA" (26 % 26 = 0 yields 'A', then 26 / 26 - 1 = 0 yields another 'A'), and 27
		/// gives "AB".
		/// </summary>
		public static string ColumnName(int index)
		{
			string text = string.Empty;
			do
			{
				char c = (char)(65 + index % 26);
				text = c + text;
				index = index / 26 - 1;
			}
			while (index >= 0);
			return text;
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Shows a message only when the object obtained from the event arguments is an
			// Exception.
			Exception ex = Resources.GetUnhandledException<UnhandledExceptionEventArgs>(e, 903, 952) as Exception;
			if (ex != null)
			{
				MessageBox.Show(string.Concat(SystemHelpers.DecodeString(7, 1001190936, null), SystemHelpers.GetExceptionMessage<Exception>(ex, -1, 851, 771)), SystemHelpers.DecodeString(4, 1001190462, null));
			}
		}
	}
}
