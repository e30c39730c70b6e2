/*
 * Edits the volume-by-price overlay settings through a form of combos, color pickers, a percentage
 * input and a check box. The constructor fills both combos from their enums, storing each value's
 * integer as the item's id. SetOverlayParameters keeps the passed object and copies its fields
 * into the controls. GetOverlayParameters writes the control values back into that same object and
 * returns it, so it returns null until SetOverlayParameters has been given a
 * VolumeByPriceParameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using unvell.D2DLib;

using StockChartDX;
using miraFen.Resources;

namespace App.PriceStyles
{
    internal sealed partial class VolumeByPriceSettingsForm : VolumeOverlayPanel
    {
        public VolumeByPriceSettingsForm()
        {
            InitializeComponent();
            SetOverlay(VolumeOverlay.VolumeByPrice);

            this.cboDrawOn.Items.Clear();
            // Items are added in enum declaration order, with the enum name as text.
            foreach (VolumeByPriceParameters.DrawSideEnum e in Enum.GetValues(typeof(VolumeByPriceParameters.DrawSideEnum)).Cast<VolumeByPriceParameters.DrawSideEnum>())
                this.cboDrawOn.Items.Add(e.ToString(), (int)e);

            this.cboBarColoring.Items.Clear();
            // Sorting by AsText orders the list alphabetically; each value's text must be
            // distinct, since SortedDictionary.Add throws on a duplicate key.
            SortedDictionary<string, VolumeByPriceParameters.BarColoringEnum> sd = new SortedDictionary<string, VolumeByPriceParameters.BarColoringEnum>();
            foreach (VolumeByPriceParameters.BarColoringEnum e in Enum.GetValues(typeof(VolumeByPriceParameters.BarColoringEnum)).Cast<VolumeByPriceParameters.BarColoringEnum>())
                sd.Add(e.AsText(), e);
            foreach (var e in sd)
                this.cboBarColoring.Items.Add(e.Key, (int)e.Value);

            cboBarColoring.SelectedIndexChanged += cboBarColoring_SelectedIndexChanged;
        }

        void cboBarColoring_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item id is cast back to the enum, so ids must match the integers added in the
            // constructor.
            var id = (VolumeByPriceParameters.BarColoringEnum)cboBarColoring.GetItemData(cboBarColoring.SelectedIndex);

            // Only the enum's default (zero) value enables label2, FillColorButton, label5 and
            // cpbSellColor; any other value disables them and enables SizeLabel and
            // BorderColorButton instead.
            label2.Enabled = (id == default(VolumeByPriceParameters.BarColoringEnum));
            FillColorButton.Enabled = label2.Enabled;

            label5.Enabled = label2.Enabled;
            cpbSellColor.Enabled = label2.Enabled;

            SizeLabel.Enabled = !label2.Enabled;
            BorderColorButton.Enabled = !label2.Enabled;
        }

        public override VolumeOverlayParameters GetOverlayParameters()
        {
            return GetValues_VolumeByPrice();
        }

        public override void SetOverlayParameters(VolumeOverlayParameters p)
        {
            if (!(p is VolumeByPriceParameters)) return;

            _params = p as VolumeByPriceParameters;
            ApplyParameters(p as VolumeByPriceParameters);
        }

        VolumeByPriceParameters GetValues_VolumeByPrice()
        {
            // Without stored parameters there is no object to fill.
            if (_params == null) return null;

            _params.DrawOn = (VolumeByPriceParameters.DrawSideEnum)this.cboDrawOn.GetItemData(this.cboDrawOn.SelectedIndex);
            _params.BarColoring = (VolumeByPriceParameters.BarColoringEnum)this.cboBarColoring.GetItemData(this.cboBarColoring.SelectedIndex);

            _params.BarSizePct = this.dblBars.Value;

            _params.BuyColor = D2DColor.FromGDIColor(this.FillColorButton.SelectedColor);
            _params.SellColor = D2DColor.FromGDIColor(this.cpbSellColor.SelectedColor);
            _params.UniformColor = D2DColor.FromGDIColor(this.BorderColorButton.SelectedColor);

            _params.DisplayValues = this.chkDisplayValues.Checked;

            return _params;
        }

        public override void ApplyParameters(VolumeOverlayParameters pCurrentStudy)
        {
            var p = pCurrentStudy as VolumeByPriceParameters;
            if (p == null) return;

            this.cboDrawOn.SelectedIndex = this.cboDrawOn.Items.IndexOfId((int)p.DrawOn);
            cboBarColoring.SelectedIndex = cboBarColoring.Items.IndexOfId((int)p.BarColoring);

            this.dblBars.Value = p.BarSizePct;

            this.FillColorButton.SelectedColor = p.BuyColor.ToGDIColor();
            this.cpbSellColor.SelectedColor = p.SellColor.ToGDIColor();
            this.BorderColorButton.SelectedColor = p.UniformColor.ToGDIColor();

            this.chkDisplayValues.Checked = p.DisplayValues;

            // Setting SelectedIndex to its current value raises no change event, so the handler is
            // called directly to keep the enabled states in step with the loaded coloring.
            cboBarColoring_SelectedIndexChanged(this, EventArgs.Empty);
        }
    }
}
