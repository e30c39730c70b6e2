/*
 * Collects batches of message lines into one read-only text box window that is created on demand
 * and reused. ShowMessages is the entry point: if no live window exists, it runs
 * FormCreator.CreateForm on another form's thread, which stores the new window in the static
 * instance field. MessageContext.RenderMessages then runs on that window's thread to append the
 * batch and show it. The action button stores the checkbox state in showMessages, so later calls
 * are silenced when it was checked, and clears instance so the next batch builds a new window.
 */
namespace OrderFeed
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Text;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Metro;
  using DevComponents.DotNetBar.Controls;

  internal sealed class MainForm : MetroForm
  {
    private static MainForm instance = null;
    private static bool showMessages = true;

    private TextBoxX messageTextBox;
    private PropertyGridView.ControlSet aw;
    public static void ShowMessages(List<string> b)
    {
      var context = new MainForm.MessageContext() { Messages = b };
      if (!showMessages) return;
      if (context.Messages == null || context.Messages.Count == 0) return;
      if (instance == null || instance.IsDisposed)
      {
        var mainForm = MarginSummary.GetMainForm(979, 912) as Form;
        if (mainForm == null) return;
        mainForm.Invoke(FormCreator.CachedInvoker ?? (FormCreator.CachedInvoker = new MethodInvoker(FormCreator.Instance.CreateForm)));
      }
      // If creation did not set instance or left it without a handle, the batch is dropped instead
      // of invoked.
      if (instance == null || !instance.IsHandleCreated) return;
      if (SharedHelpers.IsControlAvailable(instance, 85, 124)) return;
      instance.Invoke(new MethodInvoker(context.RenderMessages));
    }

    public MainForm(){
      InitializeComponent();
      SymbolDetailsPanel.ShowControl(this, 986, 'ϭ');
      // Creates the handle up front so ShowMessages can Invoke on this form before it is first
      // shown.
      if (!this.IsHandleCreated) this.CreateHandle();
      var z = this.Handle;
      var m = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Obbeno.ico", "ObbenoLogon.ico");
      if (System.IO.File.Exists(m as string)) this.Icon = new System.Drawing.Icon((string)m);
      messageTextBox.Text = string.Empty;
    }

    private void OnCloseButtonClick(object b, EventArgs f)
    {
      showMessages = !aw.OptionCheckBox.Checked;
      instance = null;
      this.Close();
    }
    protected override void Dispose(bool b)
    {
      if (b && aw.Components != null)
      {
        aw.Components.Dispose();
      }
      base.Dispose(b);
    }
    private void InitializeComponent()
    {
      var p = new ComponentResourceManager(typeof(MainForm));
      aw.TableLayout = new global::beeUI.beeTableLayoutPanel();
      messageTextBox = new TextBoxX();
      aw.OptionCheckBox = new CheckBoxX();
      aw.ActionButton = new ButtonX();
      aw.ContentPanel = new PanelEx();
      aw.TableLayout.SuspendLayout();
      aw.ContentPanel.SuspendLayout();
      this.SuspendLayout();
      aw.TableLayout.BackColor = BrokerSymbolSelectionWindow.PickStatusColor(793, 824);
      p.ApplyResources(aw.TableLayout, PriceQuote.DecodeString(1267797929, 7, 7));
      aw.TableLayout.Controls.Add(messageTextBox, 1, 1);
      aw.TableLayout.Controls.Add(aw.OptionCheckBox, 1, 2);
      aw.TableLayout.Controls.Add(aw.ActionButton, 2, 2);
      aw.TableLayout.Name = PriceQuote.DecodeString(1267797933, 3, 6);
      messageTextBox.Border.Class = PriceQuote.DecodeString(1267797987, 8, 13);
      messageTextBox.Border.CornerType = eCornerType.Square;
      aw.TableLayout.SetColumnSpan(messageTextBox, 2);
      p.ApplyResources(messageTextBox, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(MainForm.MessageContext), 5, 548266761));
      messageTextBox.Name = BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(FeedSession.TickBuffer), 4, 548266760);
      messageTextBox.PreventEnterBeep = true;
      messageTextBox.ReadOnly = true;
      aw.OptionCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
      p.ApplyResources(aw.OptionCheckBox, Guard.ResolveString(1704879595, typeof(FeedSession.MessageHandler), null, 7));
      aw.OptionCheckBox.Name = Guard.ResolveString(1704879596, typeof(SymbolSelectionForm.ShowOnlyCustomState), null, 0);
      aw.OptionCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
      aw.ActionButton.AccessibleRole = AccessibleRole.PushButton;
      p.ApplyResources(aw.ActionButton, BrokerSymbolSelectionWindow.ResolveCachedStringB(6, '\u007F', 275942306));
      aw.ActionButton.Name = BrokerSymbolSelectionWindow.ResolveCachedStringB(7, '©', 275942307);
      aw.ActionButton.Style = eDotNetBarStyle.StyleManagerControlled;
      aw.ActionButton.Click += new EventHandler(OnCloseButtonClick);
      aw.ContentPanel.CanvasColor = BrokerSymbolSelectionWindow.PickStatusColor(260, 294);
      aw.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
      this.aw.ContentPanel.Controls.Add(aw.TableLayout);
      aw.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
      p.ApplyResources(aw.ContentPanel, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(ColorHelper.ControlTypes), 4, 548266764));
      aw.ContentPanel.Name = BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(global::Obbeno.Resources.Obbeno), 7, 548266767);
      aw.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      aw.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
      aw.ContentPanel.Style.Border = eBorderType.SingleLine;
      aw.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
      aw.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
      aw.ContentPanel.Style.GradientAngle = 90;
      p.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(aw.ContentPanel);
      this.DoubleBuffered = true;
      this.Name = "ErrorDialog";
      aw.TableLayout.ResumeLayout(false);
      aw.ContentPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    [Serializable]
    internal sealed class FormCreator
    {
      public static readonly FormCreator Instance = new FormCreator();
      public static MethodInvoker CachedInvoker;

      internal void CreateForm()
      {
        instance = new MainForm();
      }
    }
    private sealed class MessageContext
    {
      public List<string> Messages;

      internal void RenderMessages()
      {
        var b = new StringBuilder();
        // Existing text is kept: text "A" plus the batch ["B","C"] gives A, B and C on three
        // lines.
        if (!string.IsNullOrEmpty(instance.messageTextBox.Text))
        {
          b.Append(instance.messageTextBox.Text + Environment.NewLine);
        };
        b.Append(string.Join(Environment.NewLine, this.Messages));
        instance.messageTextBox.Text = b.ToString();
        instance.Show();
        instance.BringToFront();
      }
    }
  }
}
