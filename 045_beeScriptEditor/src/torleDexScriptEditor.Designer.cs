using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FastColoredTextBoxNS;

namespace beeScriptEditor
{
	[DesignerGenerated]
	public class torleDexScriptEditor : UserControl
	{
		private List<Range> ParameterSelected;

		private string LastHoveredWord;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private SaveFileDialog SaveFileDiagMain;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private OpenFileDialog OpenFileDiagMain;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HashSet<int> bookmarksLineId;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<int> bookmarks;

		private bool tbFindChanged;

		[AccessedThroughProperty("_AutoMenu")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private AutocompleteMenu __AutoMenu;

		private string _Titolo;

		private torleDexScriptEditor.Lingua _Lingua;

		private MetodoPerMostrareToolTip _MetodoToolTips;

		[AccessedThroughProperty("_ToolTipTimer")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private System.Windows.Forms.Timer __ToolTipTimer;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private Point lastMouseCoord;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private string _DBConnection;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public beeUserFunctionManager.UserFunctionManager _MyUfM;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private bool _EnableContextMenu;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public torleDexScriptEditor _mybeeScriptEditor_ForSnippetScreenShot;

		public int NumeroRighePerAutoToolTip;

		public bool MostraPuntini;

		public bool MostraTutteLeRigheNelToolTip;

		private const int MAX_TOOLTIP_LINE_WIDTH = 120;

		private bool TestoModificato;

		private IContainer components;

		[AccessedThroughProperty("ToolStrip1")]
		private ToolStrip _ToolStrip1;

		[AccessedThroughProperty("openToolStripButton")]
		private ToolStripButton _openToolStripButton;

		[AccessedThroughProperty("saveToolStripButton")]
		private ToolStripButton _saveToolStripButton;

		[AccessedThroughProperty("printToolStripButton")]
		private ToolStripButton _printToolStripButton;

		[AccessedThroughProperty("cutToolStripButton")]
		private ToolStripButton _cutToolStripButton;

		[AccessedThroughProperty("copyToolStripButton")]
		private ToolStripButton _copyToolStripButton;

		[AccessedThroughProperty("pasteToolStripButton")]
		private ToolStripButton _pasteToolStripButton;

		[AccessedThroughProperty("undoStripButton")]
		private ToolStripButton _undoStripButton;

		[AccessedThroughProperty("redoStripButton")]
		private ToolStripButton _redoStripButton;

		[AccessedThroughProperty("bookmarkPlusButton")]
		private ToolStripButton _bookmarkPlusButton;

		[AccessedThroughProperty("bookmarkMinusButton")]
		private ToolStripButton _bookmarkMinusButton;

		[AccessedThroughProperty("toolStripLabel1")]
		private ToolStripLabel _toolStripLabel1;

		[AccessedThroughProperty("tbFind")]
		private ToolStripTextBox _tbFind;

		[AccessedThroughProperty("fct")]
		private FastColoredTextBox _fct;

		[AccessedThroughProperty("AutocompleteMenuImageList")]
		private ImageList _AutocompleteMenuImageList;

		[AccessedThroughProperty("cmPrincipale")]
		private ContextMenuStrip _cmPrincipale;

		[AccessedThroughProperty("cutToolStripMenuItem")]
		private ToolStripMenuItem _cutToolStripMenuItem;

		[AccessedThroughProperty("copyToolStripMenuItem")]
		private ToolStripMenuItem _copyToolStripMenuItem;

		[AccessedThroughProperty("pasteToolStripMenuItem")]
		private ToolStripMenuItem _pasteToolStripMenuItem;

		[AccessedThroughProperty("selectAllToolStripMenuItem")]
		private ToolStripMenuItem _selectAllToolStripMenuItem;

		[AccessedThroughProperty("toolStripMenuItem2")]
		private ToolStripSeparator _toolStripMenuItem2;

		[AccessedThroughProperty("undoToolStripMenuItem")]
		private ToolStripMenuItem _undoToolStripMenuItem;

		[AccessedThroughProperty("redoToolStripMenuItem")]
		private ToolStripMenuItem _redoToolStripMenuItem;

		[AccessedThroughProperty("toolStripMenuItem3")]
		private ToolStripSeparator _toolStripMenuItem3;

		[AccessedThroughProperty("findToolStripMenuItem")]
		private ToolStripMenuItem _findToolStripMenuItem;

		[AccessedThroughProperty("replaceToolStripMenuItem")]
		private ToolStripMenuItem _replaceToolStripMenuItem;

		[AccessedThroughProperty("toolStripMenuItem4")]
		private ToolStripSeparator _toolStripMenuItem4;

		[AccessedThroughProperty("autoIndentSelectedTextToolStripMenuItem")]
		private ToolStripMenuItem _autoIndentSelectedTextToolStripMenuItem;

		[AccessedThroughProperty("commentSelectedToolStripMenuItem")]
		private ToolStripMenuItem _commentSelectedToolStripMenuItem;

		[AccessedThroughProperty("uncommentSelectedToolStripMenuItem")]
		private ToolStripMenuItem _uncommentSelectedToolStripMenuItem;

		[AccessedThroughProperty("cloneLinesToolStripMenuItem")]
		private ToolStripMenuItem _cloneLinesToolStripMenuItem;

		[AccessedThroughProperty("cloneLinesAndCommentToolStripMenuItem")]
		private ToolStripMenuItem _cloneLinesAndCommentToolStripMenuItem;

		[AccessedThroughProperty("ToolStripMenuItem_AggiungiSegnalibro")]
		private ToolStripMenuItem _ToolStripMenuItem_AggiungiSegnalibro;

		[AccessedThroughProperty("ToolStripMenuItem_RimuoviSegnalibro")]
		private ToolStripMenuItem _ToolStripMenuItem_RimuoviSegnalibro;

		[AccessedThroughProperty("ToolTip_Selection")]
		private System.Windows.Forms.ToolTip _ToolTip_Selection;

		[AccessedThroughProperty("ContextMenuBar1")]
		private ContextMenuBar _ContextMenuBar1;

		[AccessedThroughProperty("ButtonItem1_ContexMenu")]
		private ButtonItem _ButtonItem1_ContexMenu;

		[AccessedThroughProperty("ButtonItem1")]
		private ButtonItem _ButtonItem1;

		[AccessedThroughProperty("TextBoxItem1")]
		private TextBoxItem _TextBoxItem1;

		[AccessedThroughProperty("ButtonItem2")]
		private ButtonItem _ButtonItem2;

		[AccessedThroughProperty("LabelItem2")]
		private LabelItem _LabelItem2;

		[AccessedThroughProperty("TextBoxItem2")]
		private TextBoxItem _TextBoxItem2;

		[AccessedThroughProperty("LabelItem1")]
		private LabelItem _LabelItem1;

		public event torleDexScriptEditor.OpenUfnRequestedEventHandler OpenUfnRequested;

		public string GetCategoryNameByValue(string word)
		{
			return _CategoriesElements.Where(pair => Operators.CompareString(pair.Key.ToLower(), word.ToLower(), false) == 0).First<KeyValuePair<string, string>>().Value;
		}

		public List<string> GetCategoryElements(string CategoryName)
		{
			List<string> result;
			if (this.CategoryAdmitted(CategoryName))
			{
				result = (from pair in _CategoriesElements
	                                  where Operators.CompareString(pair.Value.ToLower(), CategoryName.ToLower(), false) == 0
	                                  select pair.Key).ToList<string>();
			}
			else
			{
				result = new List<string>();
			}
			return result;
		}

		public bool CategoryAdmitted(string CategoryName)
		{
			CategoryName = CategoryName.ToLower();
			bool result;
			string text = CategoryName;
			if (Operators.CompareString(text, "Moving Average Constant".ToLower(), false) == 0)
			{
				result = true;
			}
			else if (Operators.CompareString(text, "Price Vector".ToLower(), false) == 0)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private ButtonItem GetButtonListByCategory(string CategoryName, Range SelectedKeyCoord)
		{
			ButtonItem buttonItem = this.Create_ButtonItem_perContextMenu("btn_" + CategoryName.Trim().Replace(" ", ""), CategoryName);
			List<string> categoryElements = this.GetCategoryElements(CategoryName);
			checked
			{
				using (List<string>.Enumerator enumerator = categoryElements.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						string text = enumerator.Current;
						ButtonItem buttonItem2 = this.Create_ButtonItem_perContextMenu("el_btn_" + text.Trim().Replace(" ", ""), text);
						buttonItem.SubItems.Add(buttonItem2);
						torleDexScriptEditor.ElemTobeReplaced elemTobeReplaced = new torleDexScriptEditor.ElemTobeReplaced
						{
							_oldRange = SelectedKeyCoord,
							_NewWord = text
						};
						buttonItem2.Tag = elemTobeReplaced;
						buttonItem2.Click += this.replace_Element_click;
					}
				}
				return buttonItem;
			}
		}

		public void PopulateDictionary()
		{
			checked
			{
				if (_CategoriesElements.Count < 1 | _CategoriesName.Count < 1)
				{
					_CategoriesElements.Clear();
					_CategoriesName.Clear();
					string dbconnection = this.DBConnection;
					string text = "SELECT category_id , objname FROM vw_dictionary";
					if (File.Exists(dbconnection))
					{
						using (SQLiteConnection sqliteConnection = new SQLiteConnection(string.Concat(new string[]
						{
							"Data Source=",
							dbconnection,
							";Version=",
							3.ToString(),
							";Read Only=True;"
						})))
						{
							sqliteConnection.Open();
							using (SQLiteCommand sqliteCommand = new SQLiteCommand(text, sqliteConnection))
							{
								using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
								{
									while (sqliteDataReader.Read())
									{
										try
										{
											string @string = sqliteDataReader.GetString(0);
											string string2 = sqliteDataReader.GetString(1);
											if (!_CategoriesElements.ContainsKey(string2))
											{
												_CategoriesElements.Add(string2, @string);
											}
										}
										catch (Exception ex)
										{
											zalneBex.Logger.Main.Error(ex);
										}
									}
									sqliteDataReader.Close();
								}
							}
							sqliteConnection.Close();
						}
					}
				}
			}
		}

		public void replace_Element_click(object sender, EventArgs e)
		{
			if (sender is ButtonItem)
			{
				ButtonItem buttonItem = (ButtonItem)sender;
				if (!Information.IsNothing(buttonItem.Tag) && buttonItem.Tag is torleDexScriptEditor.ElemTobeReplaced)
				{
					torleDexScriptEditor.ElemTobeReplaced elemTobeReplaced = (torleDexScriptEditor.ElemTobeReplaced)buttonItem.Tag;
					this.ReplaceKeyWordInText(elemTobeReplaced._oldRange, elemTobeReplaced._NewWord, false);
				}
			}
		}

		public void Clear_All_ContextMenuItems()
		{
			IEnumerator enumerator = default(IEnumerator);
			try
			{
				enumerator = this.ButtonItem1_ContexMenu.SubItems.GetEnumerator();
				while (enumerator.MoveNext())
				{
					BaseItem baseItem = (BaseItem)enumerator.Current;
					baseItem.Tag = null;
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					((IDisposable)enumerator).Dispose();
				}
			}
			this.ButtonItem1_ContexMenu.SubItems.Clear();
		}

		public void Clear_NONBaseItem_ContextMenuItems()
		{
			checked
			{
				List<BaseItem> list = new List<BaseItem>();
				IEnumerator enumerator = default(IEnumerator);
				try
				{
					enumerator = this.ButtonItem1_ContexMenu.SubItems.GetEnumerator();
					while (enumerator.MoveNext())
					{
						BaseItem baseItem = (BaseItem)enumerator.Current;
						if (Operators.ConditionalCompareObjectNotEqual(baseItem.Tag, "baseitem", false))
						{
							list.Add(baseItem);
							baseItem.Tag = null;
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						((IDisposable)enumerator).Dispose();
					}
				}
				this.ButtonItem1_ContexMenu.SubItems.RemoveRange(list.ToArray());
			}
		}

		public void RiGeneraContextMenu_Con_ParteDinamica(string testosottoilmouse, Range lastMouseCoord_Range)
		{
			Color color = default(Color);
			this.Clear_All_ContextMenuItems();
			beeUserFunctionManager.beeOptimizerUserFunction beeOptimizerUserFunction = null;
			if (!Information.IsNothing(this._MyUfM))
			{
				this._MyUfM.Functions.TryGetValue(testosottoilmouse.ToLower(), out beeOptimizerUserFunction);
			}
			bool flag = !Information.IsNothing(beeOptimizerUserFunction);
			checked
			{
				if (flag)
				{
					LabelItem labelItem = this.Create_LabelItem_perContextMenu("ufn_" + beeOptimizerUserFunction.FunctionName, beeOptimizerUserFunction.FunctionName);
					labelItem.Tag = beeOptimizerUserFunction;
					labelItem.Image = this.AutocompleteMenuImageList.Images[8];
					this.ButtonItem1_ContexMenu.SubItems.Add(labelItem);
					ButtonItem buttonItem = this.Create_ButtonItem_perContextMenu("ufn_apridefinizione" + beeOptimizerUserFunction.FunctionName, beeOptimizerUserFunction.FunctionName + " : Apri la definizione...");
					buttonItem.Tag = new torleDexScriptEditor.UfnTAG(beeOptimizerUserFunction, beeOptimizerUserFunction.FunctionFileName);
					this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem);
					buttonItem.Click += this.openUFN_click;
				}
				bool flag2 = Operators.CompareString(testosottoilmouse.ToLower(), "RGB".ToLower(), false) == 0;
				if (flag2)
				{
					RGBFunctionParsingResult rgbfunctionParsingResult = RGBFunctionParsingResult.RGBFunctionParsing(new Range(lastMouseCoord_Range.tb, new Place(lastMouseCoord_Range.Start.iChar, lastMouseCoord_Range.Start.iLine), new Place(lastMouseCoord_Range.tb.Lines[lastMouseCoord_Range.Start.iLine].Length, lastMouseCoord_Range.Start.iLine)));
					bool isRGBFunctionRange = rgbfunctionParsingResult.IsRGBFunctionRange;
					if (isRGBFunctionRange)
					{
						Color color2 = Color.FromArgb(rgbfunctionParsingResult.R, rgbfunctionParsingResult.G, rgbfunctionParsingResult.B);
						ButtonItem buttonItem2 = this.Create_ButtonItem_perContextMenu("sneeppet_" + testosottoilmouse, testosottoilmouse);
						Bitmap bitmap = new Bitmap(16, 16);
						using (Graphics graphics = Graphics.FromImage(bitmap))
						{
							using (SolidBrush solidBrush = new SolidBrush(color2))
							{
								graphics.FillRectangle(solidBrush, new Rectangle(0, 0, 16, 16));
							}
						}
						buttonItem2.Description = "";
						buttonItem2.Image = bitmap;
						this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem2);
						ControlContainerItem controlContainerItem = new ControlContainerItem("ss", "preview");
						buttonItem2.SubItems.Add(controlContainerItem);
						IndicatorColorSelector indicatorColorSelector = new IndicatorColorSelector(rgbfunctionParsingResult.RGBFunctionRange);
						controlContainerItem.Control = indicatorColorSelector;
						indicatorColorSelector.NewColorSelected += this.ReplaceKeyWordInText_eventManager;
					}
				}
				bool flag3 = this.TryGetColor(testosottoilmouse, ref color);
				if (flag3)
				{
					ButtonItem buttonItem3 = this.Create_ButtonItem_perContextMenu("sneeppet_" + testosottoilmouse, testosottoilmouse);
					Bitmap bitmap2 = new Bitmap(16, 16);
					using (Graphics graphics2 = Graphics.FromImage(bitmap2))
					{
						using (SolidBrush solidBrush2 = new SolidBrush(color))
						{
							graphics2.FillRectangle(solidBrush2, new Rectangle(0, 0, 16, 16));
						}
					}
					buttonItem3.Description = "";
					buttonItem3.Image = bitmap2;
					this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem3);
					ControlContainerItem controlContainerItem2 = new ControlContainerItem("ss", "preview");
					buttonItem3.SubItems.Add(controlContainerItem2);
					IndicatorColorSelector indicatorColorSelector2 = new IndicatorColorSelector(lastMouseCoord_Range);
					controlContainerItem2.Control = indicatorColorSelector2;
					indicatorColorSelector2.NewColorSelected += this.ReplaceKeyWordInText_eventManager;
				}
				try
				{
					string dbconnection = this.DBConnection;
					string text = "   select * from tbl_codesnippets where objname_for_tooltip in (select objname_for_tooltip from tbl_dictionary where objname = @testosottoilmouse)";
					bool flag4 = File.Exists(dbconnection);
					if (flag4)
					{
						using (SQLiteConnection sqliteConnection = new SQLiteConnection(string.Concat(new string[]
						{
							"Data Source=",
							dbconnection,
							";Version=",
							3.ToString(),
							";Read Only=True;"
						})))
						{
							sqliteConnection.Open();
							using (SQLiteCommand sqliteCommand = new SQLiteCommand(text, sqliteConnection))
							{
								sqliteCommand.Parameters.AddWithValue("@testosottoilmouse", testosottoilmouse);
								using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
								{
									ButtonItem buttonItem4 = null;
									bool flag5 = !sqliteDataReader.HasRows;
									if (!flag5)
									{
										buttonItem4 = this.Create_ButtonItem_perContextMenu("sneeppet_" + testosottoilmouse, "beeSnippets");
										buttonItem4.Tag = beeOptimizerUserFunction;
										buttonItem4.Image = My.Resources.Images.beeSnippet;
										this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem4);
									}
									while (sqliteDataReader.Read())
									{
										string string0 = sqliteDataReader.GetString(0);
										string @string = sqliteDataReader.GetString(1);
										string string2 = sqliteDataReader.GetString(2);
										string string3 = sqliteDataReader.GetString(3);
										string string4 = sqliteDataReader.GetString(4);
										beeSnippet beeSnippet = new beeSnippet
										{
											id_codesnippet = Conversions.ToInteger(string0),
											name = @string,
											codesnippettext = string2,
											objname_for_tooltip = string4,
											MyRange = lastMouseCoord_Range
										};
										ButtonItem buttonItem5 = this.Create_ButtonItem_perContextMenu("beesnippet_" + @string.Trim().Replace(" ", ""), @string);
										buttonItem4.SubItems.Add(buttonItem5);
										buttonItem4.Tooltip = string3;
										ControlContainerItem controlContainerItem3 = new ControlContainerItem("ss", "preview");
										buttonItem5.SubItems.Add(controlContainerItem3);
										PictureBox pictureBox = new PictureBox();
										controlContainerItem3.Tooltip = string3;
										controlContainerItem3.Tag = beeSnippet;
										bool flag6 = Information.IsNothing(this._mybeeScriptEditor_ForSnippetScreenShot);
										if (flag6)
										{
											this._mybeeScriptEditor_ForSnippetScreenShot = new torleDexScriptEditor();
											this._mybeeScriptEditor_ForSnippetScreenShot.fct.Width = 500;
											this._mybeeScriptEditor_ForSnippetScreenShot.fct.Height = 500;
										}
										this._mybeeScriptEditor_ForSnippetScreenShot.fct.Text = string2;
										Bitmap bitmap3 = new Bitmap(this._mybeeScriptEditor_ForSnippetScreenShot.fct.Width, this._mybeeScriptEditor_ForSnippetScreenShot.fct.Height);
										this._mybeeScriptEditor_ForSnippetScreenShot.fct.DrawToBitmap(bitmap3, new Rectangle(0, 0, this._mybeeScriptEditor_ForSnippetScreenShot.fct.Width, this._mybeeScriptEditor_ForSnippetScreenShot.fct.Height));
										pictureBox.Height = 200;
										pictureBox.Width = 400;
										pictureBox.Image = bitmap3;
										controlContainerItem3.Control = pictureBox;
										controlContainerItem3.Click += this.beeSnippet_click;
									}
									sqliteDataReader.Close();
								}
							}
							sqliteConnection.Close();
						}
					}
				}
				catch (Exception)
				{
				}
				try
				{
					string text2 = this.GetCategoryNameByValue(testosottoilmouse);
					bool flag7 = this.CategoryAdmitted(text2);
					if (flag7)
					{
						string categoryNameByValue = this.GetCategoryNameByValue(testosottoilmouse);
						bool flag8 = !Information.IsNothing(categoryNameByValue);
						if (flag8)
						{
							ButtonItem buttonListByCategory = this.GetButtonListByCategory(categoryNameByValue, lastMouseCoord_Range);
							this.ButtonItem1_ContexMenu.SubItems.Add(buttonListByCategory);
						}
					}
				}
				catch (Exception)
				{
				}
				this.GeneraContextMenu_base();
			}
		}

