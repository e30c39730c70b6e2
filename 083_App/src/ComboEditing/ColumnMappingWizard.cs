using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Properties;
using static SymbolManager2.Resources.Forms.OptionsPanel;
using calneVo;
using beeUI;

namespace ComboEditing
{
    internal sealed partial class ColumnMappingWizard : MetroForm
    {
        #region Variabili
        public int CurrentRecordId;
        private IContainer components;
        private Wizard setupWizard;
        private WizardPage wizardPage;
        private TextBoxX filterTextBox;
        private Label headerLabel;
        private WizardPage gridPage;
        private Label gridCaptionLabel;
        private beeSuperGrid dataGrid;
        private GridColumn nameColumn;
        private PanelEx gridPanelHost;
        private beeTableLayoutPanel layoutPanel;
        private PanelEx footerPanel;
        private ColumnOptions optionsPanel;
        #endregion

        #region Costruttore
        /// <summary>
        /// Builds the options panel before BuildLayout, since the layout code below uses
        /// optionsPanel and the controls BuildLayout creates.
        /// </summary>
        public ColumnMappingWizard()
        {
            this.optionsPanel = new ColumnOptions();
            this.BuildLayout();
            #region Formulario
            var url = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Resources.keyIconFolder, Resources.keyIconFile);
            // The icon is optional; when the file is absent the form keeps its default icon.
            if (File.Exists(url))
            {
                this.Icon = new Icon(url);
            }
            var dateFormat = CultureInfo.CurrentCulture.DateTimeFormat;
            #endregion

            // -1 marks a new record; PrepareCommissioni loads from the database only when the id
            // is above zero.
            this.CurrentRecordId = -1;
            #region Calendar
            optionsPanel.Months = new Dictionary<string, string>();
            optionsPanel.HMonths = new Dictionary<int, string>();
            // MonthNames has 13 entries for Gregorian cultures, the last being empty, so HMonths
            // keys run 0 to 12 with key 0 for the first month rather than 1.
            for (int i = 0; i < dateFormat.MonthNames.Length; i++)
            {
                optionsPanel.HMonths.Add(i, dateFormat.MonthNames[i]);
            }
            #endregion
            // Aligns the label's bottom edge at 69 pixels whatever its height; a 20-pixel label
            // gets Top 49.
            this.headerLabel.Top = 69 - this.headerLabel.Height;
            this.optionsPanel.CaptionLabel.Top = 69 - this.optionsPanel.CaptionLabel.Height;
            this.dataGrid.Font = this.Font;
            this.dataGrid.PrimaryGrid.ShowRowHeaders = false;
            this.dataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            this.dataGrid.PrimaryGrid.MultiSelect = true;
            this.dataGrid.PrimaryGrid.ShowTreeButtons = false;
            this.dataGrid.PrimaryGrid.EnableColumnFiltering = true;
            this.dataGrid.PrimaryGrid.EnableFiltering = true;
            this.dataGrid.PrimaryGrid.EnableRowFiltering = true;
            this.dataGrid.BeginEdit += new EventHandler<GridEditEventArgs>(PopulateEditor);
            this.dataGrid.EndEdit += new EventHandler<GridEditEventArgs>(ValidateCellEdit);
            this.dataGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(FormatCellValue);
            int luminance = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            this.setupWizard.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // Luminance above 127 counts as a light canvas, so text goes black; otherwise white.
            Color color = luminance > 127
                ? Color.Black
                : Color.White;
            this.setupWizard.ForeColor = color;
            this.setupWizard.HeaderStyle.BackColor = (luminance > 127
                ? StyleManager.MetroColorGeneratorParameters.CanvasColor.Darken(double.NaN)
                : StyleManager.MetroColorGeneratorParameters.CanvasColor.Lighten(double.NaN));
            // Recomputed because the header background differs from the canvas, and its text
            // colour must contrast with the header itself.
            luminance = this.setupWizard.HeaderStyle.BackColor.Luminance();
            color = luminance > 127
                ? Color.Black
                : Color.White;
            this.setupWizard.HeaderStyle.TextColor = color;
            // Footer copies the header colours so both bands match.
            this.setupWizard.FooterStyle.BackColor = this.setupWizard.HeaderStyle.BackColor;
            this.setupWizard.FooterStyle.TextColor = this.setupWizard.HeaderStyle.TextColor;
            this.optionsPanel.ContentPanel.BackColor = this.BackColor;
            this.optionsPanel.ContentPanel.ForeColor = this.ForeColor;
        }
        #endregion

        #region Metodi
        #region PrepareCommissioni
        public void PrepareCommissioni()
        {
            // Does nothing unless the shared connection exists and is open, so the form stays as
            // it was when the database is unavailable.
            if (ConnectionHolder.Connection != null && ConnectionHolder.Connection.State == ConnectionState.Open)
            {
                PopulateTimeZones();
                // Only a positive id identifies a stored type; zero or -1 takes the empty-form
                // branch.
                if (CurrentRecordId > 0)
                {
                    String nomeTipologia = String.Empty, Commissioni = String.Empty;
                    using (var dbCommand = new MySqlCommand("SELECT symbolmanager.tipologie_commissioni.tipologia,symbolmanager.tipologie_commissioni.commissionibar FROM symbolmanager.tipologie_commissioni WHERE symbolmanager.tipologie_commissioni.idtipologia=?Id", ConnectionHolder.Connection))
                    {
                        var parameter = new MySqlParameter("?Id", MySqlDbType.Int32);
                        parameter.Value = this.CurrentRecordId;
                        dbCommand.Parameters.Add(parameter);
                        using (var dataReader = dbCommand.ExecuteReader())
                        {
                            // If several rows match, the last one wins; if none match, both values
                            // stay empty and the form is filled with empty text.
                            while (dataReader.Read())
                            {
                                nomeTipologia = dataReader.GetString(0);
                                // A NULL commission column is read as empty text, so a type without a
                                // commission scheme still loads.
                                Commissioni = dataReader.IsDBNull(1) ? String.Empty : dataReader.GetString(1);
                            }
                            dataReader.Close();
                        }
                    }
                    filterTextBox.Text = nomeTipologia;
                    SelectComboItemByKey(Commissioni);
                    LoadGridRows();
                }
                else
                {
                    filterTextBox.Text = string.Empty;
                    SelectComboItemByKey(BrokerCostForm.DecodeString(6, 12L, 1351614185));
                    // Clears the grid's content, then its rows, then asks for a repaint so no rows
                    // from a previously edited type remain visible.
                    dataGrid.PrimaryGrid.ClearAll();
                    dataGrid.PrimaryGrid.Rows.Clear();
                    dataGrid.PrimaryGrid.InvalidateRender();
                }
            }
        }
        #endregion
        #endregion
    }
}
