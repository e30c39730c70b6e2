using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic.CompilerServices;
using beeUI;

namespace MetaStockDataFeed
{
    [DesignerGenerated()]
    public partial class MetaStockLoginControl : LoginControl
    {
        private IContainer components;
        private FolderBrowserDialog _folderBrowserDialog;
        private Label _statusLabel;
        private ButtonX _browseButton;
        private beeTableLayoutPanel _layoutPanel;
        private Label _pathLabel;
        private TextBoxX _pathTextBox;

        // Control overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MetaStockLoginControl));
            SetFolderBrowserDialog(new FolderBrowserDialog());
            SetStatusLabel(new Label());
            SetBrowseButton(new ButtonX());
            SetLayoutPanel(new beeTableLayoutPanel());
            SetPathLabel(new Label());
            SetPathTextBox(new TextBoxX());
            GetLayoutPanel().SuspendLayout();
            SuspendLayout();

            // status label
            // 
            resources.ApplyResources(GetStatusLabel(), "_Label1");
            GetLayoutPanel().SetColumnSpan(GetStatusLabel(), 4);
            GetStatusLabel().Name = "_Label1";

            // browse button
            // 
            GetBrowseButton().AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(GetBrowseButton(), "_PicturerBox1");
            GetBrowseButton().Name = "_PicturerBox1";
            GetBrowseButton().Style = eDotNetBarStyle.StyleManagerControlled;

            // layout panel
            // 
            resources.ApplyResources(GetLayoutPanel(), "_TableLayoutPanel1");
            GetLayoutPanel().Controls.Add(GetStatusLabel(), 1, 1);
            GetLayoutPanel().Controls.Add(GetBrowseButton(), 4, 0);
            GetLayoutPanel().Controls.Add(GetPathLabel(), 0, 0);
            GetLayoutPanel().Controls.Add(GetPathTextBox(), 1, 0);
            GetLayoutPanel().Name = "_TableLayoutPanel1";

            // path label
            // 
            resources.ApplyResources(GetPathLabel(), "_Label2");
            GetPathLabel().Name = "_Label2";

            // path text box
            // 
            GetPathTextBox().Border.Class = "TextBoxBorder";
            GetPathTextBox().Border.CornerType = eCornerType.Square;
            GetLayoutPanel().SetColumnSpan(GetPathTextBox(), 3);
            resources.ApplyResources(GetPathTextBox(), "_MetaStockFolder_TextBox");
            GetPathTextBox().Name = "_MetaStockFolder_TextBox";
            GetPathTextBox().PreventEnterBeep = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(GetLayoutPanel());
            Name = "MetaStockLoginControl";
            GetLayoutPanel().ResumeLayout(false);
            GetLayoutPanel().PerformLayout();
            ResumeLayout(false);
        }

        internal virtual FolderBrowserDialog GetFolderBrowserDialog()
        {
            return _folderBrowserDialog;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetFolderBrowserDialog(FolderBrowserDialog value)
        {
            _folderBrowserDialog = value;
        }

        internal virtual Label GetStatusLabel()
        {
            return _statusLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetStatusLabel(Label value)
        {
            _statusLabel = value;
        }

        internal virtual ButtonX GetBrowseButton()
        {
            return _browseButton;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetBrowseButton(ButtonX value)
        {
            EventHandler clickHandler = PicturerBox1_Click;
            if (_browseButton != null)
            {
                _browseButton.Click -= clickHandler;
            }

            _browseButton = value;
            if (_browseButton != null)
            {
                _browseButton.Click += clickHandler;
            }
        }

        internal virtual beeTableLayoutPanel GetLayoutPanel()
        {
            return _layoutPanel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetLayoutPanel(beeTableLayoutPanel value)
        {
            _layoutPanel = value;
        }

        internal virtual Label GetPathLabel()
        {
            return _pathLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetPathLabel(Label value)
        {
            _pathLabel = value;
        }

        internal virtual TextBoxX GetPathTextBox()
        {
            return _pathTextBox;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetPathTextBox(TextBoxX value)
        {
            KeyEventHandler keyUpHandler = MetaStockFolder_TextBox_KeyUp;
            if (_pathTextBox != null)
            {
                _pathTextBox.KeyUp -= keyUpHandler;
            }

            _pathTextBox = value;
            if (_pathTextBox != null)
            {
                _pathTextBox.KeyUp += keyUpHandler;
            }
        }
    }
}
