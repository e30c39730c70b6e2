namespace beeAnalyzer
{
    public partial class BackTestReport_Summary_Piramiding
    {
        internal virtual MyNRichTextLabel ႨႨ()
        {
            return ႳႤ.Ⴀ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႤ(MyNRichTextLabel value)
        {
            var form = this;
            object label = value;
            form.ႳႤ.Ⴀ = label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႨႭ()
        {
            return ႳႤ.Ⴈ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႷ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.Ⴈ = (object)label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႨႠ()
        {
            return Ⴗ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႥ(MyNRichTextLabel value)
        {
            Ⴗ = value;
        }

        internal virtual MyNRichTextLabel ႨႼ()
        {
            return Ⴈ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႭႨ(MyNRichTextLabel value)
        {
            Ⴈ = value;
        }

        internal virtual MyNRichTextLabel ႭႳ()
        {
            return ႳႤ.Ⴐ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႭႭ(MyNRichTextLabel value)
        {
            var form = this;
            object label = value;
            form.ႳႤ.Ⴐ = (MyNRichTextLabel)label;
        }

        internal virtual MyNRichTextLabel ႭႰ()
        {
            return Ⴃ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႭႼ(MyNRichTextLabel value)
        {
            Ⴃ = value;
        }

        internal virtual MyNRichTextLabel ႠႣ()
        {
            return Ⴄ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႠႨ(MyNRichTextLabel value)
        {
            Ⴄ = value;
        }

        internal virtual MyNRichTextLabel ႠႳ()
        {
            return Ⴅ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႠႤ(MyNRichTextLabel value)
        {
            Ⴅ = value;
        }

        internal virtual MyNRichTextLabel ႠႭ()
        {
            return Ⴜ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႠႷ(MyNRichTextLabel value)
        {
            Ⴜ = value;
        }

        internal virtual MyNRichTextLabel ႠႠ()
        {
            return ႳႤ.Ⴍ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႠႥ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.Ⴍ = (object)label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႠႰ()
        {
            return ႳႤ.Ⴃ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႥႣ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.Ⴃ = (MyNRichTextLabel)label;
        }

        internal virtual MyNRichTextLabel ႥႨ()
        {
            return ႳႤ.Ⴓ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႥႳ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.Ⴓ = (object)label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႥႤ()
        {
            return ႳႷ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႥႭ(MyNRichTextLabel value)
        {
            ႳႷ = value;
        }

        internal virtual System.Windows.Forms.BindingSource ႥႷ()
        {
            return ႳႨ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႥႠ(System.Windows.Forms.BindingSource value)
        {
            ႳႨ = value;
        }

        internal virtual MyNRichTextLabel ႥႥ()
        {
            return ႳႤ.Ⴅ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႥႰ(MyNRichTextLabel value)
        {
            var form = this;
            object label = value;
            form.ႳႤ.Ⴅ = label as MyNRichTextLabel;
        }

        internal virtual beeUI.beeTableLayoutPanel ႥႼ()
        {
            return ႳႤ.Ⴗ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႼႨ(beeUI.beeTableLayoutPanel value)
        {
            var form = this;
            System.Windows.Forms.TableLayoutPanel panel = value;
            form.ႳႤ.Ⴗ = (object)panel as beeUI.beeTableLayoutPanel;
        }

        internal virtual MyNRichTextLabel ႼႳ()
        {
            return base.ႳႤ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႼႭ(MyNRichTextLabel value)
        {
            base.ႳႤ = value;
        }

        internal virtual MyNRichTextLabel ႼႷ()
        {
            return ႳႤ.Ⴜ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႼႰ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.Ⴜ = (MyNRichTextLabel)label;
        }

        internal virtual MyNRichTextLabel ႼႼ()
        {
            return ႳႤ.ႠႤ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႣႣ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.ႠႤ = label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႨႣႨ()
        {
            return ႰႠ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႣႳ(MyNRichTextLabel value)
        {
            ႰႠ = value;
        }

        internal virtual MyNRichTextLabel ႨႣႤ()
        {
            return ႳႤ.ႠႠ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႣႭ(MyNRichTextLabel value)
        {
            var form = this;
            object label = value;
            form.ႳႤ.ႠႠ = label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႨႣႷ()
        {
            return ႰႰ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႣႠ(MyNRichTextLabel value)
        {
            ႰႰ = value;
        }

        internal virtual MyNRichTextLabel ႨႣႥ()
        {
            return ႳႤ.ႠႨ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႣႰ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.ႠႨ = (MyNRichTextLabel)label;
        }

        internal virtual MyNRichTextLabel ႨႣႼ()
        {
            return ႰႨ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨႣ(MyNRichTextLabel value)
        {
            ႰႨ = value;
        }

        internal virtual MyNRichTextLabel ႨႨႨ()
        {
            return ႰႭ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨႳ(MyNRichTextLabel value)
        {
            ႰႭ = value;
        }

        internal virtual MyNRichTextLabel ႨႨႤ()
        {
            return ႳႤ.ႠႰ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨႭ(MyNRichTextLabel value)
        {
            var form = this;
            object label = value;
            form.ႳႤ.ႠႰ = (MyNRichTextLabel)label;
        }

        internal virtual MyNRichTextLabel ႨႨႷ()
        {
            return ႰႤ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨႠ(MyNRichTextLabel value)
        {
            ႰႤ = value;
        }

        internal virtual MyNRichTextLabel ႨႨႥ()
        {
            return ႳႤ.ႠႭ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႨႰ(MyNRichTextLabel value)
        {
            var form = this;
            DevComponents.DotNetBar.LabelX label = value;
            form.ႳႤ.ႠႭ = label as MyNRichTextLabel;
        }

        internal virtual MyNRichTextLabel ႨႨႼ()
        {
            return ႰႼ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႳႣ(MyNRichTextLabel value)
        {
            ႰႼ = value;
        }

        internal virtual DevComponents.DotNetBar.SuperTabControl ႨႳႨ()
        {
            return ႷႠ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႳႳ(DevComponents.DotNetBar.SuperTabControl value)
        {
            ႷႠ = value;
        }

        internal virtual DevComponents.DotNetBar.SuperTabControlPanel ႨႳႤ()
        {
            return ႷႳ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႳႭ(DevComponents.DotNetBar.SuperTabControlPanel value)
        {
            ႷႳ = value;
        }

        internal virtual DevComponents.DotNetBar.PanelEx ႨႳႷ()
        {
            return ႳႤ.ႠႣ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႳႠ(DevComponents.DotNetBar.PanelEx value)
        {
            var form = this;
            DevComponents.DotNetBar.Controls.INonClientControl panel = value;
            form.ႳႤ.ႠႣ = panel as DevComponents.DotNetBar.PanelEx;
        }

        internal virtual DevComponents.DotNetBar.SuperTabItem ႨႳႥ()
        {
            return this.ႷႷ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void ႨႳႰ(DevComponents.DotNetBar.SuperTabItem value)
        {
            this.ႷႷ = value;
        }

        public BackTestReport_Summary_Piramiding(Nevron.UI.WinForm.Controls.NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)(object)MyNode, MyStrategyPerformanceReport, (controller)(object)VisualizzatoreDynamicHelp)
        {
            ChartDataTableHelper.Ⴓ<System.Windows.Forms.Control, System.EventHandler>(this, new System.EventHandler(ႨႤႣ), 'č', 'Ř');
            ႨႣ();
            ႨႳႼ();
            MyChart.Ⴄ<System.Windows.Forms.Control>(this, 'Ş', 302);
            Assegna_ALL_HandlerAControlliLabel(this);
            FORM_AggregateChart_GANTT_Settings.ႳႠ<System.Windows.Forms.Control>(this, 318, 264);
            FORM_AggregateChart_SettingsForm.SetDataSource<object, System.Windows.Forms.BindingSource>(ႥႷ(), this.MyStrategyPerformanceReport, 812, 859);
            BackTestReport_ChartDotNet_SingleNewMeasure.ႠႤ<System.Windows.Forms.BindingSource>(ႥႷ(), '&', 7);
            BackTestReport_AGGREGATE_Weekly.ႷႠ<DevComponents.DotNetBar.SuperTabControl>(ႨႳႨ(), 702, 691).Background.Colors = new System.Drawing.Color[]
            {
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            ႨႳႨ().SelectedTabIndex = 0;
        }

        public override void RefreshTemplate()
        {
        }
    }
}
