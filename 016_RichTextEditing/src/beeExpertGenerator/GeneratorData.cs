// Missing class of this part (the expert generator's document), written from its callers. Its string decoder's table is not in the source.
using System;
using System.IO;
using calneVo;

namespace beeExpertGenerator
{
    public partial class GeneratorData
    {
        internal sealed class ChartSelectionHolder { }

        internal sealed class SecondBarSerieHolder { }

        internal sealed class SymbolNameSelector { }

        internal sealed class PendingSelectionHolder { }

        public Guid ID { get; set; } = Guid.Empty;

        public PlanningSettings Planning { get; set; } = new PlanningSettings();

        internal static string ResolveText(int id, Type a, Type b, int c) => "";

        internal static string FormatText<T>(T path, int key, int check) where T : class => Path.GetFileNameWithoutExtension((string)(object)path);

        internal static void SetItemTag<T0, T1>(T0 item, T1 tag, int key, int check) where T0 : DevComponents.DotNetBar.BaseItem where T1 : class => item.Tag = tag;

        internal static DateTime GetNextPlanTime(PlanningSettings planning, int key, char check) => planning.GetNextPlanDateTime();
    }
}
