// Used by the conversion search (CtlConversionStrategySearch.cs): the proxy wrappers it calls and no file holds, each
// in the class the call names; only the members called. The trailing key arguments of the wrappers are obfuscation and
// are ignored, except where one wrapper stands for two settings of a style: there the call's key pair picks the setting
// (the designer sets a style's properties in the order of their names, which pins each pair).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using DataFeed;
using calneVo;
using renlaVel;

namespace SearchPanels
{
    internal partial class ControlBinder
    {
        internal static ElementStyle GetStyle<T0>(T0 panel, char key1, int key2) where T0 : PanelControl => panel.Style;
    }

    internal partial class ImagePreviewControl
    {
        internal static void PrepareControl<T0>(T0 control, int key1, char key2) where T0 : Control => control.SuspendLayout();
        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : GroupPanel => panel.DisabledBackColor = color;
        internal static void EnsureDirectory<T0>(T0 folder, char key1, char key2) where T0 : class => Directory.CreateDirectory(folder as string);
    }

    internal sealed partial class SearchResultSortControl
    {
        internal static ItemStyle GetItemStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelEx => panel.Style;
        internal static void SetBottomBorder<T0>(T0 style, eStyleBorderType border, char key1, char key2) where T0 : ElementStyle => style.BorderBottom = border;
    }

    internal sealed partial class LegEditorControl2
    {
        internal static SearchStrategyAdminParameters GetAdminParameters<T0>(T0 strategy, int key1, int key2) where T0 : SearchMasterStrategy => strategy.AdminParameters;

        // Key pairs as the designer's order pins them: the panel style's back colour, then its fore colour.
        internal static ColorEx ExtractItemStyleColor<T0>(T0 style, int key1, char key2) where T0 : ItemStyle
        {
            if (key1 == 401) return style.BackColor1;
            if (key1 == 1001) return style.ForeColor;
            return null;
        }
    }

    internal static partial class ControlHelpers
    {
        internal static void SetBackColor<T0>(T0 control, Color color, int key1, char key2) where T0 : Control => control.BackColor = color;
        internal static void SetNumStrikes<T0>(T0 strategy, int numStrikes, int key1, int key2) where T0 : SearchStrategy => strategy.NumStrikes = numStrikes;
    }

    internal sealed partial class SymbolGridPanel
    {
        // Moved from SymbolGridPanel.cs (left out), which the conversion search calls.
        internal static SplitterPanel GetSecondPanel<T0>(T0 splitContainer, short key1, short key2) where T0 : SplitContainer
        {
          return splitContainer.Panel2;
        }

        internal static void SetMaxExpiryDays<T0>(T0 strategy, double days, int key1, char key2) where T0 : IxroLio.Search.Engine.SearchStrategy
        {
          strategy.MaxExpiryDays = days;
        }
    }

    internal partial class TableLayoutHelper
    {
        internal static TableLayoutControlCollection GetLayoutControls<T0>(T0 panel, int key1, int key2) where T0 : TableLayoutPanel => panel.Controls;
    }

    internal partial class SymbolSelectorPanel
    {
        internal static void SetIntegerValue<T0>(T0 input, int value, int key1, int key2) where T0 : IntegerInput => input.Value = value;
        internal static void AddLayoutControl<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection => controls.Add(control, column, row);
        internal static void SetBorderLeftStyle<T0>(T0 style, eStyleBorderType border, char key1, int key2) where T0 : ElementStyle => style.BorderLeft = border;
        internal static void SetDisabledBackColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.DisabledBackColor = color;
    }

    internal partial class StrategyEditorControl2
    {
        internal static void SetCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelControl => panel.CanvasColor = color;
        internal static void SetAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle => style.Alignment = alignment;
        internal static void WriteKey<T0, T1>(T1 writer, T0 key, char key1, int key2) where T0 : class where T1 : BinaryWriter => writer.Write(key as string);
    }

    internal partial class SearchResultsGrid
    {
        internal static void SetControlName<T0, T1>(T1 control, T0 name, char key1, char key2) where T0 : class where T1 : Control => control.Name = name as string;
        internal static string GetDirectory<T0>(T0 fileName, int key1, int key2) where T0 : class => Path.GetDirectoryName(fileName as string);
        internal static void SetStrikeFilter<T0, T1>(T1 leg, T0 strikes, int key1, int key2) where T0 : SearchReferenceLegStrikes where T1 : SearchLeg => leg.StrikeFilter1 = strikes;

