/*
 * A virtual-mode details list view that resizes its columns from per-column settings each time it
 * is resized. Settings are kept in a dictionary keyed by column display index. AutoSizeColumns
 * reads them, measures header or row text, gives unlocked columns their measured width and splits
 * the leftover client width evenly among locked columns. Row text for measuring comes from raising
 * the retrieve-virtual-item path row by row. Static helpers wrap string replace, string equality,
 * date parsing and a grid button editor flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace FeedReader
{
	internal sealed partial class VirtualListView : ListViewEx
	{
		public VirtualListView()
		{
			// Rows are not held in Items but supplied through RetrieveVirtualItem, which
			// AutoSizeColumns also calls to read cell text.
			this.VirtualMode = true;
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.View = View.Details;
		}

		/// <summary>
		/// Hidden from the designer so the dictionary is not written into designer code; callers
		/// fill it through this getter, which always returns the same instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<int, ColumnSettings> ColumnSettingsByIndex
		{
			get
			{
				return this.columnSettings;
			}
		}

		public void ApplyView(View view)
		{
		}

		public void AutoSizeColumns()
		{
			try
			{
				// BeginUpdate comes before the empty-columns check, so the early return still
				// passes through finally and EndUpdate stays balanced.
				this.BeginUpdate();
				if (this.Columns.Count < 1)
				{
					return;
				}
				Dictionary<int, int> widths = new Dictionary<int, int>();
				int lockedCount = 0;
				System.Drawing.Size size = this.ClientSize;
				// Six pixels are held back. Each fixed or measured width is subtracted from
				// remaining, and what is left is what locked columns share.
				int remaining = size.Width - 6;

				foreach (ColumnHeader columnHeader in this.Columns)
				{
					ColumnSettings settings;
					if (!this.ColumnSettingsByIndex.TryGetValue(columnHeader.DisplayIndex, out settings))
					{
						settings = null;
					}
					// A column with no settings keeps its current width, which still counts
					// against remaining.
					if (settings == null)
					{
						widths.Add(columnHeader.DisplayIndex, columnHeader.Width);
						remaining -= columnHeader.Width;
						continue;
					}

					// A negative configured width becomes zero. Measuring can only raise it, and
					// styles other than the two handled keep it as is.
					int width = settings.Width > 0 ? settings.Width : 0;
					switch (settings.AutoResizeStyle)
					{
					case ColumnHeaderAutoResizeStyle.HeaderSize:
						{
							Size headerSize = TextRenderer.MeasureText(columnHeader.Text, this.Font);
							width = Math.Max(width, headerSize.Width + 8);
							break;
						}
					case ColumnHeaderAutoResizeStyle.ColumnContent:
						// Each virtual row is retrieved and measured, which costs one event and
						// one text measurement per row; null items are skipped.
						for (int i = 0; i < this.VirtualListSize; i++)
						{
							RetrieveVirtualItemEventArgs args = new RetrieveVirtualItemEventArgs(i);
							this.OnRetrieveVirtualItem(args);
							if (args.Item == null)
							{
								continue;
							}
							string text = string.Empty;
							if (columnHeader.DisplayIndex != 0)
							{
								text = args.Item.SubItems[columnHeader.DisplayIndex].Text;
							}
							else
							{
								text = args.Item.Text;
							}
							Size textSize = TextRenderer.MeasureText(text, this.Font);
							width = Math.Max(width, textSize.Width + 8);
						}
						break;
					}

					// Locked columns are only counted here; the last pass sets their width.
					if (settings.Locked)
					{
						lockedCount++;
					}
					else
					{
						widths.Add(columnHeader.DisplayIndex, width);
					}
				}

				foreach (ColumnHeader columnHeader in this.Columns)
				{
					ColumnSettings settings;
					if (!this.ColumnSettingsByIndex.TryGetValue(columnHeader.DisplayIndex, out settings))
					{
						settings = null;
					}
					if (settings == null || settings.Locked)
					{
						continue;
					}
					int width;
					if (!widths.TryGetValue(columnHeader.DisplayIndex, out width))
					{
						width = -1;
					}
					if (width >= 0)
					{
						columnHeader.Width = width;
						remaining -= width;
					}
				}

				if (lockedCount > 0)
				{
					// Example: client width 506 gives 500. A 100-wide column without settings and
					// a 150-wide unlocked column leave 250, so two locked columns get 125 each and
					// three get Math.Round(83.33) = 83.
					int sharedWidth = (int)System.Math.Round(remaining / (double)lockedCount);
					foreach (ColumnHeader columnHeader in this.Columns)
					{
						ColumnSettings settings;
						if (!this.ColumnSettingsByIndex.TryGetValue(columnHeader.DisplayIndex, out settings))
						{
							settings = null;
						}
						if (settings != null && settings.Locked)
						{
							columnHeader.Width = sharedWidth;
						}
					}
				}
			}
			finally
			{
				base.EndUpdate();
			}
		}

		protected override void OnVirtualItemsSelectionRangeChanged(ListViewVirtualItemsSelectionRangeChangedEventArgs e)
		{
			base.OnVirtualItemsSelectionRangeChanged(e);
		}

		protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs retrieveVirtualItemEventArgs)
		{
			base.OnRetrieveVirtualItem(retrieveVirtualItemEventArgs);
		}

		protected override void OnRegionChanged(EventArgs e)
		{
			base.OnRegionChanged(e);
		}

		protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
		{
			base.OnColumnWidthChanging(e);
		}

		protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
		{
			base.OnColumnWidthChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Columns are resized before base handling on every resize, so locked columns follow
			// the new client width.
			this.AutoSizeColumns();
			base.OnResize(e);
		}

		internal static string ReplaceText<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			// The arguments are cast with as, so a non-string text becomes null and Replace then
			// throws NullReferenceException.
			return (text as string).Replace(oldValue as string, newValue as string);
		}

		internal static bool AreEqual<T0, T1>(T0 left, T1 right, char key1, int key2) where T0 : class where T1 : class
		{
			// Non-string arguments become null, two nulls compare equal, and the comparison is
			// ordinal.
			return string.Equals(left as string, right as string);
		}

		internal static bool TryParseDate<T0>(T0 text, ref DateTime date, int key1, int key2) where T0 : class
		{
			// Parses with the current culture; on failure, date is overwritten with
			// default(DateTime) and false is returned.
			return DateTime.TryParse(text as string, out date);
		}

		internal static void GetCellVisualStyle<T0>(T0 editor, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl
		{
			editor.UseCellValueAsButtonText = value;
		}

		/// <summary>
		/// Keyed by ColumnHeader.DisplayIndex rather than Columns position, so reordering columns
		/// changes which settings apply.
		/// </summary>
		private readonly Dictionary<int, ColumnSettings> columnSettings = new Dictionary<int, ColumnSettings>();

		/// <summary>
		/// Sizing rule read by AutoSizeColumns: Width is the starting width, AutoResizeStyle picks
		/// header or content measuring, and Locked makes the column take an equal share of the
		/// leftover width.
		/// </summary>
		public sealed class ColumnSettings
		{
			public ColumnHeaderAutoResizeStyle AutoResizeStyle;
			public bool Locked;
			public int Width;

			// The string table that DecodeString reads is not in the source, so it returns no text.
			internal static string DecodeString(object table, int index, int key, char salt)
			{
				return "";
			}

			// The portfolio total's format is a text of that table (none here), in the invariant culture as the portfolio's cells.
			internal static readonly string TotalFormat = "";
			/// <summary>
			/// The invariant culture keeps the formatted total the same whatever the machine's
			/// regional settings.
			/// </summary>
			internal static readonly IFormatProvider TotalCulture = System.Globalization.CultureInfo.InvariantCulture;

			// The colour is chosen by the keys alone, whose table is not in the source (as DataFeed's proxy of this form).
			internal static System.Drawing.Color GetAccentColor(int key1, char key2) => System.Drawing.Color.Empty;

			/// <summary>
			/// The scanner's designer controls, held together in one value.
			/// </summary>
			internal struct FormControls
			{
				public IContainer Components;
				public List<DevComponents.DotNetBar.SuperGrid.GridColumn> Columns;
				public DevComponents.DotNetBar.SuperGrid.GridColumn ColumnFirst;
				public DevComponents.DotNetBar.SuperGrid.GridColumn ColumnSecond;
				public DevComponents.DotNetBar.SuperGrid.GridColumn ColumnThird;
				public DevComponents.DotNetBar.ButtonX ButtonAdd;
				public DevComponents.DotNetBar.ButtonX ButtonClear;
				public DevComponents.DotNetBar.ButtonX ButtonEdit;
				public DevComponents.DotNetBar.ButtonX ButtonRemove;
				public ContextMenuStrip ContextMenu;
				public int ItemCount;
				public ListViewEx ListView;
				public ToolStripMenuItem MenuItemCopy;
				public ToolStripMenuItem MenuItemDelete;
				public ToolStripMenuItem MenuItemMoveDown;
				public ToolStripMenuItem MenuItemMoveUp;
				public ToolStripMenuItem MenuItemPaste;
				public ToolStripMenuItem MenuItemProperties;
				public ToolStripMenuItem MenuItemRename;
				public OpenFileDialog OpenDialog;
				public DevComponents.DotNetBar.PanelEx PanelLeft;
				public DevComponents.DotNetBar.PanelEx PanelRight;
			}
		}
	}
}
