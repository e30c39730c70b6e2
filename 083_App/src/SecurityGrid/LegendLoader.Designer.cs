using System;
using System.Collections.Generic;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace SecurityGrid
{
	internal static partial class LegendLoader
	{
		private static void SyncRows(Dictionary<int, int> m)
		{
			if (m == null)
			{
				return;
			}
			List<InstrumentBase> items = new List<InstrumentBase>();
			MySql.Data.MySqlClient.MySqlCommand mySqlCommand = new MySql.Data.MySqlClient.MySqlCommand(BrokersForm.DecodeLookupString(3, 510000566, null), ConnectionHolder.Connection2);
			try
			{
				MySql.Data.MySqlClient.MySqlDataReader mySqlDataReader = CtlSecurityDetailsVirtual.ExecuteReader(mySqlCommand, 'G', '&') as MySql.Data.MySqlClient.MySqlDataReader;
				try
				{
					while (Common.ReadRow(mySqlDataReader, 784, '̮'))
					{
						InstrumentBase record = new InstrumentBase();
						record.Id = FormLegend.GetInt32Column(mySqlDataReader, 0, 960, 905);
						record.Code = FormLegend.GetInt32Column(mySqlDataReader, 1, 137, 192);
						record.Type = FormLegend.GetInt32Column(mySqlDataReader, 2, 464, 409);
						record.Title = PurchaseOrderPanel.GetStringColumn(mySqlDataReader, 3, 391, 499);
						record.Weight = BrokerEditForm.GetDoubleValue(mySqlDataReader, 6, 'µ', 'ª');
						record.Level = FormLegend.GetInt32Column(mySqlDataReader, 8, 430, 487);
						if (!ControlBinder.IsColumnNull(mySqlDataReader, 4, 650, 652))
						{
							record.Description = PurchaseOrderPanel.GetStringColumn(mySqlDataReader, 4, 283, 367);
						}
						if (!ControlBinder.IsColumnNull(mySqlDataReader, 5, 582, 576))
						{
							record.Source = PurchaseOrderPanel.GetStringColumn(mySqlDataReader, 5, 789, 865);
						}
						if (!ControlBinder.IsColumnNull(mySqlDataReader, 7, 45, 43))
						{
							record.Status = PurchaseOrderPanel.GetStringColumn(mySqlDataReader, 7, 493, 409);
						}
						items.Add(record);
					}
					CommissionEditorForm.CloseReader(mySqlDataReader, 422, 'ǉ');
				}
				finally
				{
					if (mySqlDataReader != null)
					{
						mySqlDataReader.Dispose();
					}
				}
			}
			finally
			{
				if (mySqlCommand != null)
				{
					((IDisposable)mySqlCommand).Dispose();
				}
			}
			foreach (InstrumentBase item in items)
			{
				int value;
				if (!m.TryGetValue(item.Type, out value))
				{
					value = -1;
				}
				if (value <= 0)
				{
					continue;
				}
				MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand(PurchaseOrderPanel.ReadTableString(5, 4, typeof(ConnectionHandler), 1009692591), ConnectionHolder.Connection2);
				try
				{
					FuturesSymbolForm.GetParameters(command, 'Ɨ', 435).Add(new MySql.Data.MySqlClient.MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySql.Data.MySqlClient.MySqlDbType.Int32)
					{
						Value = CommissionEditor.GetManagerId(365, 263)
					});
					FuturesSymbolForm.GetParameters(command, 'ϖ', 1010).Add(new MySql.Data.MySqlClient.MySqlParameter(PurchaseOrderPanel.ReadTableString(2, 7, typeof(SymbolManager2.Resources.Forms.FormWizardCommissioni), 1009689089), MySql.Data.MySqlClient.MySqlDbType.Int32)
					{
						Value = value
					});
					FuturesSymbolForm.GetParameters(command, 'Ȍ', 552).Add(new MySql.Data.MySqlClient.MySqlParameter(LegendForm.DecodeStringAlt(14L, 24, 8, 1476781009), MySql.Data.MySqlClient.MySqlDbType.String)
					{
						Value = item.Title
					});
					FuturesSymbolForm.GetParameters(command, '\u009E', 186).Add(new MySql.Data.MySqlClient.MySqlParameter(PurchaseOrderPanel.ReadTableString(2, 2, typeof(InstrumentBase), 1009689068), MySql.Data.MySqlClient.MySqlDbType.String)
					{
						Value = item.Description
					});
					command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(LegendForm.DecodeStringAlt(14L, 12, 4, 1476780615), MySql.Data.MySqlClient.MySqlDbType.String)
					{
						Value = item.Source
					});
					command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(PurchaseOrderPanel.ReadTableString(9, 6, typeof(CharTable), 1009689084), MySql.Data.MySqlClient.MySqlDbType.Double)
					{
						Value = item.Weight
					});
					command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(CommissionForm.DecodeParameterName(9, '\u0011', 659076683, 7), MySql.Data.MySqlClient.MySqlDbType.String)
					{
						Value = item.Status
					});
					command.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(CommissionForm.DecodeParameterName(15, '\u000F', 659077030, 6), MySql.Data.MySqlClient.MySqlDbType.Int32)
					{
						Value = item.Level
					});
					command.ExecuteNonQuery();
				}
				finally
				{
					if (command != null)
					{
						((IDisposable)command).Dispose();
					}
				}
			}
		}
	}
}
