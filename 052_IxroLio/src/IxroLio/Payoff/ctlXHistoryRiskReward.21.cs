/*
 * Keeps the control's context menu in step with two display flags, DpdEnabled and OIEnabled, which
 * the click handlers never leave both on. Opening the menu and each option click pass the flag
 * values to ႠႰ along with cp.ႤႰ and cp.ႤႥ, then check ႼႼ only when both flags are off. Help hands
 * HWND to ႭႥ.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Reads the flags on every opening, so the menu shows their current values whatever
			// last set them.
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႰ, DpdEnabled, 305, 'ŏ');
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႥ, OIEnabled, 1004, 'Β');
			ႼႼ.Checked = (!DpdEnabled && !OIEnabled);
		}

		private void cleanOptionMenuItem_Click(object sender, EventArgs e)
		{
			DpdEnabled = false;
			OIEnabled = false;
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႰ, false, 409, 'ǧ');
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႥ, false, 16, 'n');
			ႼႼ.Checked = true;
		}

		private void dpdOptionMenuItem_Click(object sender, EventArgs e)
		{
			// Toggling with Dpd already on turns both flags off, so ႼႼ ends up checked.
			DpdEnabled = !DpdEnabled;
			OIEnabled = false;
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႰ, DpdEnabled, 597, 'ȫ');
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႥ, OIEnabled, 360, 'Ė');
			ႼႼ.Checked = (!DpdEnabled && !OIEnabled);
		}

		private void oiOptionMenuItem_Click(object sender, EventArgs e)
		{
			// Turning OI on always clears Dpd, keeping at most one flag on.
			OIEnabled = !OIEnabled;
			DpdEnabled = false;
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႰ, DpdEnabled, 134, 'ø');
			ctlXHistoryRiskReward.InfoBarData.ႠႰ<ToolStripMenuItem>(cp.ႤႥ, OIEnabled, 752, 'ʎ');
			ႼႼ.Checked = (!DpdEnabled && !OIEnabled);
		}

		private void helpOptionMenuItem_Click(object sender, EventArgs e)
		{
			global::ႳႨ.ႼႤ.ႭႥ(HWND, 11027u, IntPtr.Zero, IntPtr.Zero, 32, 53);
		}
	}
}
