/*
 * Holds thin generic wrappers that set or read single properties on Windows Forms and DotNetBar
 * controls, plus a nested ResultItem that holds one search condition. ResultItem.Serialize writes
 * its fields into a private memory buffer after a format marker and a version number, then passes
 * that buffer to LoadSave.Write. Deserialize fills a memory stream from the reader, rewinds it and
 * reads the same fields in the same order. Both methods log exceptions instead of throwing them.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using calneVo;
using zalneBex;
using DataFeed;
using IxroLio.Search.Engine;

#endregion

namespace IxroLio.Search.UI.SimpleDesign
{
	public partial class CtlSimpleResultsList : UserControl
	{
		/// <summary>
		/// Each wrapper forwards one property access or call; the trailing key arguments take no
		/// part in the result.
		/// </summary>
		internal static void SetTopDockSite<T0, T1>(T1 manager, T0 dockSite, short key1, int key2) where T0 : DockSite where T1 : DotNetBarManager
		{
			manager.TopDockSite = dockSite;
		}

		internal static void SetLicenseKey<T0, T1>(T1 ribbonBar, T0 licenseKey, Char key1, Char key2) where T0 : class where T1 : RibbonBar
		{
			// The double cast through object compiles for any reference type T0, but at run time
			// it throws InvalidCastException unless licenseKey is a string or null.
			ribbonBar.LicenseKey = (string)(object)licenseKey;
		}

		internal static bool AreAssembliesEqual<T0, T1>(T0 first, T1 second, short key1, short key2) where T0 : System.Reflection.Assembly where T1 : System.Reflection.Assembly
		{
			System.Reflection.Assembly firstAssembly = first;
			System.Reflection.Assembly secondAssembly = second;
			return firstAssembly != secondAssembly;
		}

		internal static DialogResult ShowCommonDialog<T0>(T0 dialog, Char key1, Char key2) where T0 : CommonDialog
		{
			return dialog.ShowDialog();
		}

		internal static void SetHorizontalText<T0>(T0 tabControl, bool value, Char key1, int key2) where T0 : SuperTabControl
		{
			tabControl.HorizontalText = value;
		}

		internal sealed partial class ResultItem
		{
			/// <summary>
			/// This is written first and checked first on read; a stream whose first int differs
			/// makes Deserialize return null instead of an item.
			/// </summary>
			private const int FormatMarker = 876177115;

			/// <summary>
			/// The default applies only to items built directly; Deserialize always sets this field
			/// from the stream.
			/// </summary>
			public StrategyContext.Properties StrategyProperties = StrategyContext.Properties.DownsideBreakEvenPercent;
			public bool IsActive;
			public bool IsExact;
			public SearchOperator Operator;
			public double Threshold;

			internal void Serialize(BinaryWriter writer)
			{
				// A null writer is ignored silently: nothing is written and nothing is logged.
				if (writer == null)
					return;

				using (MemoryStream stream = new MemoryStream())
				{
					using (BinaryWriter buffer = new BinaryWriter(stream))
					{
						try
						{
							// The field order here defines the format: marker, version 1,
							// property, operator, exact flag, threshold, active flag. Deserialize
							// must read them in this same sequence.
							SearchPanels.SearchWizardPanel.WriteInt(buffer, FormatMarker, 533, 'Ȟ');
							SearchPanels.SearchWizardPanel.WriteInt(buffer, 1, 188, '·');
							SearchPanels.SearchWizardPanel.WriteInt(buffer, (int)StrategyProperties, 792, '̓');
							SearchPanels.SearchWizardPanel.WriteInt(buffer, (int)Operator, 818, '̹');
							IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag(buffer, IsExact, '͢', 788);
							SearchPanels.LegEditorControl.WriteDouble(buffer, Threshold, 635, 'ɗ');
							IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.WriteFlag(buffer, IsActive, 'a', 23);
							// The buffer reaches the outer writer only after every field has been
							// written to it, so an exception above leaves nothing from this item
							// in the output.
							LoadSave.Write(writer, stream);
						}
						catch (Exception ex)
						{
							// Errors are logged and swallowed, so the caller cannot tell that the
							// item was not written.
							Logger.Iceberg.Error(ex);
						}
					}
				}
			}

			internal static ResultItem Deserialize(BinaryReader reader)
			{
				if (reader == null)
					return null;

				ResultItem item;
				using (MemoryStream stream = new MemoryStream())
				{
					SearchPanels.MoneynessRangePanel.ReadFromStream(reader, stream, 'Ǌ', 'Ƈ');
					// The memory stream is rewound after it is filled so that the marker check
					// reads from its first byte.
					SearchPanels.ControlHelpers.SeekStream(stream, 0L, SeekOrigin.Begin, 921, 938);

					using (BinaryReader buffer = new BinaryReader(stream))
					{
						try
						{
							if (global::SearchPanels.ControlHelpers.ReadInt(buffer, 260, 274) != FormatMarker)
							{
								item = null;
							}
							else
							{
								// The version number is read and discarded, so any version value
								// is accepted.
								global::SearchPanels.ControlHelpers.ReadInt(buffer, 800, 822);
								item = new ResultItem
								{
									StrategyProperties = (StrategyContext.Properties)global::SearchPanels.ControlHelpers.ReadInt(buffer, 590, 600),
									Operator = (SearchOperator)global::SearchPanels.ControlHelpers.ReadInt(buffer, 680, 702),
									IsExact = SearchPanels.LegEditorControl2.ReadFlag(buffer, 497, 'Ʃ'),
									Threshold = SearchPanels.SearchPageControl.ReadDoubleValue(buffer, 498, 495),
									IsActive = buffer.ReadBoolean()
								};
							}
						}
						catch (Exception ex)
						{
							// Any read failure, such as a truncated buffer, is logged and turned
							// into a null result.
							Logger.Iceberg.Error(ex);
							item = null;
						}
					}
				}
				return item;
			}

			internal static void SetColumnWidth<T0>(T0 style, float width, short key1, short key2) where T0 : System.Windows.Forms.ColumnStyle
			{
				style.Width = width;
			}

			internal static bool AreSymbolSelectionsEqual<T0, T1>(T1 first, T0 second, Char key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
			{
				// The comparison uses the SymbolSelection static type, so an == operator defined
				// by SymbolSelection applies; otherwise this compares references.
				SymbolSelection firstSelection = first;
				SymbolSelection secondSelection = second;
				return firstSelection == secondSelection;
			}

			internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, short key1, short key2) where T0 : PanelControl
			{
				return panel.StyleMouseDown;
			}

			internal static ElementStyle GetCommandsBackgroundStyle<T0>(T0 calendarItem, int key1, int key2) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
			{
				// The as cast returns null instead of throwing when the style is not an
				// ElementStyle.
				return calendarItem.CommandsBackgroundStyle as ElementStyle;
			}

			internal static GridColumnHeader GetColumnHeader<T0>(T0 panel, short key1, Char key2) where T0 : GridPanel
			{
				return panel.ColumnHeader;
			}
		}
	}
}
