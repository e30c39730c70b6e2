/*
 * Holds the summary, details and notes tabs of a back-test report view and builds that view in its
 * constructor. Each tab's tab panel, content panel and tab item is reached through a get/set
 * accessor pair. The constructor runs several setup methods, attaches label handlers, binds a
 * binding source to the strategy performance report and colours the tab control's background. It
 * then selects the first tab. Setters are synchronized on the instance but getters are not, so a
 * read can overlap a write.
 */
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace beeAnalyzer
{
    public partial class BackTestReport_Summary : BackTestReportBase_Signal
    {
        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method locks on the object itself, so
        /// concurrent setter calls on one report run one at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetReportTabControl(SuperTabControl value)
        {
            ႥႣႨ = value;
        }

        [SpecialName]
        internal virtual SuperTabControlPanel GetSummaryTabPanel()
        {
            return ႥႣႷ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetSummaryTabPanel(SuperTabControlPanel value)
        {
            ႥႣႷ = value;
        }

        [SpecialName]
        internal virtual PanelEx GetSummaryPanel()
        {
            return ႥႣႤ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetSummaryPanel(PanelEx value)
        {
            ႥႣႤ = value;
        }

        [SpecialName]
        internal virtual SuperTabItem GetSummaryTabItem()
        {
            return ႥႣႣ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetSummaryTabItem(SuperTabItem value)
        {
            ႥႣႣ = value;
        }

        /// <summary>
        /// Unlike the summary tab parts, the details tab panel is read from and written to a member
        /// of ႨႳ rather than a field of this class.
        /// </summary>
        [SpecialName]
        internal virtual SuperTabControlPanel GetDetailsTabPanel()
        {
            return ႨႳ.ႣႤ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetDetailsTabPanel(SuperTabControlPanel value)
        {
            ႨႳ.ႣႤ = value;
        }

        [SpecialName]
        internal virtual PanelEx GetDetailsPanel()
        {
            PanelEx result = ႥႣႠ;
            // Besides returning the panel, this getter overwrites element 10 of the static
            // SupportoGrafici.Ⴄ array with the bitwise AND of elements 10 and 8 and the value 90,
            // so every call changes shared static state.
            SupportoGrafici.Ⴄ[10] = (char)(SupportoGrafici.Ⴄ[10] & SupportoGrafici.Ⴄ[8] & 90);
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetDetailsPanel(PanelEx value)
        {
            ႥႣႠ = value;
        }

        [SpecialName]
        internal virtual SuperTabItem GetDetailsTabItem()
        {
            return ႥႣႭ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetDetailsTabItem(SuperTabItem value)
        {
            ႥႣႭ = value;
        }

        /// <summary>
        /// The notes tab panel, like the details one, lives on ႨႳ rather than in a field here.
        /// </summary>
        [SpecialName]
        internal virtual SuperTabControlPanel GetNotesTabPanel()
        {
            return ႨႳ.ႣႰ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetNotesTabPanel(SuperTabControlPanel value)
        {
            ႨႳ.ႣႰ = value;
        }

        [SpecialName]
        internal virtual PanelEx GetNotesPanel()
        {
            return ႥႰႳ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetNotesPanel(PanelEx value)
        {
            ႥႰႳ = value;
        }

        [SpecialName]
        internal virtual SuperTabItem GetNotesTabItem()
        {
            SuperTabItem result = ႥႰႥ;
            // This getter also rewrites element 287 of a static array on AggregateRowTAG, using
            // elements 287 and 309 masked with 68, so reading the tab item is not free of side
            // effects.
            BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[287] = (char)((BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[287] - BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[309]) & 68);
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [SpecialName]
        internal virtual void SetNotesTabItem(SuperTabItem value)
        {
            ႥႰႥ = value;
        }

        /// <summary>
        /// MyNode and VisualizzatoreDynamicHelp are cast through object to the base constructor's
        /// parameter types, so an argument of an incompatible runtime type throws
        /// InvalidCastException here; null passes the cast. The ref parameter is only read.
        /// </summary>
        public BackTestReport_Summary(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)(object)MyNode, MyStrategyPerformanceReport, (controller)(object)VisualizzatoreDynamicHelp)
        {
            ChartDataTableHelper.Ⴓ<Control, EventHandler>(this, new EventHandler(ႨႣႷ), 'ʭ', '˸');
            ႰႠႠ();
            ႨႣႳ();
            ႨႣႨ();
            ႨႣႥ();
            MyChart.Ⴄ<Control>(this, 'Ǻ', 394);
            Assegna_ALL_HandlerAControlliLabel(this);
            FORM_AggregateChart_GANTT_Settings.ႳႠ<Control>(this, 921, 943);
            // The binding source from ႳႷႳ() is given the report as stored on this instance, not
            // the constructor parameter directly.
            FORM_AggregateChart_SettingsForm.SetDataSource<object, BindingSource>(ႳႷႳ(), this.MyStrategyPerformanceReport, 748, 667);
            BackTestReport_ChartDotNet_SingleNewMeasure.ႠႤ<BindingSource>(ႳႷႳ(), '\u009B', 186);
            // The background receives a one-element colour array holding the Metro canvas colour
            // from StyleManager, so the tab strip follows the current style.
            BackTestReport_AGGREGATE_Weekly.ႷႠ<SuperTabControl>(ႨႠႳ(), 908, 897).Background.Colors = new Color[1] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Setting index 0 as the last step makes the first tab the one shown when the view
            // opens.
            ႨႠႳ().SelectedTabIndex = 0;
        }

        /// <summary>
        /// Overridden with an empty body, so a template refresh does nothing for this report.
        /// </summary>
        public override void RefreshTemplate()
        {
        }
    }
}
