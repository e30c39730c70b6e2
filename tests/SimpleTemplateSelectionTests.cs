using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using DevComponents.AdvTree;
using IxroLio.Search.UI.SimpleDesign;
using Xunit;

namespace Tests.SimpleTemplateSelection
{
    /// <summary>055: the search's simple template selection (FormSimpleTemplateSelection, which 033's MainRibbonForm opens
    /// and shows): it lists the search templates folder as a tree (folders, then .enscript templates), offers its eight
    /// expiry choices, and once shown asks the connected feed for a symbol and shows it; an option gives the first
    /// column the whole width.</summary>
    public class SimpleTemplateSelectionTests
    {
        // A connected feed whose symbol picker returns one option.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "SelectSymbols"
                    ? new List<SymbolSelection> { new SymbolSelection { Symbol = "H55D", Name = "H55D Option", SecurityType = "OPT" } }
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void ItShowsTheTemplateTreeTheExpiryChoicesAndThePickedSymbol()
        {
            IxroLio.UI.Global.Init();
            string folder = Path.Combine(IxroLio.UI.Global.searchTemplatesFolder, "TestTemplates");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Spread.enscript"), "");
            File.WriteAllText(Path.Combine(folder, "Butterfly.enscript"), "");
            DataManager.ConnectedDataFeeds["TestTemplatesFeed"] = (IDataFeed)new FeedProxy().GetTransparentProxy();
            try
            {
                using (var form = new FormSimpleTemplateSelection())
                {
                    form.Show();
                    for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }

                    Node node = ((AdvTree)Field(form, "templateTree")).Nodes.Cast<Node>().Single(n => n.Text == "TestTemplates");
                    Assert.Equal(new[] { "Butterfly", "Spread" }, node.Nodes.Cast<Node>().Select(n => n.Text).ToArray());
                    var expiry = (ComboBox)Field(form, "expiryComboBox");
                    Assert.Equal(8, expiry.Items.Count);
                    Assert.Equal(17, ((beeUI.ComboItem)expiry.SelectedItem).Value);
                    Assert.Equal("H55D Option", ((Label)Field(form, "symbolLabel")).Text);
                    Assert.Equal(100f, ((TableLayoutPanel)Field(form, "columnPanel")).ColumnStyles[0].Width);
                }
            }
            finally
            {
                DataManager.ConnectedDataFeeds.TryRemove("TestTemplatesFeed", out _);
                Directory.Delete(folder, true);
            }
        }
    }
}
