/*
 * A dialog that edits one settings record tied to a broker: an account text, a time zone from the
 * system list and a currency from a combo. The constructor fills both combos, then LoadSettings
 * reads the broker's stored currency and the record's own fields through the shared
 * ConnectionHolder.cn connection, which must already be open. On OK the record is inserted or
 * updated together with a change row in one transaction. If the chosen currency differs from the
 * loaded one, a second transaction runs before the form closes with DialogResult.OK. Static
 * helpers delete a record, check ownership and update a status on that same connection.
 */
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using SymbolManagerConnector;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Forms
{
	internal sealed class SettingsEditorForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Stays -1 until a record is loaded or inserted; any value below 1 is treated as a new
		/// record by LoadSettings and okButton_Click.
		/// </summary>
		private int recordId;
		private int brokerId;
		/// <summary>
		/// Currency read by LoadSettings and compared on OK to detect a change; it stays -1 when
		/// neither query returns a row.
		/// </summary>
		private int currencyId;
		/// <summary>
		/// When true, OK skips saving the record and only the currency step runs; the currency
		/// combo stays enabled in this mode.
		/// </summary>
		private bool readOnly;
		private IContainer components;
		private PanelEx panel;
		private beeTableLayoutPanel layoutPanel;
		private System.Windows.Forms.Label accountLabel;
		private System.Windows.Forms.Label brokerNameLabel;
		private System.Windows.Forms.Label timeZoneLabel;
		private System.Windows.Forms.Label currencyLabel;
		private TextBoxX accountBox;
		private ComboBoxEx timeZoneCombo;
		private ComboBoxEx currencyCombo;
		private ButtonX okButton;
		private ButtonX cancelButton;

		/// <summary>
		/// After a successful insert this holds the new row's id; after a failed save it is
		/// restored to the value it had before OK.
		/// </summary>
		public int CurrentId
		{
			get { return this.recordId; }
		}

		/// <summary>
		/// The order matters: recordId and brokerId must be set, and both combos filled, before
		/// LoadSettings runs, since it reads those ids and selects items in the combos.
		/// </summary>
		public SettingsEditorForm(int settingsId, int brokerId, string brokerName, bool isReadOnly)
		{
			this.recordId = -1;
			this.brokerId = -1;
			this.currencyId = -1;
			this.InitializeComponent();
			// The icon is loaded from a file under the application base directory.
			this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(3L, 224314721, null, 5), DataFeedForm2.DecodeText(1, 1071696220, 1)));
			this.brokerNameLabel.Text = brokerName;
			this.recordId = settingsId;
			this.brokerId = brokerId;
			this.accountBox.Text = string.Empty;
			this.LoadTimeZones();
			SymbolComboHelper.FillSymbolCombo(this.currencyCombo);
			this.LoadSettings();
			this.readOnly = isReadOnly;
			this.accountBox.Enabled = !isReadOnly;
			this.timeZoneCombo.Enabled = !isReadOnly;
		}

		/// <summary>
		/// Each item shows zone.DisplayName and carries zone.Id as its value, which SelectTimeZone
		/// matches and OK saves. The drop-down is widened only if the longest name is wider than
		/// the combo. For example, with a longest name of 420 pixels, a 300-pixel combo and a
		/// 17-pixel scroll bar, DropDownWidth becomes 420 + 17 + 8 = 445.
		/// </summary>
		private void LoadTimeZones()
		{
			int maxWidth = 0;
			this.timeZoneCombo.BeginUpdate();
			try
			{
				this.timeZoneCombo.Items.Clear();
				foreach (TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones())
				{
					ComboItem item = new ComboItem(zone.DisplayName, zone.Id);
					this.timeZoneCombo.Items.Add(item);
					Size size = TextRenderer.MeasureText(zone.DisplayName, this.Font);
					if (size.Width > maxWidth)
					{
						maxWidth = size.Width;
					}
				}
				if (maxWidth > this.timeZoneCombo.Width)
				{
					this.timeZoneCombo.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
				}
			}
			catch (Exception ex)
			{
				Logger.SymbolManager.Error(ex);
			}
			finally
			{
				// EndUpdate always pairs with BeginUpdate, even after an error. Preselecting the
				// first zone gives a new record a valid choice; LoadSettings may replace it.
				this.timeZoneCombo.EndUpdate();
				if (this.timeZoneCombo.Items.Count > 0)
				{
					this.timeZoneCombo.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Returns without touching the form for a new record, an invalid broker or a closed
		/// connection. Otherwise the first query, by broker and a computed code, gives the
		/// currency. The second, by recordId, reads the account (column 0), time zone id (column 1)
		/// and currency (column 2).
		/// </summary>
		private void LoadSettings()
		{
			if (this.recordId < 1 || this.brokerId < 1)
			{
				return;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			this.currencyId = -1;
			using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(20, 1071697402, 1), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373793, null, 1, 14L), MySqlDbType.Int32)
				{
					Value = this.brokerId
				});
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373793, null, 8, 11L), MySqlDbType.Int32)
				{
					Value = DataGridForm.ComputeCode('Ϩ', 901)
				});
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						this.currencyId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('s', 11, 1455499237, 6), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 2L, '±'), MySqlDbType.Int32)
				{
					Value = this.recordId
				});
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						this.accountBox.Text = reader.GetString(0);
						// A stored zone id that is not in the system list leaves the first zone
						// selected.
						this.SelectTimeZone(reader.GetString(1));
						// The record's own currency is used only when the first query found no
						// row.
						if (this.currencyId < 0)
						{
							this.currencyId = reader.GetInt32(2);
						}
						SymbolComboHelper.SelectItemByValue(this.currencyCombo, this.currencyId);
					}
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Compares each item's Value as a string and selects the first match; with no match the
		/// selection is left as it was.
		/// </summary>
		private void SelectTimeZone(string timeZoneId)
		{
			try
			{
				int count = this.timeZoneCombo.Items.Count;
				for (int i = 0; i < count; i++)
				{
					ComboItem item = this.timeZoneCombo.Items[i] as ComboItem;
					if (item != null && item.Value.ToString() == timeZoneId)
					{
						this.timeZoneCombo.SelectedIndex = i;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.SymbolManager.Error(ex);
			}
		}

		/// <summary>
		/// The first two guards return silently and leave the dialog open; an empty account moves
		/// focus to the box instead of saving.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (this.brokerId < 1)
			{
				return;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			if (string.IsNullOrEmpty(this.accountBox.Text))
			{
				this.accountBox.Focus();
				return;
			}
			if (!this.readOnly)
			{
				string timeZone = string.Empty;
				ComboItem item = this.timeZoneCombo.SelectedItem as ComboItem;
				if (item == null)
				{
					this.timeZoneCombo.Focus();
					return;
				}
				try
				{
					timeZone = item.Value.ToString();
				}
				catch
				{
					timeZone = string.Empty;
				}
				if (string.IsNullOrEmpty(timeZone))
				{
					this.timeZoneCombo.Focus();
					return;
				}
				bool saved = false;
				// previousId lets a failed save restore recordId, which InsertSettings may already
				// have changed before the error.
				int previousId = this.recordId;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						if (this.recordId >= 1)
						{
							this.UpdateSettings(timeZone);
						}
						else
						{
							// InsertSettings sets recordId from the new row's id, which
							// AddSecurityEntry uses after the commit.
							this.InsertSettings(timeZone);
						}
						// The change row is written in the same transaction, so it and the
						// settings row commit or roll back together.
						this.RecordChange();
						transaction.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						this.recordId = previousId;
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle, string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}
				if (!saved)
				{
					return;
				}
				// Only a newly inserted record is added to the broker grid, after the commit and
				// with the id set by InsertSettings.
				if (previousId < 1)
				{
					BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.BARCHART, this.brokerId, this.recordId);
				}
			}
			// With no currency selected (value below 1) the form closes as OK without the currency
			// step.
			int selectedCurrency = SymbolComboHelper.GetSelectedValue(this.currencyCombo);
			if (selectedCurrency < 1)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}
			// Runs only when the selection differs from currencyId. For example, loaded 3 and
			// selected 3 skips to closing. The first command binds the broker and a computed code,
			// the second the broker, current user and chosen currency. A failure here keeps the
			// dialog open, even though the record save above has already been committed.
			if (selectedCurrency != this.currencyId)
			{
				bool currencySaved = false;
				using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
				{
					try
					{
						using (MySqlCommand command = new MySqlCommand(DataFeedForm2.DecodeText(28, 1071697299, 7), ConnectionHolder.cn))
						{
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373795, null, 3, 3L), MySqlDbType.Int32)
							{
								Value = this.brokerId
							});
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373793, null, 8, 1L), MySqlDbType.Int32)
							{
								Value = DataGridForm.ComputeCode('ʔ', 761)
							});
							command.ExecuteNonQuery();
						}
						using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814563887, 6, 7L, 'Ú'), ConnectionHolder.cn))
						{
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373797, null, 5, 0L), MySqlDbType.Int32)
							{
								Value = this.brokerId
							});
							command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373804, null, 5, 7L), MySqlDbType.Int32)
							{
								Value = UserInfo.SymbolManagerID
							});
							command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 1, 11L, '\u0086'), MySqlDbType.Int32)
							{
								Value = selectedCurrency
							});
							command.ExecuteNonQuery();
						}
						transaction.Commit();
						currencySaved = true;
					}
					catch (Exception ex)
					{
						transaction.Rollback();
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.ErrorTitle, string.Format(SymbolManager2.Resources.NewSecurities.Common.SaveErrorMessage, calneVo.Extensions.ExtendedMessage(ex, -1)), true, null);
					}
				}
				if (!currencySaved)
				{
					return;
				}
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Binds a computed code, the broker, the account text, the time zone and the selected
		/// currency. It then stores the new row's id in recordId, cast from the long
		/// LastInsertedId.
		/// </summary>
		private void InsertSettings(string timeZone)
		{
			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373376, null, 3, 2L), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373793, null, 8, 13L), MySqlDbType.Int32)
				{
					Value = DataGridForm.ComputeCode('\u0001', 108)
				});
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373794, null, 2, 7L), MySqlDbType.Int32)
				{
					Value = this.brokerId
				});
				command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(10L, 4, 851693944), MySqlDbType.String)
				{
					Value = this.accountBox.Text
				});
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373623, null, 0, 0L), MySqlDbType.String)
				{
					Value = timeZone
				});
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 1, 1L, '\u0094'), MySqlDbType.Int32)
				{
					Value = SymbolComboHelper.GetSelectedValue(this.currencyCombo)
				});
				command.ExecuteNonQuery();
				this.recordId = (int)command.LastInsertedId;
			}
		}

		/// <summary>
		/// Updates the row identified by recordId with the account, time zone and selected
		/// currency; the broker is not rebound.
		/// </summary>
		private void UpdateSettings(string timeZone)
		{
			using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('\u0080', 11, 1455499051, 1), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 1L, '"'), MySqlDbType.Int32)
				{
					Value = this.recordId
				});
				command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(0L, 8, 851693940), MySqlDbType.String)
				{
					Value = this.accountBox.Text
				});
				command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373618, null, 5, 9L), MySqlDbType.String)
				{
					Value = timeZone
				});
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 1, 1L, '¨'), MySqlDbType.Int32)
				{
					Value = SymbolComboHelper.GetSelectedValue(this.currencyCombo)
				});
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Writes two fixed strings, the broker id and the current UTC time as one change row.
		/// </summary>
		private void RecordChange()
		{
			using (MySqlCommand command = new MySqlCommand(StringLookup.Get(961373830, null, 1, 9L), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(15, 1071696296, 5), MySqlDbType.String)
				{
					Value = DataFeedForm2.DecodeText(27, 1071696930, 3)
				});
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564162, 0, 2L, '\u0004'), MySqlDbType.String)
				{
					Value = StringDecoder.Decode('À', 4, 1455498659, 5)
				});
				command.Parameters.Add(new MySqlParameter(DataFeedForm.LookupText(5L, 4, 851693977), MySqlDbType.Int32)
				{
					Value = this.brokerId
				});
				command.Parameters.Add(new MySqlParameter(DataFeedForm2.DecodeText(21, 1071696288, 3), MySqlDbType.DateTime)
				{
					Value = DateTime.UtcNow
				});
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The statement depends on the access check: with full access only the id is bound,
		/// otherwise an extra parameter from a computed code is added. Returns true only when the
		/// commit succeeds and at least one row is affected. An id that matches nothing returns
		/// false, and errors are only logged.
		/// </summary>
		public static bool DeleteById(int id)
		{
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			string sql = string.Empty;
			MySqlParameter userParameter = null;
			bool ok = false;
			int affected = 0;
			if (SymbolManager2.Resources.Forms.FormLegend.HasFullAccess('˔', 719))
			{
				sql = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(14L, 224313805, null, 1);
			}
			else
			{
				sql = StringDecoder.Decode('\u0098', 11, 1455499099, 8);
				userParameter = new MySqlParameter(StringLookup.Get(961373801, null, 0, 4L), MySqlDbType.Int32)
				{
					Value = DataGridForm.ComputeCode('Ǖ', 440)
				};
			}
			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.cn))
					{
						command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564185, 2, 6L, 'ÿ'), MySqlDbType.Int32)
						{
							Value = id
						});
						if (userParameter != null)
						{
							command.Parameters.Add(userParameter);
						}
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					ok = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!ok)
			{
				return false;
			}
			return affected > 0;
		}

		/// <summary>
		/// The connection check comes first, so a closed connection gives false even for an id
		/// below 1. An id below 1 and full access both give true. Otherwise the owner is read from
		/// column 0; with no row it stays -1 and is compared with UserInfo.SymbolManagerID.
		/// </summary>
		public static bool IsOwnedByCurrentUser(int id)
		{
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			if (id < 1)
			{
				return true;
			}
			if (SymbolManager2.Resources.Forms.FormLegend.HasFullAccess('Ϗ', 980))
			{
				return true;
			}
			int ownerId = -1;
			using (MySqlCommand command = new MySqlCommand(StringDecoder.Decode('z', 9, 1455498890, 7), ConnectionHolder.cn))
			{
				command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564188, 7, 12L, '\u0096'), MySqlDbType.Int32)
				{
					Value = id
				});
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						ownerId = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			return ownerId == UserInfo.SymbolManagerID;
		}

		/// <summary>
		/// A userId below 1, including the default -1, is replaced by a computed code. Returns true
		/// only when the commit succeeds and the statement affects at least one row; errors are
		/// logged, not shown.
		/// </summary>
		public static bool TryUpdateStatus(int id, int userId = -1)
		{
			if (id < 1)
			{
				return false;
			}
			if (ConnectionHolder.cn == null || ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return false;
			}
			bool ok = false;
			int affected = 0;
			int targetUser = (userId >= 1) ? userId : DataGridForm.ComputeCode('\u0015', 120);
			using (POTransaction transaction = new POTransaction(ConnectionHolder.cn))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(DataFeedForm.LookupText(14L, 2, 851694095), ConnectionHolder.cn))
					{
						command.Parameters.Add(new MySqlParameter(SymbolComboHelper.DecryptString(1814564187, 0, 9L, '\u00A0'), MySqlDbType.Int32)
						{
							Value = id
						});
						command.Parameters.Add(new MySqlParameter(StringLookup.Get(961373803, null, 2, 1L), MySqlDbType.Int32)
						{
							Value = targetUser
						});
						affected = command.ExecuteNonQuery();
					}
					transaction.Commit();
					ok = true;
				}
				catch (Exception ex)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(ex);
				}
			}
			if (!ok)
			{
				return false;
			}
			return affected > 0;
		}

		/// <summary>
		/// Disposes the designer's component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a grid layout: broker name on row 1 spanning three columns, then account, time
		/// zone and currency on rows 2 to 4, and the buttons on row 6. Only okButton gets a Click
		/// handler. cancelButton closes the dialog through its DialogResult of Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsEditorForm));
			this.panel = new PanelEx();
			this.layoutPanel = new beeTableLayoutPanel();
			this.accountLabel = new System.Windows.Forms.Label();
			this.brokerNameLabel = new System.Windows.Forms.Label();
			this.timeZoneLabel = new System.Windows.Forms.Label();
			this.currencyLabel = new System.Windows.Forms.Label();
			this.accountBox = new TextBoxX();
			this.timeZoneCombo = new ComboBoxEx();
			this.currencyCombo = new ComboBoxEx();
			this.okButton = new ButtonX();
			this.cancelButton = new ButtonX();
			this.panel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			this.panel.CanvasColor = Color.Empty;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.layoutPanel);
			this.panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panel, DataFeedForm2.DecodeText(4, 1071695876, 3));
			this.panel.Name = DataFeedForm2.DecodeText(31, 1071695887, 8);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			resources.ApplyResources(this.layoutPanel, DataFeedForm2.DecodeText(20, 1071697153, 0));
			this.layoutPanel.Controls.Add(this.accountLabel, 1, 2);
			this.layoutPanel.Controls.Add(this.brokerNameLabel, 1, 1);
			this.layoutPanel.Controls.Add(this.timeZoneLabel, 1, 3);
			this.layoutPanel.Controls.Add(this.currencyLabel, 1, 4);
			this.layoutPanel.Controls.Add(this.accountBox, 2, 2);
			this.layoutPanel.Controls.Add(this.timeZoneCombo, 2, 3);
			this.layoutPanel.Controls.Add(this.currencyCombo, 2, 4);
			this.layoutPanel.Controls.Add(this.okButton, 2, 6);
			this.layoutPanel.Controls.Add(this.cancelButton, 3, 6);
			this.layoutPanel.Name = DataFeedForm2.DecodeText(15, 1071697158, 7);
			resources.ApplyResources(this.accountLabel, SymbolComboHelper.DecryptString(1814564112, 3, 7L, '¦'));
			this.accountLabel.Name = SymbolComboHelper.DecryptString(1814564114, 1, 7L, 'Æ');
			resources.ApplyResources(this.brokerNameLabel, StringLookup.Get(961373607, null, 4, 8L));
			this.layoutPanel.SetColumnSpan(this.brokerNameLabel, 3);
			this.brokerNameLabel.Name = StringLookup.Get(961373601, null, 2, 2L);
			resources.ApplyResources(this.timeZoneLabel, StringDecoder.Decode('Ý', 3, 1455498992, 0));
			this.timeZoneLabel.Name = StringDecoder.Decode('6', 15, 1455498998, 6);
			resources.ApplyResources(this.currencyLabel, DataFeedForm2.DecodeText(16, 1071696956, 8));
			this.currencyLabel.Name = DataFeedForm2.DecodeText(2, 1071696947, 7);
			this.accountBox.Border.Class = DataFeedForm2.DecodeText(19, 1071696305, 4);
			this.accountBox.Border.CornerType = eCornerType.Square;
			this.layoutPanel.SetColumnSpan(this.accountBox, 2);
			resources.ApplyResources(this.accountBox, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(4L, 224313772, null, 5));
			this.accountBox.Name = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(8L, 224313772, null, 5);
			this.accountBox.PreventEnterBeep = true;
			this.layoutPanel.SetColumnSpan(this.timeZoneCombo, 2);
			this.timeZoneCombo.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314379, null, 4);
			resources.ApplyResources(this.timeZoneCombo, DataFeedForm.LookupText(4L, 0, 851694170));
			this.timeZoneCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.timeZoneCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.timeZoneCombo.FormattingEnabled = true;
			this.timeZoneCombo.Name = DataFeedForm.LookupText(11L, 2, 851694168);
			this.timeZoneCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.layoutPanel.SetColumnSpan(this.currencyCombo, 2);
			this.currencyCombo.DisplayMember = SymbolManager2.Resources.Forms.OptionsPanel.LookupText(4L, 224314382, null, 1);
			resources.ApplyResources(this.currencyCombo, DataFeedForm.LookupText(5L, 0, 851694167));
			this.currencyCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.currencyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.currencyCombo.FormattingEnabled = true;
			this.currencyCombo.Name = DataFeedForm.LookupText(9L, 8, 851694175);
			this.currencyCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.okButton, DataFeedForm2.DecodeText(25, 1071696947, 2));
			this.okButton.Name = DataFeedForm2.DecodeText(11, 1071696951, 6);
			this.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, SymbolComboHelper.DecryptString(1814564016, 6, 6L, '\u0097'));
			this.cancelButton.Name = SymbolComboHelper.DecryptString(1814564021, 3, 13L, '¼');
			this.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			resources.ApplyResources(this, StringLookup.Get(961374078, null, 8, 15L));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringLookup.Get(961373606, null, 0, 8L);
			this.panel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
