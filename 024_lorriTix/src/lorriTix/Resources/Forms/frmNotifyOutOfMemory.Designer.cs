using System;

namespace lorriTix.Resources.Forms
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class frmNotifyOutOfMemory
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmNotifyOutOfMemory()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Forms.frmNotifyOutOfMemory", typeof(frmNotifyOutOfMemory).Assembly);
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

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LoadIcon()
        {
            object obj = ResourceManager.GetObject("btManualFIXVIEW", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap LoadAlertIcon()
        {
            object obj = ResourceManager.GetObject("InfoNoData", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        internal static void SetDialogResult<T0>(T0 form, System.Windows.Forms.DialogResult result, char key, short salt) where T0 : System.Windows.Forms.Form
        {
            form.DialogResult = result;
        }

        internal static void SetLicenseKey<T0, T1>(T1 grid, T0 licenseKey, int key, int salt) where T0 : class where T1 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            grid.LicenseKey = (string)(object)licenseKey;
        }

        internal static global::System.Guid CreateGuid(int key, int salt)
        {
            return Guid.NewGuid();
        }

        internal static void WriteBytes<T0>(T0 writer, byte[] data, short key, short salt) where T0 : global::System.IO.BinaryWriter
        {
            writer.Write(data);
        }

        internal static void SuspendRibbonLayout<T0>(T0 ribbon, char key, char salt) where T0 : global::DevComponents.DotNetBar.RibbonControl
        {
            ribbon.SuspendLayout();
        }

        internal static void SetIntervalOffset<T0>(T0 stripLine, double offset, int key, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine
        {
            stripLine.IntervalOffset = offset;
        }

        internal static int GetProcessorCount(int key, char salt)
        {
            return Environment.ProcessorCount;
        }

        internal static int AddPointXY<T0>(T0 points, double x, double y, int key, int salt) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            return points.AddXY(x, y);
        }
    }
}
