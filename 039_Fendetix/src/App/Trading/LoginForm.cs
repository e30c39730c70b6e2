/*
 * A login panel for choosing one of two environments from a drop-down. It saves the choice to
 * settings when validated and reports login status from the current selection. The constructor
 * restores the saved index, maps Escape and Enter to the base cancel and continue events, and
 * picks a readable colour for l2. Both validation methods use Invoke to run on the UI thread when
 * called from another thread.
 */
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace App.Trading
{
	/// <summary>
	/// Summary description for LoginForm.
	/// </summary>
	internal sealed class LoginForm : DataFeed.LoginControl
	{
		public static bool? CachedLoginResult;

		private System.ComponentModel.IContainer components;
		private beeTableLayoutPanel tableLayoutPanel1;
		private Label l1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbEnv;
		private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.Editors.ComboItem comboItem2;
		private Label l2;
		private StyleManagerAmbient styleManagerAmbient1;
		private ToolTip toolTip1;

		#region constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public LoginForm()
		{
			InitializeComponent();

			DoubleBuffered = true;
			this.SizeToDPI();
			if (!this.IsAutonomous())
			{
				this.CreateHandle();  // required to initialize base class, actually
			}


			// Reading Handle creates the window handle if CreateHandle was skipped above; the
			// value itself is not used.
			IntPtr handle = this.Handle;

			cbEnv.SelectedIndex = beeSettings.Fendetix.Envirnment;
			cbEnv.KeyDown += cbEnv_KeyDown;
			cbEnv.IsAutonomous();

			// A light canvas (luminance above 127) gets navy text and a dark one gets pale yellow,
			// so l2 stays readable on either.
			l2.ForeColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? System.Drawing.Color.Navy : System.Drawing.Color.FromArgb(255, 255, 192);
		}

		#endregion

        #region properties

        public bool CheckLoggedIn
        {
            // This is true only when the second item (index 1) is selected.
            get { return Validate(); }
        }

        #endregion

        #region methods

        public override bool ValidateLoginParameters()
        {
            bool result = false;
            if (InvokeRequired)
            {
                // Invoke is synchronous, so result is already set when this call returns.
                Invoke(new MethodInvoker(delegate { result = ValidateLoginParameters(); }));
                return result;
            }

            // With no selection (index -1), this fails and leaves the saved setting unchanged.
            if (cbEnv.SelectedIndex < 0)
            {
                return false;
            }

            beeSettings.Fendetix.Envirnment = cbEnv.SelectedIndex;
            return true;
        }

        private bool Validate()
        {
            LoginResult loginResult = LoginResult.undefined;
            if (InvokeRequired)
            {
                // Index 1 gives success, while index 0 or -1 gives fail.
                Invoke(new MethodInvoker(delegate { loginResult = cbEnv.SelectedIndex == 1 ? LoginResult.success : LoginResult.fail; }));
            }
            else
            {
                loginResult = cbEnv.SelectedIndex == 1 ? LoginResult.success : LoginResult.fail;
            }
            return loginResult == LoginResult.success;
        }

        private void cbEnv_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode == Keys.Escape)
            {
                RaiseOnCancel();
            }

            if (e.KeyCode == Keys.Enter)
            {
                RaiseOnContinue();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns styleManagerAmbient1 and toolTip1, so disposing it also disposes
            // them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.tableLayoutPanel1 = new beeTableLayoutPanel();
            this.l1 = new Label();
            this.cbEnv = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.l2 = new Label();
            this.styleManagerAmbient1 = new StyleManagerAmbient(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.l1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbEnv, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.l2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.toolTip1.SetToolTip(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.ToolTip"));
            // 
            // l1
            // 
            resources.ApplyResources(this.l1, "l1");
            this.l1.Name = "l1";
            this.toolTip1.SetToolTip(this.l1, resources.GetString("l1.ToolTip"));
            // 
            // cbEnv
            // 
            resources.ApplyResources(this.cbEnv, "cbEnv");
            this.tableLayoutPanel1.SetColumnSpan(this.cbEnv, 4);
            this.cbEnv.DisplayMember = "Text";
            this.cbEnv.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbEnv.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbEnv.FormattingEnabled = true;
            this.cbEnv.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2});
            this.cbEnv.Name = "cbEnv";
            this.cbEnv.Style = eDotNetBarStyle.StyleManagerControlled;
            this.toolTip1.SetToolTip(this.cbEnv, resources.GetString("cbEnv.ToolTip"));
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // l2
            // 
            resources.ApplyResources(this.l2, "l2");
            this.tableLayoutPanel1.SetColumnSpan(this.l2, 4);
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.l2, eAmbientSettings.All | eAmbientSettings.ChildControls);
            this.l2.Name = "l2";
            this.tableLayoutPanel1.SetRowSpan(this.l2, 2);
            this.toolTip1.SetToolTip(this.l2, resources.GetString("l2.ToolTip"));
            // 
            // LoginForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LoginForm";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion
	}
}
