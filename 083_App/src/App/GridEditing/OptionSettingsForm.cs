/*
 * Dialog that collects option settings for the record given by id and inserts them into the
 * primary MySQL database. The constructor fills the category, main, first and second lists from
 * queries, where each query and its optional Int32 parameter depend on an access check. It then
 * fills the option-class list, whose selection fires the handler that builds the
 * calculation-method list. The OK handler validates the inputs and runs a count query that must
 * return zero. It may ask the user to switch to the European class with method code 2, maps class
 * and method to stored codes, and inserts one row inside a transaction before closing with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;
using zalneBex;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SecurityTexts = SymbolManager2.Resources.NewSecurities.Common;
using FormTexts = SymbolManager2.Resources.Forms.Common;

namespace App.GridEditing
{
	/// <summary>
	/// Descrizione di riepilogo per OptionSettingsForm.
	/// </summary>
	internal sealed partial class OptionSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		#region Variabili Locali -----------------------------------------------------|

		/// <summary>
		/// Record the settings belong to, set once in the constructor; okButton_Click does nothing
		/// while it is below 1, so the default -1 blocks saving.
		/// </summary>
		private readonly int id = -1;

		private System.ComponentModel.IContainer components = null;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private beeUI.beeTableLayoutPanel layoutPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private DevComponents.DotNetBar.Controls.ComboBoxEx categoryComboBox;
		private beeUI.beeDoubleInput valueInput;
		private beeUI.beeDoubleInput amountInput;
		private DevComponents.DotNetBar.Controls.ComboBoxEx mainComboBox;
		private DevComponents.DotNetBar.Controls.ComboBoxEx firstComboBox;
		private DevComponents.DotNetBar.Controls.ComboBoxEx secondComboBox;
		private DevComponents.DotNetBar.ButtonX okButton;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label hintLabel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx optionClassComboBox;
		private DevComponents.DotNetBar.Controls.ComboBoxEx calcMethodComboBox;
		private System.Windows.Forms.Label label8;
		#endregion -------------------------------------------------------------------|

		#region Costruttore/Distruttore ----------------------------------------------|

		/// <summary>
		/// The option-class list is loaded last because selecting its item fires the handler that
		/// builds the calculation-method list. Each database loader returns early and leaves its
		/// list empty when the primary connection is not open.
		/// </summary>
		public OptionSettingsForm(int id, string title)
		{
			// la chiamata di InitializeComponent
			InitializeComponent();

			// The icon file is looked up under the application base directory; when it is absent
			// the form keeps its default icon instead of failing.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(3, 10L, 1083098820), FormWizardCommissioni.DecodeString(235219371, '?', 1));

			if (File.Exists(iconPath))
				this.Icon = new Icon(iconPath);

			this.id = id;

			// label1 spans three columns at the top of the layout and shows the caller's title.
			label1.Text = title;

			LoadCategories();

			// Both inputs start at 1 because okButton_Click refuses a value or amount equal to
			// zero.
			valueInput.Value = 1;
			amountInput.Value = 1;

			LoadMainItems();
			LoadFirstItems();
			LoadSecondItems();
			LoadOptionClasses();
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion -------------------------------------------------------------------|

		#region Metodi Privati -------------------------------------------------------|

		/// <summary>
		/// Returns false for a missing connection as well as for any state other than Open; every
		/// loader and the OK handler check this first.
		/// </summary>
		private static bool IsConnectionOpen()
		{
			if (AppSettings.ConnectionPrimary == null)
				return false;

			return AppSettings.ConnectionPrimary.State == ConnectionState.Open;
		}

		/// <summary>
		/// Widens the drop-down only when the widest measured text exceeds the control width,
		/// adding a vertical scroll bar width plus 8 pixels. Example: combo width 120, widest text
		/// 150 and scroll bar 17 give 175; widest text 100 leaves 120.
		/// </summary>
		private static void FitDropDownWidth(ComboBoxEx combo, int maxWidth)
		{
			combo.DropDownWidth = combo.Width;

			if (maxWidth > combo.Width)
				combo.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
		}

		/// <summary>
		/// Keeps only rows whose id in column 0 matches a member of
		/// AppSettings.FixedCategoriesList, uses column 1 as the text, and selects the first kept
		/// row. Errors are logged, not shown, and EndUpdate in finally runs even when the query
		/// throws.
		/// </summary>
		private void LoadCategories()
		{
			if (!IsConnectionOpen())
				return;

			try
			{
				categoryComboBox.BeginUpdate();
				categoryComboBox.Items.Clear();

				string query = string.Empty;
				MySqlParameter parameter = null;

				// The access check chooses between a query with no parameters and one needing an
				// Int32 parameter; parameter stays null in the first case and is added only when
				// set.
				if (BrokerAssignmentForm.IsAccessAllowed(687, 686))
				{
					query = MainForm2.DecodeString(null, 23, 1025422867, 2);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329791168, '\u00AB', 0);
					parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219361, '\r', 4), MySqlDbType.Int32);
					parameter.Value = ComboBoxHelpers.ComputeChecksum(333, 365);
				}

				int maxWidth = 0;

				using (MySqlCommand command = new MySqlCommand(query, AppSettings.ConnectionPrimary))
				{
					if (parameter != null)
						command.Parameters.Add(parameter);

					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							int categoryId = reader.GetInt32(0);
							bool isFixed = false;

							// Linear scan of the fixed list; rows not found in it are neither
							// added nor measured, so they do not affect the drop-down width.
							foreach (AppSettings.FixedCategories category in AppSettings.FixedCategoriesList)
							{
								if ((int)category == categoryId)
								{
									isFixed = true;
									break;
								}
							}

							if (isFixed)
							{
								beeUI.ComboItem item = new beeUI.ComboItem(reader.GetString(1), categoryId);
								categoryComboBox.Items.Add(item);

								// Text is measured with the form's font so the width matches what
								// the list draws.
								Size size = TextRenderer.MeasureText(item.Text, this.Font);
								maxWidth = Math.Max(maxWidth, size.Width);
							}
						}

						reader.Close();
					}
				}

				FitDropDownWidth(categoryComboBox, maxWidth);

				// With no kept rows nothing is selected, so okButton_Click leaves categoryId at -1
				// and its validation stops the save.
				if (categoryComboBox.Items.Count > 0)
					categoryComboBox.SelectedIndex = 0;
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				categoryComboBox.EndUpdate();
			}
		}

		/// <summary>
		/// Shared by the main, first and second loaders: adds every row (id in column 0, text in
		/// column 1) in reader order and selects the row with the smallest id rather than the
		/// first. Example: ids 7, 3, 5 select index 1. With equal ids the earlier row wins because
		/// the comparison is strict. With no rows lowestIndex stays -1 and nothing is selected. It
		/// neither clears the list nor catches errors; callers do both.
		/// </summary>
		private void FillComboSelectingLowestId(ComboBoxEx combo, string query, MySqlParameter parameter)
		{
			int lowestId = int.MaxValue;
			int lowestIndex = -1;
			int maxWidth = 0;

			using (MySqlCommand command = new MySqlCommand(query, AppSettings.ConnectionPrimary))
			{
				if (parameter != null)
					command.Parameters.Add(parameter);

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					int index = 0;

					while (reader.Read())
					{
						int itemId = reader.GetInt32(0);

						if (itemId < lowestId)
						{
							lowestId = itemId;
							lowestIndex = index;
						}

						beeUI.ComboItem item = new beeUI.ComboItem(reader.GetString(1), itemId);
						combo.Items.Add(item);

						index++;

						Size size = TextRenderer.MeasureText(item.Text, this.Font);
						maxWidth = Math.Max(maxWidth, size.Width);
					}

					reader.Close();
				}
			}

			FitDropDownWidth(combo, maxWidth);

			if (lowestIndex >= 0)
				combo.SelectedIndex = lowestIndex;
		}

		/// <summary>
		/// Clears the list, picks the query and optional parameter by access check, then delegates
		/// filling and selection; LoadFirstItems and LoadSecondItems follow the same steps for
		/// their lists.
		/// </summary>
		private void LoadMainItems()
		{
			if (!IsConnectionOpen())
				return;

			try
			{
				mainComboBox.BeginUpdate();
				mainComboBox.Items.Clear();

				string query = string.Empty;
				MySqlParameter parameter = null;

				if (BrokerAssignmentForm.IsAccessAllowed(840, 841))
				{
					query = MainForm2.DecodeString(null, 11, 1025423157, 6);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329792954, '\u00B8', 2);
					parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, ')', 8), MySqlDbType.Int32);
					parameter.Value = ComboBoxHelpers.ComputeChecksum(859, 891);
				}

				FillComboSelectingLowestId(mainComboBox, query, parameter);
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				mainComboBox.EndUpdate();
			}
		}

		private void LoadFirstItems()
		{
			if (!IsConnectionOpen())
				return;

			try
			{
				firstComboBox.BeginUpdate();
				firstComboBox.Items.Clear();

				string query = string.Empty;
				MySqlParameter parameter = null;

				if (BrokerAssignmentForm.IsAccessAllowed(951, 950))
				{
					query = MainForm2.DecodeString(null, 18, 1025423252, 4);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329791068, 'D', 1);
					parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219360, '\u00B3', 5), MySqlDbType.Int32);
					parameter.Value = ComboBoxHelpers.ComputeChecksum(23, 55);
				}

				FillComboSelectingLowestId(firstComboBox, query, parameter);
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				firstComboBox.EndUpdate();
			}
		}

		private void LoadSecondItems()
		{
			if (!IsConnectionOpen())
				return;

			try
			{
				secondComboBox.BeginUpdate();
				secondComboBox.Items.Clear();

				string query = string.Empty;
				MySqlParameter parameter = null;

				if (BrokerAssignmentForm.IsAccessAllowed(772, 773))
				{
					query = MainForm2.DecodeString(null, 8, 1025423168, 7);
				}
				else
				{
					query = BrokerCostsWizardForm.DecodeString(1329793001, '\u0019', 4);
					parameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219366, '\'', 3), MySqlDbType.Int32);
					parameter.Value = ComboBoxHelpers.ComputeChecksum(626, 594);
				}

				FillComboSelectingLowestId(secondComboBox, query, parameter);
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				secondComboBox.EndUpdate();
			}
		}

		/// <summary>
		/// Builds a fixed two-item list whose values are DataFeed.OptionClass members, American
		/// then European.
		/// </summary>
		private void LoadOptionClasses()
		{
			try
			{
				optionClassComboBox.BeginUpdate();
				optionClassComboBox.Items.Clear();

				optionClassComboBox.Items.Add(new beeUI.ComboItem(FormWizardCommissioni.DecodeString(235223529, 'y', 0), DataFeed.OptionClass.AMERICAN));
				optionClassComboBox.Items.Add(new beeUI.ComboItem(BrokerCostsWizardForm.DecodeString(1329791569, '\u00FE', 2), DataFeed.OptionClass.EUROPEAN));

				// Selecting index 1, the European item, fires
				// optionClassComboBox_SelectedIndexChanged, which builds the calculation-method
				// list; BeginUpdate only suspends drawing, not this event.
				optionClassComboBox.SelectedIndex = 1;

				int maxWidth = 0;

				foreach (beeUI.ComboItem item in optionClassComboBox.Items)
				{
					if (item != null)
					{
						Size size = TextRenderer.MeasureText(item.Text, this.Font);
						maxWidth = Math.Max(maxWidth, size.Width);
					}
				}

				FitDropDownWidth(optionClassComboBox, maxWidth);
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				optionClassComboBox.EndUpdate();
			}
		}

		/// <summary>
		/// Rebuilds the method list for the selected class. American offers BAW, BINOMIAL,
		/// BjerksundStensland and MonteCarlo; any other class offers BINOMIAL, BLACKSCHOLES,
		/// FUTUREBLACKSCHOLES and MonteCarlo.
		/// </summary>
		private void LoadCalcMethods()
		{
			try
			{
				int optionClass = FileBrowserForm.GetComboItemValue(optionClassComboBox, 69, 517, '\u0247');

				calcMethodComboBox.BeginUpdate();
				calcMethodComboBox.Items.Clear();

				if (optionClass == (int)DataFeed.OptionClass.AMERICAN)
				{
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(ComboBoxHelpers.GetCachedString('\u00F6', 3, 1185772104, null), DataFeed.OptionCalcMethod.BAW));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(MainForm2.DecodeString(null, 29, 1025423057, 2), DataFeed.OptionCalcMethod.BINOMIAL));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(DataManagerExt.ResolveText(4, 11, null, 62026028), DataFeed.OptionCalcMethod.BjerksundStensland));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(CtlSecurityDetailsVirtual.DecodeString(2069680337, 22, 28, 4), DataFeed.OptionCalcMethod.MonteCarlo));
				}
				else
				{
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(MainForm2.DecodeString(null, 20, 1025423059, 0), DataFeed.OptionCalcMethod.BINOMIAL));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(BrokerCostsWizardForm.DecodeString(1329791578, '\u0014', 4), DataFeed.OptionCalcMethod.BLACKSCHOLES));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(DataFeedForm.DecodeString(3, 6L, 1083103194), DataFeed.OptionCalcMethod.FUTUREBLACKSCHOLES));
					calcMethodComboBox.Items.Add(new beeUI.ComboItem(CtlSecurityDetailsVirtual.DecodeString(2069680338, 2, 10, 7), DataFeed.OptionCalcMethod.MonteCarlo));
				}

				// Index 1 is selected for either class, so the default is BINOMIAL for American
				// and BLACKSCHOLES otherwise.
				calcMethodComboBox.SelectedIndex = 1;

				int maxWidth = 0;

				foreach (beeUI.ComboItem item in calcMethodComboBox.Items)
				{
					if (item != null)
					{
						Size size = TextRenderer.MeasureText(item.Text, this.Font);
						maxWidth = Math.Max(maxWidth, size.Width);
					}
				}

				FitDropDownWidth(calcMethodComboBox, maxWidth);
			}
			catch (Exception exc)
			{
				Logger.SymbolManager.Error(exc);
			}
			finally
			{
				calcMethodComboBox.EndUpdate();
			}
		}

		#endregion -------------------------------------------------------------------|

		#region Event Handlers -------------------------------------------------------|

		/// <summary>
		/// Runs on every class change, including the one made during construction, and discards any
		/// previous method choice.
		/// </summary>
		private void optionClassComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadCalcMethods();
		}

		/// <summary>
		/// Steps run in a fixed order: connection and id guards, non-zero value and amount, a count
		/// query that must return zero, the class/method confirmation, code mapping, reading the
		/// selected ids, then the insert inside a transaction. Each failing step focuses a control
		/// or shows a message and returns with the dialog still open.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (!IsConnectionOpen())
				return;

			if (id < 1)
				return;

			// Math.Abs below double.Epsilon holds only for zero, so negative values pass this
			// check.
			if (Math.Abs(valueInput.Value) < double.Epsilon)
			{
				valueInput.Focus();
				return;
			}

			if (Math.Abs(amountInput.Value) < double.Epsilon)
			{
				amountInput.Focus();
				return;
			}

			MySqlParameter userParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235219362, 'M', 7), MySqlDbType.Int32);
			userParameter.Value = ComboBoxHelpers.ComputeChecksum(699, 667);

			MySqlParameter idParameter = new MySqlParameter(DataFeedForm.DecodeString(0, 3L, 1083098797), MySqlDbType.Int32);
			idParameter.Value = id;

			MySqlParameter valueParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235217618, '\u00E6', 6), MySqlDbType.Double);
			valueParameter.Value = valueInput.Value;

			MySqlParameter amountParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235217606, '\u0083', 1), MySqlDbType.Double);
			amountParameter.Value = amountInput.Value;

			// The tail appended to the count query depends on an access check, but all four
			// parameters are added whichever tail is used.
			string query = CtlSecurityDetailsVirtual.DecodeString(2069678566, 4, 29, 7);

			if (BrokerAssignmentForm.IsAccessAllowed(77, 76))
				query = query + ComboBoxHelpers.GetCachedString('\u00B9', 1, 1185770185, null);
			else
				query = query + FormWizardCommissioni.DecodeString(235221353, '\u0093', 1);

			long count = 0L;

			using (MySqlCommand command = new MySqlCommand(query, AppSettings.ConnectionPrimary))
			{
				command.Parameters.Add(idParameter);
				command.Parameters.Add(valueParameter);
				command.Parameters.Add(amountParameter);
				command.Parameters.Add(userParameter);

				// The scalar is unboxed directly as long, so the query result must be a 64-bit
				// integer.
				count = (long)command.ExecuteScalar();
			}

			// A positive count stops the save with a message and returns focus to the value input.
			if (count > 0L)
			{
				FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetPromptText(), true, null, '\u0155', 319);
				valueInput.Focus();
				return;
			}

			int optionClass = FileBrowserForm.GetComboItemValue(optionClassComboBox, 69, 756, '\u02B6');
			int calcMethod = FileBrowserForm.GetComboItemValue(calcMethodComboBox, 2, 297, '\u016B');

			// Any choice other than the European class with method code 2 asks the user: answer
			// 100 keeps the choice, 101 replaces it with European and code 2, and any other answer
			// cancels the save.
			if (optionClass != (int)DataFeed.OptionClass.EUROPEAN || calcMethod != 2)
			{
				int answer = DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
					SecurityTexts.GetLabelCaption(),
					SecurityTexts.GetNoteText(),
					new string[] { SecurityTexts.GetButtonText(), SecurityTexts.GetWarningText(), SecurityTexts.GetDescriptionText() },
					null,
					DataManagerExt.ResolveText(3, 0, null, 62028504),
					DataManagerExt.ResolveText(6, 6, null, 62028509),
					false,
					DataManagerExt.ResolveText(8, 10, null, 62028499),
					'\u028D', 664);

				if (answer != 100)
				{
					if (answer != 101)
						return;

					optionClass = (int)DataFeed.OptionClass.EUROPEAN;
					calcMethod = 2;
				}
			}

			// Conversione nei codici salvati sul database
			if (optionClass == (int)DataFeed.OptionClass.AMERICAN)
				optionClass = 0;
			else if (optionClass == (int)DataFeed.OptionClass.EUROPEAN)
				optionClass = 1;

			// Swaps method values 2 and 4 for storage and leaves the others as they are; for
			// example a selected 2 is stored as 4. Just above, American becomes 0 and European 1.
			switch (calcMethod)
			{
				case 2:
					calcMethod = 4;
					break;
				case 4:
					calcMethod = 2;
					break;
			}

			bool saved = false;

			// The transaction is created before the selections are read, so each early return
			// inside the try still passes through finally and disposes it without a commit.
			SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary);

			try
			{
				int mainId = -1;
				int categoryId = -1;
				int firstId = -1;
				int secondId = -1;

				// Each selected item's Value is unboxed to int; a value of another type lands in
				// the catch, which shows a hint, focuses the list and returns. A missing selection
				// leaves the id at -1.
				beeUI.ComboItem mainItem = mainComboBox.SelectedItem as beeUI.ComboItem;

				if (mainItem != null)
				{
					try
					{
						mainId = (int)mainItem.Value;
					}
					catch
					{
						FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetHintText(), true, null, '\u02AD', 711);
						mainComboBox.Focus();
						return;
					}
				}

				beeUI.ComboItem categoryItem = categoryComboBox.SelectedItem as beeUI.ComboItem;

				if (categoryItem != null)
				{
					try
					{
						categoryId = (int)categoryItem.Value;
					}
					catch
					{
						FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetHintText(), true, null, '\u0117', 381);
						categoryComboBox.Focus();
						return;
					}
				}

				beeUI.ComboItem firstItem = firstComboBox.SelectedItem as beeUI.ComboItem;

				if (firstItem != null)
				{
					try
					{
						firstId = (int)firstItem.Value;
					}
					catch
					{
						FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetHintText(), true, null, '\u02EE', 644);
						firstComboBox.Focus();
						return;
					}
				}

				beeUI.ComboItem secondItem = secondComboBox.SelectedItem as beeUI.ComboItem;

				if (secondItem != null)
				{
					try
					{
						secondId = (int)secondItem.Value;
					}
					catch
					{
						FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetHintText(), true, null, '\u01DD', 439);
						secondComboBox.Focus();
						return;
					}
				}

				// Ids below 1 cover an empty selection or a non-positive database id; the class
				// and method checks catch a negative value returned for either list.
				if (mainId < 1 || categoryId < 1 || firstId < 1 || secondId < 1 || optionClass < 0 || calcMethod < 0)
				{
					FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SecurityTexts.GetFooterText(), SecurityTexts.GetHintText(), true, null, '\u0129', 323);
					mainComboBox.Focus();
					return;
				}

				// userParameter and idParameter are reused from the count command; the other
				// parameters are created here from the ids and codes computed above.
				string insertQuery = ComboBoxHelpers.GetCachedString('\u0080', 0, 1185770277, null);

				using (MySqlCommand command = new MySqlCommand(insertQuery, AppSettings.ConnectionPrimary))
				{
					command.Parameters.Add(userParameter);
					command.Parameters.Add(idParameter);

					MySqlParameter categoryParameter = new MySqlParameter(CtlSecurityDetailsVirtual.DecodeString(2069681748, 23, 20, 7), MySqlDbType.Int32);
					categoryParameter.Value = categoryId;
					command.Parameters.Add(categoryParameter);

					command.Parameters.Add(valueParameter);
					command.Parameters.Add(amountParameter);

					MySqlParameter optionClassParameter = new MySqlParameter(CtlSecurityDetailsVirtual.DecodeString(2069681734, 1, 15, 4), MySqlDbType.Int32);
					optionClassParameter.Value = optionClass;
					command.Parameters.Add(optionClassParameter);

					MySqlParameter calcMethodParameter = new MySqlParameter(CtlSecurityDetailsVirtual.DecodeString(2069681784, 26, 29, 3), MySqlDbType.Int32);
					calcMethodParameter.Value = calcMethod;
					command.Parameters.Add(calcMethodParameter);

					MySqlParameter mainParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235217613, '\u00C3', 6), MySqlDbType.Int32);
					mainParameter.Value = mainId;
					command.Parameters.Add(mainParameter);

					MySqlParameter firstParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235217652, '\u00AB', 8), MySqlDbType.Int32);
					firstParameter.Value = firstId;
					command.Parameters.Add(firstParameter);

					MySqlParameter secondParameter = new MySqlParameter(FormWizardCommissioni.DecodeString(235217640, 'M', 7), MySqlDbType.Int32);
					secondParameter.Value = secondId;
					command.Parameters.Add(secondParameter);

					command.ExecuteNonQuery();
				}

				// saved is set only after Commit returns, so a failing commit goes to the catch
				// like a failing insert.
				transaction.Commit();
				saved = true;
			}
			catch (Exception exc)
			{
				// Any failure rolls back, logs the exception, shows its extended message and keeps
				// the dialog open.
				transaction.Rollback();

				Logger.SymbolManager.Error(exc);

				beeUI.beeDialogs.ShowTaskError(FormTexts.ResourceText32(), string.Format(SecurityTexts.GetMenuText(), exc.ExtendedMessage(-1)), true, null);
				mainComboBox.Focus();
				return;
			}
			finally
			{
				if (transaction != null)
				{
					((IDisposable)transaction).Dispose();
				}
			}

			// DialogResult OK tells the caller of ShowDialog that the row was saved; Cancel comes
			// from the DialogResult set on cancelButton in InitializeComponent.
			if (saved)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		#endregion -------------------------------------------------------------------|

		#region Codice generato da Windows Form Designer -----------------------------|
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionSettingsForm));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.titleLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.valueLabel = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.categoryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.valueInput = new beeUI.beeDoubleInput();
			this.amountInput = new beeUI.beeDoubleInput();
			this.mainComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.firstComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.secondComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.okButton = new DevComponents.DotNetBar.ButtonX();
			this.cancelButton = new DevComponents.DotNetBar.ButtonX();
			this.label9 = new System.Windows.Forms.Label();
			this.hintLabel = new System.Windows.Forms.Label();
			this.optionClassComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.calcMethodComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.label8 = new System.Windows.Forms.Label();
			this.panelEx1.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.valueInput)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amountInput)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.layoutPanel);
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.panelEx1, DataManagerExt.ResolveText(7, 4, null, 62028842));
			this.panelEx1.Name = DataManagerExt.ResolveText(6, 7, null, 62028843);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// layoutPanel
			// 
			resources.ApplyResources(this.layoutPanel, BrokerCostsWizardForm.DecodeString(1329797750, 'E', 1));
			this.layoutPanel.Controls.Add(this.label1, 1, 1);
			this.layoutPanel.Controls.Add(this.titleLabel, 1, 3);
			this.layoutPanel.Controls.Add(this.label3, 1, 4);
			this.layoutPanel.Controls.Add(this.label4, 1, 5);
			this.layoutPanel.Controls.Add(this.valueLabel, 1, 8);
			this.layoutPanel.Controls.Add(this.label6, 1, 9);
			this.layoutPanel.Controls.Add(this.label7, 1, 10);
			this.layoutPanel.Controls.Add(this.categoryComboBox, 2, 3);
			this.layoutPanel.Controls.Add(this.valueInput, 2, 4);
			this.layoutPanel.Controls.Add(this.amountInput, 2, 5);
			this.layoutPanel.Controls.Add(this.mainComboBox, 2, 8);
			this.layoutPanel.Controls.Add(this.firstComboBox, 2, 9);
			this.layoutPanel.Controls.Add(this.secondComboBox, 2, 10);
			this.layoutPanel.Controls.Add(this.okButton, 2, 12);
			this.layoutPanel.Controls.Add(this.cancelButton, 3, 12);
			this.layoutPanel.Controls.Add(this.label9, 1, 6);
			this.layoutPanel.Controls.Add(this.hintLabel, 1, 7);
			this.layoutPanel.Controls.Add(this.optionClassComboBox, 2, 6);
			this.layoutPanel.Controls.Add(this.calcMethodComboBox, 2, 7);
			this.layoutPanel.Controls.Add(this.label8, 1, 2);
			this.layoutPanel.Name = BrokerCostsWizardForm.DecodeString(1329797744, '\u009C', 7);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, DataManagerExt.ResolveText(7, 2, null, 62028819));
			this.layoutPanel.SetColumnSpan(this.label1, 3);
			this.label1.Name = DataManagerExt.ResolveText(3, 14, null, 62028823);
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, ComboBoxHelpers.GetCachedString('\u00F8', 5, 1185775394, null));
			this.titleLabel.Name = ComboBoxHelpers.GetCachedString('\u00BE', 6, 1185775393, null);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, DataFeedForm.DecodeString(0, 4L, 1083098442));
			this.label3.Name = DataFeedForm.DecodeString(4, 1L, 1083098446);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, ComboBoxHelpers.GetCachedString('\u00C2', 5, 1185775373, null));
			this.label4.Name = ComboBoxHelpers.GetCachedString('\u0085', 0, 1185775368, null);
			// 
			// valueLabel
			// 
			resources.ApplyResources(this.valueLabel, MainForm2.DecodeString(null, 17, 1025423869, 3));
			this.valueLabel.Name = MainForm2.DecodeString(null, 11, 1025423870, 0);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, BrokerCostsWizardForm.DecodeString(1329795980, '!', 1));
			this.label6.Name = BrokerCostsWizardForm.DecodeString(1329795979, '\u0092', 6);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, DataManagerExt.ResolveText(0, 11, null, 62026572));
			this.label7.Name = DataManagerExt.ResolveText(5, 0, null, 62026569);
			// 
			// categoryComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.categoryComboBox, 2);
			this.categoryComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '\u00E4', 2);
			resources.ApplyResources(this.categoryComboBox, DataManagerExt.ResolveText(6, 15, null, 62026549));
			this.categoryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.categoryComboBox.FormattingEnabled = true;
			this.categoryComboBox.Name = DataManagerExt.ResolveText(0, 14, null, 62026547);
			this.categoryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// valueInput
			// 
			FormTicks.ApplyAutoDisplayFormat(this.valueInput, true, '\u029F', '\u02FC');
			ComboEditHelper.SetAutoSetIncrement(this.valueInput, false, 657, '\u02A6');
			// 
			// 
			// 
			this.valueInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('Y', 8, 1185775543, null);
			this.valueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.valueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.layoutPanel.SetColumnSpan(this.valueInput, 2);
			this.valueInput.DisplayFormat = DataManagerExt.ResolveText(2, 0, null, 62028828);
			resources.ApplyResources(this.valueInput, DataFeedForm.DecodeString(3, 10L, 1083102095));
			this.valueInput.Increment = 1D;
			this.valueInput.Name = DataFeedForm.DecodeString(6, 5L, 1083102090);
			this.valueInput.ShowUpDown = true;
			SecurityGridPanel.SetValueChangedTrigger(this.valueInput, DevComponents.Editors.eTriggerType.ValueChanged, 285, '\u0135');
			// 
			// amountInput
			// 
			FormTicks.ApplyAutoDisplayFormat(this.amountInput, true, '\u02C3', '\u02A0');
			ComboEditHelper.SetAutoSetIncrement(this.amountInput, false, 980, '\u03E3');
			// 
			// 
			// 
			this.amountInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('\u0016', 3, 1185775548, null);
			this.amountInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.amountInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.layoutPanel.SetColumnSpan(this.amountInput, 2);
			this.amountInput.DisplayFormat = DataManagerExt.ResolveText(3, 0, null, 62028829);
			resources.ApplyResources(this.amountInput, CtlSecurityDetailsVirtual.DecodeString(2069679471, 3, 6, 6));
			this.amountInput.Increment = 1D;
			this.amountInput.Name = CtlSecurityDetailsVirtual.DecodeString(2069679464, 3, 20, 1);
			this.amountInput.ShowUpDown = true;
			SecurityGridPanel.SetValueChangedTrigger(this.amountInput, DevComponents.Editors.eTriggerType.ValueChanged, 62, '\u0016');
			// 
			// mainComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.mainComboBox, 2);
			this.mainComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219243, '\u0084', 1);
			resources.ApplyResources(this.mainComboBox, BrokerCostsWizardForm.DecodeString(1329792409, '\u00B0', 3));
			this.mainComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.mainComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mainComboBox.FormattingEnabled = true;
			this.mainComboBox.Name = BrokerCostsWizardForm.DecodeString(1329792414, '\u00CA', 4);
			this.mainComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// firstComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.firstComboBox, 2);
			this.firstComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219245, '\u00EF', 7);
			resources.ApplyResources(this.firstComboBox, MainForm2.DecodeString(null, 21, 1025421445, 3));
			this.firstComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.firstComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.firstComboBox.FormattingEnabled = true;
			this.firstComboBox.Name = MainForm2.DecodeString(null, 3, 1025421442, 4);
			this.firstComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// secondComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.secondComboBox, 2);
			this.secondComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219246, '}', 4);
			resources.ApplyResources(this.secondComboBox, FormWizardCommissioni.DecodeString(235224492, '\u00BB', 0));
			this.secondComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.secondComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.secondComboBox.FormattingEnabled = true;
			this.secondComboBox.Name = FormWizardCommissioni.DecodeString(235224491, '\u00B5', 7);
			this.secondComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// okButton
			// 
			this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.okButton, ComboBoxHelpers.GetCachedString('Y', 1, 1185771965, null));
			this.okButton.Name = ComboBoxHelpers.GetCachedString('g', 1, 1185771965, null);
			this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cancelButton, DataFeedForm.DecodeString(5, 13L, 1083102084));
			this.cancelButton.Name = DataFeedForm.DecodeString(7, 9L, 1083102086);
			this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, BrokerCostsWizardForm.DecodeString(1329792413, '\u0013', 2));
			this.label9.Name = BrokerCostsWizardForm.DecodeString(1329792415, '\u007F', 0);
			// 
			// hintLabel
			// 
			resources.ApplyResources(this.hintLabel, DataFeedForm.DecodeString(7, 1L, 1083097600));
			this.hintLabel.Name = DataFeedForm.DecodeString(7, 2L, 1083097600);
			// 
			// optionClassComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.optionClassComboBox, 2);
			this.optionClassComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219244, '\u0085', 6);
			resources.ApplyResources(this.optionClassComboBox, CtlSecurityDetailsVirtual.DecodeString(2069683276, 7, 28, 4));
			this.optionClassComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.optionClassComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.optionClassComboBox.FormattingEnabled = true;
			this.optionClassComboBox.Name = CtlSecurityDetailsVirtual.DecodeString(2069683276, 7, 13, 4);
			this.optionClassComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.optionClassComboBox.SelectedIndexChanged += new System.EventHandler(this.optionClassComboBox_SelectedIndexChanged);
			// 
			// calcMethodComboBox
			// 
			this.layoutPanel.SetColumnSpan(this.calcMethodComboBox, 2);
			this.calcMethodComboBox.DisplayMember = FormWizardCommissioni.DecodeString(235219240, '\u000B', 2);
			resources.ApplyResources(this.calcMethodComboBox, CtlSecurityDetailsVirtual.DecodeString(2069683662, 7, 17, 7));
			this.calcMethodComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.calcMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.calcMethodComboBox.FormattingEnabled = true;
			this.calcMethodComboBox.Name = CtlSecurityDetailsVirtual.DecodeString(2069683662, 31, 30, 7);
			this.calcMethodComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, CtlSecurityDetailsVirtual.DecodeString(2069683279, 15, 0, 2));
			this.layoutPanel.SetColumnSpan(this.label8, 3);
			this.label8.Name = CtlSecurityDetailsVirtual.DecodeString(2069683275, 13, 25, 6);
			// 
			// OptionSettingsForm
			// 
			resources.ApplyResources(this, DataFeedForm.DecodeString(7, 8L, 1083098745));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = BrokerCostsWizardForm.DecodeString(1329794772, '\u00D3', 8);
			this.panelEx1.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.valueInput)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.amountInput)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion -------------------------------------------------------------------|
	}
}
