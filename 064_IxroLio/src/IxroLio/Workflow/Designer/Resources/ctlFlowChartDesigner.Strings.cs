namespace IxroLio.Workflow.Designer.Resources {
    // The designer's localized texts: their resource table is not in the source, so every text is empty.
    internal sealed partial class ctlFlowChartDesigner {
        internal static string GetLocalizedText() { return string.Empty; }

        internal static string GetLocalizedTextWithKeyUpdate() { return string.Empty; }

        internal static string GetLocalizedTooltip() { return string.Empty; }

        internal static string GetLocalizedMessage() { return string.Empty; }

        internal static string GetLocalizedLabel() { return string.Empty; }

        internal static string GetLocalizedCaption() { return string.Empty; }

        internal static string GetLocalizedHint() { return string.Empty; }

        internal static string GetLocalizedTitle() { return string.Empty; }
    }
}
