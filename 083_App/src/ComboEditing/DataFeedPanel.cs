/*
 * Edits a name and a description and saves them in a MySQL transaction on the shared
 * ConnectionHolder.Connection. The caller sets fieldLabel, defaultText and rowCount, then calls
 * RefreshFields to fill the two text boxes. The save handler checks the connection and both
 * fields. It then takes the update path when rowCount is positive and the insert path otherwise,
 * and raises SaveCompleted only if no exception occurred. The close handler just raises
 * CloseRequested, so the host decides what happens to the panel.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using MySql.Data.MySqlClient;
using beeUI;
using calneVo;
using zalneBex;

using SymbolManagerConnector;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal sealed partial class DataFeedPanel:UserControl
	{
		public event EventHandler CloseRequested;
		public event EventHandler SaveCompleted;
		/// <summary>
		/// Selects the save path. Any value above zero takes the update path and is also bound
		/// there as the integer parameter, so 5 saves with 5. A value of 0 or below takes the
		/// insert path.
		/// </summary>
		public int rowCount;
		public string fieldLabel;
		public string defaultText;
		private Label labelDescription;
		private ButtonX buttonSave;
		private beeTableLayoutPanel tableLayoutPanel;
		private TextBoxX textBoxDescription;
		/// <summary>
		/// Holds textBoxFilter, the name box read by the save and focus handlers, and the
		/// components container released in Dispose.
		/// </summary>
		private CommissionGridForm.ControlBag controls = new CommissionGridForm.ControlBag();
		
		public DataFeedPanel()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Copies fieldLabel and defaultText into the controls only at call time, so changes made
		/// to those fields afterwards appear only after another call.
		/// </summary>
		public void RefreshFields()
		{
			ParameterNames.AssignText(controls.textBoxFilter,fieldLabel,1001,'ϭ');
			textBoxDescription.Text = defaultText;
		}
		
		void SaveButtonClick(object sender, EventArgs e)
		{
			// With no connection, or one whose state is not Open, the click returns without any
			// message and SaveCompleted is not raised.
			if (ConnectionHolder.Connection == null || OptionChainForm2.GetConnectionState(ConnectionHolder.Connection, 133, 159) != ConnectionState.Open)
				return;
			
			// An empty name stops the save before any transaction starts. A message is shown and
			// focus moves to the name box.
			if (DataLoginForm2.GetStringLength(SymbolSettingsForm.GetControlText(controls.textBoxFilter,263,372),356,'Ň') < 1)
			{
				CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(Common.Caption(), FormCategories.NameRequiredMessage(),true,null, 138, 254);
				RecordEditForm.FocusControl(controls.textBoxFilter,'Η',902);
				return;
			}
			
			// The description is checked after the name, so when both are empty only the name
			// message appears.
			if (DataLoginForm2.GetStringLength(SymbolSettingsForm.GetControlText(textBoxDescription,913,994),13,'.') < 1)
			{
				CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(Common.Caption(), FormCategories.DescriptionRequiredMessage(),true,null, 829, 841);
				RecordEditForm.FocusControl(textBoxDescription,'̓',770);
				return;
			}
			
			// Stays true unless a catch block runs, and decides whether SaveCompleted fires at the
			// end.
			Boolean flag=true;
			if ((rowCount > 0))
			{
				#region Update
				using (POTransaction Transaction = new POTransaction(ConnectionHolder.Connection))
				{
					try{
						// This check picks between two update commands. The second one also binds
						// a fourth integer parameter from BrokerEditForm.ComputeKey, besides the
						// name, description and rowCount.
						if (FormWizardCommissioni.CheckAccess(596, 629))
						{
							using (MySqlCommand command = new MySqlCommand(FormLegend.DecodeString(6,15L,null,539267186), ConnectionHolder.Connection)){
								
								MySqlParameter nameParameter = new MySqlParameter(BrokerCostForm.DecodeString(2,2L,1351606876), MySqlDbType.String);
								CommissionGridForm.SetParameterValue(nameParameter, SymbolSettingsForm.GetControlText(controls.textBoxFilter,695,708),'ɤ','ɥ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,158,251), nameParameter,'Ŷ',381);
								
								MySqlParameter descriptionParameter = new MySqlParameter(FormLegend.DecodeString(4,1L,null,539267260), MySqlDbType.String);
								CommissionGridForm.SetParameterValue(descriptionParameter, SymbolSettingsForm.GetControlText(textBoxDescription,357,278),'Ȏ','ȏ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,940,969), descriptionParameter,'ǐ',475);
								
								MySqlParameter idParameter = new MySqlParameter(FrmDataLogin.DecodeString(1857193026,2,typeof(ConnectionHolder),3), MySqlDbType.Int32);
								CommissionGridForm.SetParameterValue(idParameter, rowCount,'˩','˨');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,838,803), idParameter,'ί',932);
								
								ColumnMappingWizard.ExecuteCommand(command,292,314);
							}
						}
						else
						{
							using (MySqlCommand command = new MySqlCommand(ComboItemLookup.DecodeString(5,1083009191,11), ConnectionHolder.Connection)){
								
								MySqlParameter nameParameter = new MySqlParameter(BrokerCostForm.DecodeString(0,9L,1351606878), MySqlDbType.String);
								CommissionGridForm.SetParameterValue(nameParameter, SymbolSettingsForm.GetControlText(controls.textBoxFilter,776,891),'ϸ','Ϲ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,845,808), nameParameter,'ɔ',607);
								
								MySqlParameter descriptionParameter = new MySqlParameter(FormLegend.DecodeString(2,1L,null,539267258), MySqlDbType.String);
								CommissionGridForm.SetParameterValue(descriptionParameter, SymbolSettingsForm.GetControlText(textBoxDescription,553,602),'ͼ','ͽ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,219,190), descriptionParameter,'\u0382',905);
								
								MySqlParameter idParameter = new MySqlParameter(FrmDataLogin.DecodeString(1857193024,15,typeof(BrokerGridPanel.BrokerQueryContext),1), MySqlDbType.Int32);
								CommissionGridForm.SetParameterValue(idParameter, rowCount,'λ','κ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,230,131), idParameter,'Λ',912);
								
								MySqlParameter keyParameter = new MySqlParameter(ParameterNames.Decode(1,376851568,null), MySqlDbType.Int32);
								CommissionGridForm.SetParameterValue(keyParameter, BrokerEditForm.ComputeKey(510,445),'ʿ','ʾ');
								SymbolManager2.Forms.FormLegend.AddParameter(Common.GetParameters(command,194,167), keyParameter,'ǌ',455);
								
								ColumnMappingWizard.ExecuteCommand(command,20,10);
							}
						}
						
						// The commit is the last step inside try, so a failure in either command
						// skips it and goes to the rollback.
						ControlKeyBinder.CommitTransaction(Transaction,'ġ',298);
					}
					catch(Exception ex){
						RecordEditForm.RollbackTransaction(Transaction,211,175);
						flag=false;
						FormCategories.GetLogger(233,169).Error(ex);
						beeDialogs.ShowTaskError(Common.Caption(),ex.ExtendedMessage(-1),true,null);
					}
				}
				#endregion
			}
			else
			{
				#region Insert
				using (POTransaction Transaction = new POTransaction(ConnectionHolder.Connection))
				{
					try{
						using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(7, 14L, 1351612780), ConnectionHolder.Connection)){
							
							#region Parameters
							// The insert binds the current user's SymbolManagerID and the raw text
							// of both boxes. rowCount plays no part in this path.
							MySqlParameter userParameter = new MySqlParameter(ParameterNames.Decode(8,376851577,null), MySqlDbType.Int32);
							userParameter.Value = UserInfo.SymbolManagerID;
							command.Parameters.Add(userParameter);
							
							MySqlParameter nameParameter = new MySqlParameter(BrokerCostForm.DecodeString(6, 1L, 1351606872), MySqlDbType.String);
							nameParameter.Value = controls.textBoxFilter.Text;
							command.Parameters.Add(nameParameter);
							
							MySqlParameter descriptionParameter = new MySqlParameter(FormLegend.DecodeString(0,4L,null,539267256), MySqlDbType.String);
							descriptionParameter.Value = textBoxDescription.Text;
							command.Parameters.Add(descriptionParameter);
							#endregion
							
							command.ExecuteNonQuery();
						}
						
						Transaction.Commit();
					}
					catch(Exception ex){
						Transaction.Rollback();
						flag=false;
						Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(Common.Caption(),ex.ExtendedMessage(-1),true,null);
					}
				}
				#endregion
			}
			
			// Fires only after a committed save. The panel neither closes nor clears its fields
			// here.
			if (flag == true)
			{
				if (SaveCompleted != null)
					SaveCompleted(this,EventArgs.Empty);
			}
		}
		
		void CloseButtonClick(object sender, EventArgs e)
		{
			if (CloseRequested != null)
			{
				// Runs only when a handler is attached, so the close click does nothing otherwise.
				DataFeedForm.InvokeHandler(CloseRequested,this,EventArgs.Empty,'ǧ',489);
			}
		}
		
		void FocusFirstField(object sender, EventArgs e)
		{
			// Moves focus to the name box, which is the first field the save checks.
			RecordEditForm.FocusControl(controls.textBoxFilter,'ʦ',695);
		}
		
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				// Only the control bag's components container is disposed here, before the base
				// UserControl releases its own resources.
				if (controls.components != null)
				{
					controls.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
	}
}
