/*
 * Provides an editor row for one indicator output: a name label or text box, a color picker, a
 * line-style combo, a width spinner and a watchlist check box in one table row. Initialize copies
 * a TIndicatorOutput into the controls, GetSettings builds a new TIndicatorOutput from them, and
 * Clear restores defaults. The constructor fills the combo with seven items whose indices are the
 * styles that MarkerCombo_DrawItem paints. The class also carries static helpers that do a single
 * property read, write or call only when two key arguments pass an XOR test, and two nested
 * classes that hold only fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeScripts;
using beeUI;

namespace jallaLix
{
	public partial class ctlIndicatorOutput : UserControl
	{
		/// <summary>
		/// Backing value for Active; it tracks Visible only through the Active setter, so setting
		/// Visible directly lets the two differ.
		/// </summary>
		private bool active;
		private IContainer components;
		public Label lblPlot;
		private beeTableLayoutPanel layoutPanel;
		private ComboBoxEx markerCombo;
		private IntegerInput widthInput;
		private CheckBoxX watchlistCheck;
		internal TextBoxX textInput;
		internal ColorPickerButton colorButton;

		public bool Active
		{
			get
			{
				return this.active;
			}
			set
			{
				this.active = value;
				this.Visible = value;
			}
		}

		public ctlIndicatorOutput()
		{
			this.InitializeComponent();
			// Seven entries are added in order, and positions 0 to 6 are both the SelectedIndex
			// values that GetSettings passes on and the cases MarkerCombo_DrawItem draws, so
			// reordering them changes which style an index means.
			this.markerCombo.BeginUpdate();
			this.markerCombo.Items.Clear();
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846300, null));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 8, 1659748648));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846276, null));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(14, 7, 1659748670));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846274, null));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(15, 4, 1659748662));
			this.markerCombo.Items.Add(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846258, null));
			this.markerCombo.EndUpdate();
			this.watchlistCheck.Checked = true;
			// Clear runs after the items exist because it sets SelectedIndex to 0, which needs at
			// least one item; it also replaces the designer's width of 1 with 2.
			this.Clear();
			// The trigger is set before the handler is attached, so WidthInput_ValueChanged is
			// tied to the lost-focus commit rather than to each edit.
			this.widthInput.ValueChangedTrigger = eTriggerType.OnLostFocus;
			this.widthInput.ValueChanged += new EventHandler(this.WidthInput_ValueChanged);
		}

		/// <summary>
		/// Both controls are removed first, so repeated calls or a switch in either direction leave
		/// exactly one of them in row 1, spanning columns 0 and 1 where the designer had placed the
		/// label and text box side by side.
		/// </summary>
		public void UseTextInput(bool useText)
		{
			bool flag = useText;
			if (flag)
			{
				this.layoutPanel.Controls.Remove(this.lblPlot);
				this.layoutPanel.Controls.Remove(this.textInput);
				this.layoutPanel.Controls.Add(this.textInput, 0, 1);
				this.layoutPanel.SetColumnSpan(this.textInput, 2);
			}
			else
			{
				this.layoutPanel.Controls.Remove(this.lblPlot);
				this.layoutPanel.Controls.Remove(this.textInput);
				this.layoutPanel.Controls.Add(this.lblPlot, 0, 1);
				this.layoutPanel.SetColumnSpan(this.lblPlot, 2);
			}
		}

		/// <summary>
		/// Zeroing the last column style's width collapses that column, so the hidden check box
		/// leaves no empty gap in the row.
		/// </summary>
		public void HideWatchlistCheckbox()
		{
			this.watchlistCheck.Visible = false;
			this.layoutPanel.ColumnStyles[this.layoutPanel.ColumnCount - 1].Width = 0f;
		}

		/// <summary>
		/// A null output leaves every control unchanged; otherwise the name, color, line style,
		/// width and watchlist flag are copied in, with the combo index taken as returned for the
		/// output.
		/// </summary>
		public void Initialize(TIndicatorOutput output)
		{
			bool flag = output == null;
			if (!flag)
			{
				this.textInput.Text = ctlEditorFunction.GetIndicatorOutputName<TIndicatorOutput>(output, 929, 995);
				this.colorButton.SelectedColor = jallaLix.Resources.Editors.ctlEditorAlert.GetDefaultColor<TIndicatorOutput>(output, 165, 'û');
				this.markerCombo.SelectedIndex = jallaLix.Resources.Editors.ctlEditorAlert.GetLineStyle<TIndicatorOutput>(output, 'Ȕ', 563);
				this.widthInput.Value = output.Width;
				this.watchlistCheck.Checked = output.ShowInWatchlist;
			}
		}

		/// <summary>
		/// Builds a fresh object on every call from the current control values; the line style is
		/// the combo index from 0 to 6, and the width lies within the spinner's 1 to 50 range.
		/// </summary>
		public TIndicatorOutput GetSettings()
		{
			return new TIndicatorOutput(this.textInput.Text, this.colorButton.SelectedColor, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveColor('ò', 185), this.markerCombo.SelectedIndex, this.widthInput.Value, this.watchlistCheck.Checked);
		}

		/// <summary>
		/// These defaults are the same values a newly constructed control shows: empty name, the
		/// first line style, width 2 and the watchlist box checked.
		/// </summary>
		public void Clear()
		{
			this.textInput.Text = string.Empty;
			this.colorButton.SelectedColor = ctlEditorFunction.GetContrastColor('Ņ', 287);
			this.markerCombo.SelectedIndex = 0;
			this.widthInput.Value = 2;
			this.watchlistCheck.Checked = true;
		}

		/// <summary>
		/// Paints each combo item as a preview of its line style: index -1 (no item) draws nothing,
		/// indices 0 to 4 draw 2-pixel patterns inset 5 pixels on each side, and 5 and 6 draw text.
		/// </summary>
		private void MarkerCombo_DrawItem(object sender, DrawItemEventArgs e)
		{
			bool flag = e.Index == -1;
			if (flag)
			{
				return;
			}
			Rectangle bounds = e.Bounds;
			Brush background = ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				? jallaLix.Resources.Editors.ctlEditorFunction.GetBackgroundBrush(728, '˥')
				: jallaLix.Resources.Editors.ctlEditorFunction.GetBackgroundBrush(875, '͗');
			e.Graphics.FillRectangle(background, bounds);
			int x = bounds.Left + 5;
			int width = bounds.Width - 10;
			// For a 16-pixel item, middle is Top + 7, so the 2-pixel line covers rows 7 and 8, the
			// vertical centre.
			int middle = bounds.Top + bounds.Height / 2 - 1;
			switch (e.Index)
			{
			case 0:
				e.Graphics.FillRectangle(frmSignalNotification.GetBrush(12, 53), new Rectangle(x, middle, width, 2));
				break;
			case 1:
			{
				// Alternates an 8-pixel dash with a 4-pixel gap; with a 90-pixel drawable width
				// the loop paints dashes at offsets 0, 12, 24 and onward.
				bool dash = true;
				while (width >= 4)
				{
					if (dash)
					{
						e.Graphics.FillRectangle(frmSignalNotification.GetBrush(510, 455), new Rectangle(x, middle, 8, 2));
						x += 8;
						width -= 8;
					}
					else
					{
						x += 4;
						width -= 4;
					}
					dash = !dash;
				}
				break;
			}
			case 2:
				// Draws a 2x2 dot every 6 pixels, offset 4 pixels into each step.
				while (width >= 6)
				{
					e.Graphics.FillRectangle(frmSignalNotification.GetBrush(773, 828), new Rectangle(x + 4, middle, 2, 2));
					x += 6;
					width -= 6;
				}
				break;
			case 3:
			{
				// Dash-dot pattern: an 8-pixel dash, then a 10-pixel step holding one dot at
				// offset 4; each dash-dot pair advances 18 pixels.
				bool dash = true;
				while (width >= 8)
				{
					if (dash)
					{
						e.Graphics.FillRectangle(frmSignalNotification.GetBrush(537, 544), new Rectangle(x, middle, 8, 2));
						x += 8;
						width -= 8;
					}
					else
					{
						e.Graphics.FillRectangle(frmSignalNotification.GetBrush(931, 922), new Rectangle(x + 4, middle, 2, 2));
						x += 10;
						width -= 10;
					}
					dash = !dash;
				}
				break;
			}
			case 4:
			{
				// Dash-dot-dot pattern: an 8-pixel dash, then a 16-pixel step with dots at offsets
				// 4 and 10, so each pair advances 24 pixels.
				bool dash = true;
				while (width >= 8)
				{
					if (dash)
					{
						e.Graphics.FillRectangle(Brushes.Black, new Rectangle(x, middle, 8, 2));
						x += 8;
						width -= 8;
					}
					else
					{
						e.Graphics.FillRectangle(Brushes.Black, new Rectangle(x + 4, middle, 2, 2));
						e.Graphics.FillRectangle(Brushes.Black, new Rectangle(x + 6 + 4, middle, 2, 2));
						x += 16;
						width -= 16;
					}
					dash = !dash;
				}
				break;
			}
			case 5:
				// The last two styles are shown as text drawn at the item's top-left corner
				// instead of a line sample.
				e.Graphics.DrawString(jallaLix.Resources.Editors.ctlIndicatorOutput.GetLabelText(), e.Font, new SolidBrush(Color.Black), e.Bounds.Left, e.Bounds.Top);
				break;
			case 6:
				e.Graphics.DrawString(jallaLix.Resources.Editors.ctlIndicatorOutput.GetText(), e.Font, new SolidBrush(Color.Black), e.Bounds.Left, e.Bounds.Top);
				break;
			}
		}

		private void MarkerCombo_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			e.ItemHeight = 16;
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the control itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and places them in row 1 of the layout panel, columns 0 to 5,
		/// while layout is suspended; it sets the width range to 1 to 50 and makes the combo
		/// owner-drawn with a fixed list so the DrawItem handler renders every entry.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlIndicatorOutput));
			this.lblPlot = new System.Windows.Forms.Label();
			this.layoutPanel = new beeTableLayoutPanel();
			this.textInput = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.colorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.markerCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.widthInput = new DevComponents.Editors.IntegerInput();
			this.watchlistCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.layoutPanel.SuspendLayout();
			((ISupportInitialize)this.widthInput).BeginInit();
			this.SuspendLayout();
			resources.ApplyResources(this.lblPlot, global::IndicatorSerialization.LookupException.LookupString(1351680700, 8, null));
			this.lblPlot.Name = global::IndicatorSerialization.LookupException.LookupString(1351680700, 8, null);
			resources.ApplyResources(this.layoutPanel, global::IndicatorSerialization.LookupException.LookupString(1351681118, 7, null));
			this.layoutPanel.Controls.Add(this.lblPlot, 0, 1);
			this.layoutPanel.Controls.Add(this.textInput, 1, 1);
			this.layoutPanel.Controls.Add(this.colorButton, 2, 1);
			this.layoutPanel.Controls.Add(this.markerCombo, 3, 1);
			this.layoutPanel.Controls.Add(this.widthInput, 4, 1);
			this.layoutPanel.Controls.Add(this.watchlistCheck, 5, 1);
			this.layoutPanel.Name = global::IndicatorSerialization.LookupException.LookupString(1351681105, 8, null);
			this.textInput.Border.Class = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(0, 8, 1311665123);
			this.textInput.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(this.textInput, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 0, 1311664912));
			this.textInput.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(27, 0, 1311664912);
			this.textInput.PreventEnterBeep = true;
			this.colorButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846944, null));
			this.colorButton.Image = (Image)resources.GetObject(jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 4, 1659748622));
			this.colorButton.Name = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846951, null);
			this.colorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
			this.colorButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.markerCombo.DisplayMember = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630846851, null);
			resources.ApplyResources(this.markerCombo, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(25, 5, 1311664949));
			this.markerCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.markerCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.markerCombo.FormattingEnabled = true;
			this.markerCombo.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(23, 7, 1311664951);
			this.markerCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.markerCombo.DrawItem += new DrawItemEventHandler(this.MarkerCombo_DrawItem);
			this.markerCombo.MeasureItem += new MeasureItemEventHandler(this.MarkerCombo_MeasureItem);
			this.widthInput.BackgroundStyle.Class = jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846241, null);
			this.widthInput.BackgroundStyle.CornerType = eCornerType.Square;
			this.widthInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(this.widthInput, global::IndicatorSerialization.LookupException.LookupString(1351681104, 4, null));
			this.widthInput.MaxValue = 50;
			this.widthInput.MinValue = 1;
			this.widthInput.Name = global::IndicatorSerialization.LookupException.LookupString(1351681108, 0, null);
			this.widthInput.ShowUpDown = true;
			this.widthInput.Value = 1;
			this.watchlistCheck.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.watchlistCheck, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(12, 3, 1659750340));
			this.watchlistCheck.Name = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 1, 1659750342);
			this.watchlistCheck.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(1, 4, 1659750168));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.layoutPanel);
			this.DoubleBuffered = true;
			this.Name = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(15, 2, 1311665214);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((ISupportInitialize)this.widthInput).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Passes the width spinner to ctlEditorFunction.ResetInputPosition2 each time its value is
		/// committed.
		/// </summary>
		private void WidthInput_ValueChanged(object sender, EventArgs e)
		{
			ctlEditorFunction.ResetInputPosition2<VisualControlBase>(this.widthInput, 393, 434);
		}

		/// <summary>
		/// Like the other static helpers below, this does its single access only when key1 XOR key2
		/// equals the constant, 41 here; otherwise it returns null.
		/// </summary>
		[SecuritySafeCritical]
		internal static ImageList.ImageCollection GetImageCollection(ImageList imageList, char key1, int key2)
		{
			IList images = null;
			if ((key1 ^ key2) - 41 == 0)
			{
				images = imageList.Images;
			}
			return images as ImageList.ImageCollection;
		}

		/// <summary>
		/// Adds the column style and returns its index only when the XOR of the keys is 69;
		/// otherwise nothing is added and 0 is returned.
		/// </summary>
		[SecuritySafeCritical]
		internal static int AddColumnStyle<T0, T1>(T0 styles, T1 style, short key1, short key2) where T0 : TableLayoutColumnStyleCollection where T1 : ColumnStyle
		{
			int index = 0;
			if ((key2 ^ key1) - 69 == 0)
			{
				index = styles.Add(style);
			}
			return index;
		}

		/// <summary>
		/// Returns the control's Font when the keys XOR to 96, else null.
		/// </summary>
		[SecuritySafeCritical]
		internal static Font GetControlFont<T0>(T0 control, int key1, int key2) where T0 : Control
		{
			Font font = null;
			if ((key2 ^ key1) - 96 == 0)
			{
				font = control.Font;
			}
			return font;
		}

		/// <summary>
		/// Sets ShowCheckBox only when the keys XOR to 42; any other pair changes nothing.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetShowCheckBox<T0>(T0 container, bool show, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			if ((key1 ^ key2) - 42 == 0)
			{
				container.ShowCheckBox = show;
			}
		}

		/// <summary>
		/// Disposes the component only when the keys XOR to 124.
		/// </summary>
		[SecuritySafeCritical]
		internal static void DisposeComponent<T0>(T0 component, int key1, char key2) where T0 : Component
		{
			if ((key1 ^ key2) - 124 == 0)
			{
				component.Dispose();
			}
		}

		/// <summary>
		/// Returns the current language when the keys XOR to 121, else the default enum value.
		/// </summary>
		[SecuritySafeCritical]
		internal static calneVo.LanguageSettings.Language GetCurrentLanguage(int key1, int key2)
		{
			calneVo.LanguageSettings.Language language = default(calneVo.LanguageSettings.Language);
			if ((key1 ^ key2) - 121 == 0)
			{
				language = calneVo.LanguageSettings.CurrentLanguageID;
			}
			return language;
		}

		/// <summary>
		/// Returns the user's email when the keys XOR to 110, else null.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetUserEmail(short key1, char key2)
		{
			string email = null;
			if ((key2 ^ key1) - 110 == 0)
			{
				email = calneVo.UserInfo.EMail;
			}
			return email;
		}

		/// <summary>
		/// Applies the ribbon style only when the keys XOR to 15.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetRibbonStyle<T0>(T0 ribbonBar, eDotNetBarStyle style, int key1, int key2) where T0 : RibbonBar
		{
			if ((key1 ^ key2) - 15 == 0)
			{
				ribbonBar.Style = style;
			}
		}

		/// <summary>
		/// Returns the script's Script0 text when the keys XOR to 45, else null.
		/// </summary>
		[SecuritySafeCritical]
		internal static string GetAlertScriptText<T0>(T0 script, short key1, int key2) where T0 : AlertScript
		{
			string text = null;
			if ((key2 ^ key1) - 45 == 0)
			{
				text = script.Script0;
			}
			return text;
		}

		/// <summary>
		/// Logs the message and exception only when the keys XOR to 34.
		/// </summary>
		[SecuritySafeCritical]
		internal static void LogError<T0, T1, T2>(T0 logger, T2 message, T1 exception, short key1, int key2) where T0 : zalneBex.Logger where T1 : Exception
		{
			if ((key2 ^ key1) - 34 == 0)
			{
				logger.Error(message, exception);
			}
		}

		/// <summary>
		/// Returns the draw state when the keys XOR to 105, else DrawItemState.None.
		/// </summary>
		[SecuritySafeCritical]
		internal static DrawItemState GetItemState<T0>(T0 args, int key1, int key2) where T0 : DrawItemEventArgs
		{
			DrawItemState state = DrawItemState.None;
			if ((key2 ^ key1) - 105 == 0)
			{
				state = args.State;
			}
			return state;
		}

		/// <summary>
		/// Returns the command's parameter collection when the keys XOR to 57, else null.
		/// </summary>
		[SecuritySafeCritical]
		internal static System.Data.SQLite.SQLiteParameterCollection GetCommandParameters(System.Data.SQLite.SQLiteCommand command, int key1, short key2)
		{
			System.Data.SQLite.SQLiteParameterCollection parameters = null;
			if ((key1 ^ key2) - 57 == 0)
			{
				parameters = command.Parameters;
			}
			return parameters;
		}

		/// <summary>
		/// Advances the reader only when the keys XOR to 74; when they differ it returns true
		/// without reading.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool ReadRecord<T0>(T0 reader, int key1, short key2) where T0 : System.Data.Common.DbDataReader
		{
			bool result = true;
			if ((key2 ^ key1) - 74 == 0)
			{
				result = reader.Read();
			}
			return result;
		}

		[SecuritySafeCritical]
		internal static void SetRowHeights<T0>(T0 panel, int height, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			// The XOR result picks the property: 10 sets DefaultRowHeight, 11 sets
			// VirtualRowHeight, and any other value changes nothing.
			int selector = (key1 ^ key2) - 10;
			if (selector == 0)
			{
				panel.DefaultRowHeight = height;
			}
			else if (selector == 1)
			{
				panel.VirtualRowHeight = height;
			}
		}

		/// <summary>
		/// Holds references for a script editor tab as plain fields: two script editors, the
		/// strategy script, its name and lines, the open and save callbacks, and the dock and tab
		/// controls; nothing in this class sets them.
		/// </summary>
		internal sealed class TabState
		{
			internal beeScriptEditor.torleDexScriptEditor tradingEditor;

			internal StrategyScript strategyScript;

			internal string scriptName;

			internal beeScriptEditor.torleDexScriptEditor sourceEditor;

			internal List<string> scriptLines;

			internal TOnOpenScript onOpenScript;

			internal TOnSaveScript onSaveScript;

			internal beeDockContainerItem dockItem;

			internal IContainer components;

			internal SuperTabControl tabControl;

			internal PanelEx tabPanel;

			internal SuperTabItem firstTab;

			internal SuperTabControlPanel tabControlPanel;

			internal SuperTabItem secondTab;
		}

		/// <summary>
		/// Holds plain references for an output grid: a SQLite connection and its connection
		/// string, five ctlIndicatorOutput rows, a layout panel, tab, check box, panel and grid
		/// columns; it has no behaviour of its own.
		/// </summary>
		internal sealed class OutputGridState
		{
			internal System.Data.SQLite.SQLiteConnection connection;

			internal string connectionString;

			internal IContainer components;

			internal DataGridViewTextBoxColumn textColumn;

			internal beeTableLayoutPanel layoutPanel;

			internal ctlIndicatorOutput firstOutput;

			internal ctlIndicatorOutput secondOutput;

			internal ctlIndicatorOutput thirdOutput;

			internal ctlIndicatorOutput fourthOutput;

			internal ctlIndicatorOutput fifthOutput;

			internal SuperTabControlPanel tabPanel;

			internal SuperTabItem tabItem;

			internal CheckBoxX enableCheck;

			internal PanelEx panel;

			internal DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn;
		}
	}
}
