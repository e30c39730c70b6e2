/*
 * Edits one SearchReferenceLegExpiries object. Assigning ReferenceLeg copies its operator, leg
 * letter and offset into the three inputs, and the Apply button writes them back and raises
 * ApplyRequested. PopulateLetterItems must fill the leg combo before a leg is assigned, because
 * Draw can only select a letter already in the list. Delete, and Apply with no object assigned,
 * raise ExpiryChanged instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;

namespace App.Search.OptionDelta
{
    internal sealed partial class ExpiryLegEditor : UserControl
    {
        public ExpiryLegEditor()
        {
            InitializeComponent();
            expiryOperator.BeginUpdate();
            expiryOperator.Items.Clear();
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 0", 0);
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 1", 1);
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 2", 2);
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 3", 3);
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 4", 4);
            beeUI.ComboItem.AddComboItem(expiryOperator, "Operator 5", 5);
            // Selects the item with value 2 as the default; Draw replaces it once a non-null leg
            // is assigned.
            beeUI.ComboItem.SetComboItem(expiryOperator, 2);
            expiryOperator.EndUpdate();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SearchReferenceLegExpiries ReferenceLeg
        {
            get { return expiries; }
            set
            {
                // Setting redraws at once; a null value leaves the inputs as they were.
                expiries = value;
                Draw();
            }
        }

        public event EventHandler ExpiryChanged;
        public event EventHandler ApplyRequested;

        public void PopulateLetterItems(char expiryLetter)
        {
            combo.BeginUpdate();
            try
            {
                combo.Items.Clear();
                // Lists the letters before expiryLetter, newest first, with 65 as the code of 'A':
                // for 'D' (68), i runs 2, 1, 0 and gives C, B, A. For 'A' or any lower char the
                // loop never runs and the list stays empty.
                for (int i = expiryLetter - 65 - 1; i >= 0; i--)
                {
                    char letter = (char)(65 + i);
                    combo.Items.Add(letter);
                }
            }
            finally
            {
                // This runs in finally, so the first item, the nearest letter below expiryLetter,
                // is selected even if adding fails; an empty list leaves nothing selected.
                if (combo.Items.Count > 0) combo.SelectedIndex = 0;
                combo.EndUpdate();
            }
        }
        #region IMPLEMENTATION

        private SearchReferenceLegExpiries expiries;

        private void Draw()
        {
            if (expiries == null) return;

            beeUI.ComboItem.SetComboItem(expiryOperator, (int)expiries.ReferenceOperator);

            // A leg of 0 means no leg and clears the selection.
            if (expiries.ReferenceLeg == 0)
            {
                combo.SelectedItem = null;
            }
            else
            {
                // Matches on each item's first character; if no item matches, the previous
                // selection stays.
                foreach (object x in combo.Items)
                {
                    string existingCharacter = Convert.ToString(x);
                    if (string.IsNullOrEmpty(existingCharacter)) continue;
                    if (existingCharacter[0] != expiries.ReferenceLeg) continue;

                    combo.SelectedItem = x;
                    break;
                }
            }

            numOffset.Value = expiries.ReferenceOffset;
        }

        private void Apply(object sender, EventArgs e)
        {
            if (expiries == null)
            {
                ExpiryChanged?.Invoke(this, EventArgs.Empty);
                return;
            }
            // The operator is stored before any check below, so it is kept even when the method
            // returns early.
            expiries.ReferenceOperator = (SearchOperator)beeUI.ComboItem.GetComboItem(expiryOperator, -1);
            // Remove stops here with focus on the operator combo and raises no event.
            if (expiries.ReferenceOperator == SearchOperator.Remove)
            {
                expiryOperator.Focus();
                return;
            }

            if (combo.SelectedItem == null)
            {
                combo.Focus();
                return;
            }

            string currentCombo = Convert.ToString(combo.SelectedItem);
            if (string.IsNullOrEmpty(currentCombo))
            {
                combo.Focus();
                return;
            }
            // Only the first character of the selected item is stored as the leg.
            expiries.ReferenceLeg = currentCombo[0];
            expiries.ReferenceOffset = numOffset.Value;
            ApplyRequested?.Invoke(this, EventArgs.Empty);
        }

        private void Delete(object sender, EventArgs e)
        {
            ExpiryChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
