/*
 * Filters the export form's tree list by a search text, and sets grid and layout properties
 * through static helpers that act only when two key arguments, combined by XOR, equal an expected
 * value. The search walks only the second level of tlGrid and shows or hides nodes tagged with a
 * FileInfo by the text of their second sub-item. The button handlers pass each top-level node to
 * an application helper.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using Microsoft.VisualBasic;
using beeImportExport.My;
using Nevron.UI.WinForm.Controls;

namespace beeImportExport
{
	public partial class Exporter : MetroForm
	{
		[SecuritySafeCritical]
		static Exporter()
		{
			Importer.Ⴐ();
		}

		public void FilterBySeach(string seachText)
		{
			try
			{
				// An empty text makes every file node visible again instead of filtering.
				if (seachText != string.Empty)
				{
					// if the searchText is not empty

					foreach (NTreeListNode node in tlGrid.Nodes)
					{
						// Only children of top-level nodes are checked, so deeper descendants keep
						// their visibility.
						foreach (NTreeListNode n in node.Nodes)
						{
							if (Information.IsNothing(n.Tag))
							{
								continue; // nodes without a tag are not filtered
							}

							if (!(n.Tag is FileInfo)) // only file nodes are filtered
							{
								continue;
							}

							if (Information.IsNothing(n.SubItems[1]))
							{
								continue;
							}

							// Both sides are lowercased, so "Doc" matches "MyDocument.txt".
							if (((NTreeListNodeStringSubItem)n.SubItems[1]).Text.ToLower().Contains(seachText.ToLower())) // if the seachText is contained in the current node SubItem
							{
								n.Visible = true;
							}
							else
							{
								n.Visible = false;
							}
						}
					}
				}
				else
				{
					foreach (NTreeListNode node in tlGrid.Nodes)
					{
						foreach (NTreeListNode n in node.Nodes)
						{
							if (Information.IsNothing(n.Tag))
							{
								continue; // if the tag is null, the node is left as it is
							}

							// Nodes whose tag is not a FileInfo are not changed here.
							if (n.Tag is FileInfo) // if the requested node is a file
							{
								n.Visible = true;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			foreach (NTreeNode node in tlGrid.Nodes)
			{
				My.MyApplication.ႠႣ<NTreeNode>(node, 803, '̓');
			}
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			foreach (NTreeNode node in tlGrid.Nodes)
			{
				My.MyApplication.ႠႣ<NTreeNode>(node, 722, 'ʳ');
			}
		}

		private void tlGrid_Notify(object sender, NLightUIItemNotifyData e)
		{
		}

		[SecuritySafeCritical]
		internal static NTreeListHeaderItem GetTreeListHeaderItem<T>(T self, short key1, short key2) where T : NTreeListColumn
		{
			// Returns the column header only when key1 XOR key2 is 64, and null otherwise.
			if ((key1 ^ key2) != 64)
			{
				return null;
			}

			return (NTreeListHeaderItem)self.Header;
		}

		[SecuritySafeCritical]
		internal static void AddRange<T>(T self, NTreeListColumn[] columns, int key1, short key2) where T : NTreeListColumnCollection
		{
			// Columns are added only when key1 XOR key2 is 44, otherwise the collection stays
			// unchanged.
			if ((key1 ^ key2) == 44)
			{
				self.AddRange(columns);
			}
		}

		[SecuritySafeCritical]
		internal static void SetSpan<A, T>(T self, A ctl, int span, char key1, int key2) where A : Control where T : TableLayoutPanel
		{
			// The XOR result picks the action: 39 sets a column span, 40 sets a row span, and any
			// other value does nothing.
			int key = key2 ^ key1;
			if (key == 39)
			{
				self.SetColumnSpan(ctl, span);
			}
			else if (key == 40)
			{
				self.SetRowSpan(ctl, span);
			}
		}

		[SecuritySafeCritical]
		internal static TableLayoutControlCollection GetTableLayoutControls<T>(T self, short key1, char key2) where T : TableLayoutPanel
		{
			// Any other key pair gives null instead of the control collection.
			if ((key2 ^ key1) != 76)
			{
				return null;
			}

			return self.Controls;
		}

		[SecuritySafeCritical]
		internal static void SetAccessibleRole<T>(T self, AccessibleRole role, short key1, short key2) where T : Control
		{
			if ((key1 ^ key2) == 127)
			{
				self.AccessibleRole = role;
			}
		}

		[SecuritySafeCritical]
		internal static void LineVisibility<T>(T self, TreeViewAdornerVisibility visibility, char key1, short key2) where T : NTreeViewEx
		{
			if ((key1 ^ key2) == 6)
			{
				self.LineVisibility = visibility;
			}
		}

		[SecuritySafeCritical]
		internal static string ReplaceOrConcat<T0, T1, T2>(T1 str, T2 oldValue, T0 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
		{
			// A key of 99 joins the three values, 100 replaces oldValue with newValue in str, and
			// any other key gives null.
			int key = key1 ^ key2;
			if (key == 99)
			{
				return string.Concat(str as string, oldValue as string, newValue as string);
			}

			if (key == 100)
			{
				return (str as string).Replace(oldValue as string, newValue as string);
			}

			return null;
		}

		[SecuritySafeCritical]
		internal static NTreeListColumn Item<T>(T self, int index, short key1, int key2) where T : NTreeListColumnCollection
		{
			// XOR is zero only when both keys are equal, so mismatched keys give null.
			if ((key1 ^ key2) != 0)
			{
				return null;
			}

			return self[index];
		}
	}
}
