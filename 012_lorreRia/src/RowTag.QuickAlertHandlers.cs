// The row's quick-alert edit/remove handlers (hooked by the designer's ClearSingleQuickAlert and the watchlist UI).
// RowTag.6.cs holds them for another AlertBase version; these follow the AlertBase in the tree (ID, SetQuickAlertEvents).
using veltaNix;

namespace lorreRia
{
    public partial class RowTag
    {
        public void OnRemoveQuickAlert(AlertBase alert)
        {
            if (alert == null) return;
            AlertBase xToRemove = QuickAlerts.Find(x => x != null && x.ID == alert.ID);
            if (xToRemove != null)
            {
                QuickAlerts.Remove(xToRemove);
                ClearSingleQuickAlert(xToRemove);
            }
        }

        // Whether one of the row's quick alerts is showing its notification (AlertBase.Signaled); the watchlist marks such rows.
        public bool HasSignaledQuickAlerts()
        {
            return QuickAlerts.Exists(x => x != null && x.Signaled);
        }

        public void OnEditQuickAlert(AlertBase src, AlertBase dest)
        {
            OnRemoveQuickAlert(src);
            SetQuickAlertEvents(dest);
            dest.OnEdited += OnEditQuickAlert;
            dest.OnRemove += OnRemoveQuickAlert;
            dest.OnPaused += frmAlertList.NotifyAlertPaused;
            QuickAlerts.Add(dest);
        }
    }
}