        // Key pairs as the designer's order pins them: the gradient angle (90), then the bottom border's width (1).
        internal static void ApplyStyleBorder<T0>(T0 style, int value, int key1, int key2) where T0 : ElementStyle
        {
            if (key1 == 670 || key1 == 279) style.BackColorGradientAngle = value;
            else if (key1 == 642 || key1 == 1011) style.BorderBottomWidth = value;
        }
    }

    internal sealed partial class SearchLegEditor
    {
        internal static bool IsNullOrEmpty<T0>(T0 text, int key1, int key2) where T0 : class => string.IsNullOrEmpty(text as string);
        internal static void SetTextColorSchemePart<T0>(T0 style, eColorSchemePart part, int key1, char key2) where T0 : ElementStyle => style.TextColorSchemePart = part;
    }

    internal sealed partial class AutoBriefPanel2
    {
        internal static SplitterPanel GetSplitterPanel<T0>(T0 split, int key1, int key2) where T0 : SplitContainer => split.Panel1;
        internal static void SetColorSchemePart<T0>(T0 color, eColorSchemePart part, int key1, int key2) where T0 : ColorEx => color.ColorSchemePart = part;
        internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, char key1, char key2) where T0 : ElementStyle => style.TextAlignment = alignment;
        internal static void SetTextLineAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key1, char key2) where T0 : ElementStyle => style.TextLineAlignment = alignment;
        internal static void SetReferenceOffset<T0>(T0 reference, int offset, int key1, int key2) where T0 : SearchReferenceLeg => reference.ReferenceOffset = offset;
    }

    internal sealed partial class StrategyEditorControl
    {
        internal static void SetBackColorPart<T0>(T0 style, eColorSchemePart part, int key1, int key2) where T0 : ElementStyle => style.BackColorSchemePart = part;
        internal static void SetBorderColorPart<T0>(T0 style, eColorSchemePart part, int key1, int key2) where T0 : ElementStyle => style.BorderColorSchemePart = part;
        internal static string GetDocumentsFolder(char key1, int key2) => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }

    internal partial class SearchResultsView
    {
        internal static void SetCornerDiameter<T0>(T0 style, int diameter, int key1, int key2) where T0 : ElementStyle => style.CornerDiameter = diameter;
        internal static void SetBorderType<T0>(T0 style, eBorderType border, int key1, char key2) where T0 : ItemStyle => style.Border = border;
        internal static void SetOptionExpiry<T0, T1>(T1 leg, T0 expiry, int key1, int key2) where T0 : SearchOptionDaysToExpiry where T1 : SearchLeg => leg.OptionExpiryFilter = expiry;
    }

    internal sealed partial class ReferenceLegEditor
    {
        internal static void SetColorSchemePart<T0>(T0 style, eColorSchemePart part, int key1, int key2) where T0 : ElementStyle => style.BackColor2SchemePart = part;
        internal static void SetLegType<T0>(T0 leg, SecurityType type, int key1, int key2) where T0 : SearchLeg => leg.LegType = type;
        internal static int GetControlHeight<T0>(T0 control, char key1, int key2) where T0 : Control => control.Height;
    }

    internal sealed partial class LegStrikesEditor
    {
        internal static void SetLegIndex<T0>(T0 leg, char index, int key1, int key2) where T0 : SearchLeg => leg.LegIndex = index;
        internal static string GetFileNameWithoutPath<T0>(T0 fileName, int key1, char key2) where T0 : class => Path.GetFileName(fileName as string);
        internal static void SetReferenceLeg<T0>(T0 reference, char leg, int key1, int key2) where T0 : SearchReferenceLeg => reference.ReferenceLeg = leg;
    }

    internal partial class ExpiryOptionsPanel
    {
        internal static void SetBaseQuantity<T0>(T0 leg, double quantity, int key1, char key2) where T0 : SearchLeg => leg.BaseQuantity = quantity;
    }

    internal partial class CheckBoxHelper
    {
        internal static ColorEx GetBorderColor<T0>(T0 style, int key1, int key2) where T0 : ItemStyle => style.BorderColor;
    }

    internal sealed partial class SearchWizardPanel
    {
        internal static void SetProfitLossPrice<T0>(T0 parameters, ProfitLossPrice price, char key1, char key2) where T0 : SearchStrategyAdminParameters => parameters.PLPrice = price;
        internal static void SetPanelCanvasColor<T0>(T0 panel, Color color, int key1, int key2) where T0 : PanelEx => panel.CanvasColor = color;
        internal static void SetMaxExpiries<T0>(T0 strategy, int maxExpiries, char key1, int key2) where T0 : SearchMasterStrategy => strategy.MaxNumExpiries = maxExpiries;
        internal static void SetControlDock<T0>(T0 control, DockStyle dock, int key1, char key2) where T0 : Control => control.Dock = dock;
    }

    internal sealed partial class SearchPageControl
    {
        internal static int GetMaxValue(int value, int floor, int key1, int key2) => Math.Max(value, floor);
    }

    internal sealed partial class SearchEditorPanel
    {
        internal static void SetSplitterDistance<T0>(T0 split, int distance, char key1, int key2) where T0 : SplitContainer => split.SplitterDistance = distance;
        internal static int GetControlWidth<T0>(T0 control, int key1, char key2) where T0 : Control => control.Width;
        internal static void DisposeEngine<T0>(T0 engine, char key1, char key2) where T0 : SearchEngine => engine.Dispose();
    }

    internal sealed partial class LegEditorControl
    {
        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, char key2) where T0 : ItemStyle => style.GradientAngle = angle;
    }

    internal partial class SearchMainForm
    {
        internal static string FormatText<T0, T1>(T1 format, T0 arg, int key1, char key2) where T1 : class => string.Format(format as string, arg);
    }

    internal sealed partial class SearchEditorPanel
    {
        internal static Form ShowMessageForm<T0, T1, T2>(T0 title, T1 message, bool modal, T2 owner, int key1, char key2) where T0 : class where T1 : class where T2 : class, IWin32Window => beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, modal, owner);
    }

    internal sealed partial class ReferenceLegEditor
    {
        internal static Form ShowTaskErrorForm<T0, T1, T2>(T1 title, T2 message, bool modal, T0 owner, int key1, int key2) where T0 : class, IWin32Window where T1 : class where T2 : class => beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner);
    }

    internal partial class TableLayoutHelper
    {
        internal static object RunSearch<T0, T1>(T1 master, T0 onComplete, int quantityMultiplier, bool discardNegative, bool skipChainUpdateErrors, char key1, int key2) where T0 : class where T1 : SearchMasterStrategy => SearchEngine.Search(master, onComplete as EventHandler, quantityMultiplier, discardNegative, skipChainUpdateErrors);
    }

    internal sealed partial class LegStrikesEditor
    {
        internal static SymbolSelection ReadSymbolSelection<T0>(T0 reader, bool flag, char key1, char key2) where T0 : BinaryReader => reader.ReadSymbolSelection(flag);
    }

    internal partial class AutoBriefPanel
    {
        internal static void WriteDividends<T0, T1>(T1 writer, T0 dividends, int key1, char key2) where T0 : Dividends where T1 : BinaryWriter => writer.Write(dividends);
        internal static void SetMinLifeDays<T0>(T0 expiry, int days, int key1, int key2) where T0 : SearchOptionDaysToExpiry => expiry.MinLifeDays = days;
    }

    // Bodies not pinned by any caller: each sets one more of the admin parameters to false, and nothing says which.
    internal partial class TableLayoutHelper
    {
        internal static void SetAdminFlag<T0>(T0 parameters, bool value, int key1, int key2) where T0 : SearchStrategyAdminParameters { }
    }

    internal sealed partial class SearchLegEditor
    {
        internal static void SetAdminOption<T0>(T0 parameters, bool value, int key1, int key2) where T0 : SearchStrategyAdminParameters { }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    internal partial class CtlDesigner
    {
        internal static Control.ControlCollection GetControls<T0>(T0 control, char key1, int key2) where T0 : Control => control.Controls;
        internal static void SetCornerType<T0>(T0 style, eCornerType corner, int key1, int key2) where T0 : ElementStyle => style.CornerType = corner;
    }

    public partial class CtlPayoffResultPreview
    {
        internal static void DisposeComponent<T0>(T0 component, int key1, int key2) where T0 : Component => component.Dispose();
    }
}

