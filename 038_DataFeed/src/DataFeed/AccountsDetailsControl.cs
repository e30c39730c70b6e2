/*
 * A Windows Forms user control with no visible content of its own. Its constructor only creates a
 * component container and sets font-based scaling, and Dispose releases that container before the
 * base cleanup. SelectAccount is a virtual hook with an empty body, so derived controls supply any
 * account-selection behavior. Three nested classes group references to DotNetBar, beeUI and
 * standard controls as plain fields with no logic.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace DataFeed
{
    public partial class AccountsDetailsControl : UserControl
    {
        /// <summary>
        /// Set by InitializeComponent, which the constructor calls, so it is normally non-null
        /// after construction; Dispose still checks for null before releasing it.
        /// </summary>
        private IContainer components = null;

        public AccountsDetailsControl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// The container is released only when disposing is true, meaning an explicit Dispose call
        /// rather than finalization. base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The body is empty, so calling this on the base control has no effect. Overrides receive
        /// the broker order parameters and decide how to handle them, including a null argument.
        /// </summary>
        public virtual void SelectAccount(BrokerOrderParameters bop)
        {
        }

        /// <summary>
        /// AutoScaleMode.Font rescales the layout of child controls when the font size differs from
        /// design time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// These are reference holders only. Every field starts null, and nothing in this class
        /// assigns one.
        /// </summary>
        internal sealed class ChartControls
        {
            internal SymbolSelection SymbolSelector;
            internal EventHandler ClickHandler;
            internal ButtonX ApplyButton;
            internal Label TitleLabel;
            internal StyleManagerAmbient StyleAmbient;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal DevComponents.DotNetBar.Controls.GroupPanel OptionsPanel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label NoteLabel;
            internal Label CaptionLabel;
        }

        internal sealed class GridControls
        {
            internal Label HeaderLabel;
            internal beeUI.beeSuperGrid DataGrid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn KeyColumn;
            internal ButtonX RefreshButton;
        }

        /// <summary>
        /// All fields keep their defaults until assigned. IsEnabled starts false, and both colors
        /// start as Color.Empty.
        /// </summary>
        internal sealed class FormControls
        {
            internal System.Runtime.InteropServices.HandleRef WindowHandle;
            internal System.Drawing.Color BackColor;
            internal System.Drawing.Color ForeColor;
            internal CtlHistoryParameters HistoryParameters;
            internal bool IsEnabled;
            internal ChartSelection ChartSelector;
            internal IContainer Components;
            internal Label SubtitleLabel;
            internal Label FooterLabel;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal Label StatusLabel;
            internal Label DescriptionLabel;
            internal beeUI.beeTableLayoutPanel ContentLayout;
            internal beeUI.beeTableLayoutPanel FooterLayout;
            internal Label QuantityLabel;
            internal Label PriceLabel;
            internal DevComponents.DotNetBar.Controls.GroupPanel InputPanel;
            internal PanelEx HostPanel;
            internal ButtonX SubmitButton;
            internal DevComponents.Editors.IntegerInput QuantityInput;
            internal ButtonX ActionButton;
            internal DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryInput;
            internal DevComponents.DotNetBar.Controls.GroupPanel SidePanel;
            internal ButtonX ResetButton;
        }
    } // class
} // namespace
