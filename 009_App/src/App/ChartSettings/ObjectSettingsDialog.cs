/*
 * Builds a modal settings dialog for one chart object. The constructor creates a tab control with
 * one editing panel per tab (line properties, font, numeric value, alert line, text and alert). It
 * then removes the tabs that do not fit the object type or the arguments, and colors the tabs that
 * remain. Pressing OK makes each visible panel read its controls, and the caller then reads the
 * results through the public properties. Line and font choices can be stored per object type as a
 * serialized blob in a SQLite database, and the static LoadObjectData reads them back. The
 * connection opened by the constructor stays open until Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using StockChartDX;
using unvell.D2DLib;
using miraFen.Forms.SubViews;

namespace App.ChartSettings
{
	internal sealed class ObjectSettingsDialog : DevComponents.DotNetBar.Metro.MetroForm
	{
		private readonly NumericSettingsPanel valuePanel;
		private readonly AlertLineDialog alertLinePanel;
		/// <summary>
		/// Eight predefined tab colors, handed out in order to the visible tabs and wrapped around
		/// when there are more than eight.
		/// </summary>
		private readonly eTabItemColor[] tabColors;
		private IContainer components;
		private ButtonX btnOK;
		private ButtonX btnCancel;
		private SuperTabControl superTabControl;
		private SuperTabControlPanel tabPanelProperties;
		private SuperTabItem tabProperties;
		private SuperTabItem tabValue;
		private SuperTabItem tabFont;
		private SuperTabControlPanel tabPanelText;
		private SuperTabItem tabAlert;
		private SuperTabControlPanel tabPanelAlert;
		private SuperTabControlPanel tabPanelAlertLine;
		private SuperTabItem tabAlertLine;
		private SuperTabControlPanel tabPanelValue;
		private SuperTabControlPanel tabPanelFont;
		private SuperTabItem tabText;
		private beeUI.beeTableLayoutPanel tableLayout;
		private ButtonX btnSaveDefaults;
		private ButtonItem btnResetDefaults;
		private PanelEx mainPanel;
		/// <summary>
		/// Opened in the constructor and shared by the save and reset handlers; Dispose closes it
		/// and sets it to null.
		/// </summary>
		private SQLiteConnection connection;
		private ObjectType objectType;
		private ObjectPropertiesPanel objectPropertiesPanel;
		private beeUI.ctlFontSelection fontSelection;
		private EditDataPanel textPanel;
		private ctlObjectPropertiesAlert alertPanel;

		/// <summary>
		/// Runs once per process, before the first dialog is built.
		/// </summary>
		static ObjectSettingsDialog()
		{
			EditDataDialog.RegisterResourceResolver();
		}

		/// <summary>
		/// The arguments decide which tabs survive as well as the panels' starting values.
		/// </summary>
		public ObjectSettingsDialog(ObjectType line, D2DColor color, StockChartDX.LineStyle style, int width, bool forEdit,
			Font selectedFont = null, double? angle = null, bool hasValueAlert = false,
			List<object> hlinePars = null, AlertLineDirection lineAlertDir = AlertLineDirection.NONE,
			bool alertEnabled = false, string initialMessage = null)
		{
			tabColors = new eTabItemColor[]
			{
				(eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
				(eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23
			};
			InitializeComponent();
			// The icon is loaded only if the file exists; otherwise the form keeps its default
			// icon.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ThreeLineBreakStyleForm.DecodeString(1, 1420114960, 13), OptimizationTimeControl.ResolveString(22, initialMessage, 8, 1715413347));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			// OpenSettingsDatabase does not catch errors, so a failure to open or set up the
			// database escapes the constructor.
			OpenSettingsDatabase(ref connection);
			// Index into tabColors for the coloring loop below.
			int num = 0;
			objectType = line;
			// Every panel is created, even one whose tab is removed later, so the getters always
			// have a panel to read.
			objectPropertiesPanel = new ObjectPropertiesPanel(line, color, style, width, hlinePars);
			objectPropertiesPanel.Dock = DockStyle.Fill;
			fontSelection = new beeUI.ctlFontSelection(selectedFont);
			miraFen.Resources.ctlSidebarAlerts.ႰႨ<beeUI.ctlFontSelection>(fontSelection, false, 111, '"');
			fontSelection.Dock = DockStyle.Fill;
			valuePanel = new NumericSettingsPanel(angle);
			valuePanel.Dock = DockStyle.Fill;
			alertLinePanel = new AlertLineDialog(color, style, width, forEdit, selectedFont, angle, hasValueAlert, hlinePars, lineAlertDir, alertEnabled);
			alertLinePanel.Dock = DockStyle.Fill;
			textPanel = new EditDataPanel(initialMessage);
			textPanel.Dock = DockStyle.Fill;
			alertPanel = new ctlObjectPropertiesAlert(lineAlertDir, alertEnabled);
			alertPanel.Dock = DockStyle.Fill;
			tabPanelProperties.Controls.Add(objectPropertiesPanel);
			tabPanelFont.Controls.Add(fontSelection);
			tabPanelValue.Controls.Add(valuePanel);
			tabPanelAlertLine.Controls.Add(alertLinePanel);
			tabPanelText.Controls.Add(textPanel);
			tabPanelAlert.Controls.Add(alertPanel);
			// The tab strip background takes one Metro-derived color. A second derived color is
			// tested for luminance above 127, and that test picks which of two colors goes into
			// the control box color table.
			MetroColorGeneratorParameters metroParameters = miraFen.Resources.beeAnalyzerDialogManager.Ⴜ('Ǌ', 400);
			superTabControl.TabStripColor.Background.Colors = new Color[]
			{
				ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 969, 'ϳ')
			};
			SuperTabControlBoxStateColorTable controlBoxColors = ControllerSelectionForm.GetControlBoxStateColors<SuperTabColorTable>(superTabControl.TabStripColor, 671, 'ˋ');
			metroParameters = miraFen.Resources.beeAnalyzerDialogManager.Ⴜ('ͦ', 828);
			miraFen.Resources.ctlSidebarStrategy.ႰႰ<SuperTabControlBoxStateColorTable>(controlBoxColors,
				HeatmapSettingsForm.GetColorLuminance(ControllerSelectionForm.MetroColorFromParameters(ref metroParameters, 444, 'Ɔ'), 'Ś', 295) > 127
					? ChartHelpers.PickStripeColor(971, 928)
					: miraFen.Resources.chartSignal.Ⴈ('ĳ', 367),
				'ɓ', 'ɕ');
			// SelectedFont reads the fontSelection control built from selectedFont, so the font
			// tab stays only when editing with a font.
			if (!forEdit || SelectedFont == null)
			{
				superTabControl.Tabs.Remove(tabFont);
			}
			// A missing angle means there is no numeric value to edit.
			if (!angle.HasValue)
			{
				superTabControl.Tabs.Remove(tabValue);
			}
			// The alert line tab needs hasValueAlert and exactly five parameters; a list of four
			// or six removes it.
			if (!hasValueAlert || hlinePars == null || hlinePars.Count != 5)
			{
				superTabControl.Tabs.Remove(tabAlertLine);
			}
			// For a callout the font tab is re-inserted at index 1 even if the check above removed
			// it. Starting from Text, Alert, Properties, Font, Value, AlertLine, this gives Text,
			// Font, Alert, Properties, and then the alert tab is removed below.
			if (line != ObjectType.Callout)
			{
				superTabControl.Tabs.Remove(tabText);
			}
			else
			{
				superTabControl.Tabs.Remove(tabFont);
				superTabControl.Tabs.Insert(1, tabFont);
			}
			// Only VerticalVector objects keep the alert tab.
			if (line != ObjectType.VerticalVector)
			{
				superTabControl.Tabs.Remove(tabAlert);
			}
			// With three visible tabs they get colors 16, 17 and 18. A ninth tab would wrap back
			// to 16 because num resets after the eighth.
			foreach (SuperTabItem tab in superTabControl.Tabs)
			{
				tab.PredefinedColor = tabColors[num++];
				if (num >= tabColors.Length)
				{
					num = 0;
				}
			}
			// Selects whichever tab ended up first after pruning.
			superTabControl.SelectedTabIndex = 0;
		}

		/// <summary>
		/// Falls back to Transparent only if no properties panel exists; the same pattern applies
		/// to the style and width getters below.
		/// </summary>
		public D2DColor LineColor
		{
			get
			{
				if (objectPropertiesPanel == null)
				{
					return D2DColor.Transparent;
				}
				return objectPropertiesPanel.Color;
			}
		}

		public StockChartDX.LineStyle LineStyleValue
		{
			get
			{
				if (objectPropertiesPanel == null)
				{
					return StockChartDX.LineStyle.Solid;
				}
				return objectPropertiesPanel.LineStyle;
			}
		}

		public int LineWidth
		{
			get
			{
				if (objectPropertiesPanel == null)
				{
					return 1;
				}
				return objectPropertiesPanel.LineWidth;
			}
		}

		public AlertLineDirection AlertDirection
		{
			get
			{
				if (alertPanel == null)
				{
					return AlertLineDirection.NONE;
				}
				return alertPanel.ItemAlertDirection;
			}
		}

		public bool AlertEnabled
		{
			get
			{
				if (alertPanel == null)
				{
					return false;
				}
				return alertPanel.ItemAlertEnabled;
			}
		}

		/// <summary>
		/// Falls back to the form's own Font when there is no font selector.
		/// </summary>
		public Font SelectedFont
		{
			get
			{
				if (fontSelection == null)
				{
					return Font;
				}
				return fontSelection.SelectedFont;
			}
		}

		public double PriceValue
		{
			get
			{
				if (valuePanel == null)
				{
					return 0.0;
				}
				return valuePanel.Value;
			}
		}

		/// <summary>
		/// The source depends on the object type. Volumes reads the alert line panel's saved values
		/// and VerticalVector reads the alert panel's parameters. Any other type gets a new empty
		/// list on each call.
		/// </summary>
		public List<object> ParameterList
		{
			get
			{
				if (objectType == ObjectType.Volumes)
				{
					if (alertLinePanel == null)
					{
						return new List<object>();
					}
					return alertLinePanel.SavedValues;
				}
				if (objectType == ObjectType.VerticalVector)
				{
					if (alertPanel == null)
					{
						return new List<object>();
					}
					return alertPanel.Parameters;
				}
				return new List<object>();
			}
		}

		public string DisplayText
		{
			get
			{
				if (textPanel == null)
				{
					return null;
				}
				return textPanel.Content;
			}
		}

		/// <summary>
		/// Closes an open connection before disposing it, then releases the designer components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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

		/// <summary>
		/// The properties panel is always read. The other panels are read only if their tab is
		/// still present, so a hidden panel keeps its constructor values. Setting DialogResult
		/// closes the modal form.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			objectPropertiesPanel?.ReadFromControls();
			if (superTabControl.Tabs.Contains(tabValue))
			{
				valuePanel?.LoadValue();
			}
			if (superTabControl.Tabs.Contains(tabAlertLine))
			{
				alertLinePanel?.CollectValues();
			}
			if (superTabControl.Tabs.Contains(tabText))
			{
				textPanel?.RefreshContent();
			}
			if (superTabControl.Tabs.Contains(tabAlert))
			{
				alertPanel?.ApplySettings();
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Serializes the current line properties and the selected font into a ChartTextStyle. It
		/// then stores the bytes with the object type as an Int32 parameter and the blob as a
		/// Binary parameter. A failure rolls the transaction back and is logged rather than shown
		/// to the user.
		/// </summary>
		private void OnSaveDefaultsClick(object sender, EventArgs e)
		{
			ChartTextStyle textStyle = new ChartTextStyle();
			objectPropertiesPanel.CopyValuesTo(ref textStyle);
			textStyle.Font = NumericSettingsPanel.ႳႤ<Font>(fontSelection.SelectedFont, 'Ʌ', 637);
			using (MemoryStream memStream = new MemoryStream())
			{
				using (BinaryWriter binWriter = new BinaryWriter(memStream))
				{
					textStyle.SaveTo(binWriter);
					memStream.Seek(0L, SeekOrigin.Begin);
					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							using (SQLiteCommand sQLiteCommand = new SQLiteCommand(miraFen.Resources.beeOptimizationDialogManager.Ⴈ(8, null, 1254051362), connection))
							{
								sQLiteCommand.Parameters.Add(new SQLiteParameter(ResourceStrings.ႳႭ(7, 2043297190, null, 14L), DbType.Int32)
								{
									Value = (int)objectType
								});
								sQLiteCommand.Parameters.Add(new SQLiteParameter(PriceStyleTpoPanel.DecodeString(typeof(ButtonStyleHelper.f), 1835816468, 19, 2), DbType.Binary)
								{
									Value = memStream.ToArray()
								});
								sQLiteCommand.ExecuteNonQuery();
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
			}
		}

		/// <summary>
		/// Does nothing silently if the connection is missing or closed. Otherwise it runs one
		/// command keyed by the object type inside a transaction, and on failure it rolls back and
		/// logs.
		/// </summary>
		private void OnResetDefaultsClick(object sender, EventArgs e)
		{
			if (connection == null || connection.State != ConnectionState.Open)
			{
				return;
			}
			string commandText = ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312048, null, 8, typeof(miraFen.ctlChart.ႷႰႤႳ));
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					using (SQLiteCommand sQLiteCommand = new SQLiteCommand(commandText, connection))
					{
						sQLiteCommand.Parameters.Add(new SQLiteParameter(ResourceStrings.ႳႭ(7, 2043297190, null, 10L), DbType.Int32)
						{
							Value = (int)objectType
						});
						sQLiteCommand.ExecuteNonQuery();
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

		/// <summary>
		/// Builds the database path and connection string, opens the connection, and runs two setup
		/// commands each time it is called. It returns early if the connection does not reach Open,
		/// so callers must check the state themselves.
		/// </summary>
		private static void OpenSettingsDatabase(ref SQLiteConnection connection)
		{
			string databasePath = miraFen.Resources.frmObjectProperties.Ⴄ<string, string>(miraFen.Resources.frmOptimizeParameter.ႤႣ(68, '<'), miraFen.Resources.beeOptimizationDialogManager.Ⴈ(8, null, 1254051836), 892, 802);
			object connectionString = miraFen.Resources.ctlSidebarBacktest.Ⴈ<object, string>(PriceStyleTpoPanel.DecodeString(typeof(TpoSettingsForm.VolumePositionNames), 1835816554, 16, 0), databasePath, 222, 179);
			connection = new SQLiteConnection((string)connectionString);
			if (connection == null)
			{
				return;
			}
			connection.Open();
			if (connection.State != ConnectionState.Open)
			{
				return;
			}
			using (SQLiteCommand createCommand = new SQLiteCommand(OptimizationTimeControl.ResolveString(24, null, 3, 1715413973), connection))
			{
				createCommand.ExecuteNonQuery();
			}
			using (SQLiteCommand setupCommand = new SQLiteCommand(TpoStylePage.LookupString(2, 1539760677, 27, 6L), connection))
			{
				setupCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Uses its own short-lived connection and returns null when the database cannot be opened
		/// or when no row or a null blob is found. The cast also returns null if LoadFrom yields
		/// some other type.
		/// </summary>
		public static ChartTextStyle LoadObjectData(ObjectType objectType)
		{
			object loaded = null;
			SQLiteConnection connection = null;
			OpenSettingsDatabase(ref connection);
			if (connection == null)
			{
				return null;
			}
			if (connection.State == ConnectionState.Open)
			{
				using (SQLiteCommand command = new SQLiteCommand(miraFen.Resources.FrmColoredAreas.Ⴃ(14361865, null, 13, 6), connection))
				{
					command.Parameters.Add(new SQLiteParameter(ResourceStrings.ႳႭ(0, 2043297185, null, 6L), DbType.Int32)
					{
						Value = (int)objectType
					});
					using (SQLiteDataReader dataReader = command.ExecuteReader())
					{
						if (dataReader.Read() && !dataReader.IsDBNull(0))
						{
							using (MemoryStream memoryStream = new MemoryStream())
							{
								byte[] buffer = new byte[4096];
								long read;
								// Each GetBytes call starts at the current stream length, so the
								// chunks follow each other. A 10000-byte blob is read as 4096,
								// 4096, 1808 and then 0 bytes, which ends the loop.
								while ((read = dataReader.GetBytes(0, memoryStream.Length, buffer, 0, 4096)) >= 1)
								{
									memoryStream.Write(buffer, 0, (int)read);
								}
								memoryStream.Seek(0L, SeekOrigin.Begin);
								using (BinaryReader binaryReader = new BinaryReader(memoryStream))
								{
									loaded = ChartTextStyle.LoadFrom(binaryReader);
								}
							}
						}
						dataReader.Close();
					}
				}
				connection.Close();
			}
			connection.Dispose();
			return loaded as ChartTextStyle;
		}

		/// <summary>
		/// Builds the layout with tabs in the order Text, Alert, Properties, Font, Value,
		/// AlertLine, which the constructor then prunes. Cancel works through its DialogResult and
		/// CancelButton (the Esc key), while OK goes through OnOkClick. Reset is a sub-item of the
		/// save button.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectSettingsDialog));
			btnOK = new ButtonX();
			btnCancel = new ButtonX();
			tableLayout = new beeUI.beeTableLayoutPanel();
			superTabControl = new SuperTabControl();
			tabPanelText = new SuperTabControlPanel();
			tabText = new SuperTabItem();
			tabPanelAlert = new SuperTabControlPanel();
			tabAlert = new SuperTabItem();
			tabPanelAlertLine = new SuperTabControlPanel();
			tabAlertLine = new SuperTabItem();
			tabPanelValue = new SuperTabControlPanel();
			tabValue = new SuperTabItem();
			tabPanelFont = new SuperTabControlPanel();
			tabFont = new SuperTabItem();
			tabPanelProperties = new SuperTabControlPanel();
			tabProperties = new SuperTabItem();
			btnSaveDefaults = new ButtonX();
			btnResetDefaults = new ButtonItem();
			mainPanel = new PanelEx();
			tableLayout.SuspendLayout();
			((ISupportInitialize)superTabControl).BeginInit();
			superTabControl.SuspendLayout();
			mainPanel.SuspendLayout();
			SuspendLayout();
			btnOK.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnOK, miraFen.Resources.beeOptimizationDialogManager.Ⴈ(3, null, 1254051030));
			btnOK.Name = miraFen.Resources.beeOptimizationDialogManager.Ⴈ(3, null, 1254051030);
			btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
			btnOK.Click += new EventHandler(OnOkClick);
			btnCancel.AccessibleRole = AccessibleRole.PushButton;
			btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(btnCancel, miraFen.Resources.FrmColoredAreas.Ⴃ(14362545, null, 1, 6));
			btnCancel.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362546, null, 6, 5);
			btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
			tableLayout.BackColor = ChartGroupPanel.GetColorFromCode('ɝ', 634);
			resources.ApplyResources(tableLayout, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312409, null, 5, typeof(miraFen.ctlChart.ႷႰႥႰ)));
			tableLayout.Controls.Add(superTabControl, 0, 0);
			tableLayout.Controls.Add(btnCancel, 3, 2);
			tableLayout.Controls.Add(btnOK, 2, 2);
			tableLayout.Controls.Add(btnSaveDefaults, 0, 2);
			tableLayout.Name = ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312415, null, 3, typeof(ResourceStrings));
			superTabControl.BackColor = miraFen.Resources.chartSignal.Ⴈ('υ', 921);
			superTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
			tableLayout.SetColumnSpan(superTabControl, 4);
			superTabControl.ControlBox.CloseBox.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569378, 3, 15L);
			superTabControl.ControlBox.MenuBox.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569379, 2, 5L);
			superTabControl.ControlBox.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569377, 0, 4L);
			superTabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				superTabControl.ControlBox.MenuBox,
				superTabControl.ControlBox.CloseBox
			});
			superTabControl.Controls.Add(tabPanelAlert);
			superTabControl.Controls.Add(tabPanelText);
			superTabControl.Controls.Add(tabPanelAlertLine);
			superTabControl.Controls.Add(tabPanelValue);
			superTabControl.Controls.Add(tabPanelFont);
			superTabControl.Controls.Add(tabPanelProperties);
			resources.ApplyResources(superTabControl, miraFen.Resources.FrmColoredAreas.Ⴃ(14362545, null, 9, 3));
			superTabControl.ForeColor = ChartHelpers.PickStripeColor(766, 661);
			superTabControl.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362547, null, 6, 1);
			superTabControl.ReorderTabsEnabled = true;
			superTabControl.SelectedTabIndex = 0;
			superTabControl.TabLayoutType = eSuperTabLayoutType.MultiLine;
			superTabControl.Tabs.AddRange(new BaseItem[]
			{
				tabText, tabAlert, tabProperties, tabFont, tabValue, tabAlertLine
			});
			superTabControl.TabStyle = (eSuperTabStyle)3;
			resources.ApplyResources(tabPanelText, TpoStylePage.LookupString(4, 1539760360, 28, 0L));
			tabPanelText.Name = TpoStylePage.LookupString(5, 1539760361, 7, 2L);
			tabPanelText.TabItem = tabText;
			tabText.AttachedControl = tabPanelText;
			tabText.GlobalItem = false;
			tabText.Name = PriceStyleTpoPanel.DecodeString(typeof(PriceStyleOptionsControl), 1835816524, 18, 3);
			tabText.PredefinedColor = (eTabItemColor)20;
			resources.ApplyResources(tabText, OptimizationTimeControl.ResolveString(30, null, 4, 1715413235));
			resources.ApplyResources(tabPanelAlert, miraFen.Resources.FrmColoredAreas.Ⴃ(14362528, null, 15, 4));
			tabPanelAlert.Name = miraFen.Resources.FrmColoredAreas.Ⴃ(14362535, null, 9, 3);
			tabPanelAlert.TabItem = tabAlert;
			tabAlert.AttachedControl = tabPanelAlert;
			tabAlert.GlobalItem = false;
			tabAlert.Name = ResourceStrings.ႳႭ(7, 2043297204, null, 8L);
			tabAlert.PredefinedColor = (eTabItemColor)21;
			resources.ApplyResources(tabAlert, miraFen.Resources.FrmColoredAreas.Ⴃ(14362539, null, 5, 4));
			resources.ApplyResources(tabPanelAlertLine, PriceStyleTpoPanel.DecodeString(typeof(ResourceApplier), 1835816124, 17, 5));
			tabPanelAlertLine.Name = PriceStyleTpoPanel.DecodeString(typeof(HeatmapSettingsForm), 1835816124, 15, 5);
			tabPanelAlertLine.TabItem = tabAlertLine;
			tabAlertLine.AttachedControl = tabPanelAlertLine;
			tabAlertLine.GlobalItem = false;
			tabAlertLine.Name = PriceStyleTpoPanel.DecodeString(typeof(miraFen.ctlChart.ႷႰႤႭ), 1835816538, 13, 4);
			tabAlertLine.PredefinedColor = (eTabItemColor)20;
			resources.ApplyResources(tabAlertLine, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312439, null, 1, typeof(miraFen.frmSelectChartGroup)));
			resources.ApplyResources(tabPanelValue, ChartTextStyle.DecodeString('\u001E', 0, 226595122));
			tabPanelValue.Name = ChartTextStyle.DecodeString('¤', 6, 226595124);
			tabPanelValue.TabItem = tabValue;
			tabValue.AttachedControl = tabPanelValue;
			tabValue.GlobalItem = false;
			tabValue.Name = ResourceStrings.ႳႭ(7, 2043297214, null, 7L);
			tabValue.PredefinedColor = (eTabItemColor)18;
			resources.ApplyResources(tabValue, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312446, null, 3, typeof(miraFen.ctlChart.ႷႰႳႼ)));
			resources.ApplyResources(tabPanelFont, miraFen.Resources.beeOptimizationDialogManager.Ⴈ(8, null, 1254051024));
			tabPanelFont.Name = miraFen.Resources.beeOptimizationDialogManager.Ⴈ(3, null, 1254051035);
			tabPanelFont.TabItem = tabFont;
			tabFont.AttachedControl = tabPanelFont;
			tabFont.GlobalItem = false;
			tabFont.Name = miraFen.Resources.beeOptimizationDialogManager.Ⴈ(0, null, 1254051798);
			tabFont.PredefinedColor = (eTabItemColor)17;
			resources.ApplyResources(tabFont, TpoStylePage.LookupString(6, 1539760332, 16, 13L));
			resources.ApplyResources(tabPanelProperties, ThreeLineBreakStyleForm.DecodeString(2, 1420115422, 27));
			tabPanelProperties.Name = ThreeLineBreakStyleForm.DecodeString(0, 1420115420, 26);
			tabPanelProperties.TabItem = tabProperties;
			tabProperties.AttachedControl = tabPanelProperties;
			tabProperties.GlobalItem = false;
			tabProperties.Name = ResourceStrings.ႳႭ(6, 2043296845, null, 4L);
			tabProperties.PredefinedColor = (eTabItemColor)16;
			resources.ApplyResources(tabProperties, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569371, 6, 14L));
			btnSaveDefaults.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnSaveDefaults, TpoStylePage.LookupString(2, 1539760340, 15, 1L));
			btnSaveDefaults.Name = TpoStylePage.LookupString(8, 1539760350, 9, 3L);
			btnSaveDefaults.Style = eDotNetBarStyle.StyleManagerControlled;
			btnSaveDefaults.SubItems.AddRange(new BaseItem[]
			{
				btnResetDefaults
			});
			btnSaveDefaults.Click += new EventHandler(OnSaveDefaultsClick);
			btnResetDefaults.GlobalItem = false;
			btnResetDefaults.Name = OptimizationTimeControl.ResolveString(22, null, 1, 1715413810);
			resources.ApplyResources(btnResetDefaults, PriceStyleTpoPanel.DecodeString(typeof(miraFen.Controls.CtlTextEditor.y), 1835816115, 20, 0));
			btnResetDefaults.Click += new EventHandler(OnResetDefaultsClick);
			mainPanel.CanvasColor = SystemColors.Control;
			mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(tableLayout);
			mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(mainPanel, ThreeLineBreakStyleForm.DecodeString(8, 1420115434, 16));
			mainPanel.Name = ThreeLineBreakStyleForm.DecodeString(7, 1420115429, 28);
			mainPanel.Style.Alignment = StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;
			AutoScaleMode = AutoScaleMode.None;
			CancelButton = btnCancel;
			resources.ApplyResources(this, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312387, null, 2, typeof(ChartSelectionPanel.DateRangeState)));
			Controls.Add(mainPanel);
			DoubleBuffered = true;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = OptimizationTimeControl.ResolveString(13, null, 0, 1715413313);
			tableLayout.ResumeLayout(false);
			((ISupportInitialize)superTabControl).EndInit();
			superTabControl.ResumeLayout(false);
			mainPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Returns LeftDisplayItem; the two trailing integers do not affect the result.
		/// </summary>
		internal static TradesAndVolumesDisplayItem GetDisplayItem<T0>(T0 parameters, int key, int salt) where T0 : CandlesFootprintParameters
		{
			return parameters.LeftDisplayItem;
		}

		/// <summary>
		/// Assigns DownColor; key and salt are not read.
		/// </summary>
		internal static void SetDownColor<T0>(T0 parameters, D2DColor color, short key, char salt) where T0 : EquiVolumeParameters
		{
			parameters.DownColor = color;
		}

		/// <summary>
		/// Assigns BuyColor; key and salt are not read.
		/// </summary>
		internal static void SetBuyColor<T0>(T0 parameters, D2DColor color, char key, char salt) where T0 : CandlesImbalanceParameters
		{
			parameters.BuyColor = color;
		}

		/// <summary>
		/// Reports the control's IsDisposed flag.
		/// </summary>
		internal static bool IsControlDisposed<T0>(T0 control, int key, char salt) where T0 : Control
		{
			return control.IsDisposed;
		}

		/// <summary>
		/// Assigns the flag's Value property.
		/// </summary>
		internal static void SetValue<T0>(T0 flag, bool value, char key, char salt) where T0 : calneVo.ThreadSafeBool
		{
			flag.Value = value;
		}

		/// <summary>
		/// Casts name through object to string, so a non-string name throws InvalidCastException.
		/// </summary>
		internal static void SetLineStudyParameter<T0, T1, T2>(T1 chart, T0 name, int index, T2 value, int key, short salt) where T0 : class where T1 : StockChartControl
		{
			chart.SetLineStudyParam((string)(object)name, index, value);
		}

		internal static void SetElement<T0, T1>(T1 identifier, T0 element, int key, int salt) where T0 : class where T1 : AreaSeriesIdentifier
		{
			// The same string cast applies, so element must really be a string.
			identifier.Element = (string)(object)element;
		}

		internal static void SetDropDownWidth<T0>(T0 comboBox, int width, int key, char salt) where T0 : ComboBox
		{
			comboBox.DropDownWidth = width;
		}

		/// <summary>
		/// Returns the day of the month, 1 to 31; the ref only avoids a copy and does not change
		/// the value.
		/// </summary>
		internal static int GetDay(ref DateTime value, short key, short salt)
		{
			return value.Day;
		}

		/// <summary>
		/// Throws InvalidCastException if CreateCopy returns something that is not a
		/// SymbolSelection.
		/// </summary>
		internal static DataFeed.SymbolSelection CreateSymbolCopy<T0>(T0 symbol, short key, char salt) where T0 : DataFeed.SymbolSelection
		{
			return (DataFeed.SymbolSelection)symbol.CreateCopy();
		}

		/// <summary>
		/// Assigns the execution mode on the settings object.
		/// </summary>
		internal static void ChartDialogs<T0>(T0 settings, calneVo.StrategyExecMode mode, short key, char salt) where T0 : calneVo.StrategySettings
		{
			settings.ExecMode = mode;
		}

		/// <summary>
		/// Strict comparison: equal spans return false.
		/// </summary>
		internal static bool IsBefore(TimeSpan first, TimeSpan second, short key, char salt)
		{
			return first < second;
		}

		/// <summary>
		/// Groups references to two table layouts, a group panel, four integer inputs and an enable
		/// check box.
		/// </summary>
		internal sealed class ControlBag
		{
			internal IContainer Components;
			internal beeUI.beeTableLayoutPanel MainLayout;
			internal beeUI.beeTableLayoutPanel InnerLayout;
			internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
			internal DevComponents.Editors.IntegerInput FirstInput;
			internal DevComponents.Editors.IntegerInput SecondInput;
			internal DevComponents.Editors.IntegerInput ThirdInput;
			internal DevComponents.Editors.IntegerInput FourthInput;
			internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheckBox;

			internal ControlBag()
			{
			}
		}
	}
}
