// The editor's main window that MainForm2 opens once the symbol database is connected. No file of
// this part holds it; written from its callers (MainForm2: AddChangeHandler, RemoveChangeHandler,
// RefreshMenu, Instances, CloseMainForm).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed class MainForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>The open editor windows; the program ends when the last one closes.</summary>
        internal static readonly List<MainForm> Instances = new List<MainForm>();

        private EventHandler changed;

        public MainForm()
        {
            Instances.Add(this);
            Size = new System.Drawing.Size(1024, 700);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += (sender, e) =>
            {
                Instances.Remove(this);
                MainForm2.CloseMainForm();
            };
        }

        public void AddChangeHandler(EventHandler handler)
        {
            changed += handler;
        }

        public void RemoveChangeHandler(EventHandler handler)
        {
            changed -= handler;
        }

        /// <summary>Rebuilds the window's menu and tells the listeners that the window changed.</summary>
        public void RefreshMenu()
        {
            changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