		public bool TryGetColor(string stringa, ref Color color)
		{
			Color color2;
			switch (stringa)
			{
				case "COLOR_BLACK":
					color2 = Color.Black;
					break;
				case "COLOR_BLUE":
					color2 = Color.Blue;
					break;
				case "COLOR_CYAN":
					color2 = Color.Cyan;
					break;
				case "COLOR_DARK_BLUE":
					color2 = Color.DarkBlue;
					break;
				case "COLOR_DARK_CYAN":
					color2 = Color.DarkCyan;
					break;
				case "COLOR_DARK_GREEN":
					color2 = Color.FromArgb(0, 100, 0);
					break;
				case "COLOR_DARK_MAGENTA":
					color2 = Color.DarkMagenta;
					break;
				case "COLOR_DARK_RED":
					color2 = Color.DarkRed;
					break;
				case "COLOR_DARK_YELLOW":
					color2 = Color.FromArgb(184, 134, 11);
					break;
				case "COLOR_GRAY":
					color2 = Color.Gray;
					break;
				case "COLOR_GREEN":
					color2 = Color.Green;
					break;
				case "COLOR_LIGHT_BLUE":
					color2 = Color.LightBlue;
					break;
				case "COLOR_LIGHT_CYAN":
					color2 = Color.LightCyan;
					break;
				case "COLOR_LIGHT_GREEN":
					color2 = Color.LightGreen;
					break;
				case "COLOR_LIGHT_MAGENTA":
					color2 = Color.FromArgb(255, 119, 251);
					break;
				case "COLOR_LIGHT_RED":
					color2 = Color.FromArgb(255, 0, 56);
					break;
				case "COLOR_LIGHT_YELLOW":
					color2 = Color.LightYellow;
					break;
				case "COLOR_MAGENTA":
					color2 = Color.Magenta;
					break;
				case "COLOR_RED":
					color2 = Color.Red;
					break;
				case "COLOR_SILVER":
					color2 = Color.Silver;
					break;
				case "COLOR_WHITE":
					color2 = Color.White;
					break;
				case "COLOR_YELLOW":
					color2 = Color.Yellow;
					break;
				default:
					return false;
			}
			color = color2;
			return true;
		}

