/*
 * A top-most window without minimize or maximize buttons that hosts one styled PanelEx, which is
 * created in InitializeComponent and kept in a ViewHolder. The constructor builds the controls
 * first, then sets the icon from a computed path only when that file exists. AllowClose starts
 * false, and MainForm_FormClosing consults it on every close request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace App.SymbolSelection
{
    internal sealed class MainForm : MetroForm
    {
        /// <summary>
        /// Read by MainForm_FormClosing on each close request; the constructor leaves it false.
        /// </summary>
        public bool AllowClose
        {
            get
            {
                return this.allowClose;
            }
            set
            {
                this.allowClose = value;
            }
        }

        public MainForm()
        {
            // The holder must exist before InitializeComponent, which stores the panel in it.
            this.view = new SubscriptionManager.ViewHolder();
            this.InitializeComponent();
            object iconPath = FeedSession.ReplaceOrJoin<string, string, string>(SubscriptionManager.GetDomainValue<AppDomain>("글윈읷쑴쒨쎮쏻킴큮픰폲", 938, 970), SelectionWindowHelpers.LookupString(typeof(ClientSession.ResourceMarker), 3, 1477615509), LoginPanel.LookupCachedString(null, 5, 559565704, null), 916, 896);
            // When no file exists at the path, the form keeps its default icon.
            if (SelectionWindowHelpers.FileExists<string>((string)iconPath, 150, '®'))
            {
                base.Icon = new Icon((string)iconPath);
            }
            this.AllowClose = false;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The value passed as the cancel flag is the negation of AllowClose.
            FeedSocketClient.SetCancel<CancelEventArgs>(e, !this.AllowClose, 560, 554);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Container may be null, so it is checked first; base.Dispose runs in every case.
                if (this.view.Container != null)
                {
                    this.view.Container.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is styled before it is added to Controls, and ResumeLayout(false) ends setup
        /// without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MainForm));
            MainForm form = this;
            form.view.Panel = new PanelEx();
            SelectionWindowHelpers.ShowControl<Control>(this, 'Ƙ', 403);
            QuoteRecord.SetCanvasColor<PanelEx>(this.view.Panel, Color.Empty, 890, 'ͧ');
            SelectionWindowHelpers.SetColorScheme<PanelEx>(this.view.Panel, eDotNetBarStyle.StyleManagerControlled, 'Ĵ', 305);
            SubscriptionManager.SetDisabledBackColor<PanelEx>(this.view.Panel, Color.Empty, 91, 'i');
            IQFeed.Resources.IQFeed.ApplyControlResources<ComponentResourceManager, object, string>(componentResourceManager, this.view.Panel, SelectionWindowHelpers.LookupString(typeof(ClientSession.ResourceMarker), 6, 1477612067), 526, 585);
            SubscriptionManager.SetControlText<string, Control>(this.view.Panel, SelectionWindowHelpers.LookupString(typeof(SubscriptionManager.DelegateCache), 7, 1477612066), 155, 130);
            SelectionWindowHelpers.SetItemAlignment<ItemStyle>(IQFeed.Resources.IQFeed.GetItemStyle<PanelEx>(this.view.Panel, 337, 'Ŋ'), StringAlignment.Center, 1006, 924);
            QuoteRecord.SetColorSchemePart<ColorEx>(FeedSession.GetColor<ItemStyle>(IQFeed.Resources.IQFeed.GetItemStyle<PanelEx>(this.view.Panel, 53, '.'), '̸', '̍'), eColorSchemePart.PanelBackground, 'λ', 'ώ');
            FeedSession.SetBorder<ItemStyle>(IQFeed.Resources.IQFeed.GetItemStyle<PanelEx>(this.view.Panel, 169, '²'), eBorderType.SingleLine, 526, 636);
            QuoteRecord.SetColorSchemePart<ColorEx>(FeedSession.GetColor<ItemStyle>(IQFeed.Resources.IQFeed.GetItemStyle<PanelEx>(this.view.Panel, 954, 'Ρ'), '̮', '̘'), eColorSchemePart.PanelBorder, 'ϸ', '\u038D');
            QuoteRecord.SetColorSchemePart<ColorEx>(SubscriptionManager.GetForeColor<ItemStyle>(IQFeed.Resources.IQFeed.GetItemStyle<PanelEx>(this.view.Panel, 321, 'Ś'), '̓', 776), eColorSchemePart.PanelText, 'Ð', '¥');
            this.view.Panel.Style.GradientAngle = 90;
            componentResourceManager.ApplyResources(this, LoginPanel.LookupCachedString(null, 1, 559564229, null));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.view.Panel);
            this.DoubleBuffered = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = LoginPanel.LookupCachedString(null, 8, 559564228, null);
            base.TopMost = true;
            base.FormClosing += this.MainForm_FormClosing;
            base.ResumeLayout(false);
        }

        private bool allowClose;

        private SubscriptionManager.ViewHolder view;
    }
}
