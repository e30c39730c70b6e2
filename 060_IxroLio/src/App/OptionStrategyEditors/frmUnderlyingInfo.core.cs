/*
 * Fills the dialog from an option: shows its name, caps the volume input at the absolute position,
 * steps it by the symbol's block size, and exposes the chosen volume as a negative Amount.
 */
using System;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar.Metro;
using galdaLio.Options;

namespace App.OptionStrategyEditors
{
	internal sealed partial class PortfolioHistoryDialog : DevComponents.DotNetBar.Metro.MetroForm
	{
public PortfolioHistoryDialog(Option option)
{
InitializeComponent();
string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "", "");
if (File.Exists(iconPath))
{
base.Icon = new Icon(iconPath);
}
lblTimeToExpiry.Text = string.Empty;
qa_btn_Submit.Enabled = false;
if (option == null)
{
return;
}
lblTimeToExpiry.Text = option.Name;
txtVolumeRequested.Value = Math.Abs(option.Position);
// A position of -30 gives a value and maximum of 30, so the volume can only be lowered from there.
txtVolumeRequested.MaxValue = txtVolumeRequested.Value;
if (option.Symbol != null)
{
txtVolumeRequested.MinValue = option.Symbol.OrdersQuantityBlockSize;
txtVolumeRequested.Increment = txtVolumeRequested.MinValue;
// Submit stays disabled unless a symbol supplies the block size.
qa_btn_Submit.Enabled = true;
}
}
/// <summary>
/// A chosen volume of 30 returns -30.
/// </summary>
public double Amount { get { return -txtVolumeRequested.Value; } }
protected override void Dispose(bool disposing)
{
if (disposing)
{
if (components != null)
{
components.Dispose();
}
}
base.Dispose(disposing);
}
}
}
