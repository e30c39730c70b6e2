namespace lorriTix.Resources.Controls
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows.Forms;
  /// <remarks>
  ///   <para>File generato da una classe quale StronglyTypedResourceBuilder tramite uno strumento quale ResGen oppure Visual Studio.</para>
  ///   <para>Per aggiungere o rimuovere un membro, modificare il file con estensione ResX, quindi eseguire ResGen con l'opzione /str oppure ricompilare il progetto VS.</para>
  /// </remarks>
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class ctlSpreadViewTechnical
	{
        internal sealed partial class ViewControls
        {
            internal bool initialized;
            internal IContainer components;
            internal DevComponents.DotNetBar.RibbonTabItem ribbonTabItem;
            internal DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem;
            internal DevComponents.DotNetBar.ItemContainer itemContainer1;
            internal DevComponents.DotNetBar.ButtonItem buttonItem1;
            internal DevComponents.DotNetBar.ButtonItem buttonItem2;
            internal beeUI.beeTableLayoutPanel tableLayoutPanel;
            internal DevComponents.DotNetBar.ButtonX buttonX1;
            internal DevComponents.DotNetBar.ButtonX buttonX2;
            internal Label summaryLabel;
            internal DevComponents.DotNetBar.RibbonBar ribbonBar1;
            internal DevComponents.DotNetBar.ItemContainer itemContainer2;
            internal DevComponents.DotNetBar.ButtonItem buttonItem3;
            internal DevComponents.DotNetBar.ButtonItem buttonItem4;
            internal DevComponents.DotNetBar.ButtonItem buttonItem5;
            internal DevComponents.DotNetBar.ButtonItem buttonItem6;
            internal DevComponents.DotNetBar.ButtonItem buttonItem7;
            internal DevComponents.DotNetBar.ItemContainer itemContainer3;
            internal PictureBox pictureBox;
            internal ContextMenuStrip contextMenuStrip;
            internal ToolStripMenuItem toolStripMenuItem;
            internal DevComponents.DotNetBar.RibbonBar ribbonBar2;
            internal Label label;
            internal DevComponents.DotNetBar.ButtonItem buttonItem8;
            internal beeUI.beeSuperGrid superGrid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn;

            internal ViewControls() { }
        }
        internal sealed class MarkerSettings
        {
            internal int markerIndex;
            internal int markerCount;
            internal Color markerColor;
            internal beeUI.LastValueMarker firstMarker;
            internal beeUI.LastValueMarker secondMarker;
            internal beeUI.LastValueMarker spreadMarker;
            internal IContainer components;

            internal MarkerSettings() { }
        }
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;
	  internal ctlSpreadViewTechnical() { }
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("lorriTix.Resources.Controls.ctlSpreadViewTechnical", CtlPairsPortfolio_it.GetOwnerAssembly(typeof(ctlSpreadViewTechnical), '\u0080', 200));
                }
                return resourceMan;
            }
        }
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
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
		[System.Runtime.CompilerServices.SpecialName]
        internal static string LookupText()
        {
            return ctlCointegrationResult_it.GetLocalizedString<CultureInfo, ResourceManager, string>(ResourceManager, App.Charting.SpreadUtilities.GetCachedString(null, 2, 1529762906), resourceCulture, 746, 'ʔ');
        }
		[SecuritySafeCritical]
        static ctlSpreadViewTechnical()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }
		[SecuritySafeCritical]
        internal static void ApplyGroupFilterVisibility<T0>(T0 row, DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
		{
			row.FilterImageVisibility = visibility;
		}
		[SecuritySafeCritical]
        internal static void SetEnabledState<T0>(T0 control, bool enabled, short key1, char key2) where T0 : DataFeed.OrderSmartMove
		{
			control.Enabled = enabled;
		}
		[SecuritySafeCritical]
        internal static TimeSpan GetTimeSpanBetween(DateTime first, DateTime second, int key1, char key2)
		{
			return first - second;
		}
		[SecuritySafeCritical]
        internal static double TransformValue(double value, int key1, char key2)
		{
			switch ((key2 ^ key1) - 95)
			{
				case 0:
					return Math.Log(value);
				case 1:
					return Math.Cos(value);
				default:
					return value;
			}
		}
        [SecuritySafeCritical]
        internal static DirectoryInfo EnsureDirectory<T0>(T0 path, char key1, int key2) where T0 : class
		{
			return Directory.CreateDirectory(path as string);
		}
		[SecuritySafeCritical]
        internal static void SetQatDialogButtonTexts<T0, T1>(T0 localization, T1 value, char key1, int key2) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
		{
			switch ((key1 ^ key2) - 98)
			{
				case 0:
					localization.QatDialogOkButton = value as string;
					break;
				case 1:
					localization.QatDialogRemoveButton = value as string;
					break;
			}
		}
		[SecuritySafeCritical]
        internal static void SetListDisplayMember<T0, T1>(T0 list, T1 member, char key1, short key2) where T0 : ListControl where T1 : class
		{
			list.DisplayMember = member as string;
		}
        [SecuritySafeCritical]
        internal static void SetDialogDefaultExtension<T0, T1>(T0 dialog, T1 extension, short key1, char key2) where T0 : FileDialog where T1 : class
		{
			dialog.DefaultExt = extension as string;
		}
		[SecuritySafeCritical]
        internal static float GetElementPositionX<T0>(T0 position, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ElementPosition
		{
			return position.X;
		}
        [SecuritySafeCritical]
        internal static Size GetControlClientSize<T0>(T0 control, char key1, char key2) where T0 : Control
		{
			return control.ClientSize;
		}
		[SecuritySafeCritical]
        internal static int GetColumnDisplayIndex<T0>(T0 column, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
		{
			switch ((key1 ^ key2) - 37)
			{
				case 0:
					return column.DisplayIndex;
				case 1:
					return column.ColumnIndex;
				default:
					return 0;
			}
		}
		[SecuritySafeCritical]
        internal static string GetLegendText<T0>(T0 properties, int key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			return properties.LegendText;
		}
	}
}
