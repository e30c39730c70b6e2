// The strongly-typed resource class of frmAcquisitionParams.resx, which is not in the source; written from its callers.
namespace beeTheoreticalsUI.Resources.Forms {
    internal sealed class frmAcquisitionParams {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("beeTheoreticalsUI.Resources.Forms.frmAcquisitionParams", typeof(frmAcquisitionParams).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string FormatDaysIVDays {
            get {
                return ResourceManager.GetString("FormatDaysIVDays", resourceCulture);
            }
        }
        
        internal static string FormatStrikeCallvsIVs {
            get {
                return ResourceManager.GetString("FormatStrikeCallvsIVs", resourceCulture);
            }
        }
    }
}
