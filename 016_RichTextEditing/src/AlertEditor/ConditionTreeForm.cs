/*
 * Shows a list of ConditionData items as a tree and lets the user reorder siblings with Ctrl plus
 * Up, Down, Home or End. Assigning Conditions rebuilds the tree depth-first, and each node keeps
 * its ConditionData in Tag. GetConditions walks the tree back into lists in the new node order,
 * rewriting each parent's SubItems in place. The OK and Cancel buttons only set DialogResult and
 * close the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using beeUI;
using beeExpertGenerator;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace AlertEditor
{
	internal sealed partial class ConditionTreeForm : MetroForm
	{
		private ButtonX buttonX1;
		private ButtonX buttonX2;
		private Nevron.UI.WinForm.Controls.NTreeViewEx treeViewEx1;

		/// <summary>
		/// GetConditions never writes this field back; it refills the SubItems lists of the same
		/// objects instead.
		/// </summary>
		List<ConditionData> conditions;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<ConditionData> Conditions
		{
			get
			{
				return conditions;
			}
			set
			{
				conditions = value;
				// Assigning the list rebuilds the tree at once; assigning null leaves an empty
				// tree.
				DataToControls();
			}
		}

		public ConditionTreeForm()
		{
			InitializeComponent();

			// The icon is loaded only if the file exists under the base directory, otherwise the
			// form keeps its default icon.
			string t = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".Resources", "beeAlgo.ico");
			if (File.Exists(t))
				Icon = new Icon(t);
			
			UIStyler.SetMetroStyle(this.treeViewEx1);
		}

		void DataToControls()
		{
			// The finally block resumes drawing and expands every level even if building a node
			// throws.
			treeViewEx1.Suspend();
			try
			{
				treeViewEx1.Nodes.Clear();
				// Items that are not ConditionData become null through the cast, and
				// AddToTreeNodes skips them.
				if (conditions != null)
					foreach (object o in conditions)
						AddToTreeNodes(treeViewEx1.Nodes, o as ConditionData);
			}
			finally
			{
				treeViewEx1.Resume(true);
				treeViewEx1.ExpandAll();
			}
		}

		void AddToTreeNodes(Nevron.UI.WinForm.Controls.NTreeNodeCollection owner, ConditionData data)
		{
			if (owner == null || data == null)
				return;
			NTreeNode nTreeNode = new Nevron.UI.WinForm.Controls.NTreeNode();
			nTreeNode.Text = data.ToString();
			nTreeNode.Tag = data;
			owner.Add(nTreeNode);
			if (data.SubItems != null && data.SubItems.Count > 0)
				foreach (object o in data.SubItems)
					AddToTreeNodes(nTreeNode.Nodes, o as ConditionData);
		}

		void buttonX2_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		void buttonX1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Searches depth-first for the collection that directly holds the node. It returns the
		/// root collection for top-level nodes, and null if the node is not found.
		/// </summary>
		Nevron.UI.WinForm.Controls.NTreeNodeCollection GetParent(Nevron.UI.WinForm.Controls.NTreeNode node, Nevron.UI.WinForm.Controls.NTreeNodeCollection candidates)
		{
			if (node == null)
				return null;
			if (candidates == null)
				return null;
			if (candidates.Contains(node))
				return candidates;
			foreach (Nevron.UI.WinForm.Controls.NTreeNode n in candidates)
			{
				object o = GetParent(node, n.Nodes);
				if (o is Nevron.UI.WinForm.Controls.NTreeNodeCollection)
					return o as NTreeNodeCollection;
			}
			return null;
		}

		void treeViewEx1_KeyDown(object sender, KeyEventArgs e)
		{
			// Only the first selected node is moved.
			if ((treeViewEx1.SelectedNodes == null) || (treeViewEx1.SelectedNodes.Length < 1))
				return;
			object selectedItem = treeViewEx1.SelectedNodes[0];
			if (!(selectedItem is Nevron.UI.WinForm.Controls.NTreeNode))
				return;
			object tl = GetParent(selectedItem as Nevron.UI.WinForm.Controls.NTreeNode, treeViewEx1.Nodes);
			if (!(tl is Nevron.UI.WinForm.Controls.NTreeNodeCollection))
				return;
			int locationIndex = (tl as Nevron.UI.WinForm.Controls.NTreeNodeCollection).IndexOf(selectedItem as Nevron.UI.WinForm.Controls.NTreeNode);
			if (locationIndex == -1)
				return;
			// Only Ctrl on its own acts, so Ctrl+Shift+Up does nothing.
			if (!e.Control || e.Alt || e.Shift)
				return;
			switch (e.KeyCode)
			{
				case Keys.Up:
					// With the node at index 2, it is removed and inserted at 1, which swaps it
					// with its previous sibling.
					if (locationIndex <= 0)
						break;
					(tl as NTreeNodeCollection).Remove(selectedItem as NTreeNode);
					(tl as NTreeNodeCollection).Insert(locationIndex - 1, selectedItem as NTreeNode);
					treeViewEx1.Invalidate();
					treeViewEx1.Update();
					(selectedItem as NTreeNode).Selected = true;
					break;
				case Keys.Down:
					// With a count of 4 and the node at index 1, removal leaves 3 items and
					// inserting at 2 puts it just after its former next sibling.
					if (locationIndex >= (tl as NTreeNodeCollection).Count - 1)
						break;
					(tl as NTreeNodeCollection).Remove(selectedItem as NTreeNode);
					(tl as NTreeNodeCollection).Insert(locationIndex + 1, selectedItem as NTreeNode);
					treeViewEx1.Invalidate();
					treeViewEx1.Update();
					(selectedItem as NTreeNode).Selected = true;
					break;
				case Keys.Home:
					if (locationIndex <= 0)
						break;
					(tl as NTreeNodeCollection).Remove(selectedItem as NTreeNode);
					(tl as NTreeNodeCollection).Insert(0, selectedItem as NTreeNode);
					treeViewEx1.Invalidate();
					treeViewEx1.Update();
					(selectedItem as NTreeNode).Selected = true;
					break;
				case Keys.End:
					if (locationIndex >= (tl as NTreeNodeCollection).Count - 1)
						break;
					(tl as NTreeNodeCollection).Remove(selectedItem as NTreeNode);
					(tl as NTreeNodeCollection).Add((NTreeNode)selectedItem);
					treeViewEx1.Invalidate();
					treeViewEx1.Update();
					(selectedItem as NTreeNode).Selected = true;
					break;
			}
		}

		public List<ConditionData> GetConditions()
		{
			return NewParameterFromTreeNodes(treeViewEx1.Nodes, null);
		}

		/// <summary>
		/// The top level gets a new list, but deeper levels clear and refill the parent's own
		/// SubItems. A parent whose SubItems is null loses its children from the result, and nodes
		/// without a ConditionData tag are skipped along with their subtrees.
		/// </summary>
		List<ConditionData> NewParameterFromTreeNodes(NTreeNodeCollection nodes, ConditionData parent)
		{
			if (nodes == null)
				return null;
			List<ConditionData> conditions = parent == null ? new List<ConditionData>() : parent.SubItems;
			if (conditions == null)
				return null;
			conditions.Clear();
			foreach (object o in nodes)
			{
				if (o == null)
					continue;
				ConditionData data = ((o as NTreeNode).Tag) as ConditionData;
				if (!(data is ConditionData))
					continue;
				conditions.Add(data);
				NewParameterFromTreeNodes((o as NTreeNode).Nodes, data);
			}
			return conditions;
		}
	}
}
