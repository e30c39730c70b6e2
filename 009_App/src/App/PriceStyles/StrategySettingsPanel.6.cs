/*
 * Part of a settings panel that keeps a static list of panel instances and hosts a grid button
 * editor. When the button is clicked, the editor takes a control tied to its cell, climbs the
 * parent chain to the owning panel and has that panel fill the cell's row. The two action handlers
 * each pass BlockSizeInput to a helper with fixed arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;

namespace App.PriceStyles
{
    internal sealed partial class StrategySettingsPanel : UserControl
    {
        static StrategySettingsPanel()
        {
            // Runs once, before first use of the type, so Instances exists before any panel
            // touches it.
            Instances = new List<StrategySettingsPanel>();
        }

        private void OnFirstActionClick(object sender, EventArgs e)
        {
            miraFen.Resources.FrmColoredAreas.Ⴄ<VisualControlBase>(BlockSizeInput, 863, '̒');
        }

        private void OnSecondActionClick(object sender, EventArgs e)
        {
            miraFen.Resources.FrmColoredAreas.Ⴄ<VisualControlBase>(BlockSizeInput, 917, 'Ϙ');
        }

        private sealed class ParameterButtonEditor : GridButtonXEditControl
        {
            public ParameterButtonEditor()
            {
                GridExtensions.GridEditorDefaults.ႥႤ<GridButtonXEditControl>(this, true, 'Ï', 225);
                base.Click += new EventHandler(OnEditorClick);
            }

            private void OnEditorClick(object sender, EventArgs e)
            {
                // This guard and the next end the click silently, so an unbound button does
                // nothing.
                if (base.EditorCell == null)
                {
                    return;
                }
                if (CellFinder.Ⴃ<GridCell>(base.EditorCell, 948, 1023) == null)
                {
                    return;
                }
                StrategySettingsPanel panel = FindHostControl(AreaSeriesEditor.GetSuperGrid<GridElement>(base.EditorCell, 29, '\u0011'));
                if (panel != null)
                {
                    // Fills the row that owns the clicked cell; if no host panel was found, the
                    // click has no effect.
                    panel.FillParamRow(base.EditorCell.GridRow);
                }
            }

            /// <summary>
            /// Recursive walk that returns the first StrategySettingsPanel at or above control, or
            /// null.
            /// </summary>
            private StrategySettingsPanel FindHostControl(Control control)
            {
                if (control == null)
                {
                    return null;
                }
                StrategySettingsPanel panel = control as StrategySettingsPanel;
                if (panel != null)
                {
                    return panel;
                }
                // A null result here stops the climb, even if a panel sits further up.
                if (ControlEnableSetter.ႠႤ<Control>(control, 1008, 913) == null)
                {
                    return null;
                }
                return FindHostControl(control.Parent);
            }
        }
    }
}