		public void GeneraContextMenu_base()
		{
			LabelItem labelItem = this.Create_LabelItem_perContextMenu("editzone", "Edit Zone");
			labelItem.Tag = "baseitem";
			this.ButtonItem1_ContexMenu.SubItems.Add(labelItem);
			ButtonItem buttonItem = this.Create_ButtonItem_perContextMenu("edit_taglia", "Taglia");
			buttonItem.Tag = "baseitem";
			buttonItem.Image = My.Resources.Images.Taglia;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem);
			buttonItem.Click += this.edit_taglia_click;
			ButtonItem buttonItem2 = this.Create_ButtonItem_perContextMenu("edit_copia", "Copia");
			buttonItem2.Tag = "baseitem";
			buttonItem2.Image = My.Resources.Images.Copia;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem2);
			buttonItem2.Click += this.edit_copia_click;
			ButtonItem buttonItem3 = this.Create_ButtonItem_perContextMenu("edit_incolla", "Incolla");
			buttonItem3.Tag = "baseitem";
			buttonItem3.Image = My.Resources.Images.Incolla;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem3);
			buttonItem3.Click += this.edit_incolla_click;
			ButtonItem buttonItem4 = this.Create_ButtonItem_perContextMenu("edit_SelezionaTutto", "Seleziona Tutto");
			buttonItem4.Tag = "baseitem";
			buttonItem4.Image = My.Resources.Images.SelezionaTutto;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem4);
			buttonItem4.Click += this.edit_selezionatutto_click;
			LabelItem labelItem2 = this.Create_LabelItem_perContextMenu("story", "Story");
			labelItem2.Tag = "baseitem";
			this.ButtonItem1_ContexMenu.SubItems.Add(labelItem2);
			ButtonItem buttonItem5 = this.Create_ButtonItem_perContextMenu("edit_Annulla", "Annulla");
			buttonItem5.Tag = "baseitem";
			buttonItem5.Image = My.Resources.Images.Undo;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem5);
			buttonItem5.Click += this.edit_annulla_click;
			ButtonItem buttonItem6 = this.Create_ButtonItem_perContextMenu("edit_Ripeti", "Ripeti");
			buttonItem6.Tag = "baseitem";
			buttonItem6.Image = My.Resources.Images.redo;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem6);
			buttonItem6.Click += this.edit_ripeti_click;
			ButtonItem buttonItem7 = this.Create_ButtonItem_perContextMenu("edit_AggiungiSegnalibro", "Aggiungi Segnalibro");
			buttonItem7.Tag = "baseitem";
			buttonItem7.Image = My.Resources.Images.AggiungiBookmark;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem7);
			buttonItem7.Click += this.edit_aggiungiSegnalibro_click;
			ButtonItem buttonItem8 = this.Create_ButtonItem_perContextMenu("edit_RimuoviSegnalibro", "Rimuovi Segnalibro");
			buttonItem8.Tag = "baseitem";
			buttonItem8.Image = My.Resources.Images.RimuoviBookmark;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem8);
			buttonItem8.Click += this.edit_rimuovisegnalibro_click;
			LabelItem labelItem3 = this.Create_LabelItem_perContextMenu("find_replace", "Find & Replace");
			labelItem3.Tag = "baseitem";
			this.ButtonItem1_ContexMenu.SubItems.Add(labelItem3);
			ButtonItem buttonItem9 = this.Create_ButtonItem_perContextMenu("edit_Trova", "Trova");
			buttonItem9.Tag = "baseitem";
			buttonItem9.Image = My.Resources.Images.Trova;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem9);
			buttonItem9.Click += this.edit_trova_click;
			ButtonItem buttonItem10 = this.Create_ButtonItem_perContextMenu("edit_Sostituisci", "Sostituisci");
			buttonItem10.Tag = "baseitem";
			buttonItem10.Image = My.Resources.Images.TrovaESostituisci;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem10);
			buttonItem10.Click += this.edit_sostituisci_click;
			LabelItem labelItem4 = this.Create_LabelItem_perContextMenu("Clone_Comments", "Clone & Comments");
			labelItem4.Tag = "baseitem";
			this.ButtonItem1_ContexMenu.SubItems.Add(labelItem4);
			ButtonItem buttonItem11 = this.Create_ButtonItem_perContextMenu("edit_CommentaSelezione", "Commenta Selezione");
			buttonItem11.Tag = "baseitem";
			buttonItem11.Image = My.Resources.Images.CommentaSelezione;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem11);
			buttonItem11.Click += this.edit_CommentaSelezione_click;
			ButtonItem buttonItem12 = this.Create_ButtonItem_perContextMenu("edit_RimuoviCommentaSelezione", "Rimuovi Commento Selezione");
			buttonItem12.Tag = "baseitem";
			buttonItem12.Image = My.Resources.Images.RimuoviCommentoSelezione;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem12);
			buttonItem12.Click += this.edit_RimuoviComentoSelezione_click;
			ButtonItem buttonItem13 = this.Create_ButtonItem_perContextMenu("edit_ClonaLinea", "Clona Linea");
			buttonItem13.Tag = "baseitem";
			buttonItem13.Image = My.Resources.Images.ClonaRIGHE;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem13);
			buttonItem13.Click += this.edit_ClonaLinea_click;
			ButtonItem buttonItem14 = this.Create_ButtonItem_perContextMenu("edit_ClonaLineaECommenta", "Clona Linea E Commenta");
			buttonItem14.Tag = "baseitem";
			buttonItem14.Image = My.Resources.Images.ClonaECommeenta;
			this.ButtonItem1_ContexMenu.SubItems.Add(buttonItem14);
			buttonItem14.Click += this.edit_ClonaLineaECommenta_click;
		}

		public void ReplaceKeyWordInText_eventManager(object sender, IndicatorColorSelectorEventArg e)
		{
			this.ReplaceKeyWordInText(e.OldKeyWord, e.NewKeyword, true);
			this.ButtonItem1_ContexMenu.ClosePopup();
		}

		public void ReplaceKeyWordInText(Range oldKeyword, string NewText, bool InsertTermSPACE)
		{
			this.fct.Selection = oldKeyword;
			this.fct.ClearSelected();
			if (InsertTermSPACE)
			{
				this.fct.InsertText(NewText + " ");
			}
			else
			{
				this.fct.InsertText(NewText);
			}
		}

		public void beeSnippet_click(object sender, EventArgs e)
		{
			if (sender is ControlContainerItem)
			{
				ControlContainerItem controlContainerItem = (ControlContainerItem)sender;
				if (!Information.IsNothing(controlContainerItem.Tag) && controlContainerItem.Tag is beeSnippet)
				{
					beeSnippet beeSnippet = (beeSnippet)controlContainerItem.Tag;
					this.fct.InsertLinePrefix(beeSnippet.codesnippettext);
				}
			}
		}

		public virtual void openUFN_click(object sender, EventArgs e)
		{
			torleDexScriptEditor.UfnTAG ufnTAG = (torleDexScriptEditor.UfnTAG)((ButtonItem)sender).Tag;
			torleDexScriptEditor.OpenUFNRequestedEventArg e2 = new torleDexScriptEditor.OpenUFNRequestedEventArg(ufnTAG.fn, ufnTAG.filename);
			torleDexScriptEditor.OpenUfnRequestedEventHandler openUfnRequestedEvent = this.OpenUfnRequested;
			bool flag = openUfnRequestedEvent != null;
			if (flag)
			{
				openUfnRequestedEvent(ufnTAG.fn, e2);
			}
		}

		public void OnObjTextInsertionRequestedEventArg(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e)
		{
			torleDexScriptEditor.OpenUfnRequestedEventHandler openUfnRequestedEvent = this.OpenUfnRequested;
			bool flag = openUfnRequestedEvent != null;
			if (flag)
			{
				openUfnRequestedEvent(sender, e);
			}
		}

		public virtual void edit_taglia_click(object sender, EventArgs e)
		{
			this.fct.Cut();
		}

		public virtual void edit_copia_click(object sender, EventArgs e)
		{
			this.fct.Copy();
		}

		public virtual void edit_incolla_click(object sender, EventArgs e)
		{
			this.fct.Paste();
		}

		public virtual void edit_selezionatutto_click(object sender, EventArgs e)
		{
			this.fct.SelectAll();
		}

		public virtual void edit_annulla_click(object sender, EventArgs e)
		{
			this.fct.Undo();
		}

		public virtual void edit_ripeti_click(object sender, EventArgs e)
		{
			this.fct.Redo();
		}

		public virtual void edit_aggiungiSegnalibro_click(object sender, EventArgs e)
		{
			this.AggiungiSegnalibro();
		}

		public virtual void edit_rimuovisegnalibro_click(object sender, EventArgs e)
		{
			this.RimuoviSegnalibro();
		}

		public virtual void edit_trova_click(object sender, EventArgs e)
		{
			this.fct.ShowFindDialog();
		}

		public virtual void edit_sostituisci_click(object sender, EventArgs e)
		{
			this.fct.ShowReplaceDialog();
		}

		public virtual void edit_CommentaSelezione_click(object sender, EventArgs e)
		{
			this.fct.InsertLinePrefix("#");
		}

		public virtual void edit_RimuoviComentoSelezione_click(object sender, EventArgs e)
		{
			this.fct.RemoveLinePrefix("#");
		}

		public virtual void edit_ClonaLinea_click(object sender, EventArgs e)
		{
			this.ClonaLinea();
		}

		public virtual void edit_ClonaLineaECommenta_click(object sender, EventArgs e)
		{
			this.ClonaLineaECommenta();
		}

		public LabelItem Create_LabelItem_perContextMenu(string name, string text)
		{
			return new LabelItem
			{
				BackColor = Color.FromArgb(90, 90, 90),
				BorderSide = eBorderSide.Bottom,
				BorderType = eBorderType.SingleLine,
				Category = "cat1",
				ForeColor = Color.White,
				Name = name,
				PaddingBottom = 1,
				PaddingLeft = 10,
				PaddingTop = 1,
				SingleLineColor = Color.FromArgb(197, 197, 197),
				Text = text
			};
		}

		public ButtonItem Create_ButtonItem_perContextMenu(string name, string text)
		{
			return new ButtonItem
			{
				Name = name,
				Text = text,
				ColorTable = eButtonColor.Office2007WithBackground,
				ImageFixedSize = new Size(16, 16)
			};
		}

		public void editor_OpenFile(string FileName)
		{
			checked
			{
				try
				{
					bool flag = !string.IsNullOrEmpty(FileName) && File.Exists(FileName);
					if (flag)
					{
						this.fct.Text = File.ReadAllText(FileName);
					}
					this.fct.ClearUndo();
					this.fct.IsChanged = false;
					this.fct.Focus();
					this.fct.DelayedTextChangedInterval = 1000;
					this.fct.DelayedEventsInterval = 1000;
				}
				catch (Exception ex)
				{
					MessageBox.Show("Impossibile caricare il file : " + ex.Message);
				}
			}
		}

		public void editor_SAVEFile()
		{
			checked
			{
				bool flag = this.SaveFileDiagMain.ShowDialog() == DialogResult.OK;
				if (flag)
				{
					try
					{
						File.WriteAllText(this.SaveFileDiagMain.FileName, this.fct.Text);
						this.fct.IsChanged = false;
					}
					catch (Exception ex)
					{
						MessageBox.Show("Errore durante il salvataggio su file : " + ex.Message);
					}
					this.fct.Invalidate();
				}
			}
		}

		public void editor_PrintFile(string Titolo)
		{
			bool flag = this.fct != null;
			if (flag)
			{
				bool flag2 = Titolo == null;
				if (flag2)
				{
					Titolo = "Nessun Titolo";
				}
				PrintDialogSettings printDialogSettings = new PrintDialogSettings();
				printDialogSettings.Title = Titolo;
				printDialogSettings.Header = "&b&w&b";
				printDialogSettings.Footer = "&b&p";
				this.fct.AllowSeveralTextStyleDrawing = true;
				this.fct.Invalidate();
				this.fct.Print(printDialogSettings);
				this.fct.AllowSeveralTextStyleDrawing = false;
				this.fct.Invalidate();
			}
		}

		private void fct_LineRemoved(object sender, LineRemovedEventArgs e)
		{
			checked
			{
				using (List<int>.Enumerator enumerator = e.RemovedLineUniqueIds.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int item = enumerator.Current;
						bool flag = this.bookmarksLineId.Contains(item);
						if (flag)
						{
							this.bookmarksLineId.Remove(item);
							this.bookmarks.Remove(item);
						}
					}
				}
			}
		}

		private void CancelToolTip()
		{
			this._ToolTipTimer.Stop();
			this.ToolTip_Selection.Hide(this);
		}

		private void fct_SelectionChanged(object sender, EventArgs e)
		{
			checked
			{
				MetodoPerMostrareToolTip metodoToolTips = this.MetodoToolTips;
				if (metodoToolTips != MetodoPerMostrareToolTip.Default)
				{
					return;
				}
				AutocompleteItem autocompleteItem = null;
				using (List<AutocompleteItem>.Enumerator enumerator = this.AutoCompleteList.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						AutocompleteItem autocompleteItem2 = enumerator.Current;
						bool flag = Operators.CompareString(autocompleteItem2.MenuText.ToLower(), this.fct.Selection.Text.ToLower(), false) == 0;
						if (flag)
						{
							autocompleteItem = autocompleteItem2;
							break;
						}
					}
				}
				bool flag2 = !Information.IsNothing(autocompleteItem);
				if (flag2)
				{
					this.ToolTip_Selection.ToolTipTitle = autocompleteItem.ToolTipTitle;
					this.ToolTip_Selection.IsBalloon = false;
					this.ToolTip_Selection.ToolTipIcon = ToolTipIcon.Info;
					this.ToolTip_Selection.AutoPopDelay = 3600000;
					this.ToolTip_Selection.RemoveAll();
					this.ToolTip_Selection.Show("", this.fct, new Point(this.lastMouseCoord.X, this.lastMouseCoord.Y + this.fct.CharHeight));
					this.ToolTip_Selection.Show(autocompleteItem.ToolTipText, this.fct);
				}
			}
		}

		private void fct_MouseClick(object sender, MouseEventArgs e)
		{
			using (List<Range>.Enumerator enumerator = this.ParameterSelected.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.ClearStyle(new FastColoredTextBoxNS.Style[]
					{
						this.fct.SyntaxHighlighter.MyBackGrounStyle
					});
				}
			}
			this.ParameterSelected.Clear();
			MetodoPerMostrareToolTip metodoToolTips = this.MetodoToolTips;
			if (metodoToolTips != MetodoPerMostrareToolTip.Default)
			{
				if (metodoToolTips == MetodoPerMostrareToolTip.ConDalay)
				{
					string fragment = this.GetFragment("[a-zA-Z-_0-9_@]");
					if (fragment != string.Empty)
					{
						IEnumerable<Range> enumerable = from t in this.fct.GetRanges(this.fct.SyntaxHighlighter.TradeScript_Parameters_Regex.ToString())
	                                        where Operators.CompareString(t.Text, fragment, false) == 0
	                                        select t;
						using (IEnumerator<Range> enumerator2 = enumerable.GetEnumerator())
						{
							while (enumerator2.MoveNext())
							{
								Range range = enumerator2.Current;
								this.ParameterSelected.Add(range);
								range.SetStyle(this.fct.SyntaxHighlighter.MyBackGrounStyle);
							}
						}
					}
				}
			}
			else
			{
				this.ToolTip_Selection.Hide(this.fct);
			}
			this.fct.Invalidate();
		}

		private void fct_MouseMove(object sender, MouseEventArgs e)
		{
			MetodoPerMostrareToolTip metodoToolTips = this.MetodoToolTips;
			if (metodoToolTips != MetodoPerMostrareToolTip.Default)
			{
				if (metodoToolTips == MetodoPerMostrareToolTip.ConDalay)
				{
					bool flag = this.lastMouseCoord != e.Location && Operators.CompareString(this.GetFragment(), this.LastHoveredWord, false) != 0;
					if (flag)
					{
						this.CancelToolTip();
						this._ToolTipTimer.Start();
					}
					this.lastMouseCoord = e.Location;
				}
			}
		}

		private void fct_MouseLeave(object sender, EventArgs e)
		{
			this.CancelToolTip();
		}

		private void fct_TextChanged(object sender, FastColoredTextBoxNS.TextChangedEventArgs e)
		{
			this.CancelToolTip();
		}

		private Range Get_lastMouseCoord_Range()
		{
			Place place = this.fct.PointToPlace(this.lastMouseCoord);
			return new Range(this.fct, place, place).GetFragment("[a-zA-Z-_0-9]");
		}

		private string GetFragment()
		{
			Place place = this.fct.PointToPlace(this.lastMouseCoord);
			return new Range(this.fct, place, place).GetFragment("[a-zA-Z-_0-9]").Text;
		}

		private string GetFragment(string RegexTest)
		{
			Place place = this.fct.PointToPlace(this.lastMouseCoord);
			return new Range(this.fct, place, place).GetFragment(RegexTest).Text;
		}

		private void fct_MouseDown(object sender, MouseEventArgs e)
		{
			MouseButtons button = e.Button;
			if (button == MouseButtons.Right)
			{
				checked
				{
					Place place = this.fct.PointToPlace(this.lastMouseCoord);
					Point point = this.fct.PlaceToPoint(place);
					bool flag = Math.Abs(point.X - this.lastMouseCoord.X) <= this.fct.CharWidth * 2 && Math.Abs(point.Y - this.lastMouseCoord.Y) <= this.fct.CharHeight * 2;
					if (flag)
					{
						string fragment = this.GetFragment();
						Range range = this.Get_lastMouseCoord_Range();
						bool enableContextMenu = this.EnableContextMenu;
						if (enableContextMenu)
						{
							this.RiGeneraContextMenu_Con_ParteDinamica(fragment, range);
						}
					}
				}
			}
		}

		private void _ToolTipTimer_Tick(object sender, EventArgs e)
		{
			this._ToolTipTimer.Stop();
			checked
			{
				Place place = this.fct.PointToPlace(this.lastMouseCoord);
				Point point = this.fct.PlaceToPoint(place);
				bool flag = Math.Abs(point.X - this.lastMouseCoord.X) <= this.fct.CharWidth * 2 && Math.Abs(point.Y - this.lastMouseCoord.Y) <= this.fct.CharHeight * 2;
				if (flag)
				{
					string fragment = this.GetFragment();
					bool flag2 = !string.IsNullOrEmpty(fragment);
					if (flag2)
					{
						this.LastHoveredWord = fragment;
						AutocompleteItem autocompleteItem = null;
						using (List<AutocompleteItem>.Enumerator enumerator = this.AutoCompleteList.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								AutocompleteItem autocompleteItem2 = enumerator.Current;
								bool flag3 = Operators.CompareString(autocompleteItem2.MenuText.ToLower(), fragment.ToLower(), false) == 0;
								if (flag3)
								{
									autocompleteItem = autocompleteItem2;
									break;
								}
							}
						}
						bool flag4 = !Information.IsNothing(autocompleteItem);
						if (flag4)
						{
							this.ToolTip_Selection.ToolTipTitle = autocompleteItem.ToolTipTitle;
							this.ToolTip_Selection.IsBalloon = false;
							this.ToolTip_Selection.ToolTipIcon = ToolTipIcon.Info;
							this.ToolTip_Selection.AutoPopDelay = 3600000;
							string toolTipText = autocompleteItem.ToolTipText;
							this.ToolTip_Selection.RemoveAll();
							this.ToolTip_Selection.Show("", this.fct, new Point(this.lastMouseCoord.X, this.lastMouseCoord.Y + this.fct.CharHeight));
							this.ToolTip_Selection.Show(ExtensionModule.TakeTopNrow(toolTipText, this.NumeroRighePerAutoToolTip, this.MostraPuntini, this.MostraTutteLeRigheNelToolTip), this.fct, new Point(this.lastMouseCoord.X, this.lastMouseCoord.Y + this.fct.CharHeight));
						}
					}
				}
			}
		}

		private void fct_PaintLine(object sender, PaintLineEventArgs e)
		{
			checked
			{
				if (this.bookmarksLineId.Contains(this.fct[e.LineIndex].UniqueId))
				{
					e.Graphics.FillEllipse(new LinearGradientBrush(new Rectangle(0, e.LineRect.Top, 15, 15), Color.White, Color.PowderBlue, 45f), 0, e.LineRect.Top, 15, 15);
					e.Graphics.DrawEllipse(Pens.PowderBlue, 0, e.LineRect.Top, 15, 15);
				}
			}
		}

		private void fct_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			checked
			{
				bool flag = e.X < this.fct.LeftIndent;
				if (flag)
				{
					Place place = this.fct.PointToPlace(e.Location);
					bool flag2 = this.fct.Bookmarks.Contains(place.iLine);
					if (flag2)
					{
						this.fct.Bookmarks.Remove(place.iLine);
					}
					else
					{
						this.fct.Bookmarks.Add(place.iLine);
					}
				}
			}
		}

		private void ToolTip_Selection_Draw(object sender, System.Windows.Forms.DrawToolTipEventArgs e)
		{
		}

		private void ToolTip_Selection_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
		{
		}

		private AutocompleteMenu _AutoMenu
		{
			get
			{
				return this.__AutoMenu;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.__AutoMenu = value;
			}
		}

		private System.Windows.Forms.Timer _ToolTipTimer
		{
			get
			{
				return this.__ToolTipTimer;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this._ToolTipTimer_Tick);
				System.Windows.Forms.Timer _ToolTipTimer = this.__ToolTipTimer;
				if (_ToolTipTimer != null)
				{
					_ToolTipTimer.Tick -= value2;
				}
				this.__ToolTipTimer = value;
				_ToolTipTimer = this.__ToolTipTimer;
				if (_ToolTipTimer != null)
				{
					_ToolTipTimer.Tick += value2;
				}
			}
		}

		public event EventHandler OnSaveRequested;

		public bool EnableContextMenu
		{
			get
			{
				return this._EnableContextMenu;
			}
			set
			{
				this._EnableContextMenu = value;
				bool enableContextMenu = this._EnableContextMenu;
				if (enableContextMenu)
				{
					this.ContextMenuBar1.SetContextMenuEx(this.fct, this.ButtonItem1_ContexMenu);
				}
				else
				{
					this.ContextMenuBar1.SetContextMenuEx(this.fct, null);
				}
			}
		}

		public string DBConnection
		{
			get
			{
				return this._DBConnection;
			}
			set
			{
				this._DBConnection = value;
				this.fct.DBConnection = value;
			}
		}

		public int ToolTipInterval
		{
			get
			{
				return this._ToolTipTimer.Interval;
			}
			set
			{
				bool flag = value <= 0;
				if (flag)
				{
					value = 500;
				}
				this._ToolTipTimer.Interval = value;
			}
		}

		public MetodoPerMostrareToolTip MetodoToolTips
		{
			get
			{
				return this._MetodoToolTips;
			}
			set
			{
				this._MetodoToolTips = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<AutocompleteItem> AutoCompleteList
		{
			get
			{
				return torleDexScriptEditor._AutoCompleteList;
			}
		}

		public torleDexScriptEditor.Lingua LinguaAutoCompletamento
		{
			get
			{
				return this._Lingua;
			}
			set
			{
				bool flag = value != this._Lingua;
				if (flag)
				{
					this._Lingua = value;
					torleDexScriptEditor._AutoCompleteList = new List<AutocompleteItem>();
					this.GeneraMenuAutocompletamento(null);
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AutocompleteMenu AutoMenu
		{
			get
			{
				return this._AutoMenu;
			}
			set
			{
				this._AutoMenu = value;
			}
		}

		public string Titolo
		{
			get
			{
				return this._Titolo;
			}
			set
			{
				this._Titolo = value;
			}
		}

		public torleDexScriptEditor()
		{
			this.ParameterSelected = new List<Range>();
			this.LastHoveredWord = "";
			this.bookmarksLineId = new HashSet<int>();
			this.bookmarks = new List<int>();
			this.tbFindChanged = false;
			this._MetodoToolTips = MetodoPerMostrareToolTip.DoppioClick;
			this.lastMouseCoord = Point.Empty;
			this.NumeroRighePerAutoToolTip = 3;
			this.MostraPuntini = true;
			this.MostraTutteLeRigheNelToolTip = true;
			this.TestoModificato = true;
			this._ToolTipTimer = new System.Windows.Forms.Timer();
			this._ToolTipTimer.Interval = 500;
			this.InitializeComponent();
			this.DBConnection = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PrinoTec.it", "brameDor", "beeDictionary.sqlite");
			this.SaveFileDiagMain = new SaveFileDialog();
			this.OpenFileDiagMain = new OpenFileDialog();
			this.OpenFileDiagMain.DefaultExt = "bee";
			this.OpenFileDiagMain.Filter = "brameDor file(*.bee)|*.bee";
			this.SaveFileDiagMain.DefaultExt = "bee";
			this.SaveFileDiagMain.Filter = "brameDor file(*.bee)|*.bee";
			this._Lingua = ((global::calneVo.LanguageSettings.CurrentLanguageID == 0) ? torleDexScriptEditor.Lingua.Inglese : torleDexScriptEditor.Lingua.Italiano);
			this.DBConnection = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PrinoTec.it", "brameDor", "beeDictionary.sqlite");
			this.GeneraMenuAutocompletamento(null);
			this.Titolo = "Nessun Titolo";
			this.fct.LeftPadding = 15;
			this.MetodoToolTips = MetodoPerMostrareToolTip.ConDalay;
			this.Clear_All_ContextMenuItems();
			this.GeneraContextMenu_base();
			this.PopulateDictionary();
			_Instances.Add(this);
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					_Instances.Remove(this);
					bool flag = this.components != null;
					if (flag)
					{
						this.components.Dispose();
						this.components = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void InizializzaContextMenu()
		{
			this.fct.ContextMenuStrip = this.cmPrincipale;
		}

		public bool TootlsTreepBarVisible
		{
			get
			{
				return this.ToolStrip1.Visible;
			}
			set
			{
				this.ToolStrip1.Visible = value;
			}
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			bool flag = this.OpenFileDiagMain.ShowDialog() == DialogResult.OK;
			if (flag)
			{
				this.editor_OpenFile(this.OpenFileDiagMain.FileName);
			}
		}

		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			this.editor_SAVEFile();
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			this.editor_PrintFile(this.Titolo);
		}

		private void cutToolStripButton_Click(object sender, EventArgs e)
		{
			this.fct.Cut();
		}

		private void copyToolStripButton_Click(object sender, EventArgs e)
		{
			this.fct.Copy();
		}

		private void pasteToolStripButton_Click(object sender, EventArgs e)
		{
			this.fct.Paste();
		}

		private void undoStripButton_Click(object sender, EventArgs e)
		{
			bool undoEnabled = this.fct.UndoEnabled;
			if (undoEnabled)
			{
				this.fct.Undo();
			}
		}

		private void redoStripButton_Click(object sender, EventArgs e)
		{
			bool redoEnabled = this.fct.RedoEnabled;
			if (redoEnabled)
			{
				this.fct.Redo();
			}
		}

		private void bookmarkPlusButton_Click(object sender, EventArgs e)
		{
			int uniqueId = this.fct[this.fct.Selection.Start.iLine].UniqueId;
			bool flag = !this.bookmarksLineId.Contains(uniqueId);
			if (flag)
			{
				this.bookmarks.Add(uniqueId);
				this.bookmarksLineId.Add(uniqueId);
				this.fct.Bookmarks.Add(this.fct.Selection.Start.iLine);
				this.fct.Invalidate();
			}
		}

		private void bookmarkMinusButton_Click(object sender, EventArgs e)
		{
			int uniqueId = this.fct[this.fct.Selection.Start.iLine].UniqueId;
			bool flag = this.bookmarksLineId.Contains(uniqueId);
			if (flag)
			{
				this.bookmarks.Remove(uniqueId);
				this.bookmarksLineId.Remove(uniqueId);
				this.fct.Bookmarks.Remove(this.fct.Selection.Start.iLine);
				this.fct.Invalidate();
			}
		}

		private void tbFind_KeyPress(object sender, KeyPressEventArgs e)
		{
			checked
			{
				bool flag = Operators.CompareString(Conversions.ToString(e.KeyChar), "\r", false) == 0 && this.fct != null;
				if (flag)
				{
					Range range = this.tbFindChanged ? this.fct.Range.Clone() : this.fct.Selection.Clone();
					this.tbFindChanged = false;
					range.End = new Place(this.fct[this.fct.LinesCount - 1].Count, this.fct.LinesCount - 1);
					string pattern = Regex.Escape(this.tbFind.Text);
					using (IEnumerator<Range> enumerator = range.GetRanges(pattern, RegexOptions.IgnoreCase).GetEnumerator())
					{
						bool flag2 = enumerator.MoveNext();
						if (flag2)
						{
							Range range2 = enumerator.Current;
							range2.Inverse();
							this.fct.Selection = range2;
							this.fct.DoSelectionVisible();
							return;
						}
					}
					MessageBox.Show("Nessuna ulteriore occorrenza di : " + this.tbFind.Text + " trovata.");
				}
				else
				{
					this.tbFindChanged = true;
				}
			}
		}

		public void GeneraMenuAutocompletamento(beeUserFunctionManager.UserFunctionManager Ufm = null)
		{
			this._AutoMenu = new AutocompleteMenu(this.fct);
			this._AutoMenu.MinFragmentLength = 2;
			this._AutoMenu.AppearInterval = 1;
			this._AutoMenu.AllowTabKey = true;
			this._AutoMenu.Items.ImageList = this.AutocompleteMenuImageList;
			this._AutoMenu.Items.MaximumSize = new Size(350, 300);
			this._AutoMenu.Items.Width = 350;
			int linguaAutoCompletamento = (int)this.LinguaAutoCompletamento;
			checked
			{
				if (_AutoCompleteList.Count < 1)
				{
					try
					{
						string dbconnection = this.DBConnection;
						bool flag = File.Exists(dbconnection);
						if (flag)
						{
							using (SQLiteConnection sqliteConnection = new SQLiteConnection(string.Concat(new string[]
							{
								"Data Source=",
								dbconnection,
								";Version=",
								3.ToString(),
								";Read Only=True;"
							})))
							{
								sqliteConnection.Open();
								ConcurrentDictionary<string, string> concurrentDictionary = new ConcurrentDictionary<string, string>();
								using (SQLiteCommand sqliteCommand = new SQLiteCommand("SELECT objname, tooltiptext FROM vw_tooltiptext WHERE lingua_enumnum = @language_id;", sqliteConnection))
								{
									SQLiteParameter sqliteParameter = new SQLiteParameter("@language_id", DbType.Int32)
									{
										Value = linguaAutoCompletamento
									};
									sqliteCommand.Parameters.Add(sqliteParameter);
									using (SQLiteDataReader sqliteDataReader = sqliteCommand.ExecuteReader())
									{
										while (sqliteDataReader.Read())
										{
											string @string = sqliteDataReader.GetString(0);
											string text = sqliteDataReader.GetString(1);
											text = torleDexScriptEditor.ParseTooltipText(ref text);
											concurrentDictionary.AddOrUpdate(@string, text, (string oldk, string oldv) => oldv);
										}
										sqliteDataReader.Close();
									}
								}
								using (SQLiteCommand sqliteCommand2 = new SQLiteCommand("SELECT objname, tooltiptext FROM vw_tooltiptext ORDER BY lingua_enumnum;", sqliteConnection))
								{
									using (SQLiteDataReader sqliteDataReader2 = sqliteCommand2.ExecuteReader())
									{
										while (sqliteDataReader2.Read())
										{
											string text2 = sqliteDataReader2.GetString(0);
											bool flag2 = !concurrentDictionary.ContainsKey(text2);
											if (flag2)
											{
												string text3 = sqliteDataReader2.GetString(1);
												text3 = torleDexScriptEditor.ParseTooltipText(ref text3);
												concurrentDictionary.AddOrUpdate(text2, text3, (string oldk, string oldv) => oldv);
											}
										}
										sqliteDataReader2.Close();
									}
								}
								using (SQLiteCommand sqliteCommand3 = new SQLiteCommand("   select id_dictionary,category_id,objname,imageindex,menutext,objname_for_tooltip,tooltiptitle,idioma_withparameters from vw_dictionary", sqliteConnection))
								{
									using (SQLiteDataReader sqliteDataReader3 = sqliteCommand3.ExecuteReader())
									{
										while (sqliteDataReader3.Read())
										{
											string @string = sqliteDataReader3.GetString(5);
											string string2 = sqliteDataReader3.GetString(7);
											string string3 = sqliteDataReader3.GetString(2);
											int @int = sqliteDataReader3.GetInt32(3);
											string string4 = sqliteDataReader3.GetString(4);
											string string5 = sqliteDataReader3.GetString(6);
											string text4 = string.Empty;
											bool flag3 = !concurrentDictionary.TryGetValue(@string, out text4);
											if (flag3)
											{
												text4 = string.Empty;
											}
											AutocompleteItem item = new AutocompleteItem(string3, @int, string4, string5, text4, string2, true);
											_AutoCompleteList.Add(item);
										}
										sqliteDataReader3.Close();
									}
								}
								sqliteConnection.Close();
							}
							bool flag4 = Ufm != null;
							if (flag4)
							{
								using (Dictionary<string, beeUserFunctionManager.beeOptimizerUserFunction>.ValueCollection.Enumerator enumerator = Ufm.Functions.Values.GetEnumerator())
								{
									while (enumerator.MoveNext())
									{
										beeUserFunctionManager.beeOptimizerUserFunction beeOptimizerUserFunction = enumerator.Current;
										string text5 = "";
										List<string> arguments = beeOptimizerUserFunction.GetArguments();
										StringBuilder stringBuilder = new StringBuilder();
										bool flag5 = arguments.Count > 0;
										if (flag5)
										{
											stringBuilder.Append("(");
											using (List<string>.Enumerator enumerator2 = arguments.GetEnumerator())
											{
												while (enumerator2.MoveNext())
												{
													string item2 = enumerator2.Current;
													stringBuilder.Append(item2).Append(", ");
												}
											}
											text5 = stringBuilder.ToString();
											text5 = text5.Substring(0, text5.Length - 2);
											text5 += ")";
										}
										else
										{
											bool flag6 = arguments.Count == 0;
											if (flag6)
											{
												text5 = "()";
											}
										}
										AutocompleteItem item3 = new AutocompleteItem(beeOptimizerUserFunction.FunctionName, 8, beeOptimizerUserFunction.FunctionName, beeOptimizerUserFunction.FunctionName + " - User Defined Function", beeOptimizerUserFunction.Description, beeOptimizerUserFunction.FunctionName + text5, true);
										_AutoCompleteList.Add(item3);
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
					}
				}
				bool flag7 = _AutoCompleteList.Count > 0;
				if (flag7)
				{
					this._AutoMenu.Items.SetAutocompleteItems(_AutoCompleteList);
				}
			}
		}

		private static string ParseTooltipText(ref string inputText)
		{
			int num = inputText.IndexOf("[code]");
			int num2 = inputText.IndexOf("[/code]");
			checked
			{
				string result;
				if (num > 0 & num2 > 0 & num < num2)
				{
					result = torleDexScriptEditor.ParseTooltipTextWithHints(ref inputText);
				}
				else
				{
					string[] array = inputText.Split(new string[]
					{
						Environment.NewLine
					}, StringSplitOptions.None);
					bool flag = array == null | array.Length < 1;
					if (flag)
					{
						result = inputText;
					}
					else
					{
						StringBuilder stringBuilder = new StringBuilder();
						string[] array2 = array;
						for (int i = 0; i < array2.Length; i++)
						{
							string text = array2[i];
							bool flag2 = text.Length > MAX_TOOLTIP_LINE_WIDTH;
							if (flag2)
							{
								StringBuilder stringBuilder2 = new StringBuilder();
								string[] array3 = text.Split(new char[]
								{
									' '
								}, StringSplitOptions.RemoveEmptyEntries);
								for (int j = 0; j < array3.Length; j++)
								{
									string text2 = array3[j];
									bool flag3 = stringBuilder2.Length + text2.Length + 1 > MAX_TOOLTIP_LINE_WIDTH;
									if (flag3)
									{
										stringBuilder.AppendLine(stringBuilder2.ToString());
										stringBuilder2.Clear();
									}
									stringBuilder2.Append(text2).Append(" ");
								}
								bool flag4 = stringBuilder2.Length > 0;
								if (flag4)
								{
									stringBuilder.AppendLine(stringBuilder2.ToString());
								}
							}
							else
							{
								stringBuilder.AppendLine(text);
							}
						}
						result = stringBuilder.ToString();
					}
				}
				return result;
			}
		}

		private static string ParseTooltipTextWithHints(ref string inputText)
		{
			inputText = inputText.Replace("[code]", "").Replace("[/code]", "");
			return torleDexScriptEditor.ParseTooltipText(ref inputText);
		}

		private void INT_Refresh_Ufns(List<AutocompleteItem> UfnList, ref List<AutocompleteItem> DuplicateList)
		{
			checked
			{
				if (!Information.IsNothing(UfnList))
				{
					this.GeneraMenuAutocompletamento(null);
					List<AutocompleteItem> autocompleteItems = this._AutoMenu.Items.GetAutocompleteItems();
					List<AutocompleteItem> list = new List<AutocompleteItem>();
					list = autocompleteItems.AsParallel<AutocompleteItem>().Intersect(UfnList.AsParallel<AutocompleteItem>(), new torleDexScriptEditor.AutocompleteItemComparer()).ToList<AutocompleteItem>();
					bool flag = !Information.IsNothing(DuplicateList);
					if (flag)
					{
						DuplicateList = list;
					}
					List<AutocompleteItem> list2 = new List<AutocompleteItem>();
					list2 = (from item in UfnList
						   select item).Except(list, new torleDexScriptEditor.AutocompleteItemComparer()).ToList<AutocompleteItem>();
					bool flag2 = list2.Count == 0;
					if (flag2)
					{
						Regex tradeScript_Ufn_Regex = new Regex("\\b()\\b", RegexOptions.IgnoreCase | global::FastColoredTextBoxNS.SyntaxHighlighter.RegexCompiledOption);
						this.fct.SyntaxHighlighter.TradeScript_Ufn_Regex = tradeScript_Ufn_Regex;
						this.ReinsertText();
					}
					else
					{
						autocompleteItems.AddRange(list2);
						string text = "";
						bool flag3 = list2.Count == 1;
						if (flag3)
						{
							text = list2[0].Text;
						}
						else
						{
							using (List<AutocompleteItem>.Enumerator enumerator = list2.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									AutocompleteItem autocompleteItem = enumerator.Current;
									text = text + autocompleteItem.Text + "|";
								}
							}
						}
						Regex tradeScript_Ufn_Regex2 = new Regex("\\b(" + text + ")\\b", RegexOptions.IgnoreCase | global::FastColoredTextBoxNS.SyntaxHighlighter.RegexCompiledOption);
						this.fct.SyntaxHighlighter.TradeScript_Ufn_Regex = tradeScript_Ufn_Regex2;
						this.ReinsertText();
						this.PopulateDictionary();
					}
				}
			}
		}

		public static void Refresh_Ufns(List<AutocompleteItem> UfnList, ref List<AutocompleteItem> DuplicateList)
		{
			torleDexScriptEditor._AutoCompleteList = new List<AutocompleteItem>();
			torleDexScriptEditor._CategoriesElements.Clear();
			torleDexScriptEditor._CategoriesName.Clear();
			foreach (torleDexScriptEditor editor in torleDexScriptEditor._Instances)
			{
				editor.INT_Refresh_Ufns(UfnList, ref DuplicateList);
			}
		}

		private void ReinsertText()
		{
			string text = this.fct.Text;
			this.fct.Text = "";
			this.fct.Text = text;
		}

		private object GetTraduzioneItems(string ItemsID)
		{
			object result;
			checked
			{
				Type type;
				switch (this.LinguaAutoCompletamento)
				{
				case torleDexScriptEditor.Lingua.Italiano:
					type = typeof(My.Resources.lng_Ita);
					break;
				case torleDexScriptEditor.Lingua.Inglese:
					type = typeof(My.Resources.lng_Eng);
					break;
				case torleDexScriptEditor.Lingua.Spagnolo:
					type = typeof(My.Resources.lng_Es);
					break;
				case torleDexScriptEditor.Lingua.Tedesco:
					type = typeof(My.Resources.lng_DE);
					break;
				default:
					type = typeof(My.Resources.lng_Default);
					break;
				}
				try
				{
					result = type.GetProperty(ItemsID, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null).ToString();
				}
				catch (Exception)
				{
					Console.WriteLine("GetTraduzioneItems - Item non trovato: " + ItemsID);
					result = "NOT DEFINED";
				}
			}
			return result;
		}

		private object GetTraduzioneItems(torleDexScriptEditor.Lingua lingua, string ItemsID)
		{
			checked
			{
				Type type;
				switch (lingua)
				{
				case torleDexScriptEditor.Lingua.Italiano:
					type = typeof(My.Resources.lng_Ita);
					break;
				case torleDexScriptEditor.Lingua.Inglese:
					type = typeof(My.Resources.lng_Eng);
					break;
				case torleDexScriptEditor.Lingua.Spagnolo:
					type = typeof(My.Resources.lng_Es);
					break;
				case torleDexScriptEditor.Lingua.Tedesco:
					type = typeof(My.Resources.lng_DE);
					break;
				default:
					type = typeof(My.Resources.lng_Default);
					break;
				}
				object result;
				try
				{
					result = type.GetProperty(ItemsID, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null, null).ToString();
				}
				catch (Exception)
				{
					Console.WriteLine("GetTraduzioneItems - Item non trovato: " + ItemsID);
					result = "NOT DEFINED";
				}
				return result;
			}
		}

		private void fct_KeyDown(object sender, KeyEventArgs e)
		{
			bool flag = e.Control && e.KeyCode == Keys.Space;
			checked
			{
				if (flag)
				{
					Range range = this.TestoModificato ? this.fct.Range.Clone() : this.fct.Selection.Clone();
					this.TestoModificato = false;
					range.End = new Place(this.fct[this.fct.LinesCount - 1].Count, this.fct.LinesCount - 1);
					Range range2 = new Range(this.fct, new Place(0, 0), range.Start);
					int num = Enumerable.Count<Range>(range2.GetRanges(this.fct.SyntaxHighlighter.TradeScript_Parameters_Regex));
					IEnumerable<Range> enumerable = range.GetRanges(this.fct.SyntaxHighlighter.TradeScript_Parameters_Regex);
					int num2 = Enumerable.Count<Range>(enumerable);
					bool flag2 = num > 0 && num2 == 0;
					if (flag2)
					{
						range = new Range(this.fct, new Place(0, 0), range.End);
						enumerable = range.GetRanges(this.fct.SyntaxHighlighter.TradeScript_Parameters_Regex);
					}
					using (IEnumerator<Range> enumerator = enumerable.GetEnumerator())
					{
						bool flag3 = enumerator.MoveNext();
						if (flag3)
						{
							Range range3 = enumerator.Current;
							range3.Inverse();
							this.fct.Selection = range3;
							this.fct.DoSelectionVisible();
						}
					}
					return;
				}
				this.TestoModificato = true;
			}
		}

		private void fct_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void cutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.Cut();
		}

		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.Copy();
		}

		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.Paste();
		}

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.SelectAll();
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.Undo();
		}

		private void redoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.Redo();
		}

		private void ToolStripMenuItem_AggiungiSegnalibro_Click(object sender, EventArgs e)
		{
			this.AggiungiSegnalibro();
		}

		private void AggiungiSegnalibro()
		{
			checked
			{
				int uniqueId = this.fct[this.fct.Selection.Start.iLine].UniqueId;
				bool flag = !this.bookmarksLineId.Contains(uniqueId);
				if (flag)
				{
					this.bookmarks.Add(uniqueId);
					this.bookmarksLineId.Add(uniqueId);
					this.fct.Bookmarks.Add(this.fct.Selection.Start.iLine);
					this.fct.Invalidate();
				}
			}
		}

		private void ToolStripMenuItem_RimuoviSegnalibro_Click(object sender, EventArgs e)
		{
			this.RimuoviSegnalibro();
		}

		private void RimuoviSegnalibro()
		{
			checked
			{
				int uniqueId = this.fct[this.fct.Selection.Start.iLine].UniqueId;
				bool flag = this.bookmarksLineId.Contains(uniqueId);
				if (flag)
				{
					this.bookmarks.Remove(uniqueId);
					this.bookmarksLineId.Remove(uniqueId);
					this.fct.Bookmarks.Remove(this.fct.Selection.Start.iLine);
					this.fct.Invalidate();
				}
			}
		}

		private void findToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.ShowFindDialog();
		}

		private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.ShowReplaceDialog();
		}

		private void commentSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.InsertLinePrefix("#");
		}

		private void uncommentSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.fct.RemoveLinePrefix("#");
		}

		private void cloneLinesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.ClonaLinea();
		}

		private void ClonaLinea()
		{
			this.fct.Selection.Expand();
			string text = Environment.NewLine + this.fct.Selection.Text;
			this.fct.Selection.Start = this.fct.Selection.End;
			this.fct.InsertText(text);
		}

		private void cloneLinesAndCommentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.ClonaLineaECommenta();
		}

		private void ClonaLineaECommenta()
		{
			this.fct.BeginAutoUndo();
			this.fct.Selection.Expand();
			string text = Environment.NewLine + this.fct.Selection.Text;
			this.fct.InsertLinePrefix("#");
			this.fct.Selection.Start = this.fct.Selection.End;
			this.fct.InsertText(text);
			this.fct.EndAutoUndo();
		}

		private void fct_CustomAction(object sender, CustomActionEventArgs e)
		{
			bool flag = e.Action == FCTBAction.CustomAction1;
			if (flag)
			{
				EventHandler onSaveRequestedEvent = this.OnSaveRequested;
				bool flag2 = onSaveRequestedEvent != null;
				if (flag2)
				{
					onSaveRequestedEvent(this, EventArgs.Empty);
				}
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(torleDexScriptEditor));
			this.ToolStrip1 = new global::System.Windows.Forms.ToolStrip();
			this.openToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.printToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.cutToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.copyToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.pasteToolStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.undoStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.redoStripButton = new global::System.Windows.Forms.ToolStripButton();
			this.bookmarkPlusButton = new global::System.Windows.Forms.ToolStripButton();
			this.bookmarkMinusButton = new global::System.Windows.Forms.ToolStripButton();
			this.tbFind = new global::System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel1 = new global::System.Windows.Forms.ToolStripLabel();
			this.AutocompleteMenuImageList = new global::System.Windows.Forms.ImageList(this.components);
			this.cmPrincipale = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.selectAllToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new global::System.Windows.Forms.ToolStripSeparator();
			this.undoToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.redoToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_AggiungiSegnalibro = new global::System.Windows.Forms.ToolStripMenuItem();
			this.ToolStripMenuItem_RimuoviSegnalibro = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new global::System.Windows.Forms.ToolStripSeparator();
			this.findToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.replaceToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new global::System.Windows.Forms.ToolStripSeparator();
			this.autoIndentSelectedTextToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.commentSelectedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.uncommentSelectedToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.cloneLinesToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.cloneLinesAndCommentToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.ToolTip_Selection = new global::System.Windows.Forms.ToolTip(this.components);
			this.fct = new global::FastColoredTextBoxNS.FastColoredTextBox();
			this.ContextMenuBar1 = new global::DevComponents.DotNetBar.ContextMenuBar();
			this.ButtonItem1_ContexMenu = new global::DevComponents.DotNetBar.ButtonItem();
			this.ButtonItem1 = new global::DevComponents.DotNetBar.ButtonItem();
			this.TextBoxItem1 = new global::DevComponents.DotNetBar.TextBoxItem();
			this.ButtonItem2 = new global::DevComponents.DotNetBar.ButtonItem();
			this.LabelItem2 = new global::DevComponents.DotNetBar.LabelItem();
			this.TextBoxItem2 = new global::DevComponents.DotNetBar.TextBoxItem();
			this.LabelItem1 = new global::DevComponents.DotNetBar.LabelItem();
			this.ToolStrip1.SuspendLayout();
			this.cmPrincipale.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.fct).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.ContextMenuBar1).BeginInit();
			base.SuspendLayout();
			global::System.Windows.Forms.ToolStrip toolStrip = this.ToolStrip1;
			global::System.Windows.Forms.ToolStripItem[] array = new global::System.Windows.Forms.ToolStripItem[12];
			array[0] = this.openToolStripButton;
			array[1] = this.saveToolStripButton;
			array[2] = this.printToolStripButton;
			array[3] = this.cutToolStripButton;
			array[4] = this.copyToolStripButton;
			array[5] = this.pasteToolStripButton;
			array[6] = this.undoStripButton;
			array[7] = this.redoStripButton;
			array[8] = this.bookmarkPlusButton;
			array[9] = this.bookmarkMinusButton;
			array[10] = this.tbFind;
			array[11] = this.toolStripLabel1;
			toolStrip.Items.AddRange(array);
			this.ToolStrip1.Location = new global::System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new global::System.Drawing.Size(631, 25);
			this.ToolStrip1.TabIndex = 1;
			this.ToolStrip1.Text = "ToolStrip1";
			this.openToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("openToolStripButton.Image"));
			this.openToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.openToolStripButton.Text = "&Open";
			this.openToolStripButton.ToolTipText = "Apri";
			this.saveToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("saveToolStripButton.Image"));
			this.saveToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.saveToolStripButton.Text = "&Save";
			this.saveToolStripButton.ToolTipText = "Salva";
			this.printToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.printToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("printToolStripButton.Image"));
			this.printToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.printToolStripButton.Name = "printToolStripButton";
			this.printToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.printToolStripButton.Text = "&Print";
			this.printToolStripButton.ToolTipText = "Stampa";
			this.cutToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cutToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("cutToolStripButton.Image"));
			this.cutToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.cutToolStripButton.Name = "cutToolStripButton";
			this.cutToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.cutToolStripButton.Text = "C&ut";
			this.cutToolStripButton.ToolTipText = "Taglia";
			this.copyToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("copyToolStripButton.Image"));
			this.copyToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.copyToolStripButton.Name = "copyToolStripButton";
			this.copyToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.copyToolStripButton.Text = "&Copy";
			this.copyToolStripButton.ToolTipText = "Copia";
			this.pasteToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pasteToolStripButton.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("pasteToolStripButton.Image"));
			this.pasteToolStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.pasteToolStripButton.Name = "pasteToolStripButton";
			this.pasteToolStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.pasteToolStripButton.Text = "&Paste";
			this.pasteToolStripButton.ToolTipText = "Incolla";
			this.undoStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.undoStripButton.Image = global::beeScriptEditor.My.Resources.Images.Undo;
			this.undoStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.undoStripButton.Name = "undoStripButton";
			this.undoStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.undoStripButton.Text = "Undo (Ctrl+Z)";
			this.redoStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.redoStripButton.Image = global::beeScriptEditor.My.Resources.Images.redo;
			this.redoStripButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.redoStripButton.Name = "redoStripButton";
			this.redoStripButton.Size = new global::System.Drawing.Size(23, 22);
			this.redoStripButton.Text = "Redo (Ctrl+R)";
			this.bookmarkPlusButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bookmarkPlusButton.Image = global::beeScriptEditor.My.Resources.Images.AggiungiBookmark;
			this.bookmarkPlusButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.bookmarkPlusButton.Name = "bookmarkPlusButton";
			this.bookmarkPlusButton.Size = new global::System.Drawing.Size(23, 22);
			this.bookmarkPlusButton.Text = "Add bookmark";
			this.bookmarkPlusButton.ToolTipText = "Aggiungi un segnalibro";
			this.bookmarkMinusButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bookmarkMinusButton.Image = global::beeScriptEditor.My.Resources.Images.RimuoviBookmark;
			this.bookmarkMinusButton.ImageTransparentColor = global::System.Drawing.Color.Magenta;
			this.bookmarkMinusButton.Name = "bookmarkMinusButton";
			this.bookmarkMinusButton.Size = new global::System.Drawing.Size(23, 22);
			this.bookmarkMinusButton.Text = "Remove bookmark";
			this.bookmarkMinusButton.ToolTipText = "Rimuovi un segnalibro";
			this.tbFind.AcceptsReturn = true;
			this.tbFind.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbFind.Name = "tbFind";
			this.tbFind.Size = new global::System.Drawing.Size(100, 25);
			this.toolStripLabel1.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new global::System.Drawing.Size(43, 22);
			this.toolStripLabel1.Text = "Cerca: ";
			this.AutocompleteMenuImageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("AutocompleteMenuImageList.ImageStream"));
			this.AutocompleteMenuImageList.TransparentColor = global::System.Drawing.Color.Transparent;
			this.AutocompleteMenuImageList.Images.SetKeyName(0, "Candele.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(1, "FunzioniAnalisiTecnica.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(2, "Settore.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(3, "VettoriDiPrezzo - Copia.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(4, "Key3.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(5, "Math.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(6, "MedieMobili.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(7, "CostantiDiBase.png");
			this.AutocompleteMenuImageList.Images.SetKeyName(8, "Ufn.png");
			this.cmPrincipale.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.cutToolStripMenuItem,
				this.copyToolStripMenuItem,
				this.pasteToolStripMenuItem,
				this.selectAllToolStripMenuItem,
				this.toolStripMenuItem2,
				this.undoToolStripMenuItem,
				this.redoToolStripMenuItem,
				this.ToolStripMenuItem_AggiungiSegnalibro,
				this.ToolStripMenuItem_RimuoviSegnalibro,
				this.toolStripMenuItem3,
				this.findToolStripMenuItem,
				this.replaceToolStripMenuItem,
				this.toolStripMenuItem4,
				this.autoIndentSelectedTextToolStripMenuItem,
				this.commentSelectedToolStripMenuItem,
				this.uncommentSelectedToolStripMenuItem,
				this.cloneLinesToolStripMenuItem,
				this.cloneLinesAndCommentToolStripMenuItem
			});
			this.cmPrincipale.Name = "cmMain";
			this.cmPrincipale.Size = new global::System.Drawing.Size(235, 352);
			this.cutToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.Taglia;
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.cutToolStripMenuItem.Text = "Taglia";
			this.copyToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.Copia;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.copyToolStripMenuItem.Text = "Copia";
			this.pasteToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.Incolla;
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.pasteToolStripMenuItem.Text = "Incolla";
			this.selectAllToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.SelezionaTutto;
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			this.selectAllToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.selectAllToolStripMenuItem.Text = "Seleziona Tutto";
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new global::System.Drawing.Size(231, 6);
			this.undoToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.Undo;
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.undoToolStripMenuItem.Text = "Annulla";
			this.redoToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.redo;
			this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
			this.redoToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.redoToolStripMenuItem.Text = "Ripeti";
			this.ToolStripMenuItem_AggiungiSegnalibro.Image = global::beeScriptEditor.My.Resources.Images.AggiungiBookmark;
			this.ToolStripMenuItem_AggiungiSegnalibro.Name = "ToolStripMenuItem_AggiungiSegnalibro";
			this.ToolStripMenuItem_AggiungiSegnalibro.Size = new global::System.Drawing.Size(234, 22);
			this.ToolStripMenuItem_AggiungiSegnalibro.Text = "Aggiungi Segnalibro";
			this.ToolStripMenuItem_RimuoviSegnalibro.Image = global::beeScriptEditor.My.Resources.Images.RimuoviBookmark;
			this.ToolStripMenuItem_RimuoviSegnalibro.Name = "ToolStripMenuItem_RimuoviSegnalibro";
			this.ToolStripMenuItem_RimuoviSegnalibro.Size = new global::System.Drawing.Size(234, 22);
			this.ToolStripMenuItem_RimuoviSegnalibro.Text = "Rimuovi Segnalibro";
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new global::System.Drawing.Size(231, 6);
			this.findToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.Trova;
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.findToolStripMenuItem.Text = "Trova";
			this.replaceToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.TrovaESostituisci;
			this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
			this.replaceToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.replaceToolStripMenuItem.Text = "Sostituisci";
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new global::System.Drawing.Size(231, 6);
			this.autoIndentSelectedTextToolStripMenuItem.Name = "autoIndentSelectedTextToolStripMenuItem";
			this.autoIndentSelectedTextToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.autoIndentSelectedTextToolStripMenuItem.Text = "AutoIndent selected text";
			this.autoIndentSelectedTextToolStripMenuItem.Visible = false;
			this.commentSelectedToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.CommentaSelezione;
			this.commentSelectedToolStripMenuItem.Name = "commentSelectedToolStripMenuItem";
			this.commentSelectedToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.commentSelectedToolStripMenuItem.Text = "Commenta Selezione";
			this.uncommentSelectedToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.RimuoviCommentoSelezione;
			this.uncommentSelectedToolStripMenuItem.Name = "uncommentSelectedToolStripMenuItem";
			this.uncommentSelectedToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.uncommentSelectedToolStripMenuItem.Text = "Rimuovi Commento Selezione";
			this.cloneLinesToolStripMenuItem.Image = global::beeScriptEditor.My.Resources.Images.ClonaRIGHE;
			this.cloneLinesToolStripMenuItem.Name = "cloneLinesToolStripMenuItem";
			this.cloneLinesToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.cloneLinesToolStripMenuItem.Text = "Clona Linea(e)";
			this.cloneLinesAndCommentToolStripMenuItem.Image = ((global::System.Drawing.Image)componentResourceManager.GetObject("cloneLinesAndCommentToolStripMenuItem.Image"));
			this.cloneLinesAndCommentToolStripMenuItem.Name = "cloneLinesAndCommentToolStripMenuItem";
			this.cloneLinesAndCommentToolStripMenuItem.Size = new global::System.Drawing.Size(234, 22);
			this.cloneLinesAndCommentToolStripMenuItem.Text = "Clona Linea(e) e Commenta";
			this.ToolTip_Selection.IsBalloon = true;
			this.fct.AutoScrollMinSize = new global::System.Drawing.Size(27, 14);
			this.fct.BackBrush = null;
			this.fct.BackColor = global::System.Drawing.Color.FromArgb(30, 30, 30);
			this.fct.CaretColor = global::System.Drawing.Color.White;
			this.fct.ChangedLineColor = global::System.Drawing.Color.FromArgb(30, 30, 30);
			this.fct.CharHeight = 14;
			this.fct.CharWidth = 8;
			this.fct.CommentPrefix = "#";
			this.ContextMenuBar1.SetContextMenuEx(this.fct, this.ButtonItem1_ContexMenu);
			this.fct.Cursor = global::System.Windows.Forms.Cursors.IBeam;
			this.fct.DelayedEventsInterval = 1000;
			this.fct.DelayedTextChangedInterval = 1000;
			this.fct.DisabledColor = global::System.Drawing.Color.FromArgb(100, 180, 180, 180);
			this.fct.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.fct.FoldingIndicatorColor = global::System.Drawing.Color.FromArgb(135, 215, 163);
			this.fct.ForeColor = global::System.Drawing.Color.White;
			this.fct.Hotkeys = componentResourceManager.GetString("fct.Hotkeys");
			this.fct.IndentBackColor = global::System.Drawing.Color.FromArgb(30, 30, 30);
			this.fct.IsReplaceMode = false;
			this.fct.Language = global::FastColoredTextBoxNS.Language.TradeScript_Formule;
			this.fct.LeftBracket = '(';
			this.fct.LineNumberColor = global::System.Drawing.Color.FromArgb(43, 145, 175);
			this.fct.Location = new global::System.Drawing.Point(0, 25);
			this.fct.Name = "fct";
			this.fct.Paddings = new global::System.Windows.Forms.Padding(0);
			this.fct.RightBracket = ')';
			this.fct.SelectionColor = global::System.Drawing.Color.FromArgb(80, 128, 128, 255);
			this.fct.ServiceLinesColor = global::System.Drawing.Color.Gray;
			this.fct.Size = new global::System.Drawing.Size(631, 490);
			this.fct.TabIndex = 0;
			this.fct.Zoom = 100;
			this.ContextMenuBar1.AntiAlias = true;
			this.ContextMenuBar1.Font = new global::System.Drawing.Font("Segoe UI", 9f);
			this.ContextMenuBar1.IsMaximized = false;
			global::DevComponents.DotNetBar.BarItems items = this.ContextMenuBar1.Items;
			global::DevComponents.DotNetBar.BaseItem[] array2 = new global::DevComponents.DotNetBar.BaseItem[1];
			array2[0] = this.ButtonItem1_ContexMenu;
			items.AddRange(array2);
			this.ContextMenuBar1.Location = new global::System.Drawing.Point(356, 0);
			this.ContextMenuBar1.Name = "ContextMenuBar1";
			this.ContextMenuBar1.Size = new global::System.Drawing.Size(76, 25);
			this.ContextMenuBar1.Stretch = true;
			this.ContextMenuBar1.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ContextMenuBar1.TabIndex = 2;
			this.ContextMenuBar1.TabStop = false;
			this.ContextMenuBar1.Text = "ContextMenuBar1";
			this.ButtonItem1_ContexMenu.AutoExpandOnClick = true;
			this.ButtonItem1_ContexMenu.Name = "ButtonItem1_ContexMenu";
			global::DevComponents.DotNetBar.SubItemsCollection subItems = this.ButtonItem1_ContexMenu.SubItems;
			global::DevComponents.DotNetBar.BaseItem[] array3 = new global::DevComponents.DotNetBar.BaseItem[4];
			array3[0] = this.ButtonItem1;
			array3[1] = this.TextBoxItem1;
			array3[2] = this.ButtonItem2;
			array3[3] = this.LabelItem1;
			subItems.AddRange(array3);
			this.ButtonItem1_ContexMenu.Text = "ContextMenu";
			this.ButtonItem1.Name = "ButtonItem1";
			this.ButtonItem1.Text = "ButtonItem1";
			this.TextBoxItem1.Name = "TextBoxItem1";
			this.TextBoxItem1.Text = "TextBoxItem1";
			this.TextBoxItem1.WatermarkColor = global::System.Drawing.SystemColors.GrayText;
			this.ButtonItem2.Name = "ButtonItem2";
			global::DevComponents.DotNetBar.SubItemsCollection subItems2 = this.ButtonItem2.SubItems;
			global::DevComponents.DotNetBar.BaseItem[] array4 = new global::DevComponents.DotNetBar.BaseItem[2];
			array4[0] = this.LabelItem2;
			array4[1] = this.TextBoxItem2;
			subItems2.AddRange(array4);
			this.ButtonItem2.Text = "ButtonItem2";
			this.LabelItem2.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
			this.LabelItem2.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.LabelItem2.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.LabelItem2.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
			this.LabelItem2.Name = "LabelItem2";
			this.LabelItem2.PaddingBottom = 1;
			this.LabelItem2.PaddingLeft = 10;
			this.LabelItem2.PaddingTop = 1;
			this.LabelItem2.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
			this.LabelItem2.Text = "LabelItem2";
			this.TextBoxItem2.Name = "TextBoxItem2";
			this.TextBoxItem2.Text = "TextBoxItem2";
			this.TextBoxItem2.WatermarkColor = global::System.Drawing.SystemColors.GrayText;
			this.LabelItem1.BackColor = global::System.Drawing.Color.FromArgb(221, 231, 238);
			this.LabelItem1.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Bottom;
			this.LabelItem1.BorderType = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.LabelItem1.ForeColor = global::System.Drawing.Color.FromArgb(0, 21, 110);
			this.LabelItem1.Name = "LabelItem1";
			this.LabelItem1.PaddingBottom = 1;
			this.LabelItem1.PaddingLeft = 10;
			this.LabelItem1.PaddingTop = 1;
			this.LabelItem1.SingleLineColor = global::System.Drawing.Color.FromArgb(197, 197, 197);
			this.LabelItem1.Text = "LabelItem1";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.ContextMenuBar1);
			base.Controls.Add(this.fct);
			base.Controls.Add(this.ToolStrip1);
			base.Name = "torleDexScriptEditor";
			base.Size = new global::System.Drawing.Size(631, 515);
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			this.cmPrincipale.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.fct).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.ContextMenuBar1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		internal virtual ToolStrip ToolStrip1
		{
			get
			{
				return this._ToolStrip1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ToolStrip1 = value;
			}
		}

		private ToolStripButton openToolStripButton
		{
			get
			{
				return this._openToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.openToolStripButton_Click);
				ToolStripButton openToolStripButton = this._openToolStripButton;
				if (openToolStripButton != null)
				{
					openToolStripButton.Click -= value2;
				}
				this._openToolStripButton = value;
				openToolStripButton = this._openToolStripButton;
				if (openToolStripButton != null)
				{
					openToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton saveToolStripButton
		{
			get
			{
				return this._saveToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.saveToolStripButton_Click);
				ToolStripButton saveToolStripButton = this._saveToolStripButton;
				if (saveToolStripButton != null)
				{
					saveToolStripButton.Click -= value2;
				}
				this._saveToolStripButton = value;
				saveToolStripButton = this._saveToolStripButton;
				if (saveToolStripButton != null)
				{
					saveToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton printToolStripButton
		{
			get
			{
				return this._printToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.printToolStripButton_Click);
				ToolStripButton printToolStripButton = this._printToolStripButton;
				if (printToolStripButton != null)
				{
					printToolStripButton.Click -= value2;
				}
				this._printToolStripButton = value;
				printToolStripButton = this._printToolStripButton;
				if (printToolStripButton != null)
				{
					printToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton cutToolStripButton
		{
			get
			{
				return this._cutToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.cutToolStripButton_Click);
				ToolStripButton cutToolStripButton = this._cutToolStripButton;
				if (cutToolStripButton != null)
				{
					cutToolStripButton.Click -= value2;
				}
				this._cutToolStripButton = value;
				cutToolStripButton = this._cutToolStripButton;
				if (cutToolStripButton != null)
				{
					cutToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton copyToolStripButton
		{
			get
			{
				return this._copyToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.copyToolStripButton_Click);
				ToolStripButton copyToolStripButton = this._copyToolStripButton;
				if (copyToolStripButton != null)
				{
					copyToolStripButton.Click -= value2;
				}
				this._copyToolStripButton = value;
				copyToolStripButton = this._copyToolStripButton;
				if (copyToolStripButton != null)
				{
					copyToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton pasteToolStripButton
		{
			get
			{
				return this._pasteToolStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.pasteToolStripButton_Click);
				ToolStripButton pasteToolStripButton = this._pasteToolStripButton;
				if (pasteToolStripButton != null)
				{
					pasteToolStripButton.Click -= value2;
				}
				this._pasteToolStripButton = value;
				pasteToolStripButton = this._pasteToolStripButton;
				if (pasteToolStripButton != null)
				{
					pasteToolStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton undoStripButton
		{
			get
			{
				return this._undoStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.undoStripButton_Click);
				ToolStripButton undoStripButton = this._undoStripButton;
				if (undoStripButton != null)
				{
					undoStripButton.Click -= value2;
				}
				this._undoStripButton = value;
				undoStripButton = this._undoStripButton;
				if (undoStripButton != null)
				{
					undoStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton redoStripButton
		{
			get
			{
				return this._redoStripButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.redoStripButton_Click);
				ToolStripButton redoStripButton = this._redoStripButton;
				if (redoStripButton != null)
				{
					redoStripButton.Click -= value2;
				}
				this._redoStripButton = value;
				redoStripButton = this._redoStripButton;
				if (redoStripButton != null)
				{
					redoStripButton.Click += value2;
				}
			}
		}

		private ToolStripButton bookmarkPlusButton
		{
			get
			{
				return this._bookmarkPlusButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.bookmarkPlusButton_Click);
				ToolStripButton bookmarkPlusButton = this._bookmarkPlusButton;
				if (bookmarkPlusButton != null)
				{
					bookmarkPlusButton.Click -= value2;
				}
				this._bookmarkPlusButton = value;
				bookmarkPlusButton = this._bookmarkPlusButton;
				if (bookmarkPlusButton != null)
				{
					bookmarkPlusButton.Click += value2;
				}
			}
		}

		private ToolStripButton bookmarkMinusButton
		{
			get
			{
				return this._bookmarkMinusButton;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.bookmarkMinusButton_Click);
				ToolStripButton bookmarkMinusButton = this._bookmarkMinusButton;
				if (bookmarkMinusButton != null)
				{
					bookmarkMinusButton.Click -= value2;
				}
				this._bookmarkMinusButton = value;
				bookmarkMinusButton = this._bookmarkMinusButton;
				if (bookmarkMinusButton != null)
				{
					bookmarkMinusButton.Click += value2;
				}
			}
		}

		private ToolStripLabel toolStripLabel1
		{
			get
			{
				return this._toolStripLabel1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._toolStripLabel1 = value;
			}
		}

		private ToolStripTextBox tbFind
		{
			get
			{
				return this._tbFind;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				KeyPressEventHandler value2 = new KeyPressEventHandler(this.tbFind_KeyPress);
				ToolStripTextBox tbFind = this._tbFind;
				if (tbFind != null)
				{
					tbFind.KeyPress -= value2;
				}
				this._tbFind = value;
				tbFind = this._tbFind;
				if (tbFind != null)
				{
					tbFind.KeyPress += value2;
				}
			}
		}

		public virtual FastColoredTextBox fct
		{
			get
			{
				return this._fct;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler<LineRemovedEventArgs> value2 = new EventHandler<LineRemovedEventArgs>(this.fct_LineRemoved);
				EventHandler value3 = new EventHandler(this.fct_SelectionChanged);
				MouseEventHandler value4 = new MouseEventHandler(this.fct_MouseClick);
				MouseEventHandler value5 = new MouseEventHandler(this.fct_MouseMove);
				EventHandler value6 = new EventHandler(this.fct_MouseLeave);
				EventHandler<FastColoredTextBoxNS.TextChangedEventArgs> value7 = new EventHandler<FastColoredTextBoxNS.TextChangedEventArgs>(this.fct_TextChanged);
				MouseEventHandler value8 = new MouseEventHandler(this.fct_MouseDown);
				EventHandler<PaintLineEventArgs> value9 = new EventHandler<PaintLineEventArgs>(this.fct_PaintLine);
				MouseEventHandler value10 = new MouseEventHandler(this.fct_MouseDoubleClick);
				KeyEventHandler value11 = new KeyEventHandler(this.fct_KeyDown);
				KeyPressEventHandler value12 = new KeyPressEventHandler(this.fct_KeyPress);
				EventHandler<CustomActionEventArgs> value13 = new EventHandler<CustomActionEventArgs>(this.fct_CustomAction);
				FastColoredTextBox fastColoredTextBox = this._fct;
				if (fastColoredTextBox != null)
				{
					fastColoredTextBox.LineRemoved -= value2;
					fastColoredTextBox.SelectionChanged -= value3;
					fastColoredTextBox.MouseClick -= value4;
					fastColoredTextBox.MouseMove -= value5;
					fastColoredTextBox.MouseLeave -= value6;
					fastColoredTextBox.TextChanged -= value7;
					fastColoredTextBox.MouseDown -= value8;
					fastColoredTextBox.PaintLine -= value9;
					fastColoredTextBox.MouseDoubleClick -= value10;
					fastColoredTextBox.KeyDown -= value11;
					fastColoredTextBox.KeyPress -= value12;
					fastColoredTextBox.CustomAction -= value13;
				}
				this._fct = value;
				fastColoredTextBox = this._fct;
				if (fastColoredTextBox != null)
				{
					fastColoredTextBox.LineRemoved += value2;
					fastColoredTextBox.SelectionChanged += value3;
					fastColoredTextBox.MouseClick += value4;
					fastColoredTextBox.MouseMove += value5;
					fastColoredTextBox.MouseLeave += value6;
					fastColoredTextBox.TextChanged += value7;
					fastColoredTextBox.MouseDown += value8;
					fastColoredTextBox.PaintLine += value9;
					fastColoredTextBox.MouseDoubleClick += value10;
					fastColoredTextBox.KeyDown += value11;
					fastColoredTextBox.KeyPress += value12;
					fastColoredTextBox.CustomAction += value13;
				}
			}
		}

		internal virtual ImageList AutocompleteMenuImageList
		{
			get
			{
				return this._AutocompleteMenuImageList;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._AutocompleteMenuImageList = value;
			}
		}

		private ContextMenuStrip cmPrincipale
		{
			get
			{
				return this._cmPrincipale;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._cmPrincipale = value;
			}
		}

		private ToolStripMenuItem cutToolStripMenuItem
		{
			get
			{
				return this._cutToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.cutToolStripMenuItem_Click);
				ToolStripMenuItem cutToolStripMenuItem = this._cutToolStripMenuItem;
				if (cutToolStripMenuItem != null)
				{
					cutToolStripMenuItem.Click -= value2;
				}
				this._cutToolStripMenuItem = value;
				cutToolStripMenuItem = this._cutToolStripMenuItem;
				if (cutToolStripMenuItem != null)
				{
					cutToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem copyToolStripMenuItem
		{
			get
			{
				return this._copyToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.copyToolStripMenuItem_Click);
				ToolStripMenuItem copyToolStripMenuItem = this._copyToolStripMenuItem;
				if (copyToolStripMenuItem != null)
				{
					copyToolStripMenuItem.Click -= value2;
				}
				this._copyToolStripMenuItem = value;
				copyToolStripMenuItem = this._copyToolStripMenuItem;
				if (copyToolStripMenuItem != null)
				{
					copyToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem pasteToolStripMenuItem
		{
			get
			{
				return this._pasteToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.pasteToolStripMenuItem_Click);
				ToolStripMenuItem pasteToolStripMenuItem = this._pasteToolStripMenuItem;
				if (pasteToolStripMenuItem != null)
				{
					pasteToolStripMenuItem.Click -= value2;
				}
				this._pasteToolStripMenuItem = value;
				pasteToolStripMenuItem = this._pasteToolStripMenuItem;
				if (pasteToolStripMenuItem != null)
				{
					pasteToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem selectAllToolStripMenuItem
		{
			get
			{
				return this._selectAllToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.selectAllToolStripMenuItem_Click);
				ToolStripMenuItem selectAllToolStripMenuItem = this._selectAllToolStripMenuItem;
				if (selectAllToolStripMenuItem != null)
				{
					selectAllToolStripMenuItem.Click -= value2;
				}
				this._selectAllToolStripMenuItem = value;
				selectAllToolStripMenuItem = this._selectAllToolStripMenuItem;
				if (selectAllToolStripMenuItem != null)
				{
					selectAllToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripSeparator toolStripMenuItem2
		{
			get
			{
				return this._toolStripMenuItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._toolStripMenuItem2 = value;
			}
		}

		private ToolStripMenuItem undoToolStripMenuItem
		{
			get
			{
				return this._undoToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.undoToolStripMenuItem_Click);
				ToolStripMenuItem undoToolStripMenuItem = this._undoToolStripMenuItem;
				if (undoToolStripMenuItem != null)
				{
					undoToolStripMenuItem.Click -= value2;
				}
				this._undoToolStripMenuItem = value;
				undoToolStripMenuItem = this._undoToolStripMenuItem;
				if (undoToolStripMenuItem != null)
				{
					undoToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem redoToolStripMenuItem
		{
			get
			{
				return this._redoToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.redoToolStripMenuItem_Click);
				ToolStripMenuItem redoToolStripMenuItem = this._redoToolStripMenuItem;
				if (redoToolStripMenuItem != null)
				{
					redoToolStripMenuItem.Click -= value2;
				}
				this._redoToolStripMenuItem = value;
				redoToolStripMenuItem = this._redoToolStripMenuItem;
				if (redoToolStripMenuItem != null)
				{
					redoToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripSeparator toolStripMenuItem3
		{
			get
			{
				return this._toolStripMenuItem3;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._toolStripMenuItem3 = value;
			}
		}

		private ToolStripMenuItem findToolStripMenuItem
		{
			get
			{
				return this._findToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.findToolStripMenuItem_Click);
				ToolStripMenuItem findToolStripMenuItem = this._findToolStripMenuItem;
				if (findToolStripMenuItem != null)
				{
					findToolStripMenuItem.Click -= value2;
				}
				this._findToolStripMenuItem = value;
				findToolStripMenuItem = this._findToolStripMenuItem;
				if (findToolStripMenuItem != null)
				{
					findToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem replaceToolStripMenuItem
		{
			get
			{
				return this._replaceToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.replaceToolStripMenuItem_Click);
				ToolStripMenuItem replaceToolStripMenuItem = this._replaceToolStripMenuItem;
				if (replaceToolStripMenuItem != null)
				{
					replaceToolStripMenuItem.Click -= value2;
				}
				this._replaceToolStripMenuItem = value;
				replaceToolStripMenuItem = this._replaceToolStripMenuItem;
				if (replaceToolStripMenuItem != null)
				{
					replaceToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripSeparator toolStripMenuItem4
		{
			get
			{
				return this._toolStripMenuItem4;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._toolStripMenuItem4 = value;
			}
		}

		private ToolStripMenuItem autoIndentSelectedTextToolStripMenuItem
		{
			get
			{
				return this._autoIndentSelectedTextToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._autoIndentSelectedTextToolStripMenuItem = value;
			}
		}

		private ToolStripMenuItem commentSelectedToolStripMenuItem
		{
			get
			{
				return this._commentSelectedToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.commentSelectedToolStripMenuItem_Click);
				ToolStripMenuItem commentSelectedToolStripMenuItem = this._commentSelectedToolStripMenuItem;
				if (commentSelectedToolStripMenuItem != null)
				{
					commentSelectedToolStripMenuItem.Click -= value2;
				}
				this._commentSelectedToolStripMenuItem = value;
				commentSelectedToolStripMenuItem = this._commentSelectedToolStripMenuItem;
				if (commentSelectedToolStripMenuItem != null)
				{
					commentSelectedToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem uncommentSelectedToolStripMenuItem
		{
			get
			{
				return this._uncommentSelectedToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.uncommentSelectedToolStripMenuItem_Click);
				ToolStripMenuItem uncommentSelectedToolStripMenuItem = this._uncommentSelectedToolStripMenuItem;
				if (uncommentSelectedToolStripMenuItem != null)
				{
					uncommentSelectedToolStripMenuItem.Click -= value2;
				}
				this._uncommentSelectedToolStripMenuItem = value;
				uncommentSelectedToolStripMenuItem = this._uncommentSelectedToolStripMenuItem;
				if (uncommentSelectedToolStripMenuItem != null)
				{
					uncommentSelectedToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem cloneLinesToolStripMenuItem
		{
			get
			{
				return this._cloneLinesToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.cloneLinesToolStripMenuItem_Click);
				ToolStripMenuItem cloneLinesToolStripMenuItem = this._cloneLinesToolStripMenuItem;
				if (cloneLinesToolStripMenuItem != null)
				{
					cloneLinesToolStripMenuItem.Click -= value2;
				}
				this._cloneLinesToolStripMenuItem = value;
				cloneLinesToolStripMenuItem = this._cloneLinesToolStripMenuItem;
				if (cloneLinesToolStripMenuItem != null)
				{
					cloneLinesToolStripMenuItem.Click += value2;
				}
			}
		}

		private ToolStripMenuItem cloneLinesAndCommentToolStripMenuItem
		{
			get
			{
				return this._cloneLinesAndCommentToolStripMenuItem;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.cloneLinesAndCommentToolStripMenuItem_Click);
				ToolStripMenuItem cloneLinesAndCommentToolStripMenuItem = this._cloneLinesAndCommentToolStripMenuItem;
				if (cloneLinesAndCommentToolStripMenuItem != null)
				{
					cloneLinesAndCommentToolStripMenuItem.Click -= value2;
				}
				this._cloneLinesAndCommentToolStripMenuItem = value;
				cloneLinesAndCommentToolStripMenuItem = this._cloneLinesAndCommentToolStripMenuItem;
				if (cloneLinesAndCommentToolStripMenuItem != null)
				{
					cloneLinesAndCommentToolStripMenuItem.Click += value2;
				}
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItem_AggiungiSegnalibro
		{
			get
			{
				return this._ToolStripMenuItem_AggiungiSegnalibro;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ToolStripMenuItem_AggiungiSegnalibro_Click);
				ToolStripMenuItem toolStripMenuItem_AggiungiSegnalibro = this._ToolStripMenuItem_AggiungiSegnalibro;
				if (toolStripMenuItem_AggiungiSegnalibro != null)
				{
					toolStripMenuItem_AggiungiSegnalibro.Click -= value2;
				}
				this._ToolStripMenuItem_AggiungiSegnalibro = value;
				toolStripMenuItem_AggiungiSegnalibro = this._ToolStripMenuItem_AggiungiSegnalibro;
				if (toolStripMenuItem_AggiungiSegnalibro != null)
				{
					toolStripMenuItem_AggiungiSegnalibro.Click += value2;
				}
			}
		}

		internal virtual ToolStripMenuItem ToolStripMenuItem_RimuoviSegnalibro
		{
			get
			{
				return this._ToolStripMenuItem_RimuoviSegnalibro;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value2 = new EventHandler(this.ToolStripMenuItem_RimuoviSegnalibro_Click);
				ToolStripMenuItem toolStripMenuItem_RimuoviSegnalibro = this._ToolStripMenuItem_RimuoviSegnalibro;
				if (toolStripMenuItem_RimuoviSegnalibro != null)
				{
					toolStripMenuItem_RimuoviSegnalibro.Click -= value2;
				}
				this._ToolStripMenuItem_RimuoviSegnalibro = value;
				toolStripMenuItem_RimuoviSegnalibro = this._ToolStripMenuItem_RimuoviSegnalibro;
				if (toolStripMenuItem_RimuoviSegnalibro != null)
				{
					toolStripMenuItem_RimuoviSegnalibro.Click += value2;
				}
			}
		}

		internal virtual System.Windows.Forms.ToolTip ToolTip_Selection
		{
			get
			{
				return this._ToolTip_Selection;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.Windows.Forms.DrawToolTipEventHandler value2 = new System.Windows.Forms.DrawToolTipEventHandler(this.ToolTip_Selection_Draw);
				System.Windows.Forms.PopupEventHandler value3 = new System.Windows.Forms.PopupEventHandler(this.ToolTip_Selection_Popup);
				System.Windows.Forms.ToolTip toolTip_Selection = this._ToolTip_Selection;
				if (toolTip_Selection != null)
				{
					toolTip_Selection.Draw -= value2;
					toolTip_Selection.Popup -= value3;
				}
				this._ToolTip_Selection = value;
				toolTip_Selection = this._ToolTip_Selection;
				if (toolTip_Selection != null)
				{
					toolTip_Selection.Draw += value2;
					toolTip_Selection.Popup += value3;
				}
			}
		}

		internal virtual ContextMenuBar ContextMenuBar1
		{
			get
			{
				return this._ContextMenuBar1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ContextMenuBar1 = value;
			}
		}

		internal virtual ButtonItem ButtonItem1_ContexMenu
		{
			get
			{
				return this._ButtonItem1_ContexMenu;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ButtonItem1_ContexMenu = value;
			}
		}

		internal virtual ButtonItem ButtonItem1
		{
			get
			{
				return this._ButtonItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ButtonItem1 = value;
			}
		}

		internal virtual TextBoxItem TextBoxItem1
		{
			get
			{
				return this._TextBoxItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBoxItem1 = value;
			}
		}

		internal virtual ButtonItem ButtonItem2
		{
			get
			{
				return this._ButtonItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._ButtonItem2 = value;
			}
		}

		internal virtual LabelItem LabelItem2
		{
			get
			{
				return this._LabelItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._LabelItem2 = value;
			}
		}

		internal virtual TextBoxItem TextBoxItem2
		{
			get
			{
				return this._TextBoxItem2;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._TextBoxItem2 = value;
			}
		}

		internal virtual LabelItem LabelItem1
		{
			get
			{
				return this._LabelItem1;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._LabelItem1 = value;
			}
		}

		private static List<string> _CategoriesName = new List<string>();

		private static Dictionary<string, string> _CategoriesElements = new Dictionary<string, string>();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private static List<AutocompleteItem> _AutoCompleteList = new List<AutocompleteItem>();

		private static List<torleDexScriptEditor> _Instances = new List<torleDexScriptEditor>();

		public class ElemTobeReplaced
		{
			public ElemTobeReplaced()
			{
			}

			public Range _oldRange;

			public string _NewWord;
		}

		private class UfnTAG
		{
			public UfnTAG(beeUserFunctionManager.beeOptimizerUserFunction fn, string filename)
			{
				this.fn = fn;
				this.filename = filename;
			}

			public beeUserFunctionManager.beeOptimizerUserFunction fn;

			public string filename;
		}

		public class OpenUFNRequestedEventArg : EventArgs
		{
			public OpenUFNRequestedEventArg(beeUserFunctionManager.beeOptimizerUserFunction ufn, string FileName)
			{
				this.Ufn = ufn;
				this.FileName = FileName;
			}

			public beeUserFunctionManager.beeOptimizerUserFunction Ufn;

			public string FileName;
		}

		public class AutocompleteItemComparer : IEqualityComparer<AutocompleteItem>
		{
			public AutocompleteItemComparer()
			{
			}

			public bool Equals(AutocompleteItem x, AutocompleteItem y)
			{
				bool result;
				if ((object)x == (object)y)
				{
					result = true;
				}
				else if ((object)x == null || (object)y == null)
				{
					result = false;
				}
				else
				{
					result = (Operators.CompareString(x.Text, y.Text, false) == 0);
				}
				return result;
			}

			public int GetHashCode(AutocompleteItem obj)
			{
				checked
				{
					int result;
					if ((object)obj == null)
					{
						result = 0;
					}
					else
					{
						result = ((obj.Text != null) ? obj.Text.GetHashCode() : 0);
					}
					return result;
				}
			}
		}

		public enum Lingua
		{
			Italiano = 2,
			Inglese = 4,
			Spagnolo = 8,
			Tedesco = 16,
			NotDefined = 32
		}

		public delegate void OpenUfnRequestedEventHandler(object sender, torleDexScriptEditor.OpenUFNRequestedEventArg e);
	}
}
