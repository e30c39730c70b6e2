/*
 * Keeps a numeric input in step with the Delta value of a SearchOptionDelta held by cp, and raises
 * events from two click handlers. Setting SearchOptions stores the object and copies its Delta
 * into the input. One handler copies the input back into Delta and then raises SearchFinished; the
 * other only raises SelectionChanged. Both copy directions do nothing while no option object is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DataFeed;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using Dividends = renlaVel.Dividends;

namespace SearchPanels
{
    internal sealed partial class SearchResultsPanel : UserControl
    {
        public event EventHandler SelectionChanged;
        public event EventHandler SearchFinished;

        public SearchResultsPanel()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SearchOptionDelta SearchOptions
        {
            get => cp.OptionDelta;
            set
            {
                cp.OptionDelta = value;
                // Refreshing after the assignment makes the input show the new object's Delta;
                // assigning null leaves the input's previous value in place.
                RefreshPreview();
            }
        }

        private void BtnShowColumnPanel_Click(object sender, EventArgs e)
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void BtnShowSearchSettingsPanel_Click(object sender, EventArgs e)
        {
            if (cp.OptionDelta == null)
            {
                return;
            }
            // The cast requires ValueInput to be a DoubleInput; otherwise an InvalidCastException
            // is thrown and SearchFinished is not raised.
            cp.OptionDelta.Delta = ((DoubleInput)cp.ValueInput).Value;
            SearchFinished?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshPreview()
        {
            if (cp.OptionDelta == null)
            {
                return;
            }
            ((DoubleInput)cp.ValueInput).Value = cp.OptionDelta.Delta;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only cp's component container is disposed here, before the base class disposes
                // the control itself.
                if (cp.Components != null)
                {
                    cp.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal sealed class SearchState
        {
            internal int Version;

            internal ObservableCollection<SymbolSelection> Selections;

            internal Dictionary<string, Dividends> DividendsBySymbol;

            internal int Priority;

            internal SearchState()
            {
            }
        }
    }
}
