using DevComponents.DotNetBar;

namespace IxroLio.GammaExposure.Views;

// Written: the view's own TabAlignment and HasCrosshair stand in CtlViewGammaExposure.cs, which is out (its tab
// control and child charts with it); 052's payoff template settings (PayoffTemplateSettings.SetTabAlignment,
// SetHasCrosshair) set them. Until that file comes in they hold the value; this file goes when it does.
public partial class CtlViewGammaExposure
{
    public eTabStripAlignment TabAlignment { get; set; }

    public bool HasCrosshair { get; set; }
}
