namespace Charting {
  using System.Windows.Forms;
  using DevComponents.DotNetBar;
  using beeOptimizer;
  using lorreRia;
  using beeUI;
  using beeUserFunctionManager;
  using DevComponents.DotNetBar.SuperGrid;
  using jallaLix;
  using beeScripts;
}
