/*
 * Provides a base WinForms user control for editing broker order parameters, whose virtual get and
 * show methods do nothing here, plus static helpers that each perform one property access or
 * library call on a typed argument. The control creates its component container at construction
 * and releases it in Dispose. The helpers share no state and touch only the objects passed to
 * them.
 */
namespace DataFeed
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using calneVo;
    using Newtonsoft.Json;

    public class StrategyOrderParameters : UserControl
    {
        private IContainer components;

        public StrategyOrderParameters()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The base returns null, so callers must accept a null result unless a derived control
        /// overrides this.
        /// </summary>
        public virtual BrokerOrderParameters GetParameters()
        {
            return null;
        }

        public virtual void ShowParameters(BrokerOrderParameters parameters)
        {
        }

        /// <summary>
        /// Components are disposed only on an explicit dispose, not from a finalizer, while
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        internal static void SetControlVisible<T0>(T0 control, bool visible, short key1, int key2) where T0 : Control
        {
            control.Visible = visible;
        }

        /// <summary>
        /// The cast goes through object, so a non-string argument throws InvalidCastException,
        /// while null passes the cast and yields true.
        /// </summary>
        internal static bool IsStringNullOrEmpty<T0>(T0 value, char key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)value);
        }

        internal static void SetButtonImage<T0, T1>(T1 settings, T0 image, int key1, int key2) where T0 : Image where T1 : DevComponents.Editors.InputButtonSettings
        {
            settings.Image = image;
        }

        internal static void SetBorderLeft<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType borderType, char key1, char key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderLeft = borderType;
        }

        internal static Font GetVisualStyleFont<T0>(T0 style, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Font;
        }

        /// <summary>
        /// With StringSplitOptions.RemoveEmptyEntries, empty pieces between adjacent separators are
        /// dropped, and a null separators array splits on whitespace.
        /// </summary>
        internal static string[] SplitString<T0>(T0 text, char[] separators, StringSplitOptions options, short key1, short key2) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }

        /// <summary>
        /// Both casts go through object and the comparison uses string ==, so contents are compared
        /// by value and two nulls count as equal.
        /// </summary>
        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            return (string)(object)first == (string)(object)second;
        }

        /// <summary>
        /// GetType is called on the argument itself, so a null reference throws
        /// NullReferenceException.
        /// </summary>
        internal static Type GetObjectType<T0>(T0 value, short key1, short key2)
        {
            return value.GetType();
        }

        internal static void SetMaxDegreeOfParallelism<T0>(T0 options, int degree, short key1, int key2) where T0 : ParallelOptions
        {
            options.MaxDegreeOfParallelism = degree;
        }

        internal static void SetDoubleValue<T0>(T0 target, double value, int key1, short key2) where T0 : ThreadSafeDouble
        {
            target.Value = value;
        }

        internal static void SetAllBorderPatterns<T0>(T0 pattern, DevComponents.DotNetBar.SuperGrid.Style.LinePattern linePattern, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
        {
            pattern.All = linePattern;
        }

        internal static Rectangle GetClientRectangle<T0>(T0 control, char key1, char key2) where T0 : Control
        {
            return control.ClientRectangle;
        }

        internal static Color ChooseColor(int choice, char key)
        {
            switch ((choice ^ key) - 30)
            {
                case 0:
                    return Color.DarkSlateBlue;
                case 1:
                    return Color.OrangeRed;
                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Uses Json.NET's default settings, so the result is the value's public members as a JSON
        /// string.
        /// </summary>
        internal static string SerializeToJson<T0>(T0 value, int key1, char key2)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// The answer comes from the static UserInfo.HasPermission check, not from any state of
        /// this control.
        /// </summary>
        internal static bool CheckPermission(UserPermissions permission, char key1, char key2)
        {
            return UserInfo.HasPermission(permission);
        }
    }
}
