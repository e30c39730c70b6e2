/*
 * A notification window that reports alerts, strategy messages and expert-advisor messages for a
 * symbol. Each public method first checks whether it is running on the thread that built the
 * window, and if not, calls itself again on that thread through Invoke. On the right thread it
 * sets the caption, picture and labels, raises the static OnSpeak event with a plain-text
 * sentence, and then shows and raises the form. One instance is meant to be reused: user closes
 * and the button only hide it. When OptionCheckBox is checked, every notification call is ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using System.Web;
using System.IO;
using brameDor;
using zalneBex;
using beeUI;

namespace jallaLix {
    public partial class frmSignalNotification : MetroForm {
        
        /// <summary>
        /// Managed thread id of the thread that ran the constructor and created the handle. Every
        /// public entry point compares against it to decide whether to marshal.
        /// </summary>
        protected int m_threadGUI;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Holds the checkbox, button, labels and layout panel created in InitializeComponent.
        /// OptionCheckBox.Checked silences Alert, Strategy and ExpertAdvisor.
        /// </summary>
        private ctlEditorSignal.ControlBundle controls;

        /// <summary>
        /// Static, so it is shared by all instances. Subscribers receive the spoken sentence with a
        /// null sender.
        /// </summary>
        public static event EventHandler<string> OnSpeak;

        private static void Speak(string value) {
            // With no subscribers the sentence is simply dropped.
            OnSpeak?.Invoke(null, value);
        }

        public static frmSignalNotification CreateInstance() {

            frmSignalNotification frm = null;

            try {

                // The window is built on the main form's thread only when the main form is a Form
                // and all three state queries pass; otherwise it is built on the caller's thread.
                Control form = Resources.Editors.Common.GetMainForm(336, '\u0173');

                if (form is System.Windows.Forms.Form
                    && Resources.Editors.ctlIndicatorOutput.QueryControlState(form, 528, '\u0211')
                    && Resources.Editors.ctlIndicatorOutput.QueryControlState(form, 624, '\u0272')
                    && Resources.Editors.ctlIndicatorOutput.QueryControlState(form, 768, '\u0303')) {

                    // Invoke blocks until the delegate has run, so frm is assigned before the
                    // method returns. The window's handle and m_threadGUI then belong to the main
                    // form's thread.
                    form.Invoke((MethodInvoker)delegate () {
                        frm = new frmSignalNotification();
                    });
                }
                else {
                    frm = new frmSignalNotification();
                }
            }
            catch (Exception ex) {

                // Any failure is logged and reported as null, so callers must check the result
                // before use.
                Logger.Main.Error(ex);
                frm = null;
            }

            return frm;
        }

        public frmSignalNotification() {
            InitializeComponent();

            IndicatorSerialization.LookupException.InitializeControl(this, 94, 78);

            // Invoke needs a window handle, so the handle is forced here before the form is ever
            // shown; otherwise marshalled calls from other threads would fail.
            if (!IsHandleCreated) {
                this.CreateHandle();
            }

            var dummy = Handle;

            // Captured after the handle exists, so it identifies the thread that owns the window.
            m_threadGUI = Thread.CurrentThread.ManagedThreadId;

            string strPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                Resources.Editors.ctlEditorExpert.DecodeString(1, 3, 1311665043),
                Resources.Editors.ctlEditorIndicator.ResolveCachedString(4, 4, 1659750239));
            // If the icon file under the application base directory is missing, the default form
            // icon stays.
            if(File.Exists(strPath)) {
                base.Icon = new Icon(strPath);
            }
        }

        public void Alert(string symbolName, string alertName) {

            // The call re-enters itself on the GUI thread and then returns. Because Invoke is
            // synchronous, the calling thread waits until the window is updated.
            if (m_threadGUI != Thread.CurrentThread.ManagedThreadId) {
                this.Invoke((MethodInvoker)delegate () {
                    this.Alert(symbolName, alertName);
                });

                return;
            }

            // When the option box is checked, the call does nothing at all: no sound event, no
            // label change, no show.
            if (!controls.OptionCheckBox.Checked) {

                Text = string.Format(Resources.Forms.frmSignalNotification.GetButtonText(), symbolName, alertName);

                pictureBox.Image = imageList.Images[1];

                // The spoken sentence is built from the raw names, before any HTML encoding.
                Speak(string.Concat(Resources.Editors.ctlIndicatorOutput.DecodeString(3, symbolName, 630846771, null),
                    alertName,
                    Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 3, 1659750184),
                    symbolName));

                // The names are encoded before going into label text, so characters such as < or &
                // in a name are not read as label markup.
                symbolName = HttpUtility.HtmlEncode(symbolName);
                alertName = HttpUtility.HtmlEncode(alertName);

                string message = string.Format(Resources.Forms.frmSignalNotification.GetCaption(), symbolName);

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                // A luminance above 127 is treated as a light canvas, and part of the title is
                // replaced. On a darker canvas the title stays as formatted.
                if (Resources.Editors.ctlEditorAlert.GetColorLuminance(colorParameters.CanvasColor, 452, 428) > 127) {
                    message = message.Replace(Resources.Editors.ctlIndicatorOutput.DecodeString(5, alertName, 630846780, null),
                        Resources.Editors.ctlEditorExpert.DecodeString(21, 5, 1311665053));
                }

                controls.TitleLabel.Text = message;
                controls.HintLabel.Text = string.Format(Resources.Forms.frmSignalNotification.GetMessageText(), alertName, symbolName);

                controls.StatusLabel.Text = DateTime.Now.ToLongTimeString();

                // Show followed by BringToFront raises a window that is already open behind
                // others. Each call overwrites the previous notification's text.
                Show();
                BringToFront();
            }
        }

        public void Strategy(string symbolName, string message) {

            if (m_threadGUI != Thread.CurrentThread.ManagedThreadId) {
                this.Invoke((MethodInvoker)delegate () {
                    this.Strategy(symbolName, message);
                });

                return;
            }

            if (!controls.OptionCheckBox.Checked) {

                Text = string.Format(Resources.Forms.frmSignalNotification.GetNoteText(), symbolName);

                // Picture index 3 is used for strategy messages, 1 for alerts and 0 for expert
                // advisors.
                pictureBox.Image = imageList.Images[3];

                Speak(string.Concat(symbolName,
                    Resources.Editors.ctlEditorExpert.DecodeString(16, 6, 1311665071),
                    message));

                symbolName = HttpUtility.HtmlEncode(symbolName);
                message = HttpUtility.HtmlEncode(message);

                string strMessage = string.Format(Resources.Forms.frmSignalNotification.GetStatusText(), symbolName);

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                if (Resources.Editors.ctlEditorAlert.GetColorLuminance(colorParameters.CanvasColor, 435, 475) > 127) {
                    strMessage = strMessage.Replace(IndicatorSerialization.LookupException.LookupString(1351681136, 3, message),
                        Resources.Editors.ctlIndicatorOutput.DecodeString(1, null, 630846767, null));
                }

                controls.TitleLabel.Text = strMessage;
                controls.HintLabel.Text = string.Format(Resources.Forms.frmSignalNotification.GetFooterText(), message);

                controls.StatusLabel.Text = DateTime.Now.ToLongTimeString();

                Show();
                BringToFront();
            }
        }

        /// <summary>
        /// Follows the same pattern as Alert, but the speech includes the expert name and the
        /// message, and the title is formatted from the symbol and expert names.
        /// </summary>
        public void ExpertAdvisor(string symbolName, string message, string expertName, DateTime dt) {

            if (m_threadGUI != Thread.CurrentThread.ManagedThreadId) {
                this.Invoke((MethodInvoker)delegate () {
                    this.ExpertAdvisor(symbolName, message, expertName, dt);
                });

                return;
            }

            if (!controls.OptionCheckBox.Checked) {

                Text = string.Format(Resources.Forms.frmSignalNotification.GetErrorText(), symbolName, expertName);

                pictureBox.Image = imageList.Images[0];

                Speak(string.Concat(new string[] {
                    Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846746, null),
                    expertName,
                    Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846729, null),
                    symbolName,
                    Resources.Editors.ctlEditorExpert.DecodeString(7, 2, 1311665067),
                    message }));

                symbolName = HttpUtility.HtmlEncode(symbolName);
                expertName = HttpUtility.HtmlEncode(expertName);

                string strMessage = string.Format(Resources.Forms.frmSignalNotification.GetLabelText(), symbolName, expertName);

                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                if (Resources.Editors.ctlEditorAlert.GetColorLuminance(colorParameters.CanvasColor, 826, 850) > 127) {
                    strMessage = strMessage.Replace(IndicatorSerialization.LookupException.LookupString(1351681123, 5, message),
                        Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846966, null));
                }

                controls.TitleLabel.Text = strMessage;
                controls.HintLabel.Text = string.Format(Resources.Forms.frmSignalNotification.GetTooltipText(), message);

                controls.StatusLabel.Text = dt.ToLongTimeString();
                controls.StatusLabel.Text = DateTime.Now.ToLongTimeString();

                Show();
                BringToFront();
            }
        }

        /// <summary>
        /// Marshalled like the notification methods. Passing true silences every later notification
        /// until it is set back to false.
        /// </summary>
        public void SetCheckDontShowAgain(bool value) {

            if (m_threadGUI != Thread.CurrentThread.ManagedThreadId) {
                this.Invoke((MethodInvoker)delegate () {
                    SetCheckDontShowAgain(value);
                });

                return;
            }

            controls.OptionCheckBox.Checked = value;
        }

        private void ActionButton_Click(object sender, EventArgs e) {
            // Hiding instead of closing keeps the instance and its handle alive for the next
            // notification.
            Hide();
        }

        private void frmSignalNotification_FormClosing(object sender, FormClosingEventArgs e) {
            // Only user closes or unspecified reasons become hides. Other reasons, such as
            // application exit, let the close proceed.
            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None) {
                Hide();
                e.Cancel = true;
            }
        }

        private void frmSignalNotification_Shown(object sender, EventArgs e) {

            // Enforces a minimum size only, never shrinking the form: for example, 400x300 becomes
            // 433x300 and 500x200 becomes 500x215.
            int width = Math.Max(Width, 433);
            int height = Math.Max(Height, 215);
            Size = new Size(width, height);
        }

        protected override void Dispose(bool disposing) {
            // The components container owns the image list, so disposing it releases the images.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, where Add takes column then row. The title sits at (1,1) spanning
        /// three columns, the picture at (1,2), the hint at (2,2), the checkbox at (2,3), the
        /// status at (1,4) and the button at (3,4). It also wires the button click, FormClosing and
        /// Shown, and loads four images at indices 0 to 3.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSignalNotification));
            this.controls.OptionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.StatusLabel = new System.Windows.Forms.Label();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.TitleLabel = new DevComponents.DotNetBar.LabelX();
            this.controls.HintLabel = new DevComponents.DotNetBar.LabelX();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panelEx.SuspendLayout();
            this.controls.LayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // OptionCheckBox
            // 
            this.controls.OptionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.OptionCheckBox, 2);
            resources.ApplyResources(this.controls.OptionCheckBox, Resources.Editors.ctlEditorExpert.DecodeString(31, 6, 1311664922));
            this.controls.OptionCheckBox.Name = Resources.Editors.ctlEditorExpert.DecodeString(28, 7, 1311664923);
            this.controls.OptionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ActionButton
            // 
            this.controls.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.ActionButton, IndicatorSerialization.LookupException.LookupString(1351681110, 2, null));
            this.controls.ActionButton.Name = IndicatorSerialization.LookupException.LookupString(1351681108, 0, null);
            this.controls.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.ActionButton.Click += new System.EventHandler(this.ActionButton_Click);
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.controls.StatusLabel, Resources.Editors.ctlEditorIndicator.ResolveCachedString(13, 0, 1659750343));
            this.controls.LayoutPanel.SetColumnSpan(this.controls.StatusLabel, 2);
            this.controls.StatusLabel.Name = Resources.Editors.ctlEditorIndicator.ResolveCachedString(1, 6, 1659750337);
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.controls.LayoutPanel);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846944, null));
            this.panelEx.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846946, null);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // LayoutPanel
            // 
            this.controls.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controls.LayoutPanel, Resources.Editors.ctlIndicatorOutput.DecodeString(7, null, 630846948, null));
            this.controls.LayoutPanel.Controls.Add(this.controls.ActionButton, 3, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.StatusLabel, 1, 4);
            this.controls.LayoutPanel.Controls.Add(this.controls.OptionCheckBox, 2, 3);
            this.controls.LayoutPanel.Controls.Add(this.controls.TitleLabel, 1, 1);
            this.controls.LayoutPanel.Controls.Add(this.controls.HintLabel, 2, 2);
            this.controls.LayoutPanel.Controls.Add(this.pictureBox, 1, 2);
            this.controls.LayoutPanel.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(3, null, 630846944, null);
            // 
            // TitleLabel
            // 
            this.controls.TitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.TitleLabel, 3);
            resources.ApplyResources(this.controls.TitleLabel, Resources.Editors.ctlEditorExpert.DecodeString(12, 5, 1311664935));
            this.controls.TitleLabel.Name = Resources.Editors.ctlEditorExpert.DecodeString(24, 6, 1311664932);
            this.controls.TitleLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HintLabel
            // 
            this.controls.HintLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LayoutPanel.SetColumnSpan(this.controls.HintLabel, 2);
            resources.ApplyResources(this.controls.HintLabel, Resources.Editors.ctlEditorExpert.DecodeString(1, 6, 1311664918));
            this.controls.HintLabel.Name = Resources.Editors.ctlEditorExpert.DecodeString(3, 7, 1311664919);
            this.controls.HintLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, Resources.Editors.ctlIndicatorOutput.DecodeString(0, null, 630846959, null));
            this.pictureBox.Name = Resources.Editors.ctlIndicatorOutput.DecodeString(5, null, 630846954, null);
            this.pictureBox.TabStop = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(Resources.Editors.ctlEditorExpert.DecodeString(16, 8, 1311665086))));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, IndicatorSerialization.LookupException.LookupString(1351681111, 7, null));
            this.imageList.Images.SetKeyName(1, Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630846957, null));
            this.imageList.Images.SetKeyName(2, Resources.Editors.ctlEditorExpert.DecodeString(7, 6, 1311665089));
            this.imageList.Images.SetKeyName(3, Resources.Editors.ctlEditorIndicator.ResolveCachedString(2, 5, 1659750158));
            // 
            // frmSignalNotification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 7, 1659750171));
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Name = Resources.Editors.ctlEditorExpert.DecodeString(19, 0, 1311665098);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSignalNotification_FormClosing);
            this.Shown += new System.EventHandler(this.frmSignalNotification_Shown);
            this.panelEx.ResumeLayout(false);
            this.controls.LayoutPanel.ResumeLayout(false);
            this.controls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
