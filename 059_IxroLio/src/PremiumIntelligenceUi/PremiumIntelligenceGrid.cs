/*
 * Builds, once per type, the static column metadata for a grid control: a category tree of column
 * ids, header, title and tooltip text keyed by column id, and several fixed column lists. Dispose
 * detaches the grid's event handlers and releases the grid rows, the entry lists and the
 * calculator state. The entry lists are guarded by a lock on the control instance. Dispose and the
 * custom row-count message both take that lock, so a refresh never reads the filtered list while
 * it is being cleared and set to null.
 */
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools;
using IxroLio.Tools.Resources;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PremiumIntelligenceUi
{
	internal sealed partial class PremiumIntelligenceGrid : UserControl
	{
		/// <summary>
		/// Static constructor that fills every static field. Later steps read RootCategory and
		/// ColumnTooltips, so the order of assignments matters.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static PremiumIntelligenceGrid()
		{
			PremiumEntryList.EnsureInitialized();
			// RootCategory is kept as its own field because it is added to ColumnCategories below
			// and removed again at the end. Its Childs also decide which tooltips get pruned.
			RootCategory = new PropertyCategory<ColumnId>
			{
				Name = CtlPremiumIntelligence.LookupString050(),
				Childs = new List<ColumnId>
				{
					ColumnId.Column24,
					ColumnId.Column25,
					ColumnId.Column26,
					ColumnId.Column27,
					ColumnId.Column28,
					ColumnId.Column29
				}
			};
			// The top category has no Childs, only SubItems. Its five named groups hold 25 ids,
			// and RootCategory adds six more, so each of the 31 ids Column00 to Column30 appears
			// exactly once in the tree.
			ColumnCategories = new PropertyCategory<ColumnId>
			{
				Name = SymbolGridControl.DecodeString(151282081, 2, 9),
				Childs = null,
				SubItems = new List<PropertyCategory<ColumnId>>
				{
					new PropertyCategory<ColumnId>
					{
						// Group names come from resource lookups, not literals, so display text
						// changes belong in the resources.
						Name = CtlPremiumIntelligence.LookupString031(),
						Childs = new List<ColumnId>
						{
							ColumnId.Column00,
							ColumnId.Column01,
							ColumnId.Column02,
							ColumnId.Column03,
							ColumnId.Column04,
							ColumnId.Column05
						}
					},
					new PropertyCategory<ColumnId>
					{
						Name = CtlPremiumIntelligence.LookupString049(),
						Childs = new List<ColumnId>
						{
							ColumnId.Column06,
							ColumnId.Column07,
							ColumnId.Column08,
							ColumnId.Column09,
							ColumnId.Column21,
							ColumnId.Column10
						}
					},
					new PropertyCategory<ColumnId>
					{
						Name = CtlPremiumIntelligence.LookupString030(),
						Childs = new List<ColumnId>
						{
							ColumnId.Column11,
							ColumnId.Column12,
							ColumnId.Column13,
							ColumnId.Column14,
							ColumnId.Column15
						}
					},
					new PropertyCategory<ColumnId>
					{
						Name = CtlPremiumIntelligence.LookupString017(),
						Childs = new List<ColumnId>
						{
							ColumnId.Column16,
							ColumnId.Column17,
							ColumnId.Column18,
							ColumnId.Column19,
							ColumnId.Column20
						}
					},
					new PropertyCategory<ColumnId>
					{
						Name = CtlPremiumIntelligence.LookupString032(),
						Childs = new List<ColumnId>
						{
							ColumnId.Column22,
							ColumnId.Column23,
							ColumnId.Column30
						}
					},
					RootCategory
				}
			};
			// Every id from Column00 to Column30 has a header, so a header lookup by any column id
			// finds an entry. Titles and tooltips cover only some columns, so lookups there can
			// miss.
			ColumnHeaders = new Dictionary<ColumnId, string>
			{
				{
					ColumnId.Column00,
					CtlPremiumIntelligence.LookupString070()
				},
				{
					ColumnId.Column01,
					CtlPremiumIntelligence.LookupString069()
				},
				{
					ColumnId.Column02,
					CtlPremiumIntelligence.LookupString026()
				},
				{
					ColumnId.Column03,
					CtlPremiumIntelligence.LookupString053()
				},
				{
					ColumnId.Column04,
					CtlPremiumIntelligence.LookupString062()
				},
				{
					ColumnId.Column05,
					CtlPremiumIntelligence.LookupString021()
				},
				{
					ColumnId.Column06,
					CtlPremiumIntelligence.LookupString007()
				},
				{
					ColumnId.Column07,
					CtlPremiumIntelligence.LookupString002()
				},
				{
					ColumnId.Column08,
					CtlPremiumIntelligence.LookupString033()
				},
				{
					ColumnId.Column09,
					CtlPremiumIntelligence.LookupString014()
				},
				{
					ColumnId.Column10,
					CtlPremiumIntelligence.LookupString073()
				},
				{
					ColumnId.Column11,
					CtlPremiumIntelligence.LookupString022()
				},
				{
					ColumnId.Column12,
					CtlPremiumIntelligence.LookupString027()
				},
				{
					ColumnId.Column13,
					CtlPremiumIntelligence.LookupString068()
				},
				{
					ColumnId.Column14,
					CtlPremiumIntelligence.LookupString071()
				},
				{
					ColumnId.Column15,
					CtlPremiumIntelligence.LookupString051()
				},
				{
					ColumnId.Column16,
					CtlPremiumIntelligence.LookupString015()
				},
				{
					ColumnId.Column17,
					CtlPremiumIntelligence.LookupString016()
				},
				{
					ColumnId.Column18,
					CtlPremiumIntelligence.LookupString019()
				},
				{
					ColumnId.Column19,
					CtlPremiumIntelligence.LookupString020()
				},
				{
					ColumnId.Column20,
					CtlPremiumIntelligence.LookupString018()
				},
				{
					ColumnId.Column21,
					CtlPremiumIntelligence.LookupString038()
				},
				{
					ColumnId.Column22,
					CtlPremiumIntelligence.LookupString036()
				},
				{
					ColumnId.Column23,
					CtlPremiumIntelligence.LookupString058()
				},
				{
					ColumnId.Column24,
					CtlPremiumIntelligence.LookupString005()
				},
				{
					ColumnId.Column25,
					CtlPremiumIntelligence.LookupString046()
				},
				{
					ColumnId.Column26,
					CtlPremiumIntelligence.LookupString028()
				},
				{
					ColumnId.Column27,
					CtlPremiumIntelligence.LookupString072()
				},
				{
					ColumnId.Column28,
					CtlPremiumIntelligence.LookupString066()
				},
				{
					ColumnId.Column29,
					CtlPremiumIntelligence.LookupString039()
				},
				{
					ColumnId.Column30,
					CtlPremiumIntelligence.LookupString055()
				}
			};
			// Six titles. Column22 and Column23 belong to the fifth named group, and the other
			// four belong to RootCategory.
			ColumnTitles = new Dictionary<ColumnId, string>
			{
				{
					ColumnId.Column22,
					CtlPremiumIntelligence.LookupString035()
				},
				{
					ColumnId.Column23,
					CtlPremiumIntelligence.LookupString057()
				},
				{
					ColumnId.Column24,
					CtlPremiumIntelligence.LookupString004()
				},
				{
					ColumnId.Column29,
					CtlPremiumIntelligence.LookupString040()
				},
				{
					ColumnId.Column25,
					CtlPremiumIntelligence.LookupString045()
				},
				{
					ColumnId.Column28,
					CtlPremiumIntelligence.LookupString065()
				}
			};
			// Eight tooltips before pruning. After the loop at the end of this constructor, only
			// Column22, Column23 and Column30 keep theirs.
			ColumnTooltips = new Dictionary<ColumnId, string>
			{
				{
					ColumnId.Column22,
					CtlPremiumIntelligence.LookupString037()
				},
				{
					ColumnId.Column23,
					CtlPremiumIntelligence.LookupString059()
				},
				{
					ColumnId.Column30,
					CtlPremiumIntelligence.LookupString056()
				},
				{
					ColumnId.Column24,
					CtlPremiumIntelligence.LookupString006()
				},
				{
					ColumnId.Column26,
					CtlPremiumIntelligence.LookupString029()
				},
				{
					ColumnId.Column29,
					CtlPremiumIntelligence.LookupString041()
				},
				{
					ColumnId.Column25,
					CtlPremiumIntelligence.LookupString047()
				},
				{
					ColumnId.Column28,
					CtlPremiumIntelligence.LookupString067()
				}
			};
			// Unlike the arrays below, this is a List, so its contents can be changed after
			// construction.
			VisibleColumns = new List<ColumnId>
			{
				ColumnId.Column09,
				ColumnId.Column21,
				ColumnId.Column16,
				ColumnId.Column17,
				ColumnId.Column18,
				ColumnId.Column19,
				ColumnId.Column20
			};
			// Eighteen ids, none of them from RootCategory. Column16 is in VisibleColumns but not
			// in this selection.
			DefaultSelection = new ColumnId[]
			{
				ColumnId.Column00,
				ColumnId.Column01,
				ColumnId.Column02,
				ColumnId.Column03,
				ColumnId.Column04,
				ColumnId.Column05,
				ColumnId.Column22,
				ColumnId.Column23,
				ColumnId.Column30,
				ColumnId.Column06,
				ColumnId.Column07,
				ColumnId.Column09,
				ColumnId.Column10,
				ColumnId.Column11,
				ColumnId.Column17,
				ColumnId.Column18,
				ColumnId.Column19,
				ColumnId.Column20
			};
			// Mixes three RootCategory columns with Column21, which sits in the second named
			// group.
			GroupOneColumns = new ColumnId[]
			{
				ColumnId.Column24,
				ColumnId.Column25,
				ColumnId.Column27,
				ColumnId.Column21
			};
			GroupTwoColumns = new ColumnId[]
			{
				ColumnId.Column28,
				ColumnId.Column29
			};
			GroupThreeColumns = new ColumnId[]
			{
				ColumnId.Column26
			};
			// Removes the same RootCategory instance added above, leaving five SubItems. Its
			// columns still have headers and titles.
			ColumnCategories.SubItems.Remove(RootCategory);
			// Trace: Column24, 25, 26, 28 and 29 lose their tooltips. Column27 never had one, and
			// Dictionary.Remove on a missing key just returns false.
			foreach (ColumnId item in RootCategory.Childs)
			{
				ColumnTooltips.Remove(item);
			}
		}

		/// <summary>
		/// Handlers are detached before the data is cleared, so grid events raised during teardown
		/// no longer reach this control's methods.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true. On the finalizer path, control
			// goes straight to the base class.
			if (disposing)
			{
				((SuperGridControl)this.superGrid).SortChanged -= HandleGridRefresh;
				((SuperGridControl)this.superGrid).RowDoubleClick -= OnRowDoubleClick;
				((SuperGridControl)this.superGrid).RefreshFilter -= HandleRefreshFilter;
				((SuperGridControl)this.superGrid).LoadVirtualRow -= HandleVirtualRow;
				((SuperGridControl)this.superGrid).GetCellStyle -= OnGetCellStyle;
				((SuperGridControl)this.superGrid).GetCellFormattedValue -= FormatGridCell;
				((SuperGridControl)this.superGrid).Scroll -= OnGridScroll;
				((SuperGridControl)this.superGrid).FilterBeginEdit -= HandleFilterBeginEdit;
				((SuperGridControl)this.superGrid).CellMouseUp -= GridCellMouseDown;
				// The menu item is owned by calculatorState, so its Click handler has to be
				// removed separately from the grid's handlers.
				this.calculatorState.SecondMenuItem.Click -= RefreshSelectedEntry;
				// The virtual row count drops to zero and the rows are cleared before the backing
				// lists are emptied.
				this.superGrid.PrimaryGrid.VirtualRowCount = 0;
				this.superGrid.PrimaryGrid.Rows.Clear();
				// Same lock as the 1026 message in WndProc, so a row-count refresh cannot overlap
				// the clear and the null assignment.
				lock (this)
				{
					this.entries.Clear();
					this.filteredEntries.Clear();
					// After this, the 1026 handler's null-conditional read gives a row count of
					// zero.
					this.filteredEntries = null;
				}
				this.selectedRow = null;
				this.calculatorState.piEntry = null;
				this.SymbolGroups.Clear();
				// The null-conditional operators cover a timer or component container that was
				// never created.
				this.calculatorState.refreshTimer?.Dispose();
				this.calculatorState.refreshTimer = null;
				this.calculatorState.Components?.Dispose();
				this.calculatorState.Components = null;
			}
			base.Dispose(disposing);
		}

		[System.Security.SecurityCritical]
		protected override void WndProc(ref Message m)
		{
			// The message id is compared as an unsigned value.
			uint msg = (uint)m.Msg;
			// 1025 is WM_USER (1024) plus one. It returns without calling base, so the default
			// window procedure never sees it.
			if (msg == 1025)
			{
				// Copies the control's current Font onto the primary grid, together with the two
				// fixed arguments.
				SkewCalculator.SetPanelFont(this.superGrid.PrimaryGrid, this.Font, 'ȃ', 585);
				return;
			}
			// 1026 is WM_USER plus two. It resynchronises the virtual row count with the filtered
			// entries.
			if (msg == 1026)
			{
				lock (this)
				{
					// The count is set to zero first and then to the current count, so it is
					// assigned again even when the number of entries has not changed.
					this.superGrid.PrimaryGrid.VirtualRowCount = 0;
					((SuperGridControl)this.superGrid).PrimaryGrid.VirtualRowCount = filteredEntries?.Count ?? 0;
				}
				return;
			}
			// Every other message goes to the standard UserControl handling.
			base.WndProc(ref m);
		}
	}
}
