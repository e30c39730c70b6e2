/*
 * Static generic helpers that each perform one property write or call on a chart item, a WinForms
 * control, a DotNetBar docking object, an assembly pair or a stream, driven by a switch-based
 * state loop. In each method the key test starts with the counter at zero and compares ((key ^
 * check) minus a method-specific constant) XOR counter against zero, or against small case numbers
 * in the multi-way methods, to decide whether the target member is touched. Many transitions take
 * their next state from entries of the shared static byte arrays ctlStrategyEvolutionSegment.Ⴀ and
 * ByteTable.Ⴗ, and several methods AND-mask bytes in those arrays. The path taken can therefore
 * depend on array contents at call time, and one call can change what later calls read. A nested
 * class pairs a singleton instance with key selectors over date-keyed snapshot entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using IxroLio.UI;
using Bar = DevComponents.DotNetBar.Bar;

namespace Analysis.Snapshots
{
	internal sealed partial class ChartStyleControl : AbstractPartControl
	{
		/// <summary>
		/// Writes color to one of four members, chosen by key ^ check when the counter is 0: 11
		/// selects MarkerBorderColor, 12 BorderColor, 13 Color, 14 MarkerColor; any other value
		/// goes to state 8. For example, key 'a' (97) with check 108 gives 97 ^ 108 = 13, so (13 -
		/// 11) ^ 0 = 2 leads to state 5 and Color is set.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyColors<TItem>(TItem item, Color color, char key, char check) where TItem : DataPointCustomProperties
		{
			int counter = 0;
			int parity = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 7;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					// The entry state is read from the segment array rather than fixed, so the
					// first tested state depends on that byte.
					state = segmentTable[87] - 215;
					break;
				case 9:
					switch (((key ^ check) - 11) ^ counter)
					{
					case 0:
						state = 1;
						break;
					case 1:
						state = 0;
						break;
					case 2:
						state = 5;
						break;
					case 3:
						state = 6;
						break;
					default:
						state = 8;
						break;
					}
					break;
				case 8:
					state = byteTable[78];
					break;
				case 1:
				case 12:
					item.MarkerBorderColor = color;
					state = 2;
					break;
				case 0:
					item.BorderColor = color;
					state = segmentTable[162] - 187;
					break;
				case 5:
					item.Color = color;
					state = 2;
					break;
				case 6:
					item.MarkerColor = color;
					state = 2;
					break;
				case 2:
					counter++;
					// key * key + key equals key * (key + 1), a product of consecutive integers,
					// so it is even. Wrapping on int overflow keeps parity, so when state 3 is
					// reached it goes to 11 and returns.
					parity = key * key;
					state = 10;
					break;
				case 10:
					parity = key + parity;
					state = segmentTable[87] - 221;
					break;
				case 3:
					state = parity % 2 != 0 ? 9 : 11;
					break;
				case 4:
				case 11:
					return;
				}
			}
		}

		/// <summary>
		/// Sets Dock only after a match, which requires key ^ check == 62. A mismatch goes 2 → 9
		/// and returns with the control unchanged.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyDock<TControl>(TControl control, DockStyle dock, char key, short check) where TControl : Control
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 3;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 8;
					break;
				case 8:
					state = (((key ^ check) - 62) ^ counter) == 0 ? segmentTable[17] - 129 : 2;
					break;
				case 2:
					state = 9;
					break;
				case 1:
				case 4:
				case 6:
					control.Dock = dock;
					return;
				case 0:
				case 5:
				case 9:
					return;
				case 7:
					state = 8;
					break;
				}
			}
		}

		/// <summary>
		/// Returns axis.LabelStyle when (check ^ key) == 125; the mismatch path sets the result to
		/// null.
		/// </summary>
		[SecuritySafeCritical]
		internal static LabelStyle GetLabelStyle<TAxis>(TAxis axis, int key, char check) where TAxis : Axis
		{
			object style = null;
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 8;
			while (true)
			{
				switch (state)
				{
				default:
					state = 8;
					break;
				case 8:
					counter = 0;
					state = 7;
					break;
				case 7:
					// The AND-mask can only clear bits of Ⴗ[208], keeping at most those set in
					// both Ⴀ[245] and 180.
					ByteTable.Ⴗ[208] = (byte)(ByteTable.Ⴗ[208] & ctlStrategyEvolutionSegment.Ⴀ[245] & 180);
					state = (((check ^ key) - 125) ^ counter) == 0 ? segmentTable[153] - 58 : 1;
					break;
				case 1:
				case 4:
					style = null;
					state = byteTable[246] - byteTable[102];
					break;
				case 0:
					style = axis.LabelStyle;
					state = 10;
					break;
				case 10:
					// After this increment the counter is 1, so if the loop comes back to state 7
					// the same inputs no longer pass the test, and state 1 resets style to null.
					counter++;
					state = byteTable[109];
					break;
				case 2:
				case 5:
					state = byteTable[109];
					break;
				case 6:
				case 11:
					state = 7;
					break;
				case 9:
					return style as LabelStyle;
				}
			}
		}

		/// <summary>
		/// Sets IsVisibleInLegend in states 3 or 5. On both the match (key ^ check == 86) and the
		/// mismatch branch, the next state comes from array bytes.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetLegendVisibility<TItem>(TItem item, bool visible, char key, int check) where TItem : DataPointCustomProperties
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 7;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 1;
					break;
				case 1:
				case 8:
					state = (((key ^ check) - 86) ^ counter) == 0 ? byteTable[344] - 236 : segmentTable[274] - segmentTable[132];
					break;
				case 2:
				case 4:
					state = 6;
					break;
				case 3:
				case 5:
					item.IsVisibleInLegend = visible;
					return;
				case 0:
				case 6:
				case 9:
					return;
				}
			}
		}

		/// <summary>
		/// Adds control at (column, row) through TableLayoutControlCollection.Add when (check ^
		/// key) == 74; any other value takes a state read from Ⴗ[46].
		/// </summary>
		[SecuritySafeCritical]
		internal static void AddControlToLayout<TControl, TCollection>(TCollection controls, TControl control, int column, int row, int key, int check) where TControl : Control where TCollection : TableLayoutControlCollection
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 7;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 5;
					break;
				case 5:
					// OR-ing in column and then masking with 80 leaves only bits 4 and 6, so Ⴀ[45]
					// becomes 0, 16, 64 or 80 whatever column holds.
					ctlStrategyEvolutionSegment.Ⴀ[45] = (byte)((ctlStrategyEvolutionSegment.Ⴀ[45] | column) & 80);
					state = (((check ^ key) - 74) ^ counter) == 0 ? 0 : byteTable[46];
					break;
				case 1:
					state = byteTable[46] + byteTable[46];
					break;
				case 0:
				case 8:
					controls.Add(control, column, row);
					return;
				case 2:
				case 3:
				case 4:
				case 6:
					return;
				}
			}
		}

		/// <summary>
		/// One boolean goes to a member chosen by (check ^ key) - 28 at counter 0. A result of 1
		/// sets Visible. A result of 0 or 2 takes a state from the arrays, which may set TabStop
		/// (states 0, 10) or AutoSize (state 1). For example, key ^ check = 29 sets Visible.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyControlFlags<TControl>(TControl control, bool value, int key, char check) where TControl : Control
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 5;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 2;
					break;
				case 2:
					switch (((check ^ key) - 28) ^ counter)
					{
					case 0:
						state = segmentTable[169] - segmentTable[227];
						break;
					case 1:
						state = 11;
						break;
					case 2:
						state = byteTable[61];
						break;
					default:
						state = 3;
						break;
					}
					break;
				case 3:
					state = byteTable[11] - 203;
					break;
				case 1:
					control.AutoSize = value;
					return;
				case 11:
					control.Visible = value;
					return;
				case 0:
				case 10:
					control.TabStop = value;
					return;
				case 4:
				case 6:
				case 7:
					return;
				case 8:
				case 9:
					state = 2;
					break;
				}
			}
		}

		/// <summary>
		/// Sets style.Border when (key ^ check) == 105, then increments the counter before the
		/// array-driven exit. A return to state 7 with counter 1 fails the same test.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetItemBorder<TStyle>(TStyle style, eBorderType border, int key, char check) where TStyle : ItemStyle
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 9;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = segmentTable[43];
					break;
				case 7:
					state = (((key ^ check) - 105) ^ counter) == 0 ? 4 : byteTable[322] - 202;
					break;
				case 0:
					state = byteTable[78];
					break;
				case 4:
					style.Border = border;
					state = 2;
					break;
				case 2:
					counter++;
					state = 1;
					break;
				case 1:
					state = byteTable[152];
					break;
				case 3:
				case 5:
					state = 7;
					break;
				case 6:
				case 8:
					return;
				}
			}
		}

		/// <summary>
		/// Calls FastRedraw when (check ^ key) == 68 and an array-derived state selects 4. The
		/// mismatch path, states 3 → 1, skips the redraw but still performs the mask write.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ForceFastRedraw<TControl>(TControl control, int key, short check) where TControl : AbstractPartControl
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 7;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 8;
					break;
				case 2:
				case 8:
					state = (((check ^ key) - 68) ^ counter) == 0 ? byteTable[184] - byteTable[233] : 3;
					break;
				case 3:
					state = 1;
					break;
				case 4:
					control.FastRedraw();
					state = 1;
					break;
				case 1:
				case 5:
				case 6:
					// Masking with check & 6 keeps at most bits 1 and 2 of Ⴗ[1]; state 0 returns
					// without this write.
					ByteTable.Ⴗ[1] = (byte)(ByteTable.Ⴗ[1] & check & 6);
					return;
				case 0:
					return;
				}
			}
		}

		/// <summary>
		/// Assigns item.Control when (check ^ key) == 5; otherwise states 5 → 8 return without
		/// assigning. The entry state comes from Ⴀ[86].
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetDockControl<TItem, TControl>(TItem item, TControl control, short key, int check) where TItem : DockContainerItem where TControl : Control
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 4;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = segmentTable[86];
					break;
				case 0:
				case 9:
					// Clears bits of Ⴀ[192] not present in both Ⴀ[173] and 129, on every pass
					// through states 0 or 9.
					ctlStrategyEvolutionSegment.Ⴀ[192] = (byte)(ctlStrategyEvolutionSegment.Ⴀ[192] & ctlStrategyEvolutionSegment.Ⴀ[173] & 129);
					state = (((check ^ key) - 5) ^ counter) == 0 ? 6 : 5;
					break;
				case 1:
				case 5:
					state = 8;
					break;
				case 6:
					item.Control = control;
					return;
				case 2:
					state = 0;
					break;
				case 3:
				case 7:
				case 8:
					return;
				}
			}
		}

		/// <summary>
		/// Sets ImageIndex only from state 8. Both outcomes of the (check ^ key) == 11 test pick
		/// their next state from array bytes.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetDockImageIndex<TItem>(TItem item, int imageIndex, short key, short check) where TItem : DockContainerItem
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 6;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 7;
					break;
				case 7:
					state = (((check ^ key) - 11) ^ counter) == 0 ? segmentTable[142] - 125 : byteTable[46];
					break;
				case 0:
				case 1:
					state = segmentTable[78];
					break;
				case 8:
					item.ImageIndex = imageIndex;
					return;
				case 2:
				case 3:
				case 4:
				case 5:
					return;
				}
			}
		}

		/// <summary>
		/// Sets DockTabAlignment when (key ^ check) == 37. The match path (state 1) and the
		/// mismatch path (state 5) both end in state 9, which masks Ⴀ[134] before returning.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetDockTabAlignment<TBar>(TBar bar, eTabStripAlignment alignment, short key, char check) where TBar : Bar
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 8;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = byteTable[187] - 204;
					break;
				case 7:
					state = (((key ^ check) - 37) ^ counter) == 0 ? 1 : 5;
					break;
				case 5:
					state = 9;
					break;
				case 1:
				case 4:
					bar.DockTabAlignment = alignment;
					state = 9;
					break;
				case 9:
					ctlStrategyEvolutionSegment.Ⴀ[134] = (byte)(ctlStrategyEvolutionSegment.Ⴀ[134] & ByteTable.Ⴗ[254] & 10);
					return;
				case 2:
				case 6:
					state = 7;
					break;
				case 0:
				case 3:
					return;
				}
			}
		}

		/// <summary>
		/// Returns pair.Interval when (check ^ key) == 49; a mismatch sets the result to 4 instead.
		/// Reaching state 0, where the result is returned, depends on array-derived states.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetInterval<TPair>(TPair pair, char key, char check) where TPair : PeriodicityPair
		{
			int result = 0;
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 3;
			while (true)
			{
				switch (state)
				{
				default:
					state = 3;
					break;
				case 3:
					counter = 0;
					state = byteTable[78];
					break;
				case 2:
					state = (((check ^ key) - 49) ^ counter) == 0 ? 4 : 10;
					break;
				case 10:
					result = 4;
					state = segmentTable[32] - 147;
					break;
				case 4:
					result = pair.Interval;
					state = byteTable[51] / 6;
					break;
				case 11:
					counter++;
					state = byteTable[147] - 74;
					break;
				case 8:
					state = segmentTable[243] - 23;
					break;
				case 0:
					return result;
				case 1:
				case 5:
				case 6:
				case 9:
					state = 2;
					break;
				}
			}
		}

		/// <summary>
		/// The path is fixed: 11 → 7, then 8 on a match of (key ^ check) == 99, otherwise 6, and
		/// then 0 returns. For example, 'a' (97) ^ 2 = 99 formats the date. The date is passed by
		/// ref but only read.
		/// </summary>
		[SecuritySafeCritical]
		internal static string FormatDate<TFormat>(ref DateTime date, TFormat format, char key, int check) where TFormat : class
		{
			string formatted = null;
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 11;
			while (true)
			{
				switch (state)
				{
				default:
					state = 11;
					break;
				case 11:
					counter = 0;
					state = 7;
					break;
				case 7:
					state = (((key ^ check) - 99) ^ counter) == 0 ? 8 : 6;
					break;
				case 6:
					formatted = null;
					state = 0;
					break;
				case 8:
					// The cast through object throws InvalidCastException when format is not a
					// string. A null format reaches DateTime.ToString as null, which uses the
					// default format.
					formatted = date.ToString((string)(object)format);
					state = 0;
					break;
				case 0:
				case 9:
				case 10:
					return formatted;
				case 1:
				case 3:
				case 4:
					state = byteTable[191] - 120;
					break;
				case 5:
					state = 7;
					break;
				}
			}
		}

		/// <summary>
		/// (key ^ check) - 57 at counter 0 chooses the action. A result of 1 (for example, key ^
		/// check = 58) sets TabIndex and returns. A result of 0 sets SelectedDockTab and then
		/// continues to an array-derived state.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetTabIndex<TBar>(TBar bar, int value, int key, short check) where TBar : Bar
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 1;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 10;
					break;
				case 10:
					switch (((key ^ check) - 57) ^ counter)
					{
					case 0:
						state = 4;
						break;
					case 1:
						state = 7;
						break;
					default:
						state = byteTable[109];
						break;
					}
					break;
				case 9:
					state = segmentTable[83] - 195;
					break;
				case 4:
					bar.SelectedDockTab = value;
					state = byteTable[78];
					break;
				case 0:
				case 7:
					bar.TabIndex = value;
					return;
				case 2:
				case 3:
				case 5:
				case 6:
				case 8:
					return;
				}
			}
		}

		/// <summary>
		/// Uses no array bytes: 2 → 7, then SuspendLayout on the site when (key ^ check) == 96,
		/// otherwise 6 → 5 returns. In WinForms, layout stays suspended until ResumeLayout is
		/// called on the same site.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SuspendSiteLayout<TSite>(TSite site, short key, short check) where TSite : DockSite
		{
			int counter = 0;
			int state = 2;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 7;
					break;
				case 7:
					state = (((key ^ check) - 96) ^ counter) == 0 ? 9 : 6;
					break;
				case 6:
				case 8:
					state = 5;
					break;
				case 9:
					site.SuspendLayout();
					return;
				case 0:
					state = 7;
					break;
				case 1:
				case 3:
				case 4:
				case 5:
					return;
				}
			}
		}

		/// <summary>
		/// Assigns manager.ParentUserControl in state 2 and then increments the counter. Whether
		/// state 2 is reached after the (key ^ check) == 68 test depends on bytes of the segment
		/// array.
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetParentUserControl<TControl, TManager>(TManager manager, TControl control, char key, int check) where TControl : Control where TManager : DotNetBarManager
		{
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 9;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 3;
					break;
				case 3:
					state = (((key ^ check) - 68) ^ counter) == 0 ? segmentTable[189] - 115 : segmentTable[276] - 164;
					break;
				case 5:
					state = 8;
					break;
				case 2:
					manager.ParentUserControl = control;
					state = 0;
					break;
				case 0:
				case 8:
					counter++;
					state = byteTable[339] - 150;
					break;
				case 1:
				case 4:
				case 6:
				case 7:
					return;
				}
			}
		}

		/// <summary>
		/// Sets bar.Location when (check ^ key) == 15. Both paths then increment the counter and
		/// continue to the state stored in Ⴗ[109].
		/// </summary>
		[SecuritySafeCritical]
		internal static void SetLocation<TBar>(TBar bar, Point location, short key, int check) where TBar : Bar
		{
			int counter = 0;
			byte[] byteTable = ByteTable.Ⴗ;
			int state = 1;
			while (true)
			{
				switch (state)
				{
				default:
					counter = 0;
					state = 6;
					break;
				case 6:
					state = (((check ^ key) - 15) ^ counter) == 0 ? 7 : 0;
					break;
				case 0:
					state = 5;
					break;
				case 7:
				case 8:
					bar.Location = location;
					state = 5;
					break;
				case 5:
					counter++;
					state = byteTable[109];
					break;
				case 3:
					state = byteTable[152];
					break;
				case 2:
				case 9:
					return;
				}
			}
		}

		/// <summary>
		/// Follows a fixed path, 5 → 7 → 2 or 10 → 6: on (check ^ key) == 82 it returns the result
		/// of Assembly's inequality operator on the two arguments, otherwise false.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool AssembliesDiffer<TSecond, TFirst>(TFirst first, TSecond second, short key, short check) where TSecond : Assembly where TFirst : Assembly
		{
			bool differ = false;
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 5;
			while (true)
			{
				switch (state)
				{
				default:
					state = segmentTable[234] - 198;
					break;
				case 5:
				case 9:
					counter = 0;
					state = 7;
					break;
				case 7:
					state = (((check ^ key) - 82) ^ counter) == 0 ? 2 : 10;
					break;
				case 10:
					differ = false;
					state = 6;
					break;
				case 2:
				case 4:
				case 8:
					differ = (Assembly)first != (Assembly)second;
					state = 6;
					break;
				case 3:
				case 6:
					return differ;
				case 1:
				case 11:
					state = 7;
					break;
				}
			}
		}

		/// <summary>
		/// Reads through stream.Read when (key ^ check) == 76, returning the count Read reports,
		/// which may be less than count, or 0 at end of stream. State 5 instead returns count
		/// itself without reading.
		/// </summary>
		[SecuritySafeCritical]
		internal static int ReadStream<TStream>(TStream stream, byte[] buffer, int offset, int count, short key, int check) where TStream : Stream
		{
			int bytesRead = 0;
			int counter = 0;
			byte[] segmentTable = ctlStrategyEvolutionSegment.Ⴀ;
			int state = 7;
			while (true)
			{
				switch (state)
				{
				default:
					state = 7;
					break;
				case 7:
					counter = 0;
					state = segmentTable[126] - 3;
					break;
				case 10:
					state = (((key ^ check) - 76) ^ counter) == 0 ? 2 : segmentTable[168] - 76;
					break;
				case 5:
					bytesRead = count;
					state = 1;
					break;
				case 0:
				case 2:
					bytesRead = stream.Read(buffer, offset, count);
					state = 1;
					break;
				case 1:
				case 4:
				case 6:
				case 11:
					return bytesRead;
				case 8:
				case 9:
					state = 10;
					break;
				}
			}
		}

		/// <summary>
		/// Serializable holder whose single static instance supplies methods that take the DateTime
		/// key of a snapshot entry. The two static delegate fields have the same signature as those
		/// methods.
		/// </summary>
		[Serializable]
		internal sealed class DateKeySelectors
		{
			public static readonly DateKeySelectors Instance;

			public static Func<KeyValuePair<DateTime, StrategyContextSnapshot>, DateTime> KeyDateSelector;

			public static Func<KeyValuePair<DateTime, StrategyContextSnapshot>, DateTime> SecondKeyDateSelector;

			[SecuritySafeCritical]
			static DateKeySelectors()
			{
				// frmStrategyEvolution.Ⴐ runs before Instance is created, during first access to
				// this type.
				frmStrategyEvolution.Ⴐ();
				Instance = new DateKeySelectors();
			}

			public DateKeySelectors()
			{
			}

			/// <summary>
			/// Returns the entry's key without reading its snapshot value.
			/// </summary>
			internal DateTime SelectKey(KeyValuePair<DateTime, StrategyContextSnapshot> entry)
			{
				return entry.Key;
			}

			/// <summary>
			/// Same result as SelectKey: the entry's key.
			/// </summary>
			internal DateTime SelectKeyChecked(KeyValuePair<DateTime, StrategyContextSnapshot> entry)
			{
				return entry.Key;
			}
		}

		private sealed partial class FallbackPeriodState
		{
			/// <summary>
			/// Mutable public field holding one date-and-snapshot pair.
			/// </summary>
			public KeyValuePair<DateTime, StrategyContextSnapshot> Entry;

			public FallbackPeriodState()
			{
			}
		}
	}
}
