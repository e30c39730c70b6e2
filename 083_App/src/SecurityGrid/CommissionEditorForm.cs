/*
 * Fills a market combo box and a future-type combo box from two key/value dictionaries sorted by
 * display value, and widens each drop-down to fit its longest entry. Callers can then select or
 * read an entry by its stored key string. The constructor records the two ids, runs the loaders in
 * a fixed order, then locks the editing controls when isNew is true. Two event handlers call
 * SaveCurrentValues only while brokerPanel.isSelected is true.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using zalneBex;
using beeUI;

namespace SecurityGrid
{
    internal sealed partial class CommissionEditorForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Class' variables

        /// <summary>
        /// Both start at -1, but the constructor always overwrites them with its idIstrumento and
        /// id_Market arguments.
        /// </summary>
        private int  Mode  = -1;
        private int  Code  = -1;
        private bool isLoaded;

        private System.ComponentModel.IContainer components;
        private PanelEx contentPanel;
        private Label titleLabel;
        private ComboBoxEx marketComboBox;
        private Label statusLabel;
        private Label HintLabel;
        private ComboBoxEx SymbolComboBox;
        private ButtonX applyButton;
        private ProgressForm.PanelControls brokerPanel = new ProgressForm.PanelControls();

        #endregion

        /// <summary>
        /// Returns the idIstrumento value that the constructor stored in Mode.
        /// </summary>
        public int  CurrentIndex => Mode;

        public CommissionEditorForm(int idIstrumento, int id_Market, string symbol, bool isNew)
        {
            // brokerPanel exists from its field initializer, so these can be set before
            // InitializeComponent. Leaving isSelected true makes both tick handlers save values.
            brokerPanel.isSelected = true;
            brokerPanel.rowIndex   = -1;

            InitializeComponent();

            Icon = new System.Drawing.Icon(SymbolManager2.Resources.Forms.NewFutureDate.res_64_64_Event_User, 
                                           SymbolManager2.Resources.Forms.NewFutureDate.res_32_32_Event_User);

            brokerPanel.titleLabel.Text = symbol;

            Mode = idIstrumento;
            Code = id_Market;

            SaveRecords(null, null);

            // Each loader clears its list before refilling it and leaves index 0 selected whenever
            // the list is non-empty.
            LoadMarkets();

            LoadFutures();

            ComboBoxHelper.FillFromDatabase(SymbolComboBox);

            LoadSymbolData();

            // With isNew true, the apply button, market box, choice box and check list are
            // disabled; with false, all four are enabled.
            isLoaded = isNew;

            applyButton.Enabled  = !isNew;
            marketComboBox.Enabled = !isNew;
            brokerPanel.choiceBox.Enabled = !isNew;
            brokerPanel.checkList.Enabled = !isNew;

            brokerPanel.checkList.MouseUp += HandleClick;
        }   

        private void OnRefreshTick(object sender, EventArgs e)
        {
            if (brokerPanel.isSelected)
                SaveCurrentValues();
        }

        private void OnValidateTick(object sender, EventArgs e)
        {
            if (brokerPanel.isSelected)
                SaveCurrentValues();
        }
        
        private void LoadMarkets()
        {
            // If the dictionary is empty, maxWidth stays 0 and the drop-down keeps the combo's own
            // width.
            var maxWidth = default(int);

            marketComboBox.BeginUpdate();

            try
            {
                marketComboBox.Items.Clear();

                // Items appear in order of the dictionary's values; SelectMarket later finds an
                // item by comparing its Value to a key string.
                foreach (var kv in LannoVia.LannoVia.mercati.OrderBy(kv => kv.Value))
                {
                    var ut = new ComboItem(kv.Value, kv.Key);

                    marketComboBox.Items.Add(ut);

                    var size = TextRenderer.MeasureText( ut.Text, this.Font); 

                    maxWidth = Math.Max( maxWidth, size.Width);
                }

                marketComboBox.DropDownWidth = marketComboBox.Width;

                // Example: a 120 px combo with a 200 px longest text and a 17 px scroll bar gets a
                // 225 px drop-down, while a 100 px longest text leaves it at 120 px.
                if( maxWidth > marketComboBox.Width )
                    marketComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;     
            }
            catch( Exception e)
            {
                // The error is logged rather than rethrown, so the finally block still ends the
                // update and selects whatever first item was added before the failure.
                Logger.SymbolManager.Error( e);                       
            }
            finally
            {
                marketComboBox.EndUpdate();

                if ( marketComboBox.Items.Count > 0 )
                    marketComboBox.SelectedIndex = 0;                    
            }
        }

        private void LoadFutures()
        {
            var maxWidth = default( int);
            
            brokerPanel.choiceBox.BeginUpdate();

            try
            {
                brokerPanel.choiceBox.Items.Clear();

                foreach (var kv in LannoVia.LannoVia.tipiFutures.OrderBy(kv => kv.Value))
                {
                    var ut = new ComboItem( kv.Value, kv.Key);
                    brokerPanel.choiceBox.Items.Add( ut);

                    var size = TextRenderer.MeasureText( (ut as ComboItem).Text, Font); 
                    maxWidth = Math.Max( maxWidth, size.Width);
                }

                brokerPanel.choiceBox.DropDownWidth = brokerPanel.choiceBox.Width;
                
                // Same widening rule as the market list: text width plus scroll-bar width plus 8,
                // used only when the text is wider than the box.
                if ( maxWidth > brokerPanel.choiceBox.Width )
                     brokerPanel.choiceBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8; 
            }
            catch( Exception e) 
            {
                Logger.SymbolManager.Error( e);
            }
            finally
            {
                brokerPanel.choiceBox.EndUpdate();

                if ( brokerPanel.choiceBox.Items.Count > 0 )
                    brokerPanel.choiceBox.SelectedIndex = 0;              
            }            
        }

  
        private void SelectMarket( string idMarket)
        {
            // A null or empty key leaves the current selection untouched.
            if( string.IsNullOrEmpty(idMarket))
                return;
            
            foreach( ComboItem kv in marketComboBox.Items)
            {
                // Matching uses ordinal string equality; a Value that is not a string becomes null
                // and never matches. If no item matches, the selection stays as it was.
                if( kv is ComboItem && (kv.Value as string) == idMarket)
                {
                    marketComboBox.SelectedItem = (kv as ComboItem);
                    break;
                }
            }
        }
   

        private void SelectFuture( string tipoSottostante)
        {
            if( string.IsNullOrEmpty( tipoSottostante))
                return;
   
            // ssKV stays null when nothing matches, so the selection is only changed on a hit.
            var ssKV = default( ComboItem);
            
            foreach( ComboItem kv in brokerPanel.choiceBox.Items)
            {
                if( kv is ComboItem && (kv.Value as string) == tipoSottostante)
                {
                    ssKV = kv as ComboItem;
                    break;
                }
            }
            
            if( ssKV is ComboItem)
                brokerPanel.choiceBox.SelectedItem = ssKV as ComboItem;           
        }

        
        private string GetSelectedMarketValue()
        {
            var m = marketComboBox.SelectedItem as ComboItem;
            
            // Gives an empty string when nothing is selected and null when the selected Value is
            // not a string.
            return (m is ComboItem) ? (m.Value as string) : string.Empty; 
        }

        
        private string GetSelectedFutureValue()
        {
            var m = brokerPanel.choiceBox.SelectedItem as ComboItem;
         
            // Mirrors GetSelectedMarketValue for the choice box, with the same empty-string and
            // null results.
            return (m is ComboItem) ? ( m as ComboItem).Value as string : string.Empty;
        }
    }
}
