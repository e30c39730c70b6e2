using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Portfolio;
using galdaLio;
using beeUI;
using DataFeed;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
internal sealed partial class SettingsPanel
{
public MainRibbonForm Form;

public RibbonTabItem PrimaryTab;

public ComboBoxItem DateCombo;

public ComboBoxItem PrimaryModeCombo;

public beeDoubleInput PrimaryStartInput;

public beeDoubleInput MinStrikeInput;

public beeDoubleInput MaxStrikeInput;

public beeDoubleInput PrimaryMinimumInput;

public beeDoubleInput PriceInput;

public beeDoubleInput PrimaryIncrementInput;

public DateTimeInput ExpiryInput;

public DateTimeInput PrimaryMinimumDateInput;

public DateTimeInput EndDateInput;

public DateTimeInput PrimaryMaximumDateInput;

public ControlContainerItem ExpiryPanel;

public ControlContainerItem PrimaryPanelTwo;

public ControlContainerItem PrimaryPanelThree;

public ControlContainerItem PrimaryPanelFour;

public ControlContainerItem PricePanel;

public ControlContainerItem PrimaryPanelSix;

public ControlContainerItem PrimaryPanelSeven;

public ControlContainerItem PrimaryPanelEight;

public void LoadPortfolio(ctlIxroLioPortfolio p)
{
if (p == null)
{
return;
}
if (this.Form == null)
{
return;
}
// Posting to a form that is disposed or being disposed would throw, so loading stops here.
if (this.Form.IsDisposed || this.Form.Disposing)
{
return;
}
// Populate runs synchronously before the asynchronous bindings are posted. The queued updates
// therefore run after it and can overwrite what it set.
this.Populate(p);
ComparisonKey key = new ComparisonKey();
key.Panel = this;
// The date combo's selected index picks which evaluator input is built. When that input is null,
// binding is skipped.
key.OptionInput = SettingsPanel2.BuildEvaluatorInputFromPortfolio(this.DateCombo.SelectedIndex, p);
if (key.OptionInput != null)
{
// BeginInvoke queues the control updates onto the form's UI thread and returns without waiting. If
// the input could not be built, no update is posted and the controls keep their values.
this.Form.BeginInvoke(new MethodInvoker(key.BindInputValues));
}
ProgressHandler handler = new ProgressHandler();
handler.Panel = this;
// A second input is built from the mode combo's index, so the two groups of controls can reflect
// different modes of the same portfolio.
handler.OptionInput = SettingsPanel2.BuildEvaluatorInputFromPortfolio(this.PrimaryModeCombo.SelectedIndex, p);
if (handler.OptionInput != null)
{
this.Form.BeginInvoke(new MethodInvoker(handler.BindRangeValues));
}
}
}
}
