/*
 * Base editor control for one workflow item held by a WorkflowExecutor. The executor constructor
 * creates the window handle and starts a background task that posts a custom message back to the
 * control. WndProc handles that message on the GUI thread by calling the virtual Display, then
 * clears the change flag. Preview builds a scratch executor of the same runtime type, lets Save
 * write the editor's state into it and returns its text. AddFuture and AddOption show selection
 * dialogs and add the chosen securities to the executor's strategy.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;

using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;

using DataFeed;

using IxroLio.UI;
using IxroLio.UI.Forms.Securities;
using zalneBex;

namespace IxroLio.Workflow.Edit.Frames
{
    public partial class ctlWorkflowItemBaseEditor : UserControl
    {
        #region Varsınıt
        /// <summary>
        /// Executor of workflow
        /// </summary>
        protected WorkflowExecutor m_executor;

        /// <summary>
        /// GUI thread used in invoking
        /// </summary>
        protected int m_guiThreadID;

        /// <summary>
        /// Indicates that all controls where filled
        /// </summary>
        protected bool m_displayCompleted = false;

        /// <summary>
        /// Indicates whether conrol is in read only mode
        /// </summary>
        protected bool m_readOnly = false;

        /// <summary>
        /// Indicate changes made in view
        /// </summary>
        protected bool m_changed = false;

        /// <summary>
        /// Handle used when posting messages to the control
        /// </summary>
        readonly HandleRef m_handleRef;
        #endregion

        #region Properties
        /// <summary>
        /// Executor of workflow
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public WorkflowExecutor Executor
        {
            get
            {
                return m_executor;
            }
        }

        /// <summary>
        /// Item's preview
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string Preview
        {
            get
            {
                // Each read builds a new scratch executor and runs Save into it, so reading
                // Preview is not free.
                return GetPreview();
            }
        }

        /// <summary>
        /// Indicates whether conrol is in read only mode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ReadOnly
        {
            get
            {
                return m_readOnly;
            }
            set
            {
                // The field is stored before SetReadOnly runs, so overrides that read ReadOnly
                // already see the new value.
                m_readOnly = value;
                SetReadOnly(value);
            }
        }

        /// <summary>
        /// Indicate changes made in view
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Changed
        {
            get
            {
                // AfterUserEdit sets this flag, and WndProc clears it right after Display.
                return m_changed;
            }
        }
        #endregion

        #region ctor
        public ctlWorkflowItemBaseEditor()
            : base()
        {
            this.InitializeComponent();
            this.UpdateStyles();

            // Creating the handle in the constructor lets messages be posted to the control before
            // it is shown.
            if (!IsHandleCreated)
                this.CreateHandle();

#pragma warning disable 0219
            IntPtr h = this.Handle;
#pragma warning restore 0219

            // Records the constructing thread's ID as the GUI thread.
            m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
        }

        public ctlWorkflowItemBaseEditor(WorkflowExecutor executor = null)
            : base()
        {
            this.InitializeComponent();
            this.UpdateStyles();

            if (!IsHandleCreated)
                this.CreateHandle();

            // HandleRef keeps this control reachable while the background task posts to its
            // handle.
            m_handleRef = new HandleRef(this, this.Handle);
            m_guiThreadID = Thread.CurrentThread.ManagedThreadId;

            m_executor = executor;

            // Display is posted rather than called here because a derived constructor body runs
            // after this one; the message is handled later by the message loop, once derived
            // fields are set.
            Task.Run(() => 
            {
                // Any exception in the task is swallowed, so a failed post leaves the controls
                // unfilled without notice.
                try
                {
                    // The handle was created above, so this one-second poll normally ends at once.
                    while (!IsHandleCreated)
                        Thread.Sleep(1000);

                    // A posted message is handled by WndProc on the thread that owns the window,
                    // so Display runs on the GUI thread and not on this pool thread.
                    UIExtensions.PostMessage(m_handleRef, (uint)WM_CALCULATE_DIMENSIONS, System.IntPtr.Zero, System.IntPtr.Zero);
                }
                catch { }
            });
        }
        #endregion

        #region Display
        /// <summary>
        /// Override wm function!
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_CALCULATE_DIMENSIONS:
                    {
                        // This class never sets m_displayCompleted itself, so derived editors
                        // decide whether Display may run again.
                        if (!m_displayCompleted)
                        {
                            Display();

                            // Display may change control values that raise events wired to
                            // AfterUserEdit; resetting here means only later edits count as user
                            // changes.
                            m_changed = false;
                        }
                        break;
                    }
                default:
                    {
                        // Every other message gets the default handling.
                        base.WndProc(ref m);

                        break;
                    }
            }
        }

        /// <summary>
        /// Display loaded guideline in controls
        /// </summary>
        protected virtual void Display()
        {
        }
        #endregion

        #region Ops
        /// <summary>
        /// Saves data
        /// </summary>
        public virtual void Save(WorkflowExecutor exec = null)
        {
        }

        /// <summary>
        /// Gets item's preview
        /// </summary>
        protected virtual string GetPreview()
        {
            try
            {
                // With no executor there is nothing to save, so the preview is empty.
                if (m_executor == null)
                    return string.Empty;

                // The runtime type needs a public constructor that takes the owner; otherwise
                // Activator throws and the catch returns an empty string.
                WorkflowExecutor parent = Activator.CreateInstance(m_executor.GetType(), new object[] { m_executor.Owner }) as WorkflowExecutor;

                if (parent == null)
                    return string.Empty;

                // Saving into the scratch copy leaves the live executor unchanged.
                Save(parent);

                return parent.ToString();
            }
            catch (Exception ex)
            {
                // The error is logged and an empty preview returned, so reading Preview never
                // throws.
                Logger.Iceberg.Error(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Sets read only value on controls
        /// </summary>
        /// <param name="value"></param>
        protected virtual void SetReadOnly(bool value)
        {            
        }

        /// <summary>
        /// Connect to edit event
        /// </summary>
        protected virtual void AfterUserEdit(object sender, EventArgs e)
        {
            // Any control event wired here marks the editor as changed.
            m_changed = true;
        }

        /// <summary>
        /// Fires demand for new futures
        /// </summary>
        protected virtual bool AddFuture()
        {
            // The result is true only if at least one future was added to the strategy.
            bool added = false;

            // Without an executor, strategy or main underlying there is nothing to attach futures
            // to, so it returns false.
            if (m_executor == null || m_executor.Strategy == null)
                return added;

            Underlying underlying = m_executor.Strategy.MainUnderlying;

            if (underlying == null)
                return added;

            using (frmSelectFutures frm = new frmSelectFutures(underlying.Symbol, null, true, true))
            {
                // A cancelled dialog returns false and adds nothing.
                if (frm.ShowDialog() != DialogResult.OK)
                    return added;
                else
                {
                    var results = frm.GetSelectedFutures();

                    if (results != null)
                    {
                        underlying.Calculate();

                        //Add all
                        foreach (var value in results)
                        {
                            var result = UnderlyingFuture.CreateFuture(value);

                            // Results that CreateFuture does not return as an UnderlyingFuture,
                            // including null, are skipped.
                            if (!(result is UnderlyingFuture))
                                continue;

                            // The new future is linked to the strategy's main underlying and takes
                            // its expiry from the selected value.
                            result.Underlying = underlying;

                            result.ExpiryDate = value.Expiry;

                            // Real-time updates start before the future is added to the strategy.
                            result.StartRealTime(true);

                            m_executor.Strategy.AddSecurity(result);

                            added = true;
                        }
                    }

                    return added;
                }
            }
        }

        /// <summary>
        /// Fires demand for new options
        /// </summary>
        protected virtual bool AddOption()
        {
            // The result is true only if at least one option was created.
            bool added = false;

            if (m_executor == null || m_executor.Strategy == null)
                return added;

            if (m_executor.Strategy.MainUnderlying == null)
                return added;

            using (frmSelectOptions frm = new frmSelectOptions(m_executor.Strategy, null))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                    return added;
                else
                {
                    // An OK dialog with no selections still returns false.
                    if (frm.Results == null || frm.Results.Count < 1)
                        return added;

                    foreach (var item in frm.Results)
                    {
                        // Null entries are skipped, and if CreateOption returns null the entry is
                        // skipped as well.
                        if (item == null)
                            continue;

                        // The option is created by the strategy on its main underlying; this
                        // method does not pass it to AddSecurity.
                        Option option = m_executor.Strategy.CreateOption(m_executor.Strategy.MainUnderlying, item, true, false);

                        if (option == null)
                            continue;

                        // Real-time updates start for each option created.
                        option.StartRealTime(true);

                        added = true;
                    }

                    return added;
                }
            }
        }
        #endregion

        #region IDispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {            
            // The designer components are disposed only when disposing is true, that is, from
            // Dispose and not from finalization.
            if (disposing)
            {
                if (components != null)
                {                    
                    components.Dispose();
                }
            }

            // The base class is disposed in both cases.
            base.Dispose(disposing);
        }
        #endregion        
    }
}
