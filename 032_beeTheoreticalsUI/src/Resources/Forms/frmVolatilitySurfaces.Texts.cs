// The texts frmVolatilitySurface reads by name. The file names only String01..String34,
// with no table behind them and no key telling which is which, so each text here returns none.
namespace beeTheoreticalsUI.Resources.Forms {
    /// <summary>
    /// The surface window's texts. Their table is not in the source, so each returns no text.
    /// </summary>
    internal sealed partial class frmVolatilitySurfaces {
        internal static string AcquisitionBusyText() { return string.Empty; }
        internal static string AcquisitionBusyTitle() { return string.Empty; }
        internal static string AcquisitionDoneApply() { return string.Empty; }
        internal static string AcquisitionDoneApplyAndSave() { return string.Empty; }
        internal static string AcquisitionDoneKeep() { return string.Empty; }
        internal static string AcquisitionDoneText() { return string.Empty; }
        internal static string AcquisitionDoneTitle() { return string.Empty; }
        internal static string AcquisitionFailed() { return string.Empty; }
        internal static string AcquisitionProgress() { return string.Empty; }
        internal static string CancelText() { return string.Empty; }
        internal static string Cancelling() { return string.Empty; }
        internal static string CancellingProgress() { return string.Empty; }
        internal static string CannotOverwrite() { return string.Empty; }
        internal static string ConfirmCloseApply() { return string.Empty; }
        internal static string ConfirmCloseApplyAndSave() { return string.Empty; }
        internal static string ConfirmCloseCancel() { return string.Empty; }
        internal static string ConfirmCloseDiscard() { return string.Empty; }
        internal static string ConfirmCloseText() { return string.Empty; }
        internal static string ConfirmCloseTitle() { return string.Empty; }
        internal static string ElapsedFormat() { return string.Empty; }
        internal static string FormTitle() { return string.Empty; }
        internal static string NoOptionChainText() { return string.Empty; }
        internal static string NoOptionChainTitle() { return string.Empty; }
        internal static string PointsFormat() { return string.Empty; }
        internal static string ProgressFormat() { return string.Empty; }
        internal static string SecondSurfaceTitleCalls() { return string.Empty; }
        internal static string SecondSurfaceTitlePuts() { return string.Empty; }
        internal static string SurfaceTitleCalls() { return string.Empty; }
        internal static string SurfaceTitlePuts() { return string.Empty; }
        internal static string SurfacesApplied() { return string.Empty; }
        internal static string SurfacesAppliedTitle() { return string.Empty; }
        internal static string SurfacesAppliedTo() { return string.Empty; }
    }
}
