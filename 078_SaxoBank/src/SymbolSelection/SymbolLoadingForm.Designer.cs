using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using RestSharp;
using WebSocketSharp;

namespace SymbolSelection
{
	internal sealed partial class SymbolLoadingForm:MetroForm
	{
		private int startTicks;

		private int timeout;

		private System.ComponentModel.IContainer components;

		private PanelEx panel;

		private ButtonX cancelButton;

		private ProgressBarX progressBar;

		private SaxoBank.Resources.Forms.FrmSymbolSelection.ႰႨ state=new SaxoBank.Resources.Forms.FrmSymbolSelection.ႰႨ();

		public SymbolLoadingForm(int timeout, CancellationTokenSource cancellation)
		{
			this.InitializeComponent();
			ExposureGridPanel.InitializeControl<Control>(this, 317, 376);
			if (!GridHelpers.ႠႠ<Control>(this, 'ɠ', 'ɔ'))
			{
				this.CreateHandle();
			}
			_=this.Handle;
			string text=InstrumentRecord.CombinePaths<string, string, string>(UserDetailsControl.ႭႰ<AppDomain>(InstrumentRecord.GetCurrentDomain(385, 'ǿ'), 'Ç', 132), LoginForm.GetCachedString(1243749802, timeout, 2), MarketOrderPanel.GetCachedTextAlt(2, '\u0083', null, 410856845), 356, 326);
			if (MarginOverviewPanel.CheckFileExists<string>(text as string, 'Ñ', 155))
			{
				QuoteSubscriptionManager.ႠႷ<Icon, OfficeForm>(this, new Icon(text), 'S', '3');
			}
			this.timeout=timeout;
			object obj=cancellation;
			state.Ⴗ=obj as CancellationTokenSource;
			this.startTicks=Environment.TickCount;
			this.progressBar.Maximum=timeout;
			this.progressBar.Value=timeout;
			state.Ⴍ.Enabled=true;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			int elapsed=SaxoBank.Resources.Forms.FrmSymbolSelection.ႰႣ('ĸ', 'Ş')-this.startTicks;
			int remaining=GetMaximum(this.timeout-elapsed, 0, 'Ȩ', 541);
			this.progressBar.Value=remaining;
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			CancellationTokenSource cancellationTokenSource=this.state.Ⴗ;
			if (cancellationTokenSource != null)
			{
				cancellationTokenSource.Cancel();
			}
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		internal static void AddItems<T0>(T0 collection, BaseItem[] items, int tag1, char tag2) where T0:SubItemsCollection
		{
			collection.AddRange(items);
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetPrimaryGrid<T0>(T0 grid, short tag1, char tag2) where T0:DevComponents.DotNetBar.SuperGrid.SuperGridControl
		{
			return grid.PrimaryGrid;
		}

		internal static void SetRowHeight<T0>(T0 header, int height, char tag1, short tag2) where T0:DevComponents.DotNetBar.SuperGrid.GridColumnHeader
		{
			header.RowHeight=height;
		}

		internal static string GetAccount<T0>(T0 parameters, char tag1, short tag2) where T0:DataFeed.BrokerOrderParameters
		{
			object obj=parameters.Account;
			return obj as string;
		}

		internal static void SetClientSize<T0>(T0 control, Size size, int tag1, char tag2) where T0:Control
		{
			control.ClientSize=size;
		}

		internal static void SetTabIndex<T0>(T0 control, int tabIndex, short tag1, int tag2) where T0:Control
		{
			control.TabIndex=tabIndex;
		}

		internal static void ExpandNode<T0>(T0 node, short tag1, char tag2) where T0:DevComponents.AdvTree.Node
		{
			node.Expand();
		}

		internal static void SetText<T0, T1>(T0 node, T1 text, char tag1, char tag2) where T0:DevComponents.AdvTree.Node where T1:class
		{
			node.Text=(string)((object)text);
		}

		internal static void SetShowCheckBox<T0>(T0 container, bool show, int tag1, short tag2) where T0:DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			container.ShowCheckBox=show;
		}

		internal static void SetDialogResult<T0>(T0 form, DialogResult result, short tag1, int tag2) where T0:Form
		{
			form.DialogResult=result;
		}

		internal static int GetMaximum(int first, int second, char tag1, int tag2)
		{
			return Math.Max(first, second);
		}

		internal static WebSocketSharp.WebSocketState GetReadyState<T0>(T0 socket, short tag1, short tag2) where T0:WebSocketSharp.WebSocket
		{
			return socket.ReadyState;
		}

		internal static void SetContentLength<T0>(T0 request, long length, int tag1, int tag2) where T0:WebRequest
		{
			request.ContentLength=length;
		}

		internal static Stream ResponseStreamOf<T0>(T0 response, short tag1, int tag2) where T0:WebResponse
		{
			return response.GetResponseStream();
		}

		internal static bool IsValidPrice(double price, int tag1, short tag2)
		{
			return calneVo.Extensions.IsValidPrice(price);
		}

		internal static void WriteString<T0, T1>(T0 writer, T1 value, short tag1, char tag2) where T0:BinaryWriter where T1:class
		{
			writer.Write((string)((object)value));
		}

		internal static string GetOrderId<T0>(T0 order, char tag1, int tag2) where T0:DataFeed.SingleRealMarketOrder
		{
			object obj=((DataFeed.SingleRealMarketOrder)order).OrderID;
			return obj as string;
		}

		internal static Uri GetBaseUri<T0>(T0 client, short tag1, char tag2) where T0:RestClient
		{
			object obj=client.BaseUrl;
			return obj as Uri;
		}

		internal static string GetPeriodicityTitle(DataFeed.Periodicity periodicity, int value, short tag1, int tag2)
		{
			object obj=DataFeed.ChartSelection.GetUntranslatedPeriodicityTitle(periodicity, value);
			return obj as string;
		}

		internal static DataFeed.BrokerOrderParameters CreateCopy<T0>(T0 parameters, int tag1, int tag2) where T0:DataFeed.BrokerOrderParameters
		{
			return DataFeed.BrokerOrderParameters.CreateCopyOrEmpty(parameters);
		}

		internal static int GetYear(ref DateTime date, char tag1, char tag2)
		{
			return date.Year;
		}

		internal static void SetSupportMultiple<T0>(T0 window, bool supportMultiple, char tag1, int tag2) where T0:DataFeed.SymbolSelectionWindow
		{
			((DataFeed.SymbolSelectionWindow)((object)window)).SupportMultiple=supportMultiple;
		}

		internal sealed class SelectionControls
		{
			internal DataFeed.SymbolSelection Selection;

			internal DataFeed.Side Side;

			internal System.ComponentModel.IContainer Components;

			internal ButtonX SubmitButton;

			internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
		}
	}
}
