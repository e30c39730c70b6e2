/*
 * Builds a login panel whose constructor loads the stored environment index, access key and access
 * secret into the controls and wires key handlers. Pressing Enter moves focus from environment to
 * access key to access secret, and Enter in the secret field raises the continue event. Escape in
 * any of the three fields raises cancel. The host then calls ValidateLoginParameters, possibly
 * from another thread. That call marshals onto the control's thread, reads the fields and stores
 * them back into the shared settings object only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Web;
using System.Data.SqlTypes;
using Newtonsoft.Json;
using RestSharp;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Instrumentation;
using DevComponents.Schedule;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Charts;
using DevComponents.Tree;
using DevComponents.DotNetBar.Keyboard;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.MicroCharts;
using WebSocketSharp;
using WebSocketSharp.Server;
using DevComponents.DotNetBar.Controls;
using beeUI;
using zalneBex;
using calneVo;
using System.Runtime.InteropServices.Expando;
using System.Runtime.Versioning;
using SecureString = System.String;
using CloseEventArgs = WebSocketSharp.CloseEventArgs;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;
using MessageEventArgs = WebSocketSharp.MessageEventArgs;
using Timer = System.Timers.Timer;
using DataFeed;

namespace App.Trading
{
	/// <summary>
	/// Login panel for the exchange connector: environment selector plus access key and secret,
	/// prefilled from beeSettings.Fendetix and written back only when every field passes validation.
	/// </summary>
	internal sealed class LoginForm2 : global::DataFeed.LoginControl
	{
		public LoginForm2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.DoubleBuffered = true;
			// Creating the window handle now ties the control to the constructing thread. The
			// Invoke in ValidateLoginParameters then has a handle to marshal to even before the
			// panel is shown.
			this.CreateControl();
			if (this.IsHandleCreated == false)
				this.CreateHandle();
			IntPtr handle = Handle;

			m_tbAccessKey.PasswordChar = '●';
			m_tbAccessSecret.PasswordChar = '●';

			// The combo holds two items, so the stored index must be -1, 0 or 1; a ComboBox throws
			// for any other value.
			this.m_cbEnvironment.SelectedIndex = beeSettings.Fendetix.Envirnment;

			m_tbAccessKey.Text = beeSettings.Fendetix.AccessKey;
			m_tbAccessSecret.Text = beeSettings.Fendetix.AccessSecret;

			// Each field gets its own handler because Enter leads to a different next step for
			// each.
			m_cbEnvironment.KeyUp += ControlA_KeyUp;
			m_tbAccessKey.KeyUp += Control_KeyUp;
			m_tbAccessSecret.KeyUp += ControlB_KeyUp;

			m_tbAccessKey.Focus();
		}

		public override bool ValidateLoginParameters()
		{
			if (this.InvokeRequired)
			{
				bool result = false;
				// Invoke blocks until the call finishes on the control's thread. The re-entrant
				// call sees InvokeRequired as false and hands its answer back through the captured
				// result.
				this.Invoke(new MethodInvoker(() => result = ValidateLoginParameters()));
				return result;
			}

			{
				var index = m_cbEnvironment.SelectedIndex;
				// An index of -1 means no environment is selected.
				if (index < 0)
					return false;
			}

			{
				var txt = m_tbAccessKey.Text;
				// Only null or empty text fails, so a whitespace-only key passes and is saved.
				if (string.IsNullOrEmpty(txt))
					return false;
			}

			{
				var txt = m_tbAccessSecret.Text;
				if (string.IsNullOrEmpty(txt))
					return false;
			}

			// This is reached only when all three checks pass, so a rejected form leaves the
			// stored settings untouched.
			beeSettings.Fendetix.Envirnment = m_cbEnvironment.SelectedIndex;
			beeSettings.Fendetix.AccessKey = m_tbAccessKey.Text;
			beeSettings.Fendetix.AccessSecret = m_tbAccessSecret.Text;

			return true;
		}

		private void Control_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
				return;
			}
			if (e.KeyCode == Keys.Enter)
			{
				m_tbAccessSecret.Focus();
				return;
			}
		}

		private void ControlA_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
				return;
			}
			if (e.KeyCode == Keys.Enter)
			{
				m_tbAccessKey.Focus();
				return;
			}
		}

		private void ControlB_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
				return;
			}
			if (e.KeyCode == Keys.Enter)
			{
				// Enter on the last field submits the form directly instead of moving focus on.
				RaiseOnContinue();
				return;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm2));
			this.mainTable = new beeUI.beeTableLayoutPanel();
			this.labelExchangeEnvironment = new System.Windows.Forms.Label();
			this.m_tbAccessKey = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX1 = new System.Windows.Forms.Label();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.m_tbAccessSecret = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.labelX2 = new System.Windows.Forms.Label();
			this.m_cbEnvironment = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManagerAmbient();
			this.toolTip = new System.Windows.Forms.ToolTip();
			this.mainTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainTable
			// 
			resources.ApplyResources(this.mainTable, "mainTable");
			this.mainTable.Controls.Add(this.labelExchangeEnvironment, 0, 0);
			this.mainTable.Controls.Add(this.labelX1, 0, 1);
			this.mainTable.Controls.Add(this.labelX2, 0, 2);
			this.mainTable.Controls.Add(this.m_cbEnvironment, 1, 0);
			this.mainTable.Controls.Add(this.m_tbAccessKey, 1, 1);
			this.mainTable.Controls.Add(this.m_tbAccessSecret, 1, 2);
			this.mainTable.Name = "mainTable";
			// 
			// labelExchangeEnvironment
			// 
			resources.ApplyResources(this.labelExchangeEnvironment, "labelExchangeEnvironment");
			this.labelExchangeEnvironment.Name = "labelExchangeEnvironment";
			// 
			// m_tbAccessKey
			// 
			resources.ApplyResources(this.m_tbAccessKey, "m_tbAccessKey");
			this.m_tbAccessKey.Border.Class = "TextBoxBorder";
			this.m_tbAccessKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.mainTable.SetColumnSpan(this.m_tbAccessKey, 4);
			this.m_tbAccessKey.Name = "m_tbAccessKey";
			this.m_tbAccessKey.PreventEnterBeep = true;
			this.toolTip.SetToolTip(this.m_tbAccessKey, resources.GetString("m_tbAccessKey.ToolTip"));
			// 
			// labelX1
			// 
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// comboItem1
			// 
			resources.ApplyResources(this.comboItem1, "comboItem1");
			// 
			// comboItem2
			// 
			resources.ApplyResources(this.comboItem2, "comboItem2");
			// 
			// m_tbAccessSecret
			// 
			resources.ApplyResources(this.m_tbAccessSecret, "m_tbAccessSecret");
			this.m_tbAccessSecret.Border.Class = "TextBoxBorder";
			this.mainTable.SetColumnSpan(this.m_tbAccessSecret, 4);
			this.m_tbAccessSecret.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.m_tbAccessSecret.Name = "m_tbAccessSecret";
			this.m_tbAccessSecret.PreventEnterBeep = true;
			this.toolTip.SetToolTip(this.m_tbAccessSecret, resources.GetString("m_tbAccessSecret.ToolTip"));
			// 
			// labelX2
			// 
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// m_cbEnvironment
			// 
			this.mainTable.SetColumnSpan(this.m_cbEnvironment, 4);
			this.m_cbEnvironment.DisplayMember = "Text";
			resources.ApplyResources(this.m_cbEnvironment, "m_cbEnvironment");
			this.m_cbEnvironment.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_cbEnvironment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbEnvironment.FormattingEnabled = true;
			this.m_cbEnvironment.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2});
			this.m_cbEnvironment.Name = "m_cbEnvironment";
			this.m_cbEnvironment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// LoginControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.mainTable);
			this.Name = "LoginControl";
			this.mainTable.ResumeLayout(false);
			this.mainTable.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This stays null because the designer code adds nothing to a container, so the Dispose
		/// guard skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private beeUI.beeTableLayoutPanel mainTable;
		private System.Windows.Forms.Label labelExchangeEnvironment;
		private DevComponents.DotNetBar.Controls.TextBoxX m_tbAccessKey;
		private System.Windows.Forms.Label labelX1;
		private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.Editors.ComboItem comboItem2;
		private DevComponents.DotNetBar.Controls.TextBoxX m_tbAccessSecret;
		private System.Windows.Forms.Label labelX2;
		private DevComponents.DotNetBar.Controls.ComboBoxEx m_cbEnvironment;
		private DevComponents.DotNetBar.StyleManagerAmbient styleManager1;
		private System.Windows.Forms.ToolTip toolTip;

	}
}
