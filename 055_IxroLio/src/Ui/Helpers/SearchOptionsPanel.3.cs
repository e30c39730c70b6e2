/*
 * Builds the panel's Windows Forms layout: a table of labels, check boxes and buttons inside a
 * bordered panel, with each button and check box wired to a handler. A static constructor prepares
 * resources before the panel is first used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Search.Engine;

using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.SimpleMultiSymbol;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using IxroLio.Search.UI;

namespace Ui.Helpers
{
    internal sealed partial class SearchOptionsPanel : UserControl
    {
        /// <summary>
        /// Layout stays suspended while children are added and configured, then resumes once so the
        /// table arranges everything in a single pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOptionsPanel));
            layoutPanel = new beeUI.beeTableLayoutPanel();
            LegIndexLabel = new System.Windows.Forms.Label();
            controlSet.ValueLabel = new System.Windows.Forms.Label();
            controlSet.DirectionLabel = new System.Windows.Forms.Label();
            controlSet.SortByLabel = new System.Windows.Forms.Label();
            controlSet.FilterLabel = new System.Windows.Forms.Label();
            strikeFilter1Label = new System.Windows.Forms.Label();
            controlSet.NoteLabel = new System.Windows.Forms.Label();
            pageLabel = new System.Windows.Forms.Label();
            countLabel = new System.Windows.Forms.Label();
            reserveLabel = new System.Windows.Forms.Label();
            hintLabel = new System.Windows.Forms.Label();
            controlSet.UseDefaultsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            applyButton = new DevComponents.DotNetBar.ButtonX();
            enableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            moneynessRangeClearButton = new DevComponents.DotNetBar.ButtonX();
            controlSet.ReverseOrderCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            searchButton = new DevComponents.DotNetBar.ButtonX();
            controlSet.EnableFilterCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            controlSet.ResetButton = new DevComponents.DotNetBar.ButtonX();
            controlSet.AutoSortCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            controlSet.HelpButton = new DevComponents.DotNetBar.ButtonX();
            buttonPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            this.SuspendLayout();
            layoutPanel.BackColor = SearchSettingsControl.ComputeStateColor(615, 542);
            resources.ApplyResources(layoutPanel, SearchOptionsControl.DecodeText(12L, 1704277519, 12L, 7));
            layoutPanel.Controls.Add(LegIndexLabel, 1, 1);
            layoutPanel.Controls.Add(controlSet.ValueLabel, 1, 3);
            layoutPanel.Controls.Add(controlSet.DirectionLabel, 1, 5);
            layoutPanel.Controls.Add(controlSet.SortByLabel, 1, 6);
            layoutPanel.Controls.Add(controlSet.FilterLabel, 5, 3);
            layoutPanel.Controls.Add(strikeFilter1Label, 5, 5);
            layoutPanel.Controls.Add(controlSet.NoteLabel, 5, 6);
            layoutPanel.Controls.Add(pageLabel, 1, 4);
            layoutPanel.Controls.Add(countLabel, 5, 4);
            layoutPanel.Controls.Add(reserveLabel, 1, 7);
            layoutPanel.Controls.Add(hintLabel, 5, 7);
            layoutPanel.Controls.Add(controlSet.UseDefaultsCheck, 3, 3);
            layoutPanel.Controls.Add(applyButton, 4, 3);
            layoutPanel.Controls.Add(enableCheckBox, 3, 4);
            layoutPanel.Controls.Add(moneynessRangeClearButton, 4, 4);
            layoutPanel.Controls.Add(controlSet.ReverseOrderCheck, 3, 5);
            layoutPanel.Controls.Add(searchButton, 4, 5);
            layoutPanel.Controls.Add(controlSet.EnableFilterCheck, 3, 6);
            layoutPanel.Controls.Add(controlSet.ResetButton, 4, 6);
            layoutPanel.Controls.Add(controlSet.AutoSortCheck, 3, 7);
            layoutPanel.Controls.Add(controlSet.HelpButton, 4, 7);
            layoutPanel.Name = SearchOptionsControl.DecodeText(2L, 1704277516, 13L, 4);
            resources.ApplyResources(LegIndexLabel, LegEditorPanel.DecodeString('\u0081', 8, 2134740890));
            layoutPanel.SetColumnSpan(LegIndexLabel, 5);
            LegIndexLabel.Name = LegEditorPanel.DecodeString('@', 0, 2134740882);
            resources.ApplyResources(controlSet.ValueLabel, CtlSimpleResultsList.DecodeString(8L, 1206011891, 1));
            layoutPanel.SetColumnSpan(controlSet.ValueLabel, 2);
            controlSet.ValueLabel.Name = CtlSimpleResultsList.DecodeString(7L, 1206011889, 3);
            resources.ApplyResources(controlSet.DirectionLabel, LegEditorPanel.DecodeString('¦', 4, 2134740890));
            layoutPanel.SetColumnSpan(controlSet.DirectionLabel, 2);
            controlSet.DirectionLabel.Name = LegEditorPanel.DecodeString('ê', 8, 2134740886);
            resources.ApplyResources(controlSet.SortByLabel, SearchProgressFactory.DecodeString(1133262981, 4, 0));
            layoutPanel.SetColumnSpan(controlSet.SortByLabel, 2);
            controlSet.SortByLabel.Name = SearchProgressFactory.DecodeString(1133262989, 25, 8);
            resources.ApplyResources(controlSet.FilterLabel, CtlSimpleResultsList.DecodeString(13L, 1206011655, 4));
            controlSet.FilterLabel.Name = CtlSimpleResultsList.DecodeString(5L, 1206011650, 1);
            resources.ApplyResources(strikeFilter1Label, SortSettingsForm.ResolveText(2, 931276441, null));
            strikeFilter1Label.Name = SortSettingsForm.ResolveText(4, 931276447, null);
            resources.ApplyResources(controlSet.NoteLabel, SearchProgressFactory.DecodeString(1133262976, 25, 8));
            controlSet.NoteLabel.Name = SearchProgressFactory.DecodeString(1133262987, 11, 3);
            resources.ApplyResources(pageLabel, SortSettingsForm.ResolveText(7, 931276435, null));
            layoutPanel.SetColumnSpan(pageLabel, 2);
            pageLabel.Name = SortSettingsForm.ResolveText(4, 931276432, null);
            resources.ApplyResources(countLabel, SearchProgressFactory.DecodeString(1133263028, 9, 7));
            countLabel.Name = SearchProgressFactory.DecodeString(1133263026, 8, 1);
            resources.ApplyResources(reserveLabel, LegEditorPanel.DecodeString('¸', 6, 2134740850));
            layoutPanel.SetColumnSpan(reserveLabel, 2);
            reserveLabel.Name = LegEditorPanel.DecodeString('\u0080', 5, 2134740849);
            resources.ApplyResources(hintLabel, SearchLegEditor.DecodeString('¹', typeof(SearchOptionsPanel.ControlDetacher), 6, 1706520476));
            hintLabel.Name = SearchLegEditor.DecodeString('T', typeof(MoneynessRangePanel), 7, 1706520477);
            controlSet.UseDefaultsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(controlSet.UseDefaultsCheck, CtlSimpleResultsList.DecodeString(7L, 1206011676, 4));
            controlSet.UseDefaultsCheck.Name = CtlSimpleResultsList.DecodeString(0L, 1206011673, 1);
            controlSet.UseDefaultsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.UseDefaultsCheck.CheckedChanged += new System.EventHandler(OnMoneynessClicked);
            applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(applyButton, SearchStrategyPanel.GetResourceString(5, 535629116, typeof(ColorStyling)));
            applyButton.Name = SearchStrategyPanel.GetResourceString(6, 535629119, typeof(CtlConversionStrategySearch));
            applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            applyButton.Click += new System.EventHandler(OnProgressViewLoad);
            enableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(enableCheckBox, SortSettingsForm.ResolveText(2, 931276435, null));
            enableCheckBox.Name = SortSettingsForm.ResolveText(8, 931276441, null);
            enableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            enableCheckBox.CheckedChanged += new System.EventHandler(OnMoneynessRangeClicked);
            moneynessRangeClearButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(moneynessRangeClearButton, LegEditorPanel.DecodeString('Ò', 3, 2134740850));
            moneynessRangeClearButton.Name = LegEditorPanel.DecodeString('o', 5, 2134740852);
            moneynessRangeClearButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            moneynessRangeClearButton.Click += new System.EventHandler(OnResultsListLoad);
            controlSet.ReverseOrderCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(controlSet.ReverseOrderCheck, SearchOptionsControl.DecodeText(3L, 1704277891, 14L, 4));
            controlSet.ReverseOrderCheck.Name = SearchOptionsControl.DecodeText(11L, 1704277889, 14L, 6);
            controlSet.ReverseOrderCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.ReverseOrderCheck.CheckedChanged += new System.EventHandler(OnStrikeFilter1Clicked);
            searchButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(searchButton, LegEditorPanel.DecodeString('6', 5, 2134740919));
            searchButton.Name = LegEditorPanel.DecodeString('¦', 4, 2134740918);
            searchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            searchButton.Click += new System.EventHandler(OnStatusViewLoad);
            controlSet.EnableFilterCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(controlSet.EnableFilterCheck, SortSettingsForm.ResolveText(1, 931276523, null));
            controlSet.EnableFilterCheck.Name = SortSettingsForm.ResolveText(3, 931276521, null);
            controlSet.EnableFilterCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.EnableFilterCheck.CheckedChanged += new System.EventHandler(OnStrikeFilter2Clicked);
            controlSet.ResetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(controlSet.ResetButton, SearchOptionsControl.DecodeText(7L, 1704277652, 0L, 4));
            controlSet.ResetButton.Name = SearchOptionsControl.DecodeText(0L, 1704277655, 4L, 7);
            controlSet.ResetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.ResetButton.Click += new System.EventHandler(OnResultsViewLoad);
            controlSet.AutoSortCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(controlSet.AutoSortCheck, SortSettingsForm.ResolveText(0, 931276775, null));
            controlSet.AutoSortCheck.Name = SortSettingsForm.ResolveText(3, 931276772, null);
            controlSet.AutoSortCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.AutoSortCheck.CheckedChanged += new System.EventHandler(OnOptionDeltaClicked);
            controlSet.HelpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(controlSet.HelpButton, SearchProgressFactory.DecodeString(1133262939, 16, 8));
            controlSet.HelpButton.Name = SearchProgressFactory.DecodeString(1133262934, 10, 5);
            controlSet.HelpButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controlSet.HelpButton.Click += new System.EventHandler(OnStatusListLoad);
            buttonPanel.CanvasColor = System.Drawing.Color.Empty;
            buttonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonPanel.Controls.Add(layoutPanel);
            buttonPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(buttonPanel, LegEditorPanel.DecodeString('k', 6, 2134740860));
            buttonPanel.Name = LegEditorPanel.DecodeString('Ú', 6, 2134740860);
            buttonPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            buttonPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            buttonPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            buttonPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            buttonPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            buttonPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, LegEditorPanel.DecodeString('E', 0, 2134740960));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(buttonPanel);
            this.DoubleBuffered = true;
            base.Name = SearchStrategyPanel.GetResourceString(7, 535628888, typeof(SortSettingsForm));
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [System.Security.SecuritySafeCritical]
        static SearchOptionsPanel()
        {
            // Runs once, before any instance is built or static member is used.
            SearchLegEditor.InitializeResources();
        }

        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // Passes the resolve request to LoadAssembly and casts its result to an Assembly.
            return (Assembly)LoadAssembly("17d94fbc-83e4-425c-932a-489fd1a4e957", typeof(ByteTables.Payload), null, 14, 54420, 44, 29, args);
        }
    }
}