namespace IxroLio.Search.UI.AutoBrief2
{
    internal partial class CtlCollectionEditor
    {
        internal static void ApplyResourcesTo<T0, T1, T2>(T1 resources, T2 target, T0 name, char key1, int key2) where T0 : class where T1 : ComponentResourceManager where T2 : class => resources.ApplyResources(target, name as string);
        internal static void SuspendAndInvalidate<T0>(T0 control, int key1, int key2) where T0 : Control => control.SuspendLayout();
    }
}

namespace IxroLio.Search.UI.AutoBrief
{
    internal partial class CtlAutoBriefCollectionEditor
    {
        internal static int GetIntegerValue<T0>(T0 input, int key1, int key2) where T0 : IntegerInput => input.Value;
    }

    public partial class CtlAutoBriefItemEditor
    {
        internal static void SetPanelControlColorScheme<T0>(T0 panel, eDotNetBarStyle style, int key1, char key2) where T0 : PanelControl => panel.ColorSchemeStyle = style;
        internal static void SetPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, char key1, int key2) where T0 : PanelEx => panel.ColorSchemeStyle = style;
        internal static void SetStrategyName<T0, T1>(T0 strategy, T1 name, int key1, char key2) where T0 : SearchStrategy where T1 : class => strategy.Name = name as string;
    }

    public partial class CtlAutoBriefRunning
    {
        internal static void SetOperator<T0>(T0 reference, SearchOperator op, char key1, int key2) where T0 : SearchReferenceLeg => reference.Operator = op;
    }
}

