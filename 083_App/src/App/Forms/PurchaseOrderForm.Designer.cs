namespace App.Forms
{
  internal sealed class PurchaseOrderForm : DevComponents.DotNetBar.Metro.MetroForm
  {
    private int m_SecurityId = -1;
    
    public int ReadSelectedIndex
    {
      get { return m_SecurityId; }
      private set { m_SecurityId = value; }
    }
  
    public PurchaseOrderForm()
    {
      InitializeComponent();
      System.String l_StrAppIcon = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224314720, null, 4), DataFeedForm2.DecodeText(28, 1071696213, 8));
      if (System.IO.File.Exists(l_StrAppIcon)) this.Icon = new System.Drawing.Icon(l_StrAppIcon);
      TxtSearch.Clear();
      TxtImportDescription.Clear();
      LoadMarketExchanges();
      dateTimeInput1.Value = System.DateTime.Today;
      dateTimeInput1.LockUpdateChecked = false;
      numericDividendAmount.Value = 1;
      numericCommissionsAmount.Value = 1;
      LoadProducts();
      LoadMarkets();
      LoadTimezones();
      LoadCurrencies();
    }
    
    private void LoadProducts()
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      try
      {
        m_ProductsCmb.BeginUpdate();
        m_ProductsCmb.Items.Clear();
        System.String l_StrCommand = System.String.Empty;
        MySql.Data.MySqlClient.MySqlParameter l_Parameter = null;
        if (!SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
        {
          l_StrCommand = SymbolComboHelper.DecryptString(1814567231, 7, 13L, '\u0088');
          l_Parameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373803, null, 2, 3L), MySql.Data.MySqlClient.MySqlDbType.Int32);
          l_Parameter.Value = DataGridForm.ComputeCode();
        }
        else
        {
          l_StrCommand = StringDecoder.Decode('\u009D', 15, 1455502965, 8);
        }
        System.Int32 l_EnMinId = System.Int32.MaxValue;
        System.Int32 l_EnSelectedIndex = -1;
        System.Int32 l_EnMaxWidth = 0;
        using (MySql.Data.MySqlClient.MySqlCommand l_CmdProducts = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
        {
          if (l_Parameter != null) l_CmdProducts.Parameters.Add(l_Parameter);
          using (MySql.Data.MySqlClient.MySqlDataReader l_DrProducts = l_CmdProducts.ExecuteReader())
          {
            System.Int32 l_EnIndex = 0;
            while (l_DrProducts.Read())
            {
              System.Int32 l_EnProduct = l_DrProducts.GetInt32(0);
              if (l_EnProduct < l_EnMinId)
              {
                l_EnMinId = l_EnProduct;
                l_EnSelectedIndex = l_EnIndex;
              }
              beeUI.ComboItem l_ItmProduct = new beeUI.ComboItem(l_DrProducts.GetString(1), l_EnProduct);
              m_ProductsCmb.Items.Add(l_ItmProduct);
              l_EnIndex++;
              System.Drawing.Size l_SzeItem = System.Windows.Forms.TextRenderer.MeasureText(l_ItmProduct.Text, this.Font);
              l_EnMaxWidth = System.Math.Max(l_EnMaxWidth, l_SzeItem.Width);
            }
            l_DrProducts.Close();
          }
        }
        m_ProductsCmb.DropDownWidth = m_ProductsCmb.Width;
        if (l_EnMaxWidth > m_ProductsCmb.Width) m_ProductsCmb.DropDownWidth = l_EnMaxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
        if (l_EnSelectedIndex >= 0) m_ProductsCmb.SelectedIndex = l_EnSelectedIndex;
      }
      catch (System.Exception l_ExpException)
      {
        zalneBex.Logger.SymbolManager.Error(l_ExpException);
      }
      finally
      {
        m_ProductsCmb.EndUpdate();
      }
    }
    
    private void LoadMarkets()
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      try
      {
        m_MarketCmb.BeginUpdate();
        m_MarketCmb.Items.Clear();
        System.String l_StrCommand = System.String.Empty;
        MySql.Data.MySqlClient.MySqlParameter l_Parameter = null;
        if (!SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
        {
          l_StrCommand = StringLookup.Get(961377852, null, 1, 4L);
          l_Parameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373804, null, 5, 4L), MySql.Data.MySqlClient.MySqlDbType.Int32);
          l_Parameter.Value = DataGridForm.ComputeCode();
        }
        else
        {
          l_StrCommand = DataFeedForm2.DecodeText(0, 1071700487, 5);
        }
        System.Int32 l_EnMinId = System.Int32.MaxValue;
        System.Int32 l_EnSelectedIndex = -1;
        System.Int32 l_EnMaxWidth = 0;
        using (MySql.Data.MySqlClient.MySqlCommand l_CmdMarkets = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
        {
          if (l_Parameter != null) l_CmdMarkets.Parameters.Add(l_Parameter);
          using (MySql.Data.MySqlClient.MySqlDataReader l_DrMarkets = l_CmdMarkets.ExecuteReader())
          {
            System.Int32 l_EnIndex = 0;
            while (l_DrMarkets.Read())
            {
              System.Int32 l_EnMarket = l_DrMarkets.GetInt32(0);
              if (l_EnMarket < l_EnMinId)
              {
                l_EnMinId = l_EnMarket;
                l_EnSelectedIndex = l_EnIndex;
              }
              beeUI.ComboItem l_ItmMarket = new beeUI.ComboItem(l_DrMarkets.GetString(1), l_EnMarket);
              m_MarketCmb.Items.Add(l_ItmMarket);
              l_EnIndex++;
              System.Drawing.Size l_SzeItem = System.Windows.Forms.TextRenderer.MeasureText(l_ItmMarket.Text, this.Font);
              l_EnMaxWidth = System.Math.Max(l_EnMaxWidth, l_SzeItem.Width);
            }
            l_DrMarkets.Close();
          }
        }
        m_MarketCmb.DropDownWidth = m_MarketCmb.Width;
        if (l_EnMaxWidth > m_MarketCmb.Width) m_MarketCmb.DropDownWidth = l_EnMaxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
        if (l_EnSelectedIndex >= 0) m_MarketCmb.SelectedIndex = l_EnSelectedIndex;
      }
      catch (System.Exception l_ExpException)
      {
        zalneBex.Logger.SymbolManager.Error(l_ExpException);
      }
      finally
      {
        m_MarketCmb.EndUpdate();
      }
    }
    
    private void LoadCurrencies()
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      try
      {
        m_CurrencyCmb.BeginUpdate();
        m_CurrencyCmb.Items.Clear();
        System.String l_StrCommand = System.String.Empty;
        MySql.Data.MySqlClient.MySqlParameter l_Parameter = null;
        if (!SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
        {
          l_StrCommand = DataFeedForm.LookupText(9L, 5, 851690130);
          l_Parameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373801, null, 0, 3L), MySql.Data.MySqlClient.MySqlDbType.Int32);
          l_Parameter.Value = DataGridForm.ComputeCode();
        }
        else
        {
          l_StrCommand = StringLookup.Get(961377903, null, 7, 14L);
        }
        System.Int32 l_EnMinId = System.Int32.MaxValue;
        System.Int32 l_EnSelectedIndex = -1;
        System.Int32 l_EnMaxWidth = 0;
        using (MySql.Data.MySqlClient.MySqlCommand l_CmdCurrencies = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
        {
          if (l_Parameter != null) l_CmdCurrencies.Parameters.Add(l_Parameter);
          using (MySql.Data.MySqlClient.MySqlDataReader l_DrCurrencies = l_CmdCurrencies.ExecuteReader())
          {
            System.Int32 l_EnIndex = 0;
            while (l_DrCurrencies.Read())
            {
              System.Int32 l_EnCurrency = l_DrCurrencies.GetInt32(0);
              if (l_EnCurrency < l_EnMinId)
              {
                l_EnMinId = l_EnCurrency;
                l_EnSelectedIndex = l_EnIndex;
              }
              beeUI.ComboItem l_ItmCurrencyItem = new beeUI.ComboItem(l_DrCurrencies.GetString(1), l_EnCurrency);
              m_CurrencyCmb.Items.Add(l_ItmCurrencyItem);
              l_EnIndex++;
              System.Drawing.Size l_SzeItem = System.Windows.Forms.TextRenderer.MeasureText(l_ItmCurrencyItem.Text, this.Font);
              l_EnMaxWidth = System.Math.Max(l_EnMaxWidth, l_SzeItem.Width);
            }
            l_DrCurrencies.Close();
          }
        }
        m_CurrencyCmb.DropDownWidth = m_CurrencyCmb.Width;
        if (l_EnMaxWidth > m_CurrencyCmb.Width) m_CurrencyCmb.DropDownWidth = l_EnMaxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
        if (l_EnSelectedIndex >= 0) m_CurrencyCmb.SelectedIndex = l_EnSelectedIndex;
      }
      catch (System.Exception l_ExpException)
      {
        zalneBex.Logger.SymbolManager.Error(l_ExpException);
      }
      finally
      {
        m_CurrencyCmb.EndUpdate();
      }
    }
    
    private void LoadTimezones()
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      try
      {
        m_TimeZoneCmb.BeginUpdate();
        m_TimeZoneCmb.Items.Clear();
        System.String l_StrCommand = System.String.Empty;
        MySql.Data.MySqlClient.MySqlParameter l_Parameter = null;
        if (!SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
        {
          l_StrCommand = StringDecoder.Decode('\u009B', 5, 1455502893, 0);
          l_Parameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373804, null, 5, 11L), MySql.Data.MySqlClient.MySqlDbType.Int32);
          l_Parameter.Value = DataGridForm.ComputeCode();
        }
        else
        {
          l_StrCommand = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224319269, null, 0);
        }
        System.Int32 l_EnMinId = System.Int32.MaxValue;
        System.Int32 l_EnSelectedIndex = -1;
        System.Int32 l_EnMaxWidth = 0;
        using (MySql.Data.MySqlClient.MySqlCommand l_CmdTimeZones = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
        {
          if (l_Parameter != null) l_CmdTimeZones.Parameters.Add(l_Parameter);
          using (MySql.Data.MySqlClient.MySqlDataReader l_DrTimeZones = l_CmdTimeZones.ExecuteReader())
          {
            System.Int32 l_EnIndex = 0;
            while (l_DrTimeZones.Read())
            {
              System.Int32 l_EnTimeZone = l_DrTimeZones.GetInt32(0);
              if (l_EnTimeZone < l_EnMinId)
              {
                l_EnMinId = l_EnTimeZone;
                l_EnSelectedIndex = l_EnIndex;
              }
              beeUI.ComboItem l_ItmTimeZone = new beeUI.ComboItem(l_DrTimeZones.GetString(1), l_EnTimeZone);
              m_TimeZoneCmb.Items.Add(l_ItmTimeZone);
              l_EnIndex++;
              System.Drawing.Size l_SzeItem = System.Windows.Forms.TextRenderer.MeasureText(l_ItmTimeZone.Text, this.Font);
              l_EnMaxWidth = System.Math.Max(l_EnMaxWidth, l_SzeItem.Width);
            }
            l_DrTimeZones.Close();
          }
        }
        m_TimeZoneCmb.DropDownWidth = m_TimeZoneCmb.Width;
        if (l_EnMaxWidth > m_TimeZoneCmb.Width) m_TimeZoneCmb.DropDownWidth = l_EnMaxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
        if (l_EnSelectedIndex >= 0) m_TimeZoneCmb.SelectedIndex = l_EnSelectedIndex;
      }
      catch (System.Exception l_ExpException)
      {
        zalneBex.Logger.SymbolManager.Error(l_ExpException);
      }
      finally
      {
        m_TimeZoneCmb.EndUpdate();
      }
    }
    
    private void LoadMarketExchanges()
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      try
      {
        m_ExchangeCmb.BeginUpdate();
        m_ExchangeCmb.Items.Clear();
        System.String l_StrCommand = System.String.Empty;
        MySql.Data.MySqlClient.MySqlParameter l_Parameter = null;
        if (!SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
        {
          l_StrCommand = DataFeedForm.LookupText(11L, 5, 851689986);
          l_Parameter = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373802, null, 3, 2L), MySql.Data.MySqlClient.MySqlDbType.Int32);
          l_Parameter.Value = DataGridForm.ComputeCode();
        }
        else
        {
          l_StrCommand = StringLookup.Get(961374700, null, 2, 12L);
        }
        System.Int32 l_EnSelectedIndex = -1;
        System.Int32 l_EnMaxWidth = 0;
        using (MySql.Data.MySqlClient.MySqlCommand l_CmdMarketExchanges = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
        {
          if (l_Parameter != null) l_CmdMarketExchanges.Parameters.Add(l_Parameter);
          using (MySql.Data.MySqlClient.MySqlDataReader l_DrMarketExchanges = l_CmdMarketExchanges.ExecuteReader())
          {
            System.Int32 l_EnIndex = 0;
            while (l_DrMarketExchanges.Read())
            {
              System.Int32 l_EnMarketExchange = l_DrMarketExchanges.GetInt32(0);
              if (l_EnMarketExchange == 1) l_EnSelectedIndex = l_EnIndex;
              beeUI.ComboItem l_ItmMarketExchange = new beeUI.ComboItem(l_DrMarketExchanges.GetString(1), l_EnMarketExchange);
              m_ExchangeCmb.Items.Add(l_ItmMarketExchange);
              l_EnIndex++;
              System.Drawing.Size l_SzeItem = System.Windows.Forms.TextRenderer.MeasureText(l_ItmMarketExchange.Text, this.Font);
              l_EnMaxWidth = System.Math.Max(l_EnMaxWidth, l_SzeItem.Width);
            }
            l_DrMarketExchanges.Close();
          }
        }
        m_ExchangeCmb.DropDownWidth = m_ExchangeCmb.Width;
        if (l_EnMaxWidth > m_ExchangeCmb.Width) m_ExchangeCmb.DropDownWidth = l_EnMaxWidth + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 8;
        if (l_EnSelectedIndex >= 0) m_ExchangeCmb.SelectedIndex = l_EnSelectedIndex;
      }
      catch (System.Exception l_ExpException)
      {
        zalneBex.Logger.SymbolManager.Error(l_ExpException);
      }
      finally
      {
        m_ExchangeCmb.EndUpdate();
      }
    }
    
    private void ExchangeCmb_SelectedIndexChanged(System.Object p_Sender, System.EventArgs p_Event)
    {
      beeUI.ComboItem l_ItmExchange = m_ExchangeCmb.SelectedItem as beeUI.ComboItem;
      if (l_ItmExchange == null) return;
      System.Boolean l_BlnEnabled = !((System.Int32) l_ItmExchange.Value == 1);
      dateTimeInput1.Enabled = l_BlnEnabled;
      numericDividendAmount.Enabled = l_BlnEnabled;
      numericCommissionsAmount.Enabled = l_BlnEnabled;
      labelDate.Enabled = l_BlnEnabled;
      labelDividendAmount.Enabled = l_BlnEnabled;
      labelCommissionsAmount.Enabled = l_BlnEnabled;
      if (l_BlnEnabled) return;
      numericDividendAmount.Value = 1;
      numericCommissionsAmount.Value = 1;
      dateTimeInput1.LockUpdateChecked = false;
    }
    
    private void ButtonCreateSecurity_Click(System.Object p_Sender, System.EventArgs p_Event)
    {
      if (global::ConnectionHolder.Connection2 == null || global::ConnectionHolder.Connection2.State != System.Data.ConnectionState.Open) return;
      if (System.String.IsNullOrEmpty(TxtSearch.Text))
      {
        SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.CodeRequiredMessage(), true, null);
        TxtSearch.Focus();
        return;
      }
      System.String l_StrCommand = StringLookup.Get(961377261, null, 1, 12L);
      if (SymbolManager2.Resources.Forms.FormLegend.ShowAllRecords())
      {
        l_StrCommand = l_StrCommand + SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224320747, null, 8);
      }
      else
      {
        l_StrCommand = l_StrCommand + DataFeedForm2.DecodeText(30, 1071698047, 5);
      }
      System.Int64 l_LngCount = 0L;
      using (MySql.Data.MySqlClient.MySqlCommand l_CmdCount = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
      {
        MySql.Data.MySqlClient.MySqlParameter l_ParCode = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961375549, null, 0, 11L), MySql.Data.MySqlClient.MySqlDbType.String);
        l_ParCode.Value = TxtSearch.Text;
        l_CmdCount.Parameters.Add(l_ParCode);
        MySql.Data.MySqlClient.MySqlParameter l_ParUser = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373803, null, 2, 0L), MySql.Data.MySqlClient.MySqlDbType.Int32);
        l_ParUser.Value = DataGridForm.ComputeCode();
        l_CmdCount.Parameters.Add(l_ParUser);
        l_LngCount = (System.Int64) l_CmdCount.ExecuteScalar();
      }
      if (l_LngCount > 0L)
      {
        SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.CodeExistsMessage(), true, null);
        TxtSearch.Focus();
        return;
      }
      System.Boolean l_BlnSaved = false;
      using (SymbolManagerConnector.POTransaction l_Transaction = new SymbolManagerConnector.POTransaction(global::ConnectionHolder.Connection2))
      {
        try
        {
          l_StrCommand = DataFeedForm.LookupText(12L, 8, 851692637);
          System.Object l_ObjDate = null;
          if (dateTimeInput1.Enabled && dateTimeInput1.LockUpdateChecked)
          {
            System.DateTime l_DtmValue = dateTimeInput1.Value;
            l_ObjDate = l_DtmValue.Date;
          }
          System.Int32 l_EnProduct = -1; // Продукт
          System.Int32 l_EnExchange = -1; // Биржа
          System.Int32 l_EnMarket = -1; // Рынок
          System.Int32 l_EnTimeZone = -1; // Временная зона
          System.Int32 l_EnCurrency = -1; // Валюта
          beeUI.ComboItem l_ItmProduct = m_ProductsCmb.SelectedItem as beeUI.ComboItem;
          if (l_ItmProduct != null)
          {
            try
            {
              l_EnProduct = (System.Int32) l_ItmProduct.Value;
            }
            catch
            {
              SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
              m_ProductsCmb.Focus();
              return;
            }
          }
          beeUI.ComboItem l_ItmExchange = m_ExchangeCmb.SelectedItem as beeUI.ComboItem;
          if (l_ItmExchange != null)
          {
            try
            {
              l_EnExchange = (System.Int32) l_ItmExchange.Value;
            }
            catch
            {
              SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
              m_ExchangeCmb.Focus();
              return;
            }
          }
          beeUI.ComboItem l_ItmMarket = m_MarketCmb.SelectedItem as beeUI.ComboItem;
          if (l_ItmMarket != null)
          {
            try
            {
              l_EnMarket = (System.Int32) l_ItmMarket.Value;
            }
            catch
            {
              SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
              m_MarketCmb.Focus();
              return;
            }
          }
          beeUI.ComboItem l_ItmTimeZone = m_TimeZoneCmb.SelectedItem as beeUI.ComboItem;
          if (l_ItmTimeZone != null)
          {
            try
            {
              l_EnTimeZone = (System.Int32) l_ItmTimeZone.Value;
            }
            catch
            {
              SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
              m_TimeZoneCmb.Focus();
              return;
            }
          }
          beeUI.ComboItem l_ItmCurrency = m_CurrencyCmb.SelectedItem as beeUI.ComboItem;
          if (l_ItmCurrency != null)
          {
            try
            {
              l_EnCurrency = (System.Int32) l_ItmCurrency.Value;
            }
            catch
            {
              SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
              m_CurrencyCmb.Focus();
              return;
            }
          }
          if (l_EnProduct < 1 || l_EnExchange < 1 || l_EnMarket < 1 || l_EnTimeZone < 1 || l_EnCurrency < 1)
          {
            SymbolManager2.Resources.Forms.FormLegend.ShowMessage(SymbolManager2.Resources.NewSecurities.Common.DialogTitle(), SymbolManager2.Resources.NewSecurities.Common.MissingValueMessage(), true, null);
            m_ProductsCmb.Focus();
            return;
          }
          using (MySql.Data.MySqlClient.MySqlCommand l_CmdInsert = new MySql.Data.MySqlClient.MySqlCommand(l_StrCommand, global::ConnectionHolder.Connection2))
          {
            MySql.Data.MySqlClient.MySqlParameter l_ParUser = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961373806, null, 7, 4L), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParUser.Value = DataGridForm.ComputeCode();
            l_CmdInsert.Parameters.Add(l_ParUser);
            MySql.Data.MySqlClient.MySqlParameter l_ParCode = new MySql.Data.MySqlClient.MySqlParameter(StringLookup.Get(961375546, null, 7, 9L), MySql.Data.MySqlClient.MySqlDbType.String);
            l_ParCode.Value = TxtSearch.Text;
            l_CmdInsert.Parameters.Add(l_ParCode);
            MySql.Data.MySqlClient.MySqlParameter l_ParDescription = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(5L, 1, 851693392), MySql.Data.MySqlClient.MySqlDbType.String);
            l_ParDescription.Value = TxtImportDescription.Text;
            l_CmdInsert.Parameters.Add(l_ParDescription);
            MySql.Data.MySqlClient.MySqlParameter l_ParDate = new MySql.Data.MySqlClient.MySqlParameter(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224313652, null, 2), MySql.Data.MySqlClient.MySqlDbType.Date);
            l_ParDate.Value = l_ObjDate;
            l_CmdInsert.Parameters.Add(l_ParDate);
            MySql.Data.MySqlClient.MySqlParameter l_ParDividend = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(12L, 5, 851696321), MySql.Data.MySqlClient.MySqlDbType.Double);
            l_ParDividend.Value = numericDividendAmount.Value;
            l_CmdInsert.Parameters.Add(l_ParDividend);
            MySql.Data.MySqlClient.MySqlParameter l_ParCommissions = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(12L, 5, 851696370), MySql.Data.MySqlClient.MySqlDbType.Double);
            l_ParCommissions.Value = numericCommissionsAmount.Value;
            l_CmdInsert.Parameters.Add(l_ParCommissions);
            MySql.Data.MySqlClient.MySqlParameter l_ParProduct = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(6L, 8, 851696355), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParProduct.Value = l_EnProduct;
            l_CmdInsert.Parameters.Add(l_ParProduct);
            MySql.Data.MySqlClient.MySqlParameter l_ParExchange = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(7L, 7, 851697043), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParExchange.Value = l_EnExchange;
            l_CmdInsert.Parameters.Add(l_ParExchange);
            MySql.Data.MySqlClient.MySqlParameter l_ParMarket = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm2.DecodeText(22, 1071697959, 1), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParMarket.Value = l_EnMarket;
            l_CmdInsert.Parameters.Add(l_ParMarket);
            MySql.Data.MySqlClient.MySqlParameter l_ParTimeZone = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(4L, 3, 851696927), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParTimeZone.Value = l_EnTimeZone;
            l_CmdInsert.Parameters.Add(l_ParTimeZone);
            MySql.Data.MySqlClient.MySqlParameter l_ParCurrency = new MySql.Data.MySqlClient.MySqlParameter(DataFeedForm.LookupText(4L, 7, 851696904), MySql.Data.MySqlClient.MySqlDbType.Int32);
            l_ParCurrency.Value = l_EnCurrency;
            l_CmdInsert.Parameters.Add(l_ParCurrency);
            l_CmdInsert.ExecuteNonQuery();
            ReadSelectedIndex = (System.Int32) l_CmdInsert.LastInsertedId;
          }
          l_Transaction.Commit();
          l_BlnSaved = true;
        }
        catch (System.Exception l_ExpException)
        {
          l_Transaction.Rollback();
          zalneBex.Logger.SymbolManager.Error(l_ExpException);
          beeUI.beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle(), System.String.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorFormat(), calneVo.Extensions.ExtendedMessage(l_ExpException, -1)), true, null);
          m_ProductsCmb.Focus();
          return;
        }
      }
      if (!l_BlnSaved) return;
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    private System.ComponentModel.IContainer components = null;
    private DevComponents.DotNetBar.PanelEx panelMain;
    private beeUI.beeTableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.Label labelSearch;
    private System.Windows.Forms.Label labelExchange;
    private System.Windows.Forms.Label labelDate;
    private System.Windows.Forms.Label labelDividendAmount;
    private System.Windows.Forms.Label labelCommissionsAmount;
    private System.Windows.Forms.Label labelProducts;
    private System.Windows.Forms.Label labelMarket;
    private System.Windows.Forms.Label labelTimeZone;
    private System.Windows.Forms.Label labelCurrency;
    private DevComponents.DotNetBar.Controls.TextBoxX TxtSearch;
    private DevComponents.DotNetBar.Controls.ComboBoxEx m_ExchangeCmb;
    private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1;
    private beeUI.beeDoubleInput numericDividendAmount;
    private beeUI.beeDoubleInput numericCommissionsAmount;
    private DevComponents.DotNetBar.Controls.ComboBoxEx m_ProductsCmb;
    private DevComponents.DotNetBar.Controls.ComboBoxEx m_MarketCmb;
    private DevComponents.DotNetBar.Controls.ComboBoxEx m_TimeZoneCmb;
    private DevComponents.DotNetBar.Controls.ComboBoxEx m_CurrencyCmb;
    private DevComponents.DotNetBar.ButtonX buttonCreateSecurity;
    private DevComponents.DotNetBar.ButtonX buttonCancel;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Label labelDescription;
    private DevComponents.DotNetBar.Controls.TextBoxX TxtImportDescription;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrderForm));
      this.panelMain = new DevComponents.DotNetBar.PanelEx();
      this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
      this.labelSearch = new System.Windows.Forms.Label();
      this.labelExchange = new System.Windows.Forms.Label();
      this.labelDate = new System.Windows.Forms.Label();
      this.labelDividendAmount = new System.Windows.Forms.Label();
      this.labelCommissionsAmount = new System.Windows.Forms.Label();
      this.labelProducts = new System.Windows.Forms.Label();
      this.labelMarket = new System.Windows.Forms.Label();
      this.labelTimeZone = new System.Windows.Forms.Label();
      this.labelCurrency = new System.Windows.Forms.Label();
      this.TxtSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.m_ExchangeCmb = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.dateTimeInput1 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
      this.numericDividendAmount = new beeUI.beeDoubleInput();
      this.numericCommissionsAmount = new beeUI.beeDoubleInput();
      this.m_ProductsCmb = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.m_MarketCmb = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.m_TimeZoneCmb = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.m_CurrencyCmb = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.buttonCreateSecurity = new DevComponents.DotNetBar.ButtonX();
      this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
      this.labelTitle = new System.Windows.Forms.Label();
      this.labelDescription = new System.Windows.Forms.Label();
      this.TxtImportDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.panelMain.SuspendLayout();
      this.tableLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericDividendAmount)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericCommissionsAmount)).BeginInit();
      this.SuspendLayout();
      // 
      // panelMain
      // 
      this.panelMain.CanvasColor = System.Drawing.Color.Empty;
      this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelMain.Controls.Add(this.tableLayoutPanel);
      this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
      resources.ApplyResources(this.panelMain, DataFeedForm.LookupText(6L, 0, 851694387));
      this.panelMain.Name = DataFeedForm.LookupText(5L, 5, 851694390);
      this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelMain.Style.GradientAngle = 90;
      // 
      // tableLayoutPanel
      // 
      resources.ApplyResources(this.tableLayoutPanel, StringLookup.Get(961374070, null, 4, 5L));
      this.tableLayoutPanel.Controls.Add(this.labelSearch, 1, 2);
      this.tableLayoutPanel.Controls.Add(this.labelExchange, 1, 4);
      this.tableLayoutPanel.Controls.Add(this.labelDate, 1, 5);
      this.tableLayoutPanel.Controls.Add(this.labelDividendAmount, 1, 6);
      this.tableLayoutPanel.Controls.Add(this.labelCommissionsAmount, 1, 7);
      this.tableLayoutPanel.Controls.Add(this.labelProducts, 1, 8);
      this.tableLayoutPanel.Controls.Add(this.labelMarket, 1, 9);
      this.tableLayoutPanel.Controls.Add(this.labelTimeZone, 1, 10);
      this.tableLayoutPanel.Controls.Add(this.labelCurrency, 1, 11);
      this.tableLayoutPanel.Controls.Add(this.TxtSearch, 2, 2);
      this.tableLayoutPanel.Controls.Add(this.m_ExchangeCmb, 2, 4);
      this.tableLayoutPanel.Controls.Add(this.dateTimeInput1, 2, 5);
      this.tableLayoutPanel.Controls.Add(this.numericDividendAmount, 2, 6);
      this.tableLayoutPanel.Controls.Add(this.numericCommissionsAmount, 2, 7);
      this.tableLayoutPanel.Controls.Add(this.m_ProductsCmb, 2, 8);
      this.tableLayoutPanel.Controls.Add(this.m_MarketCmb, 2, 9);
      this.tableLayoutPanel.Controls.Add(this.m_TimeZoneCmb, 2, 10);
      this.tableLayoutPanel.Controls.Add(this.m_CurrencyCmb, 2, 11);
      this.tableLayoutPanel.Controls.Add(this.buttonCreateSecurity, 2, 13);
      this.tableLayoutPanel.Controls.Add(this.buttonCancel, 3, 13);
      this.tableLayoutPanel.Controls.Add(this.labelTitle, 1, 1);
      this.tableLayoutPanel.Controls.Add(this.labelDescription, 1, 3);
      this.tableLayoutPanel.Controls.Add(this.TxtImportDescription, 2, 3);
      this.tableLayoutPanel.Name = StringLookup.Get(961374071, null, 5, 9L);
      // 
      // labelSearch
      // 
      resources.ApplyResources(this.labelSearch, StringLookup.Get(961374073, null, 7, 11L));
      this.labelSearch.Name = StringLookup.Get(961374078, null, 0, 12L);
      // 
      // labelExchange
      // 
      resources.ApplyResources(this.labelExchange, DataFeedForm2.DecodeText(10, 1071695875, 4));
      this.labelExchange.Name = DataFeedForm2.DecodeText(6, 1071695887, 8);
      // 
      // labelDate
      // 
      resources.ApplyResources(this.labelDate, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(4L, 224314372, null, 7));
      this.labelDate.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224314368, null, 3);
      // 
      // labelDividendAmount
      // 
      resources.ApplyResources(this.labelDividendAmount, SymbolComboHelper.DecryptString(1814564118, 5, 6L, ';'));
      this.labelDividendAmount.Name = SymbolComboHelper.DecryptString(1814564114, 1, 11L, ';');
      // 
      // labelCommissionsAmount
      // 
      resources.ApplyResources(this.labelCommissionsAmount, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224316725, null, 1));
      this.labelCommissionsAmount.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224316721, null, 5);
      // 
      // labelProducts
      // 
      resources.ApplyResources(this.labelProducts, DataFeedForm.LookupText(10L, 5, 851695058));
      this.labelProducts.Name = DataFeedForm.LookupText(8L, 8, 851695071);
      // 
      // labelMarket
      // 
      resources.ApplyResources(this.labelMarket, SymbolComboHelper.DecryptString(1814563750, 1, 6L, 'ö'));
      this.labelMarket.Name = SymbolComboHelper.DecryptString(1814563744, 7, 12L, 'ä');
      // 
      // labelTimeZone
      // 
      resources.ApplyResources(this.labelTimeZone, DataFeedForm.LookupText(1L, 7, 851695063));
      this.labelTimeZone.Name = DataFeedForm.LookupText(14L, 8, 851695064);
      // 
      // labelCurrency
      // 
      resources.ApplyResources(this.labelCurrency, StringLookup.Get(961372249, null, 5, 3L));
      this.labelCurrency.Name = StringLookup.Get(961372244, null, 8, 7L);
      // 
      // TxtSearch
      // 
      this.TxtSearch.Border.Class = DataFeedForm2.DecodeText(28, 1071696305, 4);
      this.TxtSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tableLayoutPanel.SetColumnSpan(this.TxtSearch, 2);
      resources.ApplyResources(this.TxtSearch, StringDecoder.Decode('\u001E', 14, 1455498180, 8));
      this.TxtSearch.Name = StringDecoder.Decode('¶', 10, 1455498190, 2);
      this.TxtSearch.PreventEnterBeep = true;
      // 
      // m_ExchangeCmb
      // 
      this.tableLayoutPanel.SetColumnSpan(this.m_ExchangeCmb, 2);
      this.m_ExchangeCmb.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(7L, 224314382, null, 1);
      resources.ApplyResources(this.m_ExchangeCmb, DataFeedForm.LookupText(4L, 5, 851695048));
      this.m_ExchangeCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.m_ExchangeCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_ExchangeCmb.ForeColor = System.Drawing.Color.Black;
      this.m_ExchangeCmb.FormattingEnabled = true;
      this.m_ExchangeCmb.Name = DataFeedForm.LookupText(14L, 2, 851695055);
      this.m_ExchangeCmb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.m_ExchangeCmb.SelectedIndexChanged += new System.EventHandler(this.ExchangeCmb_SelectedIndexChanged);
      // 
      // dateTimeInput1
      // 
      this.dateTimeInput1.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224313695, null, 8);
      this.dateTimeInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput1.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.dateTimeInput1.ButtonDropDown.Visible = true;
      this.tableLayoutPanel.SetColumnSpan(this.dateTimeInput1, 2);
      resources.ApplyResources(this.dateTimeInput1, SymbolComboHelper.DecryptString(1814563179, 0, 7L, 'Ù'));
      this.dateTimeInput1.Format = DevComponents.Editors.eDateTimePickerFormat.Short;
      this.dateTimeInput1.IsPopupCalendarOpen = false;
      this.dateTimeInput1.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput1.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
      this.dateTimeInput1.MonthCalendar.ClearButtonVisible = true;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.dateTimeInput1.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput1.MonthCalendar.DisplayMonth = new System.DateTime(2018, 7, 1, 0, 0, 0, 0);
      this.dateTimeInput1.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.dateTimeInput1.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput1.MonthCalendar.TodayButtonVisible = true;
      this.dateTimeInput1.Name = SymbolComboHelper.DecryptString(1814563171, 8, 2L, '\u008C');
      this.dateTimeInput1.ShowCheckBox = true;
      this.dateTimeInput1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // numericDividendAmount
      // 
      LayoutBinder.ApplyInputFlag(this.numericDividendAmount, true);
      LayoutBinder.ApplyInputFlag(this.numericDividendAmount, false);
      this.numericDividendAmount.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(15L, 224313685, null, 2);
      this.numericDividendAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.numericDividendAmount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      this.tableLayoutPanel.SetColumnSpan(this.numericDividendAmount, 2);
      this.numericDividendAmount.DisplayFormat = DataFeedForm.LookupText(7L, 4, 851694411);
      resources.ApplyResources(this.numericDividendAmount, SymbolComboHelper.DecryptString(1814563176, 6, 7L, 't'));
      this.numericDividendAmount.Increment = 1D;
      this.numericDividendAmount.Name = SymbolComboHelper.DecryptString(1814563181, 3, 8L, '\u0082');
      this.numericDividendAmount.ShowUpDown = true;
      this.numericDividendAmount.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
      // 
      // numericCommissionsAmount
      // 
      LayoutBinder.ApplyInputFlag(this.numericCommissionsAmount, true);
      LayoutBinder.ApplyInputFlag(this.numericCommissionsAmount, false);
      this.numericCommissionsAmount.BackgroundStyle.Class = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(10L, 224313685, null, 2);
      this.numericCommissionsAmount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.numericCommissionsAmount.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      this.tableLayoutPanel.SetColumnSpan(this.numericCommissionsAmount, 2);
      this.numericCommissionsAmount.DisplayFormat = DataFeedForm.LookupText(11L, 1, 851694414);
      resources.ApplyResources(this.numericCommissionsAmount, DataFeedForm.LookupText(8L, 6, 851695040));
      this.numericCommissionsAmount.Increment = 1D;
      this.numericCommissionsAmount.Name = DataFeedForm.LookupText(10L, 6, 851695040);
      this.numericCommissionsAmount.ShowUpDown = true;
      this.numericCommissionsAmount.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
      // 
      // m_ProductsCmb
      // 
      this.tableLayoutPanel.SetColumnSpan(this.m_ProductsCmb, 2);
      this.m_ProductsCmb.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224314376, null, 7);
      resources.ApplyResources(this.m_ProductsCmb, StringDecoder.Decode('\u0083', 3, 1455498386, 1));
      this.m_ProductsCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.m_ProductsCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_ProductsCmb.ForeColor = System.Drawing.Color.Black;
      this.m_ProductsCmb.FormattingEnabled = true;
      this.m_ProductsCmb.Name = StringDecoder.Decode('ª', 15, 1455498391, 4);
      this.m_ProductsCmb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // m_MarketCmb
      // 
      this.tableLayoutPanel.SetColumnSpan(this.m_MarketCmb, 2);
      this.m_MarketCmb.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224314382, null, 1);
      resources.ApplyResources(this.m_MarketCmb, SymbolComboHelper.DecryptString(1814563866, 7, 2L, 'W'));
      this.m_MarketCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.m_MarketCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_MarketCmb.ForeColor = System.Drawing.Color.Black;
      this.m_MarketCmb.FormattingEnabled = true;
      this.m_MarketCmb.Name = SymbolComboHelper.DecryptString(1814563861, 8, 5L, '÷');
      this.m_MarketCmb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // m_TimeZoneCmb
      // 
      this.tableLayoutPanel.SetColumnSpan(this.m_TimeZoneCmb, 2);
      this.m_TimeZoneCmb.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224314378, null, 5);
      resources.ApplyResources(this.m_TimeZoneCmb, SymbolComboHelper.DecryptString(1814563871, 5, 7L, '\u0099'));
      this.m_TimeZoneCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.m_TimeZoneCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_TimeZoneCmb.ForeColor = System.Drawing.Color.Black;
      this.m_TimeZoneCmb.FormattingEnabled = true;
      this.m_TimeZoneCmb.Name = SymbolComboHelper.DecryptString(1814563864, 2, 3L, '×');
      this.m_TimeZoneCmb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // m_CurrencyCmb
      // 
      this.tableLayoutPanel.SetColumnSpan(this.m_CurrencyCmb, 2);
      this.m_CurrencyCmb.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(1L, 224314375, null, 8);
      resources.ApplyResources(this.m_CurrencyCmb, StringLookup.Get(961373367, null, 8, 9L));
      this.m_CurrencyCmb.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.m_CurrencyCmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_CurrencyCmb.ForeColor = System.Drawing.Color.Black;
      this.m_CurrencyCmb.FormattingEnabled = true;
      this.m_CurrencyCmb.Name = StringLookup.Get(961373368, null, 7, 3L);
      this.m_CurrencyCmb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // buttonCreateSecurity
      // 
      this.buttonCreateSecurity.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.buttonCreateSecurity, StringLookup.Get(961373248, null, 4, 8L));
      this.buttonCreateSecurity.Name = StringLookup.Get(961373251, null, 7, 2L);
      this.buttonCreateSecurity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.buttonCreateSecurity.Click += new System.EventHandler(this.ButtonCreateSecurity_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.buttonCancel, StringDecoder.Decode('§', 5, 1455498391, 1));
      this.buttonCancel.Name = StringDecoder.Decode('Ë', 14, 1455498384, 6);
      this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, StringDecoder.Decode('º', 5, 1455498395, 7));
      this.tableLayoutPanel.SetColumnSpan(this.labelTitle, 3);
      this.labelTitle.Name = StringDecoder.Decode('\u008B', 6, 1455498394, 6);
      // 
      // labelDescription
      // 
      resources.ApplyResources(this.labelDescription, SymbolComboHelper.DecryptString(1814563857, 1, 6L, 'N'));
      this.labelDescription.Name = SymbolComboHelper.DecryptString(1814563857, 1, 1L, 'Ã');
      // 
      // TxtImportDescription
      // 
      this.TxtImportDescription.Border.Class = DataFeedForm2.DecodeText(7, 1071696306, 7);
      this.TxtImportDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.tableLayoutPanel.SetColumnSpan(this.TxtImportDescription, 2);
      resources.ApplyResources(this.TxtImportDescription, StringLookup.Get(961373249, null, 0, 9L));
      this.TxtImportDescription.Name = StringLookup.Get(961373251, null, 2, 5L);
      this.TxtImportDescription.PreventEnterBeep = true;
      // 
      // PurchaseOrderForm
      // 
      resources.ApplyResources(this, StringLookup.Get(961374067, null, 5, 1L));
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelMain);
      this.DoubleBuffered = true;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = SymbolComboHelper.DecryptString(1814565247, 5, 1L, '-');
      this.panelMain.ResumeLayout(false);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericDividendAmount)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericCommissionsAmount)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
