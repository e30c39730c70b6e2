using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeUI;

namespace beeAnalyzer
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class InformativaPersonalizzata : DevComponents.DotNetBar.Metro.MetroForm
    {
        // Il form esegue l'override del metodo Dispose per pulire l'elenco dei componenti.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Richiesto da Progettazione Windows Form
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("Button1")]
        private ButtonX _Button1;

        [AccessedThroughProperty("Label1")]
        private System.Windows.Forms.Label _Label1;

        [AccessedThroughProperty("beeTableLayoutPanel12")]
        private beeTableLayoutPanel _beeTableLayoutPanel12;

        [AccessedThroughProperty("PanelEx1")]
        private PanelEx _PanelEx1;

        // NOTA: la procedura che segue è richiesta da Progettazione Windows Form
        // Può essere modificata in Progettazione Windows Form.  
        // Non modificarla nell'editor del codice.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Button1 = new DevComponents.DotNetBar.ButtonX();
            this.Label1 = new System.Windows.Forms.Label();
            this.beeTableLayoutPanel12 = new beeUI.beeTableLayoutPanel();
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel12.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            //
            //Button1
            //
            this.Button1.AccessibleRole = AccessibleRole.PushButton;
            this.Button1.Dock = DockStyle.Fill;
            this.Button1.Font = new Font("Bahnschrift", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Button1.Location = new Point(203, 107);
            this.Button1.Name = "Button1";
            this.Button1.Size = new Size(94, 22);
            this.Button1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Button1.TabIndex = 0;
            this.Button1.Text = "OK";
            //
            //Label1
            //
            this.beeTableLayoutPanel12.SetColumnSpan(this.Label1, 3);
            this.Label1.Dock = DockStyle.Fill;
            this.Label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Label1.Location = new Point(11, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(478, 96);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Label1";
            this.Label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            //beeTableLayoutPanel12
            //
            this.beeTableLayoutPanel12.BackColor = SystemColors.Control;
            this.beeTableLayoutPanel12.ColumnCount = 5;
            this.beeTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            this.beeTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.beeTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            this.beeTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.beeTableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            this.beeTableLayoutPanel12.Controls.Add(this.Button1, 2, 2);
            this.beeTableLayoutPanel12.Controls.Add(this.Label1, 1, 1);
            this.beeTableLayoutPanel12.Dock = DockStyle.Fill;
            this.beeTableLayoutPanel12.Location = new Point(0, 0);
            this.beeTableLayoutPanel12.Name = "beeTableLayoutPanel12";
            this.beeTableLayoutPanel12.RowCount = 4;
            this.beeTableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            this.beeTableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.beeTableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
            this.beeTableLayoutPanel12.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            this.beeTableLayoutPanel12.Size = new Size(500, 140);
            this.beeTableLayoutPanel12.TabIndex = 0;
            //
            //PanelEx1
            //
            this.PanelEx1.CanvasColor = SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.beeTableLayoutPanel12);
            this.PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.PanelEx1.Dock = DockStyle.Fill;
            this.PanelEx1.Location = new Point(0, 0);
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Size = new Size(500, 140);
            this.PanelEx1.Style.Alignment = StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            this.PanelEx1.TabIndex = 2;
            //
            //InformativaPersonalizzata
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(500, 140);
            this.Controls.Add(this.PanelEx1);
            this.DoubleBuffered = true;
            this.Font = new Font("Bahnschrift", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformativaPersonalizzata";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.beeTableLayoutPanel12.ResumeLayout(false);
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal virtual ButtonX Button1
        {
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = Button1_Click;
                ButtonX value2 = _Button1;
                if (value2 != null)
                {
                    value2.Click -= obj;
                }

                _Button1 = value;
                value2 = _Button1;
                if (value2 != null)
                {
                    value2.Click += obj;
                }
            }
        }

        internal virtual System.Windows.Forms.Label Label1
        {
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual beeTableLayoutPanel beeTableLayoutPanel12
        {
            get
            {
                return _beeTableLayoutPanel12;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _beeTableLayoutPanel12 = value;
            }
        }

        internal virtual PanelEx PanelEx1
        {
            get
            {
                return _PanelEx1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PanelEx1 = value;
            }
        }

        public InformativaPersonalizzata(string Informativa)
        {
            RibbonTabDrawingButton.Ⴓ<Form, EventHandler>(this, new EventHandler(AdjustMinimumSize), 'ĕ', 338);
            InitializeComponent();
            IDisposable icon = Tools.ႥႨ(BackTestReport_AGGREGATE_ChartDotNet_Equity.ႣႠ<Bitmap>(beeAnalyzer.My.Resources.Icon_Resource.ႠႳ(), 558, 521), '\u001E', 77);
            this.Icon = icon as Icon;
            ႷႷ.ႼႥ.SetStartPosition<Form>(this, FormStartPosition.CenterScreen, 'ś', 292);
            Label1.Text = Informativa;
            this.Text = "Informativa";
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            beeAnalyzer.My.Resources.Images.Close(this, 228, 193);
        }

        private void AdjustMinimumSize(object sender, EventArgs e)
        {
            Size size = beeAnalyzer.My.Resources.Resources.ႨႣ<Form>(this, 255, 219);
            int width = ႷႷ.ႼႥ.Max(beeAnalyzer.My.Resources.Immagini.GetWidth(ref size, 857, '̌'), 500, 897, 'ϼ');
            size = beeAnalyzer.My.Resources.Resources.ႨႣ<Form>(this, 452, 480);
            int height = Math.Max(size.Height, 140);
            base.Size = new Size(width, height);
        }

        [SecuritySafeCritical]
        internal static object GetObjectValue<T0>(T0 value, short key1, int key2)
        {
            return RuntimeHelpers.GetObjectValue(value);
        }

        [SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1, T2, T3>(T1 first, T2 second, T0 third, T3 fourth, int key1, short key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
        }

        [SecuritySafeCritical]
        internal static void SetFileName<T0, T1>(T0 dialog, T1 fileName, short key1, int key2) where T0 : FileDialog where T1 : class
        {
            dialog.FileName = (string)(object)fileName;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 args, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridEventArgs
        {
            return args.GridPanel;
        }

        [SecuritySafeCritical]
        internal static System.Configuration.SettingsBase GetSynchronizedSettings<T0>(T0 settings, char key1, int key2) where T0 : System.Configuration.SettingsBase
        {
            return System.Configuration.SettingsBase.Synchronized(settings);
        }

        [SecuritySafeCritical]
        internal static void SetButtonImage<T0, T1>(T0 button, T1 image, char key1, short key2) where T0 : ButtonX where T1 : System.Drawing.Image
        {
            button.Image = image;
        }

        [SecuritySafeCritical]
        internal static void SetBorderStyle<T0>(T0 panel, System.Windows.Forms.BorderStyle style, short key1, short key2) where T0 : System.Windows.Forms.Panel
        {
            panel.BorderStyle = style;
        }

        [SecuritySafeCritical]
        internal static string GetSottostante<T0>(T0 order, short key1, char key2) where T0 : fenviLin.TradingObjects.Order
        {
            return (object)order.Sottostante as string;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 cell, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            return cell.GridColumn;
        }

        internal sealed class ControlFields
        {
            internal System.ComponentModel.IContainer Components;
            internal MyNRichTextLabel RichTextLabel;
            internal System.Windows.Forms.Button Button;
            internal MySuperGrid FirstGrid;
            internal MySuperGrid SecondGrid;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabItem TabItem;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel TableLayoutPanel;

            internal ControlFields()
            {
            }
        }
    }
}
