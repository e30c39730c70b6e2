namespace AccountsDetails
{
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    internal sealed partial class ProgressForm : MetroForm
    {
        private int ownerThreadId;
        private System.Windows.Forms.Label label1;
        private ProgressBarX progressBar;
        private BalanceGridControl.FormState _param;

        public ProgressForm()
        {
			_param = new BalanceGridControl.FormState();
			_param.IsClosed = true;
            this.InitializeComponent();
			if (System.IO.File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\icon.ico"))
			{
				this.Icon = new System.Drawing.Icon(System.AppDomain.CurrentDomain.BaseDirectory + "\\icon.ico");
			}
			this.CreateControl();
            if (!base.IsHandleCreated)
            {
                base.CreateHandle();
            }
			IntPtr handle = base.Handle;
			this.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public void ScheduleClose()
        {
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId)
			{
				base.Close();
			}
			else
			{
				base.Invoke(new MethodInvoker(InvokeClose));
			}
        }

		public void ShowProgress()
		{
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId)
			{
				progressBar.Maximum = 100;
				progressBar.Value = 0;
				base.Show();
			}
			else
			{
				base.Invoke(new MethodInvoker(InvokeShowProgress));
			}
        }

		public void UpdateProgress(int _param1)
        {
			ProgressCallbackState callback = new ProgressCallbackState();
			callback.Owner = this;
			callback.Argument = _param1;
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
            if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId)
            {
				this._param.IsClosed = false;
				this.progressBar.Maximum = callback.Argument;
				this._param.ProgressCount = this._param.ProgressCount + 1;
				this.progressBar.Value = this._param.ProgressCount;
				base.Invalidate();
				base.Update();
            }
            else
            {
                base.BeginInvoke(new MethodInvoker(callback.Run));
            }
        }

		public void CompleteLoad()
        {
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId == this.ownerThreadId)
			{
				this._param.IsClosed = true;
				ScheduleClose();
			}
			else
			{
				base.Invoke(new MethodInvoker(InvokeCompleteLoad));
			}
		}

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            bool flag = disposing;
            if (flag)
            {
                if (this._param.formComponents != null)
                {
                    this._param.formComponents.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
			this._param.TableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar = new ProgressBarX();
			this._param.TableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
            //
            // TableLayoutPanel1
            //
			this._param.TableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this._param.TableLayoutPanel1, "TableLayoutPanel1");
            this._param.TableLayoutPanel1.Controls.Add(this.label1, 1, 1);
            this._param.TableLayoutPanel1.Controls.Add(this.progressBar, 1, 3);
            this._param.TableLayoutPanel1.Name = "TableLayoutPanel1";
            //
            // label1
            //
			resources.ApplyResources(this.label1, "WaitLabel");
            this.label1.Name = "WaitLabel";
			//
			// progressBar
			//
			this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // ProgressForm
            //
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._param.TableLayoutPanel1);
			this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressWindow";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.ProgressForm_FormClosing);
            this._param.TableLayoutPanel1.ResumeLayout(false);
            this._param.TableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void InvokeClose()
        {
            base.Close();
        }

        private void InvokeShowProgress()
        {
            this.ShowProgress();
        }

        private void InvokeCompleteLoad()
        {
            this.CompleteLoad();
        }

        private void ProgressForm_FormClosing(object _param1, FormClosingEventArgs _param2)
        {
            _param2.Cancel = !this._param.IsClosed;
        }
    }
}
