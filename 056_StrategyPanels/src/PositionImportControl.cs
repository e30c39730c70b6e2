/*
 * Forwards layout, theme, refresh and formatting requests for an optional chain control, an
 * optional simple chain control and a charts control to static helpers, skipping chain controls
 * that are null. HandleUnderlyingSelection reads an underlying from StrategyData and may ask
 * StrategyControl to add one. It shows a warning dialog when no usable underlying results, and
 * otherwise opens a futures selection form whose submit event goes to a handler holding the
 * underlying and this control.
 */
using System;using System.Windows.Forms;using IxroLio.Chain.Controls;using IxroLio.Payoff.Controls;using IxroLio.Strategy.Forms.Settings;using IxroLio.Strategy.Resources;using IxroLio.Strategy.Resources.Forms;using IxroLio.UI.Forms.Securities;using galdaLio;using galdaLio.Underlyings;namespace StrategyPanels{internal sealed partial class PositionImportControl:IxroLio.UI.AbstractPartControl{
public void ResizeChain(){ if(this.ChainControl!=null){ChainLayoutHelper.ResizeChain(this.ChainControl,90,65);}}
public void ApplyChainLayout(){if(this.ChainControl!=null){PendingOrdersForm.RefreshChain(this.ChainControl,'\u000F','c');}}
public void ApplyChainTheme(){if(this.ChainControl!=null){PendingOrdersForm.RefreshChain(this.ChainControl,'\u0128','\u0145');}}
/// <summary>
/// Each chain control that exists is refreshed and given the same onCompleted callback, so with
/// neither present nothing is refreshed.
/// </summary>
public void UpdateChain(Action onCompleted=null){ if(this.ChainControl!=null){frmEnterWhatIfVolatilityMessage.UpdateChain(this.ChainControl,onCompleted,248,214);}if(this.SimpleChainControl!=null){this.SimpleChainControl.ChainUpdate(false,onCompleted);}}
/// <summary>
/// The simple chain is formatted before the full chain collapses its expiries, and each step is
/// skipped when its control is null.
/// </summary>
public void CollapseChainExpiries(){if(this.SimpleChainControl!=null){ctlStrategy.UpdateSimpleChain(this.SimpleChainControl,849,'\u0300');}if(this.ChainControl!=null){this.ChainControl.CollapseAllExpiries();}}
public void FormatSimpleChain(){if(this.SimpleChainControl!=null){ctlStrategy.UpdateSimpleChain(this.SimpleChainControl,374,'\u0124');}}
public void FormatPayoffCharts(){ctlStrategyLegs.FormatCharts(this.ChartsControl,302,'\u0136');}
public void ApplyPriceFilters(){ctlStrategySettingsPriceFilters.ApplyPriceFilters(this.ChartsControl,704,'\u02FC');}
/// <summary>
/// A missing StrategyData or strategy ends the call silently, without the warning dialog.
/// </summary>
public void HandleUnderlyingSelection(){if(this.StrategyData==null){ return;}if(this.strategy==null){return;}object underlying=ctlStrategySettingsPriceFilters.GetSelectedUnderlying(this.StrategyData,86,21);bool showWarning=false;
// The first underlying is used as a fallback only when none is selected, the strategy had none,
// and StrategyControl adds one. Every other path sets the warning.
if(underlying==null){if(this.strategy.Underlyings!=null&&this.strategy.Underlyings.Count>=1){showWarning=true;}else if(this.StrategyControl==null){showWarning=true;}else if(!this.StrategyControl.AddUnderlying()){showWarning=true;}else if(this.strategy.Underlyings==null||this.strategy.Underlyings.Count<1){showWarning=true;}else{underlying=this.strategy.Underlyings[0];}}
// A null or non-Underlying value also sets the warning, which keeps the cast below from failing.
if(!(underlying is Underlying)){showWarning=true;}
if(showWarning){SecurityPickerForm.ShowTaskDialog<string,string,IWin32Window>(ctlGeneral.GetUnderlyingWarningText(),ctlGeneral.GetUnderlyingWarningCaption(),true,null,'\u01BF',448);return;}
this.ShowUnderlyingPicker(this,(Underlying)underlying);}
private void ShowUnderlyingPicker(object sender,Underlying underlying){FuturesSelectionHandler handler=new FuturesSelectionHandler();handler.UnderlyingSecurity=underlying;handler.Owner=this;if(handler.UnderlyingSecurity==null){return;}
// The submit handler is attached after the form is shown.
handler.FuturesForm=new frmSelectFutures(StrategyLegDialog.GetSecuritySymbol<Security>(handler.UnderlyingSecurity,373,316),null,true,true);ControlDecorator.ShowControl(handler.FuturesForm,784,'\u031F');handler.FuturesForm.OnSubmit+=handler.HandleSelectionChanged;}}}
