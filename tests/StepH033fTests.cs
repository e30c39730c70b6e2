using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Plugins;
using Xunit;

namespace Tests.StepH033f
{
    /// <summary>
    /// Job 40 (plug-in buttons [046]): the strategy plug-in window lists the strategy's extensions. The test begins behind
    /// the loader's permission check: it registers the extension type as the loader does once the check has passed.
    /// </summary>
    public class AvailablePluginsTests
    {
        public class ListedTestExtension : StrategyExtension
        {
            public ListedTestExtension(ref StrategyContext owner) : base(ref owner) { owner.AddExtension(this); }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void RegisteredStrategyExtension_IsListedInTheStrategyPluginWindow()
        {
            StrategyExtension.RegisteredExtensions.Add(typeof(ListedTestExtension));
            try
            {
                var strategy = new StrategyContext();
                frmAvailablePlugins.CreateForStrategy(strategy);
                frmAvailablePlugins form = Application.OpenForms.OfType<frmAvailablePlugins>().Single();
                var rows = AllControls(form).OfType<ctlStrategyExtensionControlPanel>().ToList();
                form.Close();
                // One row per extension of the strategy (other tests may have registered theirs too).
                Assert.Equal(strategy.Extensions.Count, rows.Count);
                Assert.Single(rows, row => row.Extension is ListedTestExtension);
            }
            finally
            {
                StrategyExtension.RegisteredExtensions.Remove(typeof(ListedTestExtension));
            }
        }
    }
}
