using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.UI.WinForm.Controls;

namespace beeOptimizer
{
    public partial class ResultAnalyzer : DevComponents.DotNetBar.RibbonForm
    {
        public ResultAnalyzer(OptimizationResult Res) : this(Res, ႰႠႤႷ.Ⴃ(0, null, 26, 617784407), null, null, null)
        {
        }

        public ResultAnalyzer(OptimizationResult Res, string DefaultSaveFolder, string ColumnsTemplateFolder, Optimizer_Chart_Settings MyOptimizer_Chart_Settings, string DefaultImageFolder)
        {
            m.ႳႤ = new List<GridRow>();
            _AllPotentialFeatures = new LinkedList<ColumnTAG>();
            ႰႣႳ = true;
            ExtractedGrdrow = null;
            m.ႳႣ = false;
            MyNtd = new NTaskDialog();
            m.ႳႭ = true;
            _MyImageManager = SingletonImagesManager.getInstance();
            m.ႣႰ = false;
            m.ႣႤ = new List<beeScripts.Param>();
            _exportToMV = new List<ColumnTAG>();
            dictionary_for_parameterization_grid = new Dictionary<beeScripts.Param, Object_3DTools_Parameters_ComboBox>();
            Actual_MinXValue = 0d;
            Actual_MinYValue = 0d;
            Actual_MinZValue = 0d;
            Actual_MaxXValue = 0d;
            Actual_MaxYValue = 0d;
            Actual_MaxZValue = 0d;
            m.ႣႳ = DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending;
            AccumuloSelezioneRiga = new List<GridRow>();
            Actual3dSetting = User_3D_Settings.Actual_Settings_Default();
            m.ႣႣ = true;
            LastPressedParam = 2;
            MySurfaceAssignDelegate = ႷႥႳ;

            string columnSettings = (string)beeOptimizerBase.Ⴅ<string, string>(ႰႠႤႷ.ႣႨ(989, 954), ႰႠႥႨ.Ⴄ(1920190450, 0, typeof(ColumnTAG)), 726, 763);
            ႭႥႨ();
            ColumnTAG.InitializeChart<System.Windows.Forms.DataVisualization.Charting.Chart>(ႭႭႰ(), 534, 'ȓ');
            ႣႷႭ();
            beeOptimizer.My.MyApplication.Ⴜ<GridPanel>(GetPrimaryGrid<SuperGridControl>(ႭႥႣ(), 221, 247), true, 723, 'ʱ');
            global::ႠႠ.ႼႭ.Ⴀ<SuperGridControl>(ႭႥႣ(), true, '͔', 877);
            beeOptimizerBruteForce.ႰႠႤႤ.ႤႨ<SuperGridControl>(ႭႥႣ(), true, 971, '\u0383');
            beeOptimizer.My.MyApplication.Ⴜ<GridPanel>(GetPrimaryGrid<SuperGridControl>(ႭႥႣ(), 76, 102), true, 824, '͛');
            beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႭႠႰ(), true, 905, '\u0383');
            beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႭႠႳ(), false, 764, '˶');
            beeOptimizerBruteForce.ႰႠႤႼ.SetChecked<ButtonItem>(ႭႠႼ(), false, 23, '\u001D');
            m.ႳႼ = new ctlResultAnalyzerTrailing();
            if (!MyTextBoxEditControl.Ⴄ<object>(m.ႳႼ, 269, 'Ŷ'))
            {
                Size trailingSize = GetSize<Control>(ႭႠႭ(), 136, 184);
                ႰႠႤႷ.ႣႼ(ref trailingSize, checked(8 + MyGridGaugeRenderControl.Ⴍ<Control>(m.ႳႼ, 'a', 'T')), 549, 556);
                MyGridGaugeRenderControl.SetSize<Control>(ႭႠႭ(), trailingSize, 930, 974);
                beeOptimizerBase.ႰႠႤႰ.GetControls<Control>(ႭႠႭ(), 438, 'ǉ').Add(m.ႳႼ);
            }
            _DefaultSaveFolder = DefaultSaveFolder;
            if (beeOptimizer.My.Resources.FormResultAnalyzer.Ⴐ<string>(DefaultSaveFolder, 137, 186))
            {
                beeOptimizerBase.SetVisible<BaseItem>(ႭႰႭ(), false, 'ŝ', 'Č');
                beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႣႼ(), false, 1014, 935);
                beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႠႭ(), false, 585, 536);
            }
            m.ႳႨ = ColumnsTemplateFolder;
            ႰႣႼ = columnSettings;
            m.ႣႷ = MyOptimizer_Chart_Settings;
            m.ႳႳ = DefaultImageFolder;
            TagPerPoints.SetAppearance<ScrollBarAdv>(MyTextBoxEditControl.GetVScrollBar<SuperGridControl>(ႨႳႰ(), 650, 'ʘ'), eScrollBarAppearance.ApplicationScroll, 827, 'ͮ');
            TagPerPoints.SetAppearance<ScrollBarAdv>(Tools.ႰႠႨႰ.GetHScrollBar<SuperGridControl>(ႨႳႰ(), 427, 496), eScrollBarAppearance.ApplicationScroll, 837, '̐');
            _chartPrintManager = new NPrintManager(global::ႠႠ.ႼႨ.GetDocument<NChartControl>(GetChartControl(), 445, 491));
            MyGridGaugeRenderControl.Start<Stopwatch>(new Stopwatch(), 518, 523);
            beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႼႼ(), false, 511, 430);
            beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႥႰ(), false, 900, 981);
            beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႥႳ(), false, 722, 643);
            beeOptimizer.My.Resources.Images.Ⴃ<Control>(ႭႥႼ(), false, 531, 578);

            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႰႣ(), 239, 'ñ').Add(beeOptimizerBruteForce.ႰႠႤႤ.Ⴜ(121462511, DefaultSaveFolder, 4));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႰႣ(), 58, '$').Add(ႤႭ(null, 26, 923873509, 1));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႰႣ(), 883, 'ͭ').Add(ႰႠႤႷ.Ⴃ(3, null, 0, 617784402));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႰ(), 689, 'ʯ').Add(beeOptimizerBruteForce.ႰႠႤႤ.Ⴜ(121462507, DefaultImageFolder, 0));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႰ(), 560, 'Ȯ').Add(beeOptimizerBruteForce.ႰႠႤႤ.Ⴜ(121462509, null, 1));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႰ(), 9, '\u0017').Add(ႤႭ(null, 29, 923873304, 6));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႰ(), 721, 'ˏ').Add(ႰႠႤႷ.Ⴃ(8, null, 15, 617784402));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႰ(), 7, '\u0019').Add(ႰႠႥႨ.Ⴄ(1920190425, 5, typeof(Optimizer_Chart_Settings)));
            Tools.ႰႠႨႰ.GetItems<ComboBoxItem>(ႨႷႼ(), 127, 'a').Add(ႤႭ(null, 23, 923873510, 2));
            ႨႷႼ().Items.Add(ႰႠႤႷ.Ⴃ(7, null, 10, 617784406));
            ShowResult(Res, false, null);
            ႣႭႭ().Tag = TabType.Grid;
            ႣႥႰ().Tag = TabType.Grid;
            if (ႣႭႳ() != null)
            {
                ႣႭႳ().Tag = TabType._2D;
                ႣႭႣ().Tag = TabType._2D;
            }
            if (ႣႥႣ() != null)
            {
                ႣႥႣ().Tag = TabType._3D;
                ႨႼႳ().Tag = TabType._3D;
            }
            m.ႣႰ = true;

            SuperTabLinearGradientColorTable tmpBackgroundSuperTabColorITable = ႨႼႰ().TabStripColor.Background;
            Color[] tmp2BackgroundSuperTabColorITable;
            tmp2BackgroundSuperTabColorITable = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            tmpBackgroundSuperTabColorITable.Colors = tmp2BackgroundSuperTabColorITable;
            ႨႼႰ().SelectedTabIndex = 0;
            ႭႣႰ().SelectedRibbonTabItem = ႭႰႳ();
            ႨႼႰ().Tabs.Remove(ႣႭႳ());
            ႣႭႳ().Dispose();
            ႣႭႠ(null);
            ႣႭႣ().Dispose();
            ႣႭႷ(null);
            ႨႨႭ().Visible = false;
            ClientSize = new Size(1000, 800);
            ႭႰႳ().Visible = true;
            ႨႭႰ().Visible = false;
            ႨႭႣ().Visible = false;
            ႭႣႰ().Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (MyNtd != null)
                    {
                        ႰႠႤႷ.Dispose<Nevron.UI.NDisposableObject>(MyNtd, '̭', 779);
                        MyNtd = null;
                    }
                    if (m.Ⴗ != null)
                    {
                        m.Ⴗ.Dispose();
                        m.Ⴗ = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetResultTableContainer(ItemContainer value)
        {
            _ItemContainer2 = value;
        }

        internal virtual ItemContainer GetAnalyzerTabContainer()
        {
            return m.ႨႳ;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetAnalyzerTabContainer(ItemContainer value)
        {
            m.ႨႳ = value;
        }

        internal virtual ItemContainer GetClassPropertiesContainer() => m.ႨႣ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetClassPropertiesContainer(ItemContainer value)
        {
            m.ႨႣ = value;
        }

        internal virtual ItemContainer GetResultsContainer() => m.ႨႥ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetResultsContainer(ItemContainer value)
        {
            m.ႨႥ = value;
        }

        internal virtual LabelItem GetResetFiltersLabel() => m.ႨႭ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetResetFiltersLabel(LabelItem value)
        {
            m.ႨႭ = value;
        }

        internal virtual ComboBoxItem GetSearchResultTableLocation() => m.ႨႼ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetSearchResultTableLocation(ComboBoxItem value)
        {
            EventHandler handler = ႷႥႤ;
            if (m.ႨႼ != null)
            {
                m.ႨႼ.Click -= handler;
            }

            m.ႨႼ = value;
            if (m.ႨႼ != null)
            {
                m.ႨႼ.Click += handler;
            }
        }

        internal virtual ItemContainer GetServerRegistrationContainer() => m.ႳႷ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetServerRegistrationContainer(ItemContainer value)
        {
            m.ႳႷ = value;
        }

        internal virtual ItemContainer GetHorizontalTrailContainer() => m.ႳႰ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetHorizontalTrailContainer(ItemContainer value)
        {
            m.ႳႰ = value;
        }

        internal virtual ItemContainer GetSurfaceOptionsContainer() => ႰႰႨ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetSurfaceOptionsContainer(ItemContainer value)
        {
            ႰႰႨ = value;
        }

        internal virtual ItemContainer GetSurfaceTwistContainer() => ႰႰႠ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetSurfaceTwistContainer(ItemContainer value)
        {
            ႰႰႠ = value;
        }

        internal virtual ItemContainer GetRenderOptionsContainer() => ႰႰႼ;

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetRenderOptionsContainer(ItemContainer value)
        {
            ႰႰႼ = value;
        }
    }
}
