namespace IxroLio.Workflow.Forms.Resources
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class frmWorkflowList
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.Workflow.Forms.Resources.frmWorkflowList", global::WorkflowUi.AssemblyLoader.GetTypeAssembly<global::System.Type>(typeof(frmWorkflowList), 200, 201));
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LoadText01() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(6L, 359940884, 6), resourceCulture, 'ġ', 342);

        internal static string LoadText02() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(3L, 359940890, 5), resourceCulture, 'ǘ', 431);

        internal static string LoadText03() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(9L, 359940961, 5), resourceCulture, '\u0083', 244);

        internal static string LoadText04() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(12L, 359940961, 0), resourceCulture, 'Ǥ', 403);

        internal static string LoadText05() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(6L, 359940801, 4), resourceCulture, 'ȳ', 580);

        internal static string LoadText06() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(9L, 359940969, 7), resourceCulture, 'Α', 998);

        internal static string LoadText07() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(13L, 359940975, 4), resourceCulture, '¡', 214);

        internal static string LoadText08() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(13L, 359940977, 1), resourceCulture, 'Ο', 1000);

        internal static string LoadText09() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(13L, 359940988, 1), resourceCulture, '͎', 825);

        internal static string LoadText10() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(12L, 359940985, 3), resourceCulture, 'Ä', 179);

        internal static string LoadText11() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(6L, 359940931, 4), resourceCulture, 'ɢ', 533);

        internal static string LoadText12() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(5L, 359940932, 8), resourceCulture, 'Ē', 357);

        internal static string LoadText13() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(1L, 359940942, 7), resourceCulture, 'ʖ', 737);

        internal static string LoadText14() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(13L, 359940947, 5), resourceCulture, 'ɋ', 572);

        internal static string LoadText15() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(11L, 359940948, 7), resourceCulture, 'S', 36);

        internal static string LoadText16() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(5L, 359940953, 1), resourceCulture, '̘', 879);

        internal static string LoadText17() =>
            global::WorkflowUi.StringLookup.GetResourceString<global::System.Resources.ResourceManager, string, global::System.Globalization.CultureInfo>(ResourceManager, global::WorkflowUi.StringLookup.DecodeString(12L, 359940263, 2), resourceCulture, 'ë', 156);

        internal frmWorkflowList()
        {
        }

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
    }
}
