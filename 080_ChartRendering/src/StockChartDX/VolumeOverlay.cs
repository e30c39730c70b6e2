/*
 * Volume overlay options, each carrying a display name; Disabled aliases None, the zero default.
 */
using System.ComponentModel.DataAnnotations;

namespace StockChartDX
{
    public enum VolumeOverlay
    {
        [Display(Name = "No Volume Overlay")]
        None,
        [Display(Name = "Time Range Volume")]
        TimeRange,
        [Display(Name = "Volume by Price")]
        VolumeByPrice,
        [Display(Name = "Real-Time")]
        RealTime,
        Disabled = None,
    }
}
