using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar;
using Microsoft.CSharp;
using Xunit;

namespace Tests.IcebergExtensionPlugins
{
    public class IcebergExtensionsManagerTests
    {
        // Compiles a dll holding one IcebergExtension with a ribbon button into folder.
        private static void CompilePlugin(string folder, string name)
        {
            string source = "public class " + name + " : IxroLio.IcebergExtension { public " + name + "() { m_hasRibbonButton = true; m_ribbonButtonText = \"" + name + "\"; } }";
            var options = new CompilerParameters { OutputAssembly = Path.Combine(folder, name + ".dll") };
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Drawing.dll");
            options.ReferencedAssemblies.Add(typeof(IxroLio.IcebergExtension).Assembly.Location);
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>().Select(e => e.ToString())));
        }

        [Fact]
        public void PluginDllInPluginsFolder_IsLoadedButNotRegisteredWithoutTheExtensionsPermission()
        {
            // The loader loads Plugins/*.dll, but the licence's extensions permission decides: no user
            // holds it here, so the plug-in's type stays unregistered.
            string folder = Path.Combine(Path.GetTempPath(), "Plugins_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            IxroLio.UI.Global.pluginFolder = folder;
            CompilePlugin(folder, "DeniedTestExtension");
            var bar = new RibbonBar();
            var container = new ItemContainer();
            using (new IxroLio.IcebergExtensionsManager(bar, container)) { }
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "DeniedTestExtension");
            Assert.DoesNotContain(IxroLio.IcebergExtension.RegisteredExtensions, t => t.Name == "DeniedTestExtension");
            Assert.Empty(container.SubItems);
        }
    }
}
