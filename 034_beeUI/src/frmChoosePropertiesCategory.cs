/*
 * Lets the user pick and order values of type T. A category tree on the left is built recursively
 * from a PropertyCategory<T>, and a list on the right holds the chosen values, with each
 * ListViewItem tagged with its value. Add, remove and move buttons, plus double-clicks, move
 * values between the two sides. UpdateButtons enables the buttons by comparing allItems with the
 * list's tags, and the filter box hides tree nodes whose text does not match. OK copies the list,
 * in order, into result as value/text pairs, sets DialogResult.OK and raises OnDialogSubmit, while
 * the default button returns Retry instead.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using calneVo;

namespace beeUI
{
	public class frmChoosePropertiesCategory<T> : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Captured in the constructor after the handle is forced to exist, so the messages posted
		/// by the constructor and OkButton_Click target a live window.
		/// </summary>
		readonly HandleRef handleRef;

		public event EventHandler<EventArgs> OnDialogSubmit;

		/// <summary>
		/// Every item value in the tree, keyed by its display key and filled only by
		/// AddCategoryNode. AddAllButton_Click copies from it and UpdateButtons compares its count
		/// with the list's; a key seen twice keeps only its first value.
		/// </summary>
		Dictionary<string, T> allItems = new Dictionary<string, T>();
		PropertyCategory<T> availableCategory;
		Dictionary<T, string> textLookup, tooltipLookup;
		string filterText = string.Empty;

		ctlTemporaryImageList imageStore = new ctlTemporaryImageList();

		/// <summary>
		/// Set by the Leave handlers; RestoreFocus reads it and resets it to None.
		/// </summary>
		enum FocusTarget { None, Filter, Tree, List }
		FocusTarget lastFocus;

		/// <summary>
		/// Rebuilt by OkButton_Click in the list's top-to-bottom order; each entry pairs a value
		/// with its textLookup text, or with the list item's text when the lookup is null, lacks
		/// the value or gives an empty string.
		/// </summary>
		public List<Tuple<T, string>> result = new List<Tuple<T, string>>();

		System.ComponentModel.IContainer components;
		beeTableLayoutPanel mainLayout;
		beeTableLayoutPanel buttonLayout;
		beeTableLayoutPanel moveLayout;
		ButtonX buttonOk;
		ButtonX buttonCancel;
		ButtonX buttonDefault;
		ButtonX buttonMoveDown;
		ButtonX buttonMoveUp;
		ButtonX buttonRemoveAll;
		ButtonX buttonRemove;
		ButtonX buttonAddAll;
		ButtonX buttonAdd;
		Label labelFilter;
		System.Windows.Forms.PictureBox pictureHelp;
		PanelEx panelMain;
		DevComponents.DotNetBar.Controls.TextBoxX textFilter;
		DevComponents.DotNetBar.Controls.GroupPanel groupAvailable;
		AdvTree treeAvailable;
		NodeConnector nodeConnector;
		DevComponents.DotNetBar.ElementStyle elementStyle;
		DevComponents.DotNetBar.Controls.GroupPanel groupSelected;
		DevComponents.DotNetBar.Controls.ListViewEx listSelected;
		System.Windows.Forms.ColumnHeader columnHeader;

		/// <summary>
		/// Reads and writes buttonDefault through the enabled-state helpers; InitializeComponent
		/// passes false to the same setter, so the button starts off until a caller sets this to
		/// true.
		/// </summary>
		public bool HasDefault
		{
			get
			{
				return PriceGridCell2.GetEnabled<Control>(buttonDefault, 285, 'ĩ');
			}
			set
			{
				FormsArrange.SetEnabled<Control>(buttonDefault, value, 672, 733);
			}
		}

		[System.Security.SecuritySafeCritical]
		static frmChoosePropertiesCategory()
		{
			ComboItem.Ⴍ();
		}

		/// <summary>
		/// Order matters here: controls must exist before anything touches them, the lookups must
		/// be stored before PopulateTree and CreateListItem read them, and handlers are attached
		/// last so the setup itself does not run them. selected may be null; its values go into the
		/// list in the given order, whether or not they appear in the tree.
		/// </summary>
		public frmChoosePropertiesCategory(
			List<T> selected, PropertyCategory<T> available,
			Dictionary<T, string> textMap,
			Dictionary<T, string> tooltipMap = null
		)
		{
			InitializeComponent();
			DailyVolumeCell.Invalidate<Control>(this, 541, 'ɂ');
			// The handle is created here if needed, so Handle and the message posted at the end
			// refer to a real window even before the form is shown.
			if (!BidAskVolumeCell.GetIsHandleCreated<Control>(this, '˛', 659))
				CreateHandle();
			handleRef = new HandleRef(this, Handle);

			object iconPath = FormsArrange.Combine<string, string, string>(
				BidAskVolumeCell.Ⴀ<AppDomain>(Globals.GetCurrentDomain(330, 321), 'Ȉ', 'Ƀ'),
				ComboItem.Ⴀ(7, typeof(frmProgress.ႰႭႤႼ), 1560824077),
				ComboItem.Ⴀ(0, typeof(DailyVolumeCell), 1560824114),
				'ǋ', 444
			);
			// The icon is applied only when the combined path passes the existence check;
			// otherwise the form keeps its default icon.
			if (beeUI.Planning.CtlPlanner.Exists<string>((string)iconPath, 997, '΅'))
				PriceGridCell2.SetIcon<System.Drawing.Icon, OfficeForm>(
					this, new System.Drawing.Icon((string)iconPath), 66, 123
				);

			beeTableLayoutPanel.SetFullRowSelect<ListView>(
				listSelected, true, 226, 'õ'
			);
			availableCategory = available;
			textLookup = textMap;
			tooltipLookup = tooltipMap;
			PopulateTree();
			if (selected != null)
			{
				foreach (T value in selected)
				{
					ListViewItem item = CreateListItem(value);
					if (item != null)
						GridStyle.GetItems<ListView>(listSelected, 536, 636).Add(
							item
						);
				}
			}

			{
				DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colors = ctlFontSelection.GetMetroColorGeneratorParameters(197, 'ù');
				// Picks the arrow images and tree text colour from the red channel of the theme's
				// canvas colour. Above 127 (e.g. 240) it uses the dark images with black text; 127
				// or less (e.g. 30) it uses the light images with white text.
				if (MouseOperations.GetR(ctlWeb.GetCanvasColor(ref colors, 29, 26), 298, 'į') > 127) {
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonAdd, global::beeUI.Properties.Resources.Getarrow_right_dark(), ']', 'b');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonAddAll, global::beeUI.Properties.Resources.Getarrow_double_right_dark(), 'ȧ', 'Ș');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonRemove, global::beeUI.Properties.Resources.Getarrow_left_dark(), 'Đ', 'į');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonRemoveAll, global::beeUI.Properties.Resources.Getarrow_double_left_dark(), 'Ň', 'Ÿ');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonMoveUp, global::beeUI.Properties.Resources.Getarrow_up_dark(), 'Ϳ', '̀');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonMoveDown, global::beeUI.Properties.Resources.Getarrow_down_dark(), 'ǩ', 'ǖ');
					BidAskVolumeCell.SetForeColor<Control>(treeAvailable, beeCheckBoxList.GetBlack('ȭ', 627), 896, 1018);
					frmDownloadFile.SetTextColor<DevComponents.DotNetBar.ElementStyle>(elementStyle, beeCheckBoxList.GetBlack('͵', 811), 483, 498);
				} else {
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonAdd, global::beeUI.Properties.Resources.Getarrow_right_light(), 'œ', 'Ŭ');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonAddAll, global::beeUI.Properties.Resources.Getarrow_double_right_light(), 'Ķ', 'ĉ');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonRemove, global::beeUI.Properties.Resources.Getarrow_left_light(), 'ȿ', 'Ȁ');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonRemoveAll, global::beeUI.Properties.Resources.Getarrow_double_left_light(), 'ɝ', 'ɢ');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonMoveUp, global::beeUI.Properties.Resources.Getarrow_up_light(), '8', '\u0007');
					frmTaskDialog.SetImage<ButtonX, System.Drawing.Image>(buttonMoveDown, global::beeUI.Properties.Resources.Getarrow_down_light(), 'Ξ', 'Ρ');
					BidAskVolumeCell.SetForeColor<Control>(treeAvailable, beeUI.Planning.CtlPlanner.GetWhite(239, '¬'), 141, 247);
					frmDownloadFile.SetTextColor<DevComponents.DotNetBar.ElementStyle>(elementStyle, beeUI.Planning.CtlPlanner.GetWhite(377, 'ĺ'), 586, 603);
				}

				// The arrow buttons show only their images, so their designer text is cleared.
				LastFocusedControl.SetText<string, Control>(buttonAdd, string.Empty, 464, 497);
				LastFocusedControl.SetText<string, Control>(buttonAddAll, string.Empty, 900, 933);
				LastFocusedControl.SetText<string, Control>(buttonRemove, string.Empty, 419, 386);
				LastFocusedControl.SetText<string, Control>(buttonRemoveAll, string.Empty, 299, 266);
				LastFocusedControl.SetText<string, Control>(buttonMoveUp, string.Empty, 825, 792);
				LastFocusedControl.SetText<string, Control>(buttonMoveDown, string.Empty, 622, 591);
				frmColorSelection.SetBackColor<Control>(groupAvailable, SerializationSupport.GetTransparent(468, 'ƶ'), 567, 581);
				frmColorSelection.SetBackColor<Control>(groupSelected, SerializationSupport.GetTransparent(914, 'ϰ'), 933, 983);
				LastFocusedControl.SetText<string, Control>(this, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႤ(), 444, 413);
				LastFocusedControl.SetText<string, Control>(buttonDefault, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႥ(), 210, 243);
				LastFocusedControl.SetText<string, Control>(buttonOk, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႰ(), 353, 320);
				LastFocusedControl.SetText<string, Control>(buttonCancel, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႳ(), 849, 880);
				LastFocusedControl.SetText<string, Control>(groupAvailable, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႷ(), 720, 753);
				LastFocusedControl.SetText<string, Control>(groupSelected, beeUI.Resources.frmChoosePropertiesCategory.ႷႠႨ(), 150, 183);
				labelFilter.Text = beeUI.Resources.frmChoosePropertiesCategory.ႷႠႣ();
			}

			textFilter.Leave += FilterText_Leave;
			treeAvailable.Leave += Tree_Leave;
			listSelected.Leave += List_Leave;
			textFilter.Enter += FilterText_Enter;
			treeAvailable.Enter += Tree_Enter;
			listSelected.Enter += List_Enter;
			textFilter.TextChanged += FilterText_TextChanged;
			treeAvailable.DoubleClick += Tree_DoubleClick;
			treeAvailable.SelectionChanged += Tree_SelectionChanged;
			listSelected.SelectedIndexChanged += List_SelectedIndexChanged;
			listSelected.DoubleClick += List_DoubleClick;
			listSelected.Resize += List_Resize;
			buttonOk.Click += OkButton_Click;
			buttonCancel.Click += CancelButton_Click;
			buttonDefault.Click += DefaultButton_Click;
			buttonMoveDown.Click += MoveDownButton_Click;
			buttonMoveUp.Click += MoveUpButton_Click;
			buttonRemoveAll.Click += RemoveAllButton_Click;
			buttonRemove.Click += RemoveButton_Click;
			buttonAddAll.Click += AddAllButton_Click;
			buttonAdd.Click += AddButton_Click;
			pictureHelp.Click += HelpPicture_Click;

			// Posted, not sent: the 0x401 message waits in the queue until the message loop runs,
			// so WndProc handles it after construction has finished.
			UIExtensions.PostMessage(handleRef, 0x401, IntPtr.Zero, IntPtr.Zero);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Consumes the 0x401 message posted by the constructor, acting on textFilter without
		/// passing the message to the base. Every other message, including the 0x10 posted by
		/// OkButton_Click, goes to the base WndProc.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (ComboItem.GetMsg(ref m, 'ͣ', 840) == 0x401)
			{
				PriceGridCell2.GetEnabled<Control>(textFilter, 439, 'Ƃ');
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Builds one root node per top-level subcategory, in the SortedDictionary's key order. A
		/// null category or null textLookup leaves the tree empty, and allItems then stays empty
		/// too.
		/// </summary>
		void PopulateTree()
		{
			SortedDictionary<string, PropertyCategory<T>> subItems;

			if (availableCategory == null) return;
			if (textLookup == null) return;

			subItems = availableCategory.GetSubItems();
			if ((subItems != null) && (subItems.Count > 0))
			{
				foreach (KeyValuePair<string, PropertyCategory<T>> current in subItems)
					AddCategoryNode(current.Value, null, textLookup, tooltipLookup);
			}
		}

		/// <summary>
		/// Works depth-first. A category's subcategory nodes are built first, so they come before
		/// its items; then each item becomes a leaf tagged with its value. The finished node is
		/// attached last, to parent or to the tree root. Only leaves get a tag, which is how
		/// AddButton_Click tells items from categories.
		/// </summary>
		void AddCategoryNode(PropertyCategory<T> category, Node parent, Dictionary<T, string> texts, Dictionary<T, string> tooltips)
		{
			Node node;
			SortedDictionary<string, PropertyCategory<T>> subItems;
			SortedDictionary<string, T> children;

			if (category == null) return;

			node = new Node();
			beeUI.Planning.CtlPlannerWeekly.SetText<string, Node>(
				node, category.Name, 512, 609
			);
			frmTaskDialog.SetImageIndex<Node>(
				node, 0, 383, 'Ŵ'
			);

			subItems = category.GetSubItems();
			if ((subItems != null) && (subItems.Count > 0))
			{
				foreach (KeyValuePair<string, PropertyCategory<T>> current in subItems)
					AddCategoryNode(current.Value, node, texts, tooltips);
			}

			// Items come back in a SortedDictionary, so leaves appear in key order under their
			// category.
			children = category.GetChilds(texts, tooltips);
			if ((children != null) && (children.Count > 0))
			{
				foreach (KeyValuePair<string, T> child in children)
				{
					Node childNode;
					string tooltip;

					childNode = new Node();
					beeUI.Planning.CtlPlannerWeekly.SetText<string, Node>(
						childNode, (child.Key != null) ? frmProgress.ႣႤ<string>(child.Key, 15, 104) : string.Empty, 547, 578
					);
					beeGridDoubleInputEditControl.SetTag<Node, object>(
						childNode, child.Value, ';', 'v'
					);

					if ((tooltips != null) && tooltips.TryGetValue(child.Value, out tooltip))
						frmTaskDialog.SetTooltip<string, Node>(
							childNode, tooltip, 121, 72
						);

					PriceGridCell2.Add<Node, NodeCollection>(
						DailyVolumeCellRenderer.GetNodes<Node>(node, '˒', 'ʇ'), childNode, 685, 660
					);

					// Dictionary.Add throws when the key already exists or is null. The exception
					// is logged with the key and the loop goes on, so the leaf still shows in the
					// tree but allItems keeps the earlier value.
					try
					{
						allItems.Add(child.Key, child.Value);
					} catch (Exception ex)
					{
						UIExtensions.Error<zalneBex.Logger, Exception>(
							frmProgress.GetMain(628, 621), ex, 322, 'ŭ'
						);
						frmProgress.GetMain(282, 259).ErrorFormat(
							HelperIcon.Ⴅ(3, 10, typeof(beeTableLayoutPanel), 1736367552),
							child.Key
						);
					}
				}
			}

			// Collapsed before attaching, so every category starts closed, including its nested
			// subcategories.
			node.CollapseAll();

			if (parent == null)
				treeAvailable.Nodes.Add(node);
			else
				parent.Nodes.Add(node);
		}

		/// <summary>
		/// Recomputes all six list buttons from the current state. It runs after each change and on
		/// Enter, because the move-down rule depends on which control has focus. Add and AddAll use
		/// count inequality: with 3 of 10 items listed both are on, with 10 of 10 both are off.
		/// MoveUp is off when index 0 is selected, and MoveDown when the last index is selected,
		/// e.g. index 3 of 4.
		/// </summary>
		void UpdateButtons()
		{
			FormsArrange.SetEnabled<Control>(buttonRemove, PriceGridCell2.GetEnabled<Control>(listSelected, 591, 'ɹ') && (GridStyle.GetItems<ListView>(listSelected, 662, 754).Count > 0) && (beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 575, 559).Count > 0), 862, 802);
			FormsArrange.SetEnabled<Control>(buttonAdd, PriceGridCell2.GetEnabled<Control>(treeAvailable, 424, 'ƞ') && (GridStyle.GetItems<ListView>(listSelected, 959, 987).Count != allItems.Count) && (ctlFontSelection.GetNodes<AdvTree>(treeAvailable, 899, 1020) != null) && (GenericColumnTag.GetCount<System.Collections.CollectionBase>(ctlFontSelection.GetNodes<AdvTree>(treeAvailable, 997, 922), '1', 97) > 0), 873, 789);
			FormsArrange.SetEnabled<Control>(buttonRemoveAll, GridStyle.GetItems<ListView>(listSelected, 207, 171).Count > 0, 22, 106);
			FormsArrange.SetEnabled<Control>(buttonAddAll, GridStyle.GetItems<ListView>(listSelected, 800, 836).Count != allItems.Count, 892, 768);
			buttonMoveUp.Enabled = PriceGridCell2.GetEnabled<Control>(listSelected, 423, 'Ƒ') && (GridStyle.GetItems<ListView>(listSelected, 798, 890).Count > 0) && (beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 204, 220).Count > 0) && !listSelected.SelectedIndices.Contains(0);
			buttonMoveDown.Enabled = listSelected.Focused && (listSelected.Items.Count > 0) && (listSelected.SelectedItems.Count > 0) && !listSelected.SelectedIndices.Contains(listSelected.Items.Count - 1);
			listSelected.Refresh();
		}

		/// <summary>
		/// Clicking a button moves focus to that button, so by now the Leave handlers have recorded
		/// whether the filter, tree or list was active. This acts on that control, clears the
		/// record so a repeated call does nothing extra, and refreshes the buttons.
		/// </summary>
		void RestoreFocus()
		{
			switch (lastFocus)
			{
				case FocusTarget.Filter: PriceGridCell2.GetEnabled<Control>(textFilter, 174, '\u009B'); break;
				case FocusTarget.Tree: PriceGridCell2.GetEnabled<Control>(treeAvailable, 332, 'Ź'); break;
				case FocusTarget.List: PriceGridCell2.GetEnabled<Control>(listSelected, 653, 'ʸ'); break;
			}
			lastFocus = FocusTarget.None;
			UpdateButtons();
		}

		/// <summary>
		/// Re-runs FilterNodes on the tree's collection; the temporary image list is attached only
		/// while a filter is set.
		/// </summary>
		void ApplyFilter()
		{
			NodeCollection nodes;

			nodes = beeCheckBoxList.GetSelectedNodes<AdvTree>(treeAvailable, 801, 836) as NodeCollection;
			FilterNodes(nodes);

			if (BidAskVolumeCell.IsNullOrEmpty<string>(filterText, 322, 362))
				ImageGridCell.SetImageList<System.Windows.Forms.ImageList, AdvTree>(treeAvailable, null, 'ɦ', 'Ȼ');
			else
				treeAvailable.ImageList = imageStore.imageList;
		}

		/// <summary>
		/// Returns the number of visible matching nodes, recursing into children first. A parent
		/// whose subtree yields at least one match is made visible and skips its own text test;
		/// otherwise the node's text decides. With filter VOL, a category holding Open and Volume
		/// gets 1 from its children and stays visible, for a total of 1. With an empty filter every
		/// node stays visible, but none is counted.
		/// </summary>
		int FilterNodes(NodeCollection nodes)
		{
			int count = 0;
			int matches;

			if (nodes == null) return 0;

			foreach (Node node in nodes)
			{
				if (node == null) continue;

				if (GenericColumnTag.GetCount<System.Collections.CollectionBase>(DailyVolumeCellRenderer.GetNodes<Node>(node, 'Ƃ', 'Ǘ'), '̄', 852) > 0)
				{
					matches = FilterNodes(
						DailyVolumeCellRenderer.GetNodes<Node>(node, '͗', '̂')
					);
					count += matches;
					if (matches >= 1)
					{
						d.SetExpanded<Node>(node, false, '͐', 884);
						TransparentPanel.SetVisible<Node>(node, 'Ɂ', 621);
						continue;
					}
				}

				d.SetExpanded<Node>(
					node, true, 'Ğ', 314
				);
				if (BidAskVolumeCell.IsNullOrEmpty<string>(filterText, 26, 50))
				{
					TransparentPanel.SetVisible<Node>(
						node, 'Ɂ', 621
					);
					continue;
				}

				if (BidAskVolumeCell.IsNullOrEmpty<string>(filterText, 250, 210))
					d.SetExpanded<Node>(node, true, 'Ƶ', 401);
				else
					node.Visible = node.Text.ToUpper().Contains(filterText);

				if (node.Visible)
					count++;
			}

			return count;
		}

		void ClearListSelection()
		{
			frmProgress.GetItems<ListView>(listSelected, 354, 'Ŗ').Clear();
		}

		/// <summary>
		/// Linear scan of the list tags using object.Equals; untagged items are skipped, so a null
		/// value is never reported as present.
		/// </summary>
		bool IsInList(object value)
		{
			bool found;
			
			found = false;
			foreach (object obj in GridStyle.GetItems<ListView>(listSelected, 804, 832))
			{
				ListViewItem item = (ListViewItem)obj;
				if (item == null) continue;
				if (HorizontalValueMarker.GetTag<ListViewItem>(
						item, 1022, 1015
					) == null) continue;
				if (!object.Equals(HorizontalValueMarker.GetTag<ListViewItem>(
						item, 276, 285
					), value)) continue;
				found = true;
				break;
			}
			return found;
		}

		/// <summary>
		/// The label is the textLookup entry for value, falling back to value.ToString() when the
		/// lookup is null, lacks the value or maps it to an empty string. The item's tag is the
		/// value itself, which IsInList and OkButton_Click read back.
		/// </summary>
		ListViewItem CreateListItem(T value)
		{
			ListViewItem item;
			string text, tooltip;

			if (textLookup != null)
			{
				if (!textLookup.TryGetValue(value, out text))
					text = string.Empty;
			}
			else
				text = string.Empty;

			if (tooltipLookup != null)
			{
				if (!tooltipLookup.TryGetValue(value, out tooltip))
					tooltip = string.Empty;
			}
			else
				tooltip = string.Empty;

			if (BidAskVolumeCell.IsNullOrEmpty<string>(text, 567, 543))
				text = value.ToString();

			item = new ListViewItem(
				frmProgress.ႣႤ<string>(text, 483, 388)
			);
			VolumeCellRenderer.SetTag<ListViewItem, object>(
				item, value, 'ʤ', 728
			);

			// A non-empty tooltip is combined with two resource strings and has one resource
			// substring replaced; an empty tooltip stays empty.
			if (!BidAskVolumeCell.IsNullOrEmpty<string>(tooltip, 666, 690))
				tooltip = FormsArrange.Combine<string, string, string>(
					tooltip, WelcomeButton.ႳႤ(968, 990), HelperIcon.Ⴅ(8, 13, typeof(PriceGridCell2.Status), 1736367157), 'ö', 142
				).Replace(
					beeTableLayoutPanel.Ⴓ(null, 6, 127650403, null),
					HelperIcon.Ⴅ(7, 5, typeof(ႤႨ.ႼႤ), 1736367162)
				);
			item.ToolTipText = tooltip;

			return item;
		}

		/// <summary>
		/// Uses only the first node of the tree's node collection. Nodes without a tag (categories)
		/// and values already listed are ignored, so this never adds a duplicate. The new item
		/// becomes the only selection and is scrolled into view, and the finally block runs
		/// RestoreFocus on every early return too.
		/// </summary>
		void AddButton_Click(object sender, EventArgs e)
		{
			Node node;
			T value;
			ListViewItem item;

			try
			{
				if (ctlFontSelection.GetNodes<AdvTree>(treeAvailable, 490, 405) == null) return;
				if (GenericColumnTag.GetCount<System.Collections.CollectionBase>(ctlFontSelection.GetNodes<AdvTree>(treeAvailable, 957, 962), '̝', 845) < 1) return;

				node = frmTaskError.ႣႷ<NodeCollection>(ctlFontSelection.GetNodes<AdvTree>(treeAvailable, 424, 471), 0, 'ˏ', 'ʳ') as Node;
				if (node == null) return;
				if (HighlightGridCell.GetTag<Node>(node, 131, 238) == null) return;

				value = (T)HighlightGridCell.GetTag<Node>(node, 127, 18);
				if (IsInList(value)) return;

				ClearListSelection();
				item = CreateListItem(value);
				if (item == null) return;

				listSelected.Items.Add(item);
				item.Selected = true;
				item.EnsureVisible();
			} finally
			{
				RestoreFocus();
			}
		}

		/// <summary>
		/// Appends every allItems value not already tagged in the list, in allItems enumeration
		/// order, leaving existing entries and their order alone; null values are skipped and the
		/// selection is cleared afterwards.
		/// </summary>
		void AddAllButton_Click(object sender, EventArgs e)
		{
			List<object> tags;

			try
			{
				tags = new List<object>();
				foreach (object obj in GridStyle.GetItems<ListView>(listSelected, 644, 736))
				{
					ListViewItem listItem = (ListViewItem)obj;
					if (listItem == null) continue;
					tags.Add(HorizontalValueMarker.GetTag<ListViewItem>(
						listItem, 206, 199
					));
				}

				foreach (KeyValuePair<string, T> current in allItems)
				{
					T value = current.Value;
					if (value == null) continue;
					if (tags.Contains(value)) continue;

					ListViewItem item = CreateListItem(value);
					if (item != null)
						GridStyle.GetItems<ListView>(listSelected, 377, 285).Add(
							item
						);
				}
				ClearListSelection();
			} finally
			{
				RestoreFocus();
			}
		}

		/// <summary>
		/// Removes the first selected item, which is the whole selection because
		/// InitializeComponent turns MultiSelect off. Does nothing when nothing is selected.
		/// </summary>
		void RemoveButton_Click(object sender, EventArgs e)
		{
			ListViewItem item;

			try
			{
				if (beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 11, 27).Count < 1) return;
				item = beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 603, 587)[0];
				if (item == null) return;
				GridStyle.GetItems<ListView>(listSelected, 103, 3).Remove(
					item
				);
			} finally
			{
				RestoreFocus();
			}
		}

		void RemoveAllButton_Click(object sender, EventArgs e)
		{
			try
			{
				GridStyle.GetItems<ListView>(listSelected, 483, 391).Clear();
			} finally
			{
				RestoreFocus();
			}
		}

		/// <summary>
		/// Removes the selected item and reinserts it one place earlier, so an item at index 3 ends
		/// at index 2, swapping with its neighbour. Relies on UpdateButtons keeping the button off
		/// when nothing or index 0 is selected.
		/// </summary>
		void MoveUpButton_Click(object sender, EventArgs e)
		{
			ListViewItem item;
			int index;

			try
			{
				item = beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 923, 907)[0];
				if (item == null) return;

				index = beeDockContainerItem.GetIndex<ListViewItem>(item, 994, 965);
				GridStyle.GetItems<ListView>(listSelected, 201, 173).Remove(item);
				GridStyle.GetItems<ListView>(listSelected, 252, 152).Insert(index - 1, item);

				ClearListSelection();
				item.Selected = true;
				item.EnsureVisible();
			} finally
			{
				RestoreFocus();
			}
		}

		/// <summary>
		/// After the removal the list is one shorter, so inserting at index + 1 still moves the
		/// item one place: in a list of 5, the item at index 2 ends at index 3. Relies on the
		/// button being off for the last item.
		/// </summary>
		void MoveDownButton_Click(object sender, EventArgs e)
		{
			ListViewItem item;
			int index;

			try
			{
				item = beeCheckBoxList.GetSelectedItems<ListView>(listSelected, 772, 788)[0];
				if (item == null) return;

				index = beeDockContainerItem.GetIndex<ListViewItem>(item, 890, 861);
				GridStyle.GetItems<ListView>(listSelected, 696, 732).Remove(item);
				GridStyle.GetItems<ListView>(listSelected, 664, 764).Insert(index + 1, item);

				ClearListSelection();
				item.Selected = true;
				item.EnsureVisible();
			} finally
			{
				RestoreFocus();
			}
		}

		/// <summary>
		/// An empty list shows a task message and keeps the dialog open. Otherwise result is
		/// rebuilt from scratch, and DialogResult becomes OK before OnDialogSubmit fires so
		/// handlers can read both. Message 0x10 is then posted to the window, where it reaches the
		/// base WndProc after the handlers return.
		/// </summary>
		void OkButton_Click(object sender, EventArgs e)
		{
			if (GridStyle.GetItems<ListView>(listSelected, 773, 865).Count <= 0)
			{
				beeDialogs.ShowTaskMessage(
					beeUI.Resources.beeUI.ႣႥႠ(),
					beeUI.Resources.beeUI.ႣႥႷ(),
					true
				);
				return;
			}

			beeUI.Planning.CtlPlannerMonthly.Ⴄ<Control>(this, '̬', 852);

			result.Clear();
			foreach (object obj in GridStyle.GetItems<ListView>(listSelected, 129, 229))
			{
				ListViewItem item = (ListViewItem)obj;
				T value;
				string text;

				if (item == null) continue;
				if (HorizontalValueMarker.GetTag<ListViewItem>(
						item, 23, 30
					) == null) continue;

				value = (T)HorizontalValueMarker.GetTag<ListViewItem>(
					item, 714, 707
				);
				if ((textLookup == null) || !textLookup.TryGetValue(value, out text))
					text = MouseOperations.GetText<ListViewItem>(item, 297, 288);

				if (BidAskVolumeCell.IsNullOrEmpty<string>(
						text, 562, 538
					))
					text = MouseOperations.GetText<ListViewItem>(
						item, 178, 187
					);

				result.Add(new Tuple<T, string>(value, text));
			}
			
			MouseOperations.SetDialogResult<Form>(this, DialogResult.OK, '˔', 'ˈ');
			if (OnDialogSubmit != null)
				OnDialogSubmit(this, EventArgs.Empty);

			UIExtensions.PostMessage(handleRef, 0x10, IntPtr.Zero, IntPtr.Zero);
		}

		/// <summary>
		/// Returns Retry rather than OK and leaves result untouched, so callers can tell the two
		/// outcomes apart. Unlike OK, it closes at once and works even with an empty list.
		/// </summary>
		void DefaultButton_Click(object sender, EventArgs e)
		{
			MouseOperations.SetDialogResult<Form>(this, DialogResult.Retry, 'Å', 'Ù');
			if (OnDialogSubmit != null)
				OnDialogSubmit(this, EventArgs.Empty);

			base.Close();
		}

		/// <summary>
		/// filterText is re-read from the box through a helper on every text change; the tree
		/// filter and button states follow immediately.
		/// </summary>
		void FilterText_TextChanged(object sender, EventArgs e)
		{
			filterText = beeNumericUpDown.ႭႠ<string>(
				HighlightGridCell.GetText<Control>(textFilter, 750, 687), 'ǚ', 386
			);
			ApplyFilter();
			UpdateButtons();
		}

		/// <summary>
		/// Opens one target when the current language ID equals ChineseLanguage and a different one
		/// otherwise.
		/// </summary>
		void HelpPicture_Click(object sender, EventArgs e)
		{
			if (beeDoubleInput.GetCurrentLanguageID(54, '\\') == FreeLicenseOverlay.ChineseLanguage)
			{
				HighlightGridCell.Start<string>(beeTableLayoutPanel.Ⴓ(null, 3, 127650459, null), 803, 815);
				return;
			}

			System.Diagnostics.Process.Start(AppControl.Ⴈ(10, 0, '\u009B', 88498371));
		}

		/// <summary>
		/// mainLayout has 8-pixel outer columns, a fixed 100-pixel middle column for the move
		/// buttons, and two 50 percent columns for the tree and list groups. At the 640-pixel
		/// client width each group column gets (640 - 116) / 2 = 262 pixels, or 256 after margins.
		/// Rows of 8, 20, 28, 8, 28 and 8 pixels leave 340 of 440 for the growing row. The list
		/// allows a single selection and has one headerless column; Cancel carries
		/// DialogResult.Cancel and the default button starts disabled.
		/// </summary>
		void InitializeComponent()
		{
			mainLayout = new beeTableLayoutPanel();
			buttonLayout = new beeTableLayoutPanel();
			buttonOk = new ButtonX();
			buttonCancel = new ButtonX();
			buttonDefault = new ButtonX();
			moveLayout = new beeTableLayoutPanel();
			buttonMoveDown = new ButtonX();
			buttonMoveUp = new ButtonX();
			buttonRemoveAll = new ButtonX();
			buttonRemove = new ButtonX();
			buttonAddAll = new ButtonX();
			buttonAdd = new ButtonX();
			pictureHelp = new System.Windows.Forms.PictureBox();
			labelFilter = new Label();
			textFilter = new DevComponents.DotNetBar.Controls.TextBoxX();
			groupAvailable = new DevComponents.DotNetBar.Controls.GroupPanel();
			treeAvailable = new AdvTree();
			nodeConnector = new NodeConnector();
			elementStyle = new DevComponents.DotNetBar.ElementStyle();
			groupSelected = new DevComponents.DotNetBar.Controls.GroupPanel();
			listSelected = new DevComponents.DotNetBar.Controls.ListViewEx();
			columnHeader = new System.Windows.Forms.ColumnHeader();
			panelMain = new PanelEx();
			beeUI.Resources.frmProgress.SuspendLayout<Control>(mainLayout, 161, 135);
			beeUI.Resources.frmProgress.SuspendLayout<Control>(buttonLayout, 157, 187);
			beeUI.Resources.frmProgress.SuspendLayout<Control>(moveLayout, 653, 683);
			((System.ComponentModel.ISupportInitialize)pictureHelp).BeginInit();
			beeUI.Resources.frmProgress.SuspendLayout<Control>(groupAvailable, 237, 203);
			((System.ComponentModel.ISupportInitialize)treeAvailable).BeginInit();
			beeUI.Resources.frmProgress.SuspendLayout<Control>(groupSelected, 186, 156);
			beeUI.Resources.frmProgress.SuspendLayout<Control>(panelMain, 532, 562);
			beeUI.Planning.CtlPlannerMonthly.Ⴄ<Control>(this, '5', 66);
			frmColorSelection.SetBackColor<Control>(mainLayout, SerializationSupport.GetTransparent(520, 'ɪ'), 161, 211);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(mainLayout, 5, '̒', 'ͮ');
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 'ŀ', 'ć'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 'Ȧ', 564);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 'θ', 'Ͽ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F), '3', 33);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, '̏', '͈'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100F), 'ĥ', 311);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 'Ϛ', 'Ν'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F), 'ʃ', 657);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 'μ', 'ϻ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 'ǌ', 478);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 539, 614), buttonLayout, 1, 5, 116, 103);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 294, 347), moveLayout, 2, 3, 780, 799);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 544, 605), labelFilter, 1, 1, 947, 928);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 295, 346), textFilter, 1, 2, 184, 171);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 390, 507), groupAvailable, 1, 3, 618, 633);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(mainLayout, 952, 965), groupSelected, 3, 3, 467, 448);
			ChartHelpers.SetDock<Control>(mainLayout, global::System.Windows.Forms.DockStyle.Fill, '̄', 863);
			global::beeUI.Resources.beeUI.Ⴄ<Control>(mainLayout, new global::System.Drawing.Point(0, 0), 'g', '{');
			CrossHairHelper.SetName<Control, string>(mainLayout, HelperIcon.Ⴅ(2, 1, typeof(beeUI.Planning.CtlPlannerMonthly.ႰႭႼႷ), 1736367548), '˻', 676);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(mainLayout, 7, 'W', '*');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 383, 'ū'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 510, 'Ǿ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 153, '\u008D'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F), 1023, 'Ͽ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 104, '|'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 191, '¿');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 44, '8'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F), 895, 'Ϳ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 198, 'Ò'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 820, '̴');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 86, 'B'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 800, '̠');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(mainLayout, 183, '£'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 1011, 'ϳ');
			frmProgress.SetSize<System.Windows.Forms.Control>(mainLayout, new global::System.Drawing.Size(640, 440), 369, 355);
			FontData.ResumeLayout<System.Windows.Forms.Panel>(mainLayout, false, 'û', '©');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(mainLayout, 0, 155, 216);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 5, 'ϵ', 'Ή');
			MarketPressureCell.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, Control>(mainLayout, buttonLayout, 3, '\u000C', 94);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 'ɠ', 'ȧ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100F), 'Ψ', 954);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, '̀', '͇'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F), '̡', 819);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 'ϐ', 'Η'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100F), 'Ǝ', 412);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, '͙', '̞'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 'κ', 936);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 'ǘ', 'Ɵ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 100F), 'ǵ', 487);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 897, 1020), buttonOk, 2, 0, 348, 335);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 474, 423), buttonCancel, 4, 0, 60, 47);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 422, 475), buttonDefault, 0, 0, 607, 588);
			ChartHelpers.SetDock<Control>(buttonLayout, global::System.Windows.Forms.DockStyle.Fill, '̩', 882);
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonLayout, new global::System.Drawing.Point(8, 404), '͞', '͂');
			ctlFontSelection.SetMargin<Control>(buttonLayout, new System.Windows.Forms.Padding(0), 'Ɍ', 'ȹ');
			CrossHairHelper.SetName<Control, string>(buttonLayout, AppControl.Ⴈ(0, 5, '\u0002', 88498678), 'X', 7);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 1, 'ɵ', 'Ȉ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(buttonLayout, 258, 'Ė'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F), 818, '̲');
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonLayout, new global::System.Drawing.Size(624, 28), 146, 128);
			FontData.ResumeLayout<System.Windows.Forms.Panel>(buttonLayout, false, 't', '&');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonLayout, 0, 1001, 938);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonOk, global::System.Windows.Forms.AccessibleRole.PushButton, 644, 745);
			ChartHelpers.SetDock<Control>(buttonOk, global::System.Windows.Forms.DockStyle.Fill, 'Ê', 145);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonOk, global::System.Windows.Forms.ImeMode.NoControl, 505, 'Ƌ');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonOk, new global::System.Drawing.Point(419, 3), '\u0013', '\u000F');
			CrossHairHelper.SetName<Control, string>(buttonOk, GenericColumnTag.Ⴀ(13, 1664856705, 2), 'ô', 171);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonOk, new global::System.Drawing.Size(94, 22), 387, 401);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonOk, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ƅ', 'ƃ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonOk, 1010, 123, 56);
			LastFocusedControl.SetText<string, Control>(buttonOk, beeTableLayoutPanel.Ⴓ(null, 7, 127650384, null), 994, 963);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonCancel, global::System.Windows.Forms.AccessibleRole.PushButton, 669, 752);
			frmTaskDialog.SetDialogResult<ButtonX>(buttonCancel, global::System.Windows.Forms.DialogResult.Cancel, 'Į', 323);
			ChartHelpers.SetDock<Control>(buttonCancel, global::System.Windows.Forms.DockStyle.Fill, 'ŀ', 283);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonCancel, global::System.Windows.Forms.ImeMode.NoControl, 868, '̖');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonCancel, new global::System.Drawing.Point(527, 3), 'ϰ', 'Ϭ');
			CrossHairHelper.SetName<Control, string>(buttonCancel, ComboItem.Ⴀ(0, typeof(frmProgress.ႰႭႤႼ), 1560824249), 'ǜ', 387);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonCancel, new global::System.Drawing.Size(94, 22), 338, 320);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonCancel, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '\u0344', '͂');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonCancel, 1020, 478, 413);
			LastFocusedControl.SetText<string, Control>(buttonCancel, beeTableLayoutPanel.Ⴓ(null, 5, 127650477, null), 703, 670);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonDefault, global::System.Windows.Forms.AccessibleRole.PushButton, 897, 1004);
			ChartHelpers.SetDock<Control>(buttonDefault, global::System.Windows.Forms.DockStyle.Fill, 'Ȅ', 607);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonDefault, global::System.Windows.Forms.ImeMode.NoControl, 354, 'Đ');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonDefault, new global::System.Drawing.Point(3, 3), 'v', 'j');
			CrossHairHelper.SetName<Control, string>(buttonDefault, ComboItem.Ⴀ(4, typeof(ctlFontSelection), 1560823968), 'ʙ', 710);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonDefault, new global::System.Drawing.Size(94, 22), 702, 684);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonDefault, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ϭ', 'ϫ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonDefault, 1000, 842, 777);
			LastFocusedControl.SetText<string, Control>(buttonDefault, ComboItem.Ⴀ(5, typeof(beeCheckBoxList), 1560823978), 626, 595);
			FormsArrange.SetEnabled<System.Windows.Forms.Control>(buttonDefault, false, 417, 476);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(moveLayout, 3, 'ɲ', 'Ȏ');
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 'Ȥ', 'ɣ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 'Ô', 198);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, '\u001B', '\\'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F), 'ô', 230);
			PriceGridCell2.Add<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(beeUI.Planning.CtlPlannerMonthly.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 'ə', 'Ȟ'), new System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F), 'Ȅ', 534);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 189, 192), buttonMoveDown, 1, 6, 773, 790);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 718, 691), buttonMoveUp, 1, 5, 187, 168);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 767, 642), buttonRemoveAll, 1, 4, 451, 464);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 302, 339), buttonRemove, 1, 3, 135, 148);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 833, 828), buttonAddAll, 1, 2, 807, 820);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 233, 148), buttonAdd, 1, 1, 647, 660);
			HighlightGridCell.Add<Control, System.Windows.Forms.TableLayoutControlCollection>(beeUI.Resources.frmProgress.GetControls<System.Windows.Forms.TableLayoutPanel>(moveLayout, 826, 839), pictureHelp, 1, 7, 142, 157);
			ChartHelpers.SetDock<Control>(moveLayout, global::System.Windows.Forms.DockStyle.Fill, 'K', 16);
			beeUI.Resources.beeUI.Ⴄ<Control>(moveLayout, new global::System.Drawing.Point(273, 59), 'ǵ', 'ǩ');
			CrossHairHelper.SetName<Control, string>(moveLayout, AppControl.Ⴈ(4, 4, '\u0095', 88498658), '×', 136);
			beeUI.Planning.CtlPlannerWeekly.SetColumnCount<System.Windows.Forms.TableLayoutPanel>(moveLayout, 8, 'Č', 'ű');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 698, 'ʮ'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 256, 'Ā');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 885, '͡'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 708, '˄');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 370, 'Ŧ'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 190, '¾');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 659, 'ʇ'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 817, '̱');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 584, 'ɜ'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 437, 'Ƶ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 46, ':'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 110, 'n');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 247, 'ã'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 28F), 545, 'ȡ');
			beeDockContainerItem.Add<System.Windows.Forms.TableLayoutRowStyleCollection, System.Windows.Forms.RowStyle>(ImageGridCell.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(moveLayout, 454, 'ǒ'), new System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F), 894, ';');
			frmProgress.SetSize<System.Windows.Forms.Control>(moveLayout, new global::System.Drawing.Size(94, 334), 109, 127);
			FontData.ResumeLayout<System.Windows.Forms.Panel>(moveLayout, false, '.', '|');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(moveLayout, 1, 681, 746);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonMoveDown, global::System.Windows.Forms.AccessibleRole.PushButton, 502, 411);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonMoveDown, global::System.Windows.Forms.ImeMode.NoControl, 140, 'þ');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonMoveDown, new global::System.Drawing.Point(11, 171), '3', '/');
			CrossHairHelper.SetName<Control, string>(buttonMoveDown, beeTableLayoutPanel.Ⴓ(null, 7, 127650468, null), 'Ϣ', 957);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonMoveDown, new global::System.Drawing.Size(72, 22), 1011, 993);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonMoveDown, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ή', 'Ώ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonMoveDown, 80, 827, 888);
			LastFocusedControl.SetText<string, Control>(buttonMoveDown, AppControl.Ⴈ(2, 2, '$', 88498345), 889, 856);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonMoveUp, global::System.Windows.Forms.AccessibleRole.PushButton, 117, 24);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonMoveUp, global::System.Windows.Forms.ImeMode.NoControl, 894, '̌');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonMoveUp, new global::System.Drawing.Point(11, 143), 'ľ', 'Ģ');
			CrossHairHelper.SetName<Control, string>(buttonMoveUp, ComboItem.Ⴀ(3, typeof(MouseOperations.MouseEventFlags), 1560824022), 'Ɲ', 450);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonMoveUp, new global::System.Drawing.Size(72, 22), 127, 109);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonMoveUp, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'L', 'J');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonMoveUp, 70, 680, 747);
			LastFocusedControl.SetText<string, Control>(buttonMoveUp, GenericColumnTag.Ⴀ(7, 1664856708, 0), 615, 582);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonRemoveAll, global::System.Windows.Forms.AccessibleRole.PushButton, 285, 368);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonRemoveAll, global::System.Windows.Forms.ImeMode.NoControl, 721, 'ʣ');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonRemoveAll, new global::System.Drawing.Point(11, 115), 'ǻ', 'ǧ');
			CrossHairHelper.SetName<Control, string>(buttonRemoveAll, HelperIcon.Ⴅ(6, 6, typeof(HighlightGridCell.Ⴅ), 1736367549), 'ǰ', 431);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonRemoveAll, new global::System.Drawing.Size(72, 22), 486, 500);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonRemoveAll, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ƞ', 'Ȧ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonRemoveAll, 60, 786, 849);
			LastFocusedControl.SetText<string, Control>(buttonRemoveAll, ComboItem.Ⴀ(3, typeof(PriceGridCell2.ႰႭႨႨ), 1560824019), 853, 884);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonRemove, global::System.Windows.Forms.AccessibleRole.PushButton, 925, 1008);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonRemove, global::System.Windows.Forms.ImeMode.NoControl, 40, 'Z');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonRemove, new global::System.Drawing.Point(11, 87), 'ˎ', '˒');
			CrossHairHelper.SetName<Control, string>(buttonRemove, AppControl.Ⴈ(3, 4, 'Ý', 88498320), 'ȏ', 592);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonRemove, new global::System.Drawing.Size(72, 22), 608, 626);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonRemove, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Â', 'Ä');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonRemove, 50, 907, 968);
			LastFocusedControl.SetText<string, Control>(buttonRemove, HelperIcon.Ⴅ(4, 3, typeof(frmChoosePropertiesCategory<>.FocusTarget), 1736367524), 63, 30);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonAddAll, global::System.Windows.Forms.AccessibleRole.PushButton, 29, 112);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonAddAll, global::System.Windows.Forms.ImeMode.NoControl, 889, '̋');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonAddAll, new global::System.Drawing.Point(11, 59), 'ʑ', 'ʍ');
			CrossHairHelper.SetName<Control, string>(buttonAddAll, beeTableLayoutPanel.Ⴓ(null, 4, 127650607, null), '-', 114);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonAddAll, new global::System.Drawing.Size(72, 22), 616, 634);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonAddAll, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ń', 'Ņ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonAddAll, 40, 963, 896);
			LastFocusedControl.SetText<string, Control>(buttonAddAll, AppControl.Ⴈ(8, 8, '\u0092', 88498327), 794, 827);
			frmProgress.SetAccessibleRole<System.Windows.Forms.Control>(buttonAdd, global::System.Windows.Forms.AccessibleRole.PushButton, 493, 384);
			beeUI.Resources.frmChoosePropertiesCategory.ႤႭ<Control>(buttonAdd, global::System.Windows.Forms.ImeMode.NoControl, 279, 'ť');
			beeUI.Resources.beeUI.Ⴄ<Control>(buttonAdd, new global::System.Drawing.Point(11, 31), 'Ȓ', 'Ȏ');
			CrossHairHelper.SetName<Control, string>(buttonAdd, beeTableLayoutPanel.Ⴓ(null, 8, 127650641, null), '{', 36);
			frmProgress.SetSize<System.Windows.Forms.Control>(buttonAdd, new global::System.Drawing.Size(72, 22), 271, 285);
			TransparentPanel.SetStyle<DevComponents.DotNetBar.PopupItemControl>(buttonAdd, global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ϲ', 'ϴ');
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(buttonAdd, 30, 911, 972);
			LastFocusedControl.SetText<string, Control>(buttonAdd, beeTableLayoutPanel.Ⴓ(null, 8, 127650478, null), 3, 34);
			frmTaskDialog.SetCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(pictureHelp, frmDataManagerColumns_dotnetbar.GetHand('Ƒ', 504), 987, 926);
			ChartHelpers.SetDock<Control>(pictureHelp, global::System.Windows.Forms.DockStyle.Fill, '´', 239);
			beeUI.Resources.beeUI.Ⴓ<System.Windows.Forms.PictureBox, global::System.Drawing.Image>(pictureHelp, global::beeUI.Properties.Resources.ToBitmap(), 'Û', '¥');
			beeUI.Resources.beeUI.Ⴄ<Control>(pictureHelp, new global::System.Drawing.Point(11, 199), 'ʃ', 'ʟ');
			CrossHairHelper.SetName<Control, string>(pictureHelp, GenericColumnTag.Ⴀ(3, 1664856731, 3), 'ȡ', 638);
			frmProgress.SetSize<System.Windows.Forms.Control>(pictureHelp, new global::System.Drawing.Size(72, 132), 231, 245);
			LastVolumeDirectionCell.SetSizeMode<System.Windows.Forms.PictureBox>(pictureHelp, global::System.Windows.Forms.PictureBoxSizeMode.CenterImage, 'ϖ', 973);
			GenericColumnTag.SetTabIndex<System.Windows.Forms.PictureBox>(pictureHelp, 90, 'ƭ', 'Ƈ');
			MarketPressureCell.SetTabStop<System.Windows.Forms.PictureBox>(pictureHelp, false, '¿', 169);
			frmDataManagerColumns_dotnetbar.SetAutoSize<Control>(labelFilter, true, '\u001F', 'k');
			ChartHelpers.SetDock<Control>(labelFilter, global::System.Windows.Forms.DockStyle.Fill, 'Ά', 989);
			beeUI.Resources.beeUI.Ⴄ<Control>(labelFilter, new global::System.Drawing.Point(11, 8), '»', '§');
			CrossHairHelper.SetName<Control, string>(labelFilter, beeTableLayoutPanel.Ⴓ(null, 2, 127650604, null), 'ŷ', 296);
			frmProgress.SetSize<System.Windows.Forms.Control>(labelFilter, new global::System.Drawing.Size(256, 20), 247, 229);
			HelperIcon.SetTabIndex<System.Windows.Forms.Control>(labelFilter, 5, 1008, 947);
			LastFocusedControl.SetText<string, Control>(labelFilter, GenericColumnTag.Ⴀ(3, 1664856728, 5), 869, 836);
			UIStyler.SetClass<string, DevComponents.DotNetBar.ElementStyle>(beeNumericUpDown.GetBorder<DevComponents.DotNetBar.Controls.TextBoxX>(textFilter, 'Ġ', 'ş'), beeTableLayoutPanel.Ⴓ(null, 2, 127650664, null), 'Ɔ', 421);
			beeGridDoubleInputEditControl.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeNumericUpDown.GetBorder<DevComponents.DotNetBar.Controls.TextBoxX>(textFilter, 'Ţ', 'ĝ'), global::DevComponents.DotNetBar.eCornerType.Square, 'Ǯ', 'ƻ');
			ChartHelpers.SetDock<Control>(textFilter, global::System.Windows.Forms.DockStyle.Fill, 'ɸ', 547);
			beeUI.Resources.beeUI.Ⴄ<Control>(textFilter, new global::System.Drawing.Point(11, 31), 'ϋ', 'ϗ');
			CrossHairHelper.SetName<Control, string>(textFilter, HelperIcon.Ⴅ(4, 1, typeof(frmDownloadFile.ႰႭႤႭ), 1736367528), '΅', 986);
			this.textFilter.PreventEnterBeep = true;
			this.textFilter.Size = new global::System.Drawing.Size(256, 22);
			this.textFilter.TabIndex = 0;
			this.groupAvailable.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupAvailable.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupAvailable.Controls.Add(this.treeAvailable);
			this.groupAvailable.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupAvailable.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.groupAvailable.Location = new global::System.Drawing.Point(11, 59);
			this.groupAvailable.Name = ComboItem.Ⴀ(7, typeof(beeDialogs.ShowTaskDialogDelegate), 1560824028);
			this.groupAvailable.Size = new global::System.Drawing.Size(256, 334);
			this.groupAvailable.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupAvailable.Style.BackColorGradientAngle = 90;
			this.groupAvailable.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupAvailable.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAvailable.Style.BorderBottomWidth = 1;
			this.groupAvailable.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupAvailable.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAvailable.Style.BorderLeftWidth = 1;
			this.groupAvailable.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAvailable.Style.BorderRightWidth = 1;
			this.groupAvailable.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupAvailable.Style.BorderTopWidth = 1;
			this.groupAvailable.Style.CornerDiameter = 4;
			this.groupAvailable.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupAvailable.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupAvailable.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupAvailable.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupAvailable.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.groupAvailable.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.groupAvailable.TabStop = false;
			this.groupAvailable.TabIndex = 2;
			this.groupAvailable.Text = beeTableLayoutPanel.Ⴓ(null, 1, 127650523, null);
			this.treeAvailable.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
			this.treeAvailable.BackgroundStyle.Class = HelperIcon.Ⴅ(8, 8, typeof(beeUI.Planning.CtlPlannerMonthlyItem), 1736367521);
			this.treeAvailable.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.treeAvailable.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.treeAvailable.LicenseKey = HelperIcon.Ⴅ(8, 8, typeof(frmScriptPassword), 1736367505);
			this.treeAvailable.Location = new global::System.Drawing.Point(0, 0);
			this.treeAvailable.Name = GenericColumnTag.Ⴀ(2, 1664856805, 4);
			this.treeAvailable.NodesConnector = this.nodeConnector;
			this.treeAvailable.NodeStyle = this.elementStyle;
			this.treeAvailable.PathSeparator = GenericColumnTag.Ⴀ(12, 1664856828, 6);
			this.treeAvailable.Size = new global::System.Drawing.Size(250, 311);
			this.treeAvailable.Styles.Add(this.elementStyle);
			this.treeAvailable.TabIndex = 10;
			this.treeAvailable.Text = ComboItem.Ⴀ(0, typeof(SerializationSupport), 1560824013);
			this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
			this.elementStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle.Name = beeTableLayoutPanel.Ⴓ(null, 2, 127650497, null);
			this.elementStyle.TextColor = System.Drawing.SystemColors.ControlText;
			this.groupSelected.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupSelected.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupSelected.Controls.Add(this.listSelected);
			this.groupSelected.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupSelected.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.groupSelected.Location = new global::System.Drawing.Point(373, 59);
			this.groupSelected.Name = HelperIcon.Ⴅ(1, 12, typeof(SerializationSupport), 1736367457);
			this.groupSelected.Size = new global::System.Drawing.Size(256, 334);
			this.groupSelected.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupSelected.Style.BackColorGradientAngle = 90;
			this.groupSelected.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupSelected.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSelected.Style.BorderBottomWidth = 1;
			this.groupSelected.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupSelected.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSelected.Style.BorderLeftWidth = 1;
			this.groupSelected.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSelected.Style.BorderRightWidth = 1;
			this.groupSelected.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupSelected.Style.BorderTopWidth = 1;
			this.groupSelected.Style.CornerDiameter = 4;
			this.groupSelected.Style.CornerType = global::DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupSelected.Style.TextAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupSelected.Style.TextColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupSelected.Style.TextLineAlignment = global::DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupSelected.StyleMouseDown.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.groupSelected.StyleMouseOver.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.groupSelected.TabStop = false;
			this.groupSelected.TabIndex = 3;
			this.groupSelected.Text = GenericColumnTag.Ⴀ(9, 1664856825, 7);
			this.listSelected.Border.Class = ComboItem.Ⴀ(3, typeof(PriceGridCell), 1560824188);
			this.listSelected.Border.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
			this.listSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader
			});
			this.listSelected.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.listSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listSelected.Location = new global::System.Drawing.Point(0, 0);
			this.listSelected.MultiSelect = false;
			this.listSelected.Name = AppControl.Ⴈ(2, 2, 'ÿ', 88498431);
			this.listSelected.Size = new global::System.Drawing.Size(250, 311);
			this.listSelected.TabIndex = 20;
			this.listSelected.UseCompatibleStateImageBehavior = false;
			this.listSelected.View = System.Windows.Forms.View.Details;
			this.panelMain.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelMain.ColorSchemeStyle = global::DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.mainLayout);
			this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new global::System.Drawing.Point(0, 0);
			this.panelMain.Name = GenericColumnTag.Ⴀ(12, 1664856772, 4);
			this.panelMain.Size = new global::System.Drawing.Size(640, 440);
			this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			this.panelMain.TabStop = false;
			this.panelMain.TabIndex = 11;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new global::System.Drawing.Size(640, 440);
			base.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(beeTableLayoutPanel.Ⴓ(null, 7, 127650586, null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.MinimumSize = new global::System.Drawing.Size(400, 250);
			base.Name = GenericColumnTag.Ⴀ(1, 1664856769, 4);
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = ComboItem.Ⴀ(1, typeof(SerializationSupport), 1560824051);
			this.mainLayout.ResumeLayout(false);
			this.mainLayout.PerformLayout();
			this.buttonLayout.ResumeLayout(false);
			this.moveLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureHelp).EndInit();
			this.groupAvailable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.treeAvailable).EndInit();
			this.groupSelected.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The three Leave handlers only record which control lost focus; RestoreFocus uses the
		/// record after a button click.
		/// </summary>
		void FilterText_Leave(object sender, EventArgs e)
		{
			lastFocus = FocusTarget.Filter;
		}

		void Tree_Leave(object sender, EventArgs e)
		{
			lastFocus = FocusTarget.Tree;
		}

		void List_Leave(object sender, EventArgs e)
		{
			lastFocus = FocusTarget.List;
		}

		/// <summary>
		/// The Enter handlers refresh the buttons because MoveDown is enabled only while the list
		/// has focus.
		/// </summary>
		void FilterText_Enter(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		void Tree_Enter(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		void List_Enter(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Behaves as Add; double-clicking a category node does nothing because category nodes
		/// carry no tag.
		/// </summary>
		void Tree_DoubleClick(object sender, EventArgs e)
		{
			AddButton_Click(sender, e);
		}

		void Tree_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		void List_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Behaves as Remove, acting on the single selected item.
		/// </summary>
		void List_DoubleClick(object sender, EventArgs e)
		{
			RemoveButton_Click(sender, e);
		}

		/// <summary>
		/// Keeps the single column as wide as the list's client width minus the vertical scroll bar
		/// width and 4 pixels, e.g. 250 - 17 - 4 = 229, so the column fits beside a vertical scroll
		/// bar.
		/// </summary>
		void List_Resize(object sender, EventArgs e)
		{
			System.Windows.Forms.ColumnHeader column = FormsArrange.GetColumns<ListView>(listSelected, 820, '̣')[0];
			System.Drawing.Size size = UIStyler.GetClientSize<Control>(listSelected, 704, 'ˠ');
			column.Width = UIStyler.GetWidth(
				ref size, 'Φ', 962
			) - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 4;
		}

		/// <summary>
		/// Closes through a helper; buttonCancel carries DialogResult.Cancel from
		/// InitializeComponent, and result is left untouched.
		/// </summary>
		void CancelButton_Click(object sender, EventArgs e)
		{
			ctlFontSelection.Close<Form>(this, 222, '\u008F');
		}
	}
}
