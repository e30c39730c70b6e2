/*
 * Handles the list-view events of a dictionary user control, turning presses, drags and
 * right-clicks on listed items into inserted text, drag data or context menus. It also keeps two
 * headers showing item counts and exposes two events with lock-free subscription. Items carry
 * their model objects in Tag: Obj in View, and Category or Category_lastsearch in CategoryView.
 * Mouse-down and drag both read the insertion mode from lastSearchCategory.doubleClickMode. Errors
 * raised while reading an item, including a null lastSearchCategory, are logged through
 * Logger.Main and swallowed, so the control keeps running.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeDictionary
{
    public partial class beeDictionaryUI : UserControl
    {
        /// <summary>
        /// Either flag set to false leaves that header untouched. For example, 3 categories and 12
        /// names give "(3) Category" and "(12) Name".
        /// </summary>
        public void AssignColumnText(bool UpdateCategory = true, bool UpdateName = true)
        {
            if (UpdateCategory)
            {
                CategoryColumnHeader.Text = string.Format("({0}) Category", CategoryView.Items.Count);
            }

            if (UpdateName)
            {
                Page.Text = string.Format("({0}) Name", View.Items.Count);
            }
        }

        public event beeDictionaryUI.TextInsertionRequestedEventHandler TextInsertionRequested
        {
            add
            {
                beeDictionaryUI.TextInsertionRequestedEventHandler textInsertionRequestedEventHandler;
                // The subscription is lock-free. It reads the current delegate and combines it
                // with the new handler, then stores the result only if the field still holds what
                // was read. If another thread changed the field in between, the loop retries with
                // the newer value, so concurrent subscriptions are not lost.
                var obj = TextInsertionRequestedEvent;
                do
                {
                    textInsertionRequestedEventHandler = obj;
                    var delegateCombine = (beeDictionaryUI.TextInsertionRequestedEventHandler)Delegate.Combine(textInsertionRequestedEventHandler, value);
                    obj = Interlocked.CompareExchange(ref TextInsertionRequestedEvent, delegateCombine, textInsertionRequestedEventHandler);
                }
                while (!ReferenceEquals(obj, textInsertionRequestedEventHandler));
            }

            remove
            {
                beeDictionaryUI.TextInsertionRequestedEventHandler textInsertionRequestedEventHandler;
                // This uses the same compare-and-retry loop as add. Delegate.Remove returns null
                // once the last handler is gone, so the field goes back to null.
                var obj = TextInsertionRequestedEvent;
                do
                {
                    textInsertionRequestedEventHandler = obj;
                    var delegateRemove = (beeDictionaryUI.TextInsertionRequestedEventHandler)Delegate.Remove(textInsertionRequestedEventHandler, value);
                    obj = Interlocked.CompareExchange(ref TextInsertionRequestedEvent, delegateRemove, textInsertionRequestedEventHandler);
                }
                while (!ReferenceEquals(obj, textInsertionRequestedEventHandler));
            }
        }

        public void OnObjTextInsertionRequestedEventArg(object sender, beeDictionaryUI.ObjTextInsertionRequestedEventArg e)
        {
            // Copying the field to a local first means that an unsubscribe on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            var textInsertionRequestedEvent = TextInsertionRequestedEvent;
            if (textInsertionRequestedEvent != null)
            {
                textInsertionRequestedEvent(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        private void mnu_refresh_Click(object sender, EventArgs e)
        {
            // Nothing is reloaded unless AscendingOrder is true and a category is selected.
            if (AscendingOrder && CategoryView.SelectedItems.Count > 0)
            {
                var performobj = (Category)CategoryView.SelectedItems[0].Tag;
                // The cast just above already throws for a Tag of another type, so this check only
                // skips a null Tag.
                if (performobj is Category)
                {
                    // Groups are hidden only when the category's _tag equals "search", using a
                    // binary (case-sensitive) comparison. They are shown for every other value.
                    View.ShowGroups = Conversions.ToBoolean(Interaction.IIf(Operators.ConditionalCompareObjectEqual(performobj._tag, "search", false), false, true));

                    // Do_LoadObjs takes its list by ref, so it gets a local copy of View.
                    // ReloadFilters then receives whatever list that call leaves in the local.
                    var objView = View;
                    performobj.Do_LoadObjs(ref objView);
                    ReloadFilters(objView);
                }
            }
        }

        public event beeDictionaryUI.beeSnippetRequestedEventHandler beeSnippetRequested
        {
            add
            {
                beeDictionaryUI.beeSnippetRequestedEventHandler beeSnippetRequestedEventHandler;
                // This uses the same compare-and-retry pattern as TextInsertionRequested, so
                // concurrent add and remove calls do not overwrite each other.
                var obj = beeSnippetRequestedEvent;
                do
                {
                    beeSnippetRequestedEventHandler = obj;
                    var delegateCombine = (beeDictionaryUI.beeSnippetRequestedEventHandler)Delegate.Combine(beeSnippetRequestedEventHandler, value);
                    obj = Interlocked.CompareExchange(ref beeSnippetRequestedEvent, delegateCombine, beeSnippetRequestedEventHandler);
                }
                while (!ReferenceEquals(obj, beeSnippetRequestedEventHandler));
            }

            remove
            {
                beeDictionaryUI.beeSnippetRequestedEventHandler beeSnippetRequestedEventHandler;
                var obj = beeSnippetRequestedEvent;
                do
                {
                    beeSnippetRequestedEventHandler = obj;
                    var delegateRemove = (beeDictionaryUI.beeSnippetRequestedEventHandler)Delegate.Remove(beeSnippetRequestedEventHandler, value);
                    obj = Interlocked.CompareExchange(ref beeSnippetRequestedEvent, delegateRemove, beeSnippetRequestedEventHandler);
                }
                while (!ReferenceEquals(obj, beeSnippetRequestedEventHandler));
            }
        }

        public void OnbeeSnippetRequested(object sender, beeDictionaryUI.beeSnippetRequestedEventArg e)
        {
            // The local snapshot guards against a concurrent unsubscribe, as in
            // OnObjTextInsertionRequestedEventArg.
            var beeSnippetRequestedEvent = this.beeSnippetRequestedEvent;
            if (beeSnippetRequestedEvent != null)
            {
                beeSnippetRequestedEvent(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            View_MouseDown(e);
        }

        private void View_MouseDown(MouseEventArgs e)
        {
            // Text is requested on the press of any mouse button, not on a double-click. A press
            // on empty space returns before any work.
            if (View.HitTest(e.Location).Item == null)
            {
                return;
            }

            var item = View.HitTest(e.Location).Item;
            try
            {
                var prfor = (Obj)item.Tag;
                // Only the two name modes raise the event. Any other mode leaves the press with no
                // effect.
                ObjDoubleClickMODE pAramode = lastSearchCategory.doubleClickMode;

                if (pAramode == ObjDoubleClickMODE.Get_ObjName)
                {
                    var e1 = new ObjTextInsertionRequestedEventArg(prfor.Get_ObjName(), prfor);
                    var textInsertionRequestedEvent = TextInsertionRequestedEvent;
                    if (textInsertionRequestedEvent != null)
                    {
                        // The event is raised with the Obj as sender rather than this control. It
                        // goes straight from a snapshot of the field instead of through
                        // OnObjTextInsertionRequestedEventArg.
                        textInsertionRequestedEvent(prfor, e1);
                    }
                }
                else if (pAramode == ObjDoubleClickMODE.Get_ObjNameWithParameters)
                {
                    var e1 = new ObjTextInsertionRequestedEventArg(prfor.Get_ObjNameWithParameters(), prfor);
                    var textInsertionRequestedEvent = TextInsertionRequestedEvent;
                    if (textInsertionRequestedEvent != null)
                    {
                        textInsertionRequestedEvent(prfor, e1);
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var exception = ex;
                Logger.Main.Error(exception);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// The text follows the same mode rules as View_MouseDown. Any other mode, or any error
        /// while reading the item, gives string.Empty.
        /// </summary>
        private string View_ItemDrag_getvalue(ItemDragEventArgs e)
        {
            var prfor = (ListViewItem)e.Item;
            try
            {
                var obj = (Obj)prfor.Tag;
                ObjDoubleClickMODE pAramode = lastSearchCategory.doubleClickMode;

                switch (pAramode)
                {
                    case ObjDoubleClickMODE.Get_ObjName:
                        {
                            return obj.Get_ObjName();
                        }

                    case ObjDoubleClickMODE.Get_ObjNameWithParameters:
                        {
                            return obj.Get_ObjNameWithParameters();
                        }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var exception = ex;
                Logger.Main.Error(exception);
                ProjectData.ClearProjectError();
            }

            return string.Empty;
        }

        private void CategoryView_MouseUp(object sender, MouseEventArgs mouseEvent)
        {
            // The menu is cleared on every mouse-up of any button, so a left click also discards
            // old entries. Only a right-click on an item refills it.
            clearcontextmenu(mnuContext);
            if (mouseEvent.Button == MouseButtons.Right && CategoryView.HitTest(mouseEvent.Location).Item != null)
            {
                var prevmouse = CategoryView.HitTest(mouseEvent.Location).Item;
                try
                {
                    // A category item whose Tag is not a Category_lastsearch fails this cast, and
                    // the error is logged. The menu then stays empty.
                    var lastsearch = (Category_lastsearch)prevmouse.Tag;
                    mnuContext.SubItems.AddRange(lastsearch.Create_GetContexMenuBaseItems());
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    var exception = ex;
                    Logger.Main.Error(exception);
                    ProjectData.ClearProjectError();
                }
            }
        }

        private void View_MouseUp(object sender, MouseEventArgs mouseEvent)
        {
            clearcontextmenu(mnuContext);
            if (mouseEvent.Button == MouseButtons.Right && View.HitTest(mouseEvent.Location).Item != null)
            {
                var prevmouse = View.HitTest(mouseEvent.Location).Item;
                try
                {
                    // The clicked item's Obj supplies the menu entries. A non-Obj Tag is logged
                    // and leaves the menu empty.
                    var Cat = (Obj)prevmouse.Tag;
                    mnuContext.SubItems.AddRange(Cat.Create_GetContexMenuBaseItems());
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    var exception = ex;
                    Logger.Main.Error(exception);
                    ProjectData.ClearProjectError();
                }
            }
        }

        private void Page_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The dragged data is always a string. It may be empty when no text could be built,
            // and is offered with all drop effects.
            DoDragDrop(View_ItemDrag_getvalue(e), DragDropEffects.All);
        }

        private void View_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected item is used. There is no try block here, so the Tag is
            // expected to be an Obj.
            if (View.SelectedItems.Count > 0)
            {
                ((Obj)RuntimeHelpers.GetObjectValue(View.SelectedItems[0].Tag)).Do_LoadDescription();
            }
        }

        private void View_HandleDestroyed(object sender, EventArgs e)
        {
            try
            {
                // The first column is sized to fill the list minus a vertical scrollbar and 4
                // pixels. For example, a width of 200 with a 17-pixel scrollbar gives 179. A list
                // with no columns throws here, and that error is caught and logged.
                CategoryView.Columns[0].Width = checked(CategoryView.Width - SystemInformation.VerticalScrollBarWidth - 4);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var exception = ex;
                Logger.Main.Error(exception);
                ProjectData.ClearProjectError();
            }
        }

        private void View_HandleDestroyed_1(object sender, EventArgs e)
        {
            try
            {
                // This uses the same sizing rule as CategoryView, applied to View's first column.
                View.Columns[0].Width = checked(View.Width - SystemInformation.VerticalScrollBarWidth - 4);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var exception = ex;
                Logger.Main.Error(exception);
                ProjectData.ClearProjectError();
            }
        }

        public void clearcontextmenu(DevComponents.DotNetBar.BaseItem baseitm)
        {
            // Each entry's Parent is set to null before the list is cleared. Both callers pass
            // mnuContext, so the entries detached here are the same ones cleared below.
            foreach (BaseItem item in baseitm.SubItems)
            {
                item.Parent = null;
            }

            mnuContext.SubItems.Clear();
        }

        private void View_HandleCreated(object sender, EventArgs e)
        {
        }

        private void View_ItemActivate(object sender, MouseEventArgs e)
        {
        }

        public void onMyKeyDown(object sender, KeyEventArgs e)
        {
            // This raises the control's own KeyDown from a key event received elsewhere, so
            // handlers attached to this control see it.
            OnKeyDown(e);
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+S starts GestisciRichiestaDiRicerca. Every other key is ignored.
            if (e.KeyCode == Keys.S)
            {
                if (e.Control)
                {
                    GestisciRichiestaDiRicerca();
                }
            }
        }
    }
}
