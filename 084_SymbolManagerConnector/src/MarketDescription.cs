using System;
using System.Windows.Forms;
using Connection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManagerConnector
{
    /// <summary>
    /// Plain data holder; fields start empty, never null, until assigned.
    /// </summary>
    public class MarketDescription
    {
        public string Name = String.Empty;
        
        /// <summary>
        /// Time zone is kept as text; its format is not checked here.
        /// </summary>
        public String TimeZone =  String.Empty;
    }
}
