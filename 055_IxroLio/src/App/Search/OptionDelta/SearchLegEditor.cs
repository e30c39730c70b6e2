/*
 * Edits the expiry filters of one search leg: an option days-to-expiry filter and two
 * reference-leg expiry filters. Assigning Leg loads the checkboxes and labels. Checking a box
 * creates an empty filter and opens an editor inside the panel at that row's define button. The
 * editor's callbacks either apply the filter, closing the editor and refreshing the row's label,
 * or cancel it. The shared flags isLoading and editingExistingFilter decide whether a check
 * creates a filter and whether a cancel discards one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
	internal sealed partial class SearchLegEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Setting the leg refreshes every control through setFields; assigning null leaves the
		/// controls showing the previous leg.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SearchLeg Leg { get { return _leg; } set { _leg = value; setFields(); } }

		#region ** Constructor

		public SearchLegEditor()
		{
			InitializeComponent();
		}

		#endregion

		#region ** Public methods

		public void Reset()
		{
		}

		#endregion

		#region ** Disposing

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region ** Initializers

		#region InitializeComponent()

		/// <summary>
		/// Grid placement is (column, row): the leg name sits in row 1 spanning five columns. Rows
		/// 3, 4 and 5 hold the option filter and the two reference filters. Each has a caption in
		/// column 1, a checkbox in column 3, a define button in column 4 and the filter text in
		/// column 5.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchLegEditor));

			_t = new beeUI.beeTableLayoutPanel();

			this._lblLeg = new System.Windows.Forms.Label();
			this._lblOptionExpiry = new System.Windows.Forms.Label();
			this._lblReferenceExpiry1 = new System.Windows.Forms.Label();
			this._lblReferenceExpiry2 = new System.Windows.Forms.Label();
			this._lblOption = new System.Windows.Forms.Label();
			this._lblLegExpiry1 = new System.Windows.Forms.Label();
			this._lblLegExpiry2 = new System.Windows.Forms.Label();

			this._btnOptionExpiryFilter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this._btnDefineOptionExpiryFilter = new DevComponents.DotNetBar.ButtonX();
			_chkExpiryFilter1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			_btnDefineExpiryFilter1 = new DevComponents.DotNetBar.ButtonX();

			this._btnExpiryFilter2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this._btnDefineExpiryFilter2 = new DevComponents.DotNetBar.ButtonX();

			this._pnlFilters = new DevComponents.DotNetBar.PanelEx();
			_t.SuspendLayout();
			_pnlFilters.SuspendLayout();
			this.SuspendLayout();

			_t.AutoSize = true;
			resources.ApplyResources(_t, "_t");
			_t.Controls.Add(this._lblLeg, 1, 1);
			_t.Controls.Add(this._lblOptionExpiry, 1, 3);
			_t.Controls.Add(this._lblReferenceExpiry1, 1, 4);
			_t.Controls.Add(this._lblReferenceExpiry2, 1, 5);
			_t.Controls.Add(this._lblOption, 5, 3);
			_t.Controls.Add(this._lblLegExpiry1, 5, 4);
			_t.Controls.Add(this._lblLegExpiry2, 5, 5);
			_t.Controls.Add(this._btnOptionExpiryFilter, 3, 3);
			_t.Controls.Add(this._btnDefineOptionExpiryFilter, 4, 3);
			_t.Controls.Add(_chkExpiryFilter1, 3, 4);
			_t.Controls.Add(_btnDefineExpiryFilter1, 4, 4);
			_t.Controls.Add(this._btnExpiryFilter2, 3, 5);
			_t.Controls.Add(this._btnDefineExpiryFilter2, 4, 5);
			_t.Name = "_t";

			resources.ApplyResources(this._lblLeg, "_lblLeg");
			_t.SetColumnSpan(this._lblLeg, 5);
			this._lblLeg.Name = "_lblLeg";

			resources.ApplyResources(this._lblOptionExpiry, "_lblOptionExpiry");
			_t.SetColumnSpan(this._lblOptionExpiry, 2);
			this._lblOptionExpiry.Name = "_lblOptionExpiry";

			resources.ApplyResources(this._lblReferenceExpiry1, "_lblReferenceExpiry1");
			_t.SetColumnSpan(this._lblReferenceExpiry1, 2);
			this._lblReferenceExpiry1.Name = "_lblReferenceExpiry1";

			resources.ApplyResources(this._lblReferenceExpiry2, "_lblReferenceExpiry2");
			_t.SetColumnSpan(this._lblReferenceExpiry2, 2);
			this._lblReferenceExpiry2.Name = "_lblReferenceExpiry2";

			resources.ApplyResources(this._lblOption, "_lblOption");
			this._lblOption.Name = "_lblOption";

			resources.ApplyResources(this._lblLegExpiry1, "_lblLegExpiry1");
			this._lblLegExpiry1.Name = "_lblLegExpiry1";

			resources.ApplyResources(this._lblLegExpiry2, "_lblLegExpiry2");
			this._lblLegExpiry2.Name = "_lblLegExpiry2";

			this._btnOptionExpiryFilter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this._btnOptionExpiryFilter, "_btnOptionExpiryFilter");
			this._btnOptionExpiryFilter.Name = "_btnOptionExpiryFilter";
			this._btnOptionExpiryFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._btnOptionExpiryFilter.CheckedChanged += new System.EventHandler(this.filterExpiringOption_Check);

			this._btnDefineOptionExpiryFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._btnDefineOptionExpiryFilter, "_btnDefineOptionExpiryFilter");
			this._btnDefineOptionExpiryFilter.Name = "_btnDefineOptionExpiryFilter";
			this._btnDefineOptionExpiryFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._btnDefineOptionExpiryFilter.Click += new System.EventHandler(this.filterExpiringOptionDefine_Click);

			_chkExpiryFilter1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(_chkExpiryFilter1, "_chkExpiryFilter1");
			_chkExpiryFilter1.Name = "_chkExpiryFilter1";
			_chkExpiryFilter1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			_chkExpiryFilter1.CheckedChanged += new System.EventHandler(this.filterExpiringLeg1_Check);

			_btnDefineExpiryFilter1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(_btnDefineExpiryFilter1, "_btnDefineExpiryFilter1");
			_btnDefineExpiryFilter1.Name = "_btnDefineExpiryFilter1";
			_btnDefineExpiryFilter1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			_btnDefineExpiryFilter1.Click += new System.EventHandler(this.filterExpiringLeg1Define_Click);

			this._btnExpiryFilter2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this._btnExpiryFilter2, "_btnExpiryFilter2");
			this._btnExpiryFilter2.Name = "_btnExpiryFilter2";
			this._btnExpiryFilter2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._btnExpiryFilter2.CheckedChanged += new System.EventHandler(this.filterExpiringLeg2_Check);

			this._btnDefineExpiryFilter2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this._btnDefineExpiryFilter2, "_btnDefineExpiryFilter2");
			this._btnDefineExpiryFilter2.Name = "_btnDefineExpiryFilter2";
			this._btnDefineExpiryFilter2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._btnDefineExpiryFilter2.Click += new System.EventHandler(this.filterExpiringLeg2Define_Click);

			this._pnlFilters.CanvasColor = System.Drawing.Color.Empty;
			this._pnlFilters.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this._pnlFilters.Controls.Add(this._t);
			this._pnlFilters.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this._pnlFilters, "_pnlFilters");
			this._pnlFilters.Name = "_pnlFilters";
			this._pnlFilters.Style.Alignment = System.Drawing.StringAlignment.Center;
			this._pnlFilters.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this._pnlFilters.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this._pnlFilters.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this._pnlFilters.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this._pnlFilters.Style.GradientAngle = 90;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Controls.Add(this._pnlFilters);
			this.DoubleBuffered = true;
			this.Name = "CtlSearchFilters";

			this._t.ResumeLayout(false);
			this._t.PerformLayout();

			this._pnlFilters.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#endregion

		#region ** UI event handlers

		#region filterExpiringOption_Check(), filterExpiringLeg1_Check(), filterExpiringLeg2_Check()

		/// <summary>
		/// The three check handlers follow one pattern: the define button follows the checkbox, and
		/// unchecking drops the filter from the leg and blanks its label.
		/// </summary>
		private void filterExpiringOption_Check(object sender, EventArgs e)
		{
			if (_leg == null) return;

			_btnDefineOptionExpiryFilter.Enabled = _btnOptionExpiryFilter.Checked;

			if (_btnOptionExpiryFilter.Checked)
			{
				// When setFields checks the box to show an existing filter, isLoading keeps that
				// filter from being replaced and no editor opens.
				if (isLoading == false)
				{
					_leg.OptionExpiryFilter = new SearchOptionDaysToExpiry();
					// Marks the filter as new, so cancelling the editor removes it again and
					// unchecks the box.
					editingExistingFilter = false;
					filterExpiringOptionDefine_Click(this, EventArgs.Empty);
				}
			}
			else
			{
				_leg.OptionExpiryFilter = null;
				_lblOption.Text = string.Empty;
			}
		}

		/// <summary>
		/// Same pattern for the first reference-leg filter, with a fresh
		/// SearchReferenceLegExpiries.
		/// </summary>
		private void filterExpiringLeg1_Check(object sender, EventArgs e)
		{
			if (_leg == null) return;

			_btnDefineExpiryFilter1.Enabled = _chkExpiryFilter1.Checked;

			if (_chkExpiryFilter1.Checked)
			{
				if (isLoading == false)
				{
					_leg.ExpiryFilter1 = new SearchReferenceLegExpiries();
					editingExistingFilter = false;
					filterExpiringLeg1Define_Click(this, EventArgs.Empty);
				}
			}
			else
			{
				_leg.ExpiryFilter1 = null;
				_lblLegExpiry1.Text = string.Empty;
			}
		}

		private void filterExpiringLeg2_Check(object sender, EventArgs e)
		{
			if (_leg == null) return;

			_btnDefineExpiryFilter2.Enabled = _btnExpiryFilter2.Checked;

			if (_btnExpiryFilter2.Checked)
			{
				if (isLoading == false)
				{
					_leg.ExpiryFilter2 = new SearchReferenceLegExpiries();
					editingExistingFilter = false;
					filterExpiringLeg2Define_Click(this, EventArgs.Empty);
				}
			}
			else
			{
				_leg.ExpiryFilter2 = null;
				_lblLegExpiry2.Text = string.Empty;
			}
		}
		#endregion

		#region filterExpiringOptionDefine_Click()

		/// <summary>
		/// Opens an editor seeded with the leg's current option filter. The AddExpiryChanged
		/// callback applies: it closes the editor and shows the filter's text. The AddValueChanged
		/// callback and the handler passed to AttachControlHandler both cancel. Opened directly
		/// from the button, editingExistingFilter is still true, so a cancel keeps the existing
		/// filter.
		/// </summary>
		private void filterExpiringOptionDefine_Click(object sender, EventArgs e)
		{
			if (_leg == null) return;

			ExpiryOptionsPanel editor = new ExpiryOptionsPanel() { DaysToExpiry = _leg.OptionExpiryFilter };

			editor.AddExpiryChanged(delegate
			{
				closeEditor(editor);
				_lblOption.Text = _leg.OptionExpiryFilter != null ? _leg.OptionExpiryFilter.ToString() : string.Empty;
			});
			editor.AddValueChanged(delegate { cancelOptionFilter(editor); });
			AttachControlHandler(editor, new EventHandler(delegate { cancelOptionFilter(editor); }));

			showEditor(editor, _btnDefineOptionExpiryFilter);
		}

		#endregion
		#region filterExpiringLeg1Define_Click()

		/// <summary>
		/// Same flow for reference filter 1. The editor is given the leg's name and its current
		/// ExpiryFilter1. AddApplyRequested applies, while AddExpiryChanged and the attached
		/// handler cancel.
		/// </summary>
		private void filterExpiringLeg1Define_Click(object sender, EventArgs e)
		{
			if (_leg == null) return;

			ExpiryLegEditor editor = new ExpiryLegEditor();
			editor.PopulateLetterItems(_leg.Name);
			editor.ReferenceLeg = _leg.ExpiryFilter1;

			editor.AddApplyRequested(delegate
			{
				closeEditor(editor);
				_lblLegExpiry1.Text = _leg.ExpiryFilter1 != null ? _leg.ExpiryFilter1.ToString() : string.Empty;
			});
			editor.AddExpiryChanged(delegate { cancelExpiryFilter1(editor); });
			AttachControlHandler(editor, new EventHandler(delegate { cancelExpiryFilter1(editor); }));

			showEditor(editor, _btnDefineExpiryFilter1);
		}

		#endregion
		#region filterExpiringLeg2Define_Click()

		private void filterExpiringLeg2Define_Click(object sender, EventArgs e)
		{
			if (_leg == null) return;

			ExpiryLegEditor editor = new ExpiryLegEditor();
			editor.PopulateLetterItems(_leg.Name);
			editor.ReferenceLeg = _leg.ExpiryFilter2;

			editor.AddApplyRequested(delegate
			{
				closeEditor(editor);
				_lblLegExpiry2.Text = _leg.ExpiryFilter2 != null ? _leg.ExpiryFilter2.ToString() : string.Empty;
			});
			editor.AddExpiryChanged(delegate { cancelExpiryFilter2(editor); });
			AttachControlHandler(editor, new EventHandler(delegate { cancelExpiryFilter2(editor); }));

			showEditor(editor, _btnDefineExpiryFilter2);
		}

		#endregion

		#endregion

		#region ** Private methods

		#region setFields()

		/// <summary>
		/// isLoading is held for the whole load so that checking boxes here raises the check
		/// handlers without creating filters or opening editors. The finally block clears it even
		/// if a step throws.
		/// </summary>
		private void setFields()
		{
			if (_leg == null) return;

			isLoading = true;

			try
			{
				_btnOptionExpiryFilter.Checked = _leg.OptionExpiryFilter != null;
				_btnDefineOptionExpiryFilter.Enabled = _btnOptionExpiryFilter.Checked;
				_btnDefineExpiryFilter1.Enabled = _chkExpiryFilter1.Checked;
				_btnDefineExpiryFilter2.Enabled = _btnExpiryFilter2.Checked;

				_lblOption.Text = _leg.OptionExpiryFilter != null ? _leg.OptionExpiryFilter.ToString() : string.Empty;
				_lblLegExpiry1.Text = _leg.ExpiryFilter1 != null ? _leg.ExpiryFilter1.ToString() : string.Empty;
				_lblLegExpiry2.Text = _leg.ExpiryFilter2 != null ? _leg.ExpiryFilter2.ToString() : string.Empty;
				_lblLeg.Text = string.Format("{0}", _leg.Name);

				// Leg 'A' is the first leg and has no earlier leg to compare with. Its
				// reference-expiry filters are disabled and unchecked, and any ExpiryFilter1 or
				// ExpiryFilter2 the leg held is cleared.
				if (_leg.Name != 'A')
				{
					_chkExpiryFilter1.Enabled = true;
					_btnExpiryFilter2.Enabled = true;
					_lblReferenceExpiry1.Enabled = true;
					_lblReferenceExpiry2.Enabled = true;

					_chkExpiryFilter1.Checked = _leg.ExpiryFilter1 != null;
					_btnExpiryFilter2.Checked = _leg.ExpiryFilter2 != null;
				}
				else
				{
					_chkExpiryFilter1.Enabled = false;
					_btnExpiryFilter2.Enabled = false;
					_chkExpiryFilter1.Checked = false;
					_btnExpiryFilter2.Checked = false;
					_leg.ExpiryFilter1 = null;
					_leg.ExpiryFilter2 = null;
					_lblLegExpiry1.Text = string.Empty;
					_lblLegExpiry2.Text = string.Empty;
					_lblReferenceExpiry1.Enabled = false;
					_lblReferenceExpiry2.Enabled = false;
				}
			}
			finally { isLoading = false; }
		}

		#endregion
		#region setControlsEnabled()

		/// <summary>
		/// Needs a non-null leg. Disabling locks every checkbox and button while an editor is open.
		/// Re-enabling leaves leg 'A''s reference checkboxes disabled, ties each define button to
		/// its checkbox, and refreshes the labels from the leg.
		/// </summary>
		private void setControlsEnabled(bool enabled)
		{
			_btnOptionExpiryFilter.Enabled = enabled;
			_chkExpiryFilter1.Enabled = enabled && _leg.Name != 'A';
			_btnExpiryFilter2.Enabled = enabled && _leg.Name != 'A';
			_btnDefineOptionExpiryFilter.Enabled = enabled;
			_btnDefineExpiryFilter1.Enabled = enabled;
			_btnDefineExpiryFilter2.Enabled = enabled;

			if (!enabled) return;

			_btnDefineOptionExpiryFilter.Enabled = _btnOptionExpiryFilter.Checked;
			_btnDefineExpiryFilter1.Enabled = _chkExpiryFilter1.Checked;
			_btnDefineExpiryFilter2.Enabled = _btnExpiryFilter2.Checked;

			_lblOption.Text = _leg.OptionExpiryFilter != null ? _leg.OptionExpiryFilter.ToString() : string.Empty;
			_lblLegExpiry1.Text = _leg.ExpiryFilter1 != null ? _leg.ExpiryFilter1.ToString() : string.Empty;
			_lblLegExpiry2.Text = _leg.ExpiryFilter2 != null ? _leg.ExpiryFilter2.ToString() : string.Empty;
		}

		#endregion
		#region showEditor(), closeEditor()

		/// <summary>
		/// Places the editor's top-left corner over the anchor button. For example, a button at
		/// screen point (300,200) and a panel whose client origin is at screen (100,150) give a
		/// location of (200,50).
		/// </summary>
		private void showEditor(UserControl editor, Control anchor)
		{
			editor.Location = _pnlFilters.PointToClient(anchor.PointToScreen(new Point(0, 0)));
			_pnlFilters.Controls.Add(editor);
			editor.Show();
			editor.BringToFront();
			editor.Focus();
			setControlsEnabled(false);
		}

		/// <summary>
		/// Removal and disposal are posted with BeginInvoke, so they run after the editor's current
		/// event handler has returned. The controls are re-enabled and the flag reset at once.
		/// </summary>
		private void closeEditor(UserControl editor)
		{
			try
			{
				this.BeginInvoke(new MethodInvoker(delegate
				{
					if (editor == null) return;

					_pnlFilters.Controls.Remove(editor);
					editor.Dispose();
					editor = null;
				}));
			}
			finally
			{
				setControlsEnabled(true);
				editingExistingFilter = true;
			}
		}

		#endregion
		#region cancelOptionFilter(), cancelExpiryFilter1(), cancelExpiryFilter2()

		/// <summary>
		/// For a filter created by checking the box, the filter is dropped and the box unchecked.
		/// Unchecking runs the check handler's else branch, which also blanks the label. An
		/// existing filter is left as it was.
		/// </summary>
		private void cancelOptionFilter(UserControl editor)
		{
			if (editingExistingFilter == false)
			{
				_leg.OptionExpiryFilter = null;
				isLoading = true;
				_btnOptionExpiryFilter.Checked = false;
				isLoading = false;
			}

			closeEditor(editor);
		}

		/// <summary>
		/// Same as cancelOptionFilter, for reference filter 1.
		/// </summary>
		private void cancelExpiryFilter1(UserControl editor)
		{
			if (editingExistingFilter == false)
			{
				_leg.ExpiryFilter1 = null;
				isLoading = true;
				_chkExpiryFilter1.Checked = false;
				isLoading = false;
			}

			closeEditor(editor);
		}

		/// <summary>
		/// Same as cancelOptionFilter, for reference filter 2.
		/// </summary>
		private void cancelExpiryFilter2(UserControl editor)
		{
			if (editingExistingFilter == false)
			{
				_leg.ExpiryFilter2 = null;
				isLoading = true;
				_btnExpiryFilter2.Checked = false;
				isLoading = false;
			}

			closeEditor(editor);
		}

		#endregion

		#endregion

		#region ** Data members

		private SearchLeg _leg;
		private System.ComponentModel.IContainer components = null;
		private beeUI.beeTableLayoutPanel _t;
		private System.Windows.Forms.Label _lblLeg;
		private System.Windows.Forms.Label _lblOptionExpiry;
		private System.Windows.Forms.Label _lblReferenceExpiry1;
		private System.Windows.Forms.Label _lblReferenceExpiry2;
		private System.Windows.Forms.Label _lblOption;
		private System.Windows.Forms.Label _lblLegExpiry1;
		private System.Windows.Forms.Label _lblLegExpiry2;
		private DevComponents.DotNetBar.Controls.CheckBoxX _btnOptionExpiryFilter;
		private DevComponents.DotNetBar.ButtonX _btnDefineOptionExpiryFilter;
		private DevComponents.DotNetBar.Controls.CheckBoxX _chkExpiryFilter1;
		private DevComponents.DotNetBar.ButtonX _btnDefineExpiryFilter1;
		private DevComponents.DotNetBar.Controls.CheckBoxX _btnExpiryFilter2;
		private DevComponents.DotNetBar.ButtonX _btnDefineExpiryFilter2;
		private DevComponents.DotNetBar.PanelEx _pnlFilters;
		/// <summary>
		/// True while controls are being set from code, so the check handlers do not create filters
		/// or open editors.
		/// </summary>
		private bool isLoading = false;
		/// <summary>
		/// False only between a box being checked and its editor closing; closeEditor sets it back
		/// to true.
		/// </summary>
		private bool editingExistingFilter = true;

		#endregion
	}
}
