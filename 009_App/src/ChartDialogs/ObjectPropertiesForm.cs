/*
 * Shows a tabbed properties dialog for one chart drawing object and stores per-object-type default
 * styles in a local SQLite database. The constructor builds one editor control per tab and then
 * removes the tabs that do not apply to the object type or the supplied arguments. When OK is
 * clicked, only the editors whose tabs are still present commit their input, and the caller then
 * reads the results through the read-only properties. The save and reset handlers share the
 * connection opened in the constructor and released in Dispose, while LoadSettingsFromDatabase
 * opens its own short-lived connection. The file also holds small static helpers that each set or
 * return a single member.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using miraFen.Forms.SubViews;
using DevComponents.DotNetBar;
using StockChartDX;
using unvell.D2DLib;

namespace ChartDialogs
{
	internal sealed partial class ObjectPropertiesForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Decides which object-specific tabs are kept and which editor the Parameters property
		/// reads. It is also the key of the saved default row.
		/// </summary>
		private readonly ObjectType objectType;
		private readonly ObjectStyleEditor styleEditor;
		private readonly DoubleInputControl priceLevelInput;
		/// <summary>
		/// Tab colours are assigned in this order and repeat once all eight are used.
		/// </summary>
		private readonly eTabItemColor[] tabColors;
		/// <summary>
		/// Opened in the constructor and shared by the save and reset handlers. It is closed only
		/// in Dispose.
		/// </summary>
		private SQLiteConnection connection;
		private beeUI.ctlFontSelection fontSelection;
		private AlertLineEditor alertLineEditor;
		private ChartNotesPanel notesEditor;
		private ctlObjectPropertiesAlert alertControl;

		public ObjectPropertiesForm(ObjectType objectType, D2DColor color, LineStyle lineStyle, int width, bool showFont, Font font = null, double? priceLevel = null, bool showParameters = false, List<object> parameters = null, AlertLineDirection alertDirection = default(AlertLineDirection), bool alertEnabled = false, string caption = null)
		{
			tabColors = new eTabItemColor[]
			{
				eTabItemColor.BlueWithBackground,
				eTabItemColor.YellowWithBackground,
				eTabItemColor.GreenWithBackground,
				eTabItemColor.RedWithBackground,
				eTabItemColor.PurpleWithBackground,
				eTabItemColor.CyanWithBackground,
				eTabItemColor.OrangeWithBackground,
				eTabItemColor.MagentaWithBackground
			};
			InitializeComponent();

			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "chart.ico");
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}

			// The connection is opened before any editor is built, so the save and reset handlers
			// can use it for as long as the form lives.
			OpenConnection(ref connection);
			this.objectType = objectType;

			ObjectStyleEditor editor = new ObjectStyleEditor(objectType, color, lineStyle, width, parameters);
			editor.Dock = DockStyle.Fill;
			styleEditor = editor;

			fontSelection = new beeUI.ctlFontSelection(font);
			fontSelection.ShowColor = false;
			fontSelection.Dock = DockStyle.Fill;

			DoubleInputControl priceInput = new DoubleInputControl(priceLevel);
			priceInput.Dock = DockStyle.Fill;
			priceLevelInput = priceInput;

			alertLineEditor = new AlertLineEditor(color, lineStyle, width, showFont, font, priceLevel, showParameters, parameters, alertDirection, alertEnabled);
			alertLineEditor.Dock = DockStyle.Fill;

			notesEditor = new ChartNotesPanel(caption);
			notesEditor.Dock = DockStyle.Fill;

			alertControl = new ctlObjectPropertiesAlert(alertDirection, alertEnabled);
			alertControl.Dock = DockStyle.Fill;

			styleTabPanel.Controls.Add(styleEditor);
			fontTabPanel.Controls.Add(fontSelection);
			priceLevelTabPanel.Controls.Add(priceLevelInput);
			parametersTabPanel.Controls.Add(alertLineEditor);
			notesTabPanel.Controls.Add(notesEditor);
			alertTabPanel.Controls.Add(alertControl);

			// The tab strip background is painted with the Metro canvas colour so the strip blends
			// with the themed form.
			tabControl.TabStripColor.Background.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			// The close-box glyph contrasts with the canvas by its red channel alone: a red of 200
			// gives a black glyph, and a red of 100 gives a white one.
			tabControl.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.R > 127 ? Color.Black : Color.White;

			// SelectedFont reports what the font selector holds for the passed font, so the font
			// tab is dropped when fonts are not requested or no font is available.
			if (!showFont || SelectedFont == null)
			{
				tabControl.Tabs.Remove(fontTab);
			}
			if (!priceLevel.HasValue)
			{
				tabControl.Tabs.Remove(priceLevelTab);
			}
			// The parameters tab is shown only for exactly five values. A list of four or six
			// hides it just as a null list does.
			if (!showParameters || parameters == null || parameters.Count != 5)
			{
				tabControl.Tabs.Remove(parametersTab);
			}
			// For a note, the font tab is removed and re-inserted at position 1, so a note always
			// shows its font tab right after the first tab, even if the font check above had
			// removed it.
			if (objectType != ObjectType.Note)
			{
				tabControl.Tabs.Remove(notesTab);
			}
			else
			{
				tabControl.Tabs.Remove(fontTab);
				tabControl.Tabs.Insert(1, fontTab);
			}
			if (objectType != ObjectType.AlertLine)
			{
				tabControl.Tabs.Remove(alertTab);
			}

			// Colours are handed out in tab order after all removals, wrapping at eight, so a
			// ninth tab would get the first colour again.
			int colorIndex = 0;
			foreach (SuperTabItem tab in tabControl.Tabs)
			{
				tab.PredefinedColor = tabColors[colorIndex++];
				if (colorIndex >= tabColors.Length)
				{
					colorIndex = 0;
				}
			}
			tabControl.SelectedTabIndex = 0;
		}

		public D2DColor LineColor
		{
			// The style getters fall back to fixed values when there is no style editor:
			// transparent, the default line style and width 1.
			get { return styleEditor != null ? styleEditor.Color : D2DColor.Transparent; }
		}

		public LineStyle LineStyle
		{
			get { return styleEditor != null ? styleEditor.LineStyle : default(LineStyle); }
		}

		/// <summary>
		/// This hides Form.Width, so callers reading Width through this type get the line width
		/// rather than the form's pixel width.
		/// </summary>
		public new int Width
		{
			get { return styleEditor != null ? styleEditor.Width : 1; }
		}

		public AlertLineDirection AlertDirection
		{
			get { return alertControl != null ? alertControl.ItemAlertDirection : default(AlertLineDirection); }
		}

		public bool AlertEnabled
		{
			get { return alertControl != null && alertControl.ItemAlertEnabled; }
		}

		public Font SelectedFont
		{
			get { return fontSelection != null ? fontSelection.SelectedFont : Font; }
		}

		public double PriceLevel
		{
			get { return priceLevelInput != null ? priceLevelInput.Value : 0d; }
		}

		public List<object> Parameters
		{
			// The source of the values depends on the object type: Fibonacci reads the parameters
			// tab editor, AlertLine reads the alert control, and every other type gets a new empty
			// list on each call.
			get
			{
				if (objectType == ObjectType.Fibonacci)
				{
					if (alertLineEditor != null)
					{
						return alertLineEditor.Values;
					}
					return new List<object>();
				}
				if (objectType == ObjectType.AlertLine)
				{
					if (alertControl != null)
					{
						return alertControl.Parameters;
					}
					return new List<object>();
				}
				return new List<object>();
			}
		}

		public string Caption
		{
			get { return notesEditor != null ? notesEditor.NoteContent : null; }
		}

		protected override void Dispose(bool disposing)
		{
			// The SQLite connection is released only on an explicit dispose, closing it first if
			// it is still open.
			if (disposing)
			{
				if (connection != null)
				{
					if (connection.State == ConnectionState.Open)
					{
						connection.Close();
					}
					connection.Dispose();
					connection = null;
				}
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose(disposing);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// The style editor always commits its input. The other editors commit only while their
			// tab is present, so editors on removed tabs never write back.
			styleEditor?.ReadFromControls();
			if (tabControl.Tabs.Contains(priceLevelTab))
			{
				priceLevelInput?.ReadValue();
			}
			if (tabControl.Tabs.Contains(parametersTab))
			{
				alertLineEditor?.CollectValues();
			}
			if (tabControl.Tabs.Contains(notesTab))
			{
				notesEditor?.RefreshNoteContent();
			}
			if (tabControl.Tabs.Contains(alertTab))
			{
				alertControl?.ApplySettings();
			}
			// Setting DialogResult closes a form shown with ShowDialog and reports OK to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		private void saveDefaultButton_Click(object sender, EventArgs e)
		{
			ChartStyleData data = new ChartStyleData();
			styleEditor.SaveTo(ref data);
			if (fontSelection.SelectedFont != null)
			{
				// The font is cloned so the saved settings do not share a Font instance with the
				// selector control.
				data.ChartFont = (Font)fontSelection.SelectedFont.Clone();
			}

			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				data.Save(writer);
				stream.Seek(0L, SeekOrigin.Begin);

				// The unique index on ObjectType turns INSERT OR REPLACE into an upsert, keeping
				// one settings row per object type. A failure rolls back and is logged, and the
				// user is not told.
				SQLiteTransaction transaction = connection.BeginTransaction();
				try
				{
					using (SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO ObjectSettings (ObjectType, Settings) VALUES (@objectType, @settings)", connection))
					{
						SQLiteParameter typeParameter = new SQLiteParameter("@objectType", DbType.Int32);
						typeParameter.Value = (int)objectType;
						command.Parameters.Add(typeParameter);

						SQLiteParameter settingsParameter = new SQLiteParameter("@settings", DbType.Binary);
						// ToArray copies the whole serialized buffer whatever the stream position
						// is.
						settingsParameter.Value = stream.ToArray();
						command.Parameters.Add(settingsParameter);

						command.ExecuteNonQuery();
					}
					transaction.Commit();
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					zalneBex.Logger.Main.Error(ex);
				}
			}
		}

		private void resetDefaultItem_Click(object sender, EventArgs e)
		{
			// Reset does nothing without an open connection. After the row is deleted,
			// LoadSettingsFromDatabase returns null for this object type.
			if (connection == null || connection.State != ConnectionState.Open)
			{
				return;
			}

			string sql = "DELETE FROM ObjectSettings WHERE ObjectType = @objectType";
			SQLiteTransaction transaction = connection.BeginTransaction();
			try
			{
				using (SQLiteCommand command = new SQLiteCommand(sql, connection))
				{
					SQLiteParameter typeParameter = new SQLiteParameter("@objectType", DbType.Int32);
					typeParameter.Value = (int)objectType;
					command.Parameters.Add(typeParameter);
					command.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			catch (Exception ex)
			{
				transaction.Rollback();
				zalneBex.Logger.Main.Error(ex);
			}
		}

		/// <summary>
		/// Each call creates and opens a new connection to ObjectSettings.db in the per-user
		/// application data folder. It also creates the table and its unique index if they are
		/// missing, so the database works on first use.
		/// </summary>
		private static void OpenConnection(ref SQLiteConnection connection)
		{
			string databasePath = Path.Combine(Application.UserAppDataPath, "ObjectSettings.db");
			string connectionString = string.Format("Data Source={0};Version=3;", databasePath);

			connection = new SQLiteConnection(connectionString);
			if (connection == null)
			{
				return;
			}
			connection.Open();
			if (connection.State != ConnectionState.Open)
			{
				return;
			}

			using (SQLiteCommand command = new SQLiteCommand("CREATE TABLE IF NOT EXISTS ObjectSettings (ObjectType INTEGER, Settings BLOB)", connection))
			{
				command.ExecuteNonQuery();
			}
			using (SQLiteCommand command = new SQLiteCommand("CREATE UNIQUE INDEX IF NOT EXISTS IX_ObjectSettings_ObjectType ON ObjectSettings (ObjectType)", connection))
			{
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Returns null when no row exists for the type or its Settings value is NULL. Otherwise it
		/// deserializes the stored ChartStyleData, and it always disposes its own connection.
		/// </summary>
		public static ChartStyleData LoadSettingsFromDatabase(ObjectType objectType)
		{
			object result = null;
			SQLiteConnection connection = null;
			OpenConnection(ref connection);
			if (connection == null)
			{
				return (ChartStyleData)result;
			}

			if (connection.State == ConnectionState.Open)
			{
				using (SQLiteCommand command = new SQLiteCommand("SELECT Settings FROM ObjectSettings WHERE ObjectType = @objectType", connection))
				{
					SQLiteParameter typeParameter = new SQLiteParameter("@objectType", DbType.Int32);
					typeParameter.Value = (int)objectType;
					command.Parameters.Add(typeParameter);

					using (SQLiteDataReader reader = command.ExecuteReader())
					{
						if (reader.Read() && !reader.IsDBNull(0))
						{
							using (MemoryStream stream = new MemoryStream())
							{
								byte[] buffer = new byte[4096];
								// The blob is copied in 4096-byte chunks, using the bytes written
								// so far as the read offset. A 10000-byte value reads 4096, 4096
								// and 1808 bytes, and then GetBytes returns 0, which ends the
								// loop.
								long read = reader.GetBytes(0, stream.Position, buffer, 0, 4096);
								while (read >= 1L)
								{
									stream.Write(buffer, 0, (int)read);
									read = reader.GetBytes(0, stream.Position, buffer, 0, 4096);
								}
								// The stream is rewound so ChartStyleData.Load reads from the
								// first byte.
								stream.Seek(0L, SeekOrigin.Begin);

								using (BinaryReader binaryReader = new BinaryReader(stream))
								{
									result = ChartStyleData.Load(binaryReader);
								}
							}
						}
						reader.Close();
					}
				}
				connection.Close();
			}
			connection.Dispose();
			return (ChartStyleData)result;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDrawSide<T0>(T0 parameters, RealTimeVolumeParameters.DrawSideEnum drawSide, char key1, short key2) where T0 : RealTimeVolumeParameters
		{
			parameters.DrawSide = drawSide;
		}

		[System.Security.SecuritySafeCritical]
		internal static Color InverseColor(Color color, char key1, short key2)
		{
			return calneVo.Extensions.InverseBW(color);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSizeMode<T0>(T0 parameters, KagiParameters.BoxSizeMode sizeMode, short key1, short key2) where T0 : KagiParameters
		{
			parameters.SizeMode = sizeMode;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetPointsBoxSize<T0>(T0 parameters, char key1, short key2) where T0 : RenkoParameters
		{
			return parameters.PointsBoxSize;
		}

		[System.Security.SecuritySafeCritical]
		internal static D2DColor GetLineColor<T0>(T0 parameters, short key1, char key2) where T0 : StockChartDX.PriceStyles.Settings.LineOnCloseParameters
		{
			return parameters.LineColor;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLineStyle<T0>(T0 parameters, D2DDashStyle lineStyle, int key1, char key2) where T0 : StockChartDX.PriceStyles.Settings.LineOnCloseParameters
		{
			parameters.LineStyle = lineStyle;
		}

		[System.Security.SecuritySafeCritical]
		internal static double GetLastPrice2<T0>(T0 series, char key1, short key2) where T0 : DataFeed.BarSerieInterface
		{
			return series.GetLastPrice();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetProfitLossPriceType(Guid id, DataFeed.ProfitLossPrice price, int key1, char key2)
		{
			DataFeed.HistoryContextManager.SetProfitLossPriceType(id, price);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPointY(ref Point point, int y, int key1, short key2)
		{
			point.Y = y;
		}

		[System.Security.SecuritySafeCritical]
		internal static string CombinePath<T0, T1>(T1 path1, T0 path2, short key1, short key2) where T0 : class where T1 : class
		{
			return Path.Combine(path1 as string, path2 as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetSymbol<T0, T1>(T0 chart, T1 symbol, short key1, short key2) where T0 : StockChartControl where T1 : class
		{
			chart.Symbol = symbol as string;
		}

		[System.Security.SecuritySafeCritical]
		internal static bool RemoveOrder2<T0, T1>(T1 chart, T0 orderId, char key1, int key2) where T0 : class where T1 : StockChartControl
		{
			return chart.RemoveOrder(orderId as string);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDrawingMode<T0>(T0 area, AreaDrawingMode drawingMode, short key1, short key2) where T0 : ColoredAreaData
		{
			area.DrawingMode = drawingMode;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetOrderStatus<T0>(T0 order, DataFeed.OrderStatus status, char key1, int key2) where T0 : DataFeed.RealMarketOrder
		{
			order.Status = status;
		}

		/// <summary>
		/// Holds a timestamp and a note text as two plain fields.
		/// </summary>
		internal sealed class TimedNote
		{
			internal DateTime Timestamp;
			internal string Note;

			internal TimedNote()
			{
			}
		}
	}
}