namespace IxroLio.Search.UI.Resources
{
    internal sealed partial class SearchUI
    {
        internal static void SetCanExecuteManualOrders<T0>(T0 parameters, bool value, char key1, int key2) where T0 : SearchStrategyAdminParameters => parameters.CanExecuteManualOrders = value;
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlPayoffResultPreview
    {
        internal static void WriteSymbolSelection<T0, T1>(T0 writer, T1 selection, char key1, int key2) where T0 : BinaryWriter where T1 : SymbolSelection => writer.Write(selection);
    }

    public partial class CtlUnderlyingList
    {
        // Moved from CtlUnderlyingList.6.cs (left out), which the conversion search calls.
        /// <summary>
        /// Reads from the reader's current position, so the stream must already be positioned at
        /// the dividend data; the reader stays open and is owned by the caller.
        /// </summary>
        internal static renlaVel.Dividends LoadDividends<T0>(T0 reader, char key1, short key2) where T0 : System.IO.BinaryReader
        {
            return renlaVel.SerializationSupport.ReadDividends(reader);
        }
    }
}

namespace IxroLio.Search.UI.Properties
{
    internal static partial class Resources
    {
        internal static void SetMinExpiryDays<T0>(T0 strategy, double days, int key1, char key2) where T0 : SearchStrategy => strategy.MinExpiryDays = days;
        internal static string ReadStringValue<T0>(T0 reader, int key1, int key2) where T0 : BinaryReader => reader.ReadString();
    }
}

// Classes the decoders take as key types (typeof) only. One is declared with a body in a left-out file (LegEditorControl3.5.cs:
// ActionInvoker): that empty one goes when its file comes in. The others are in no file.
namespace SearchPanels
{
    internal sealed partial class StrategyEditorControl
    {
        internal sealed class StrategyTabState { }
        internal sealed class EditorRemover { }
    }

    internal sealed partial class LegEditorControl2
    {
        internal sealed class ReferenceExpiry2Handlers { }
    }

    internal static partial class ControlHelpers
    {
        internal sealed class FixedLayoutBlock { }
    }

    internal sealed partial class LegEditorControl3
    {
        internal sealed class ColumnId { }
        internal sealed class ActionInvoker { }
    }
}

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class CtlSimpleResultsList
    {
        internal sealed partial class ResultItem
        {
            internal static void SetMaxLifeDays<T0>(T0 expiry, int days, int key1, int key2) where T0 : SearchOptionDaysToExpiry => expiry.MaxLifeDays = days;
        }
    }
}
