/*
 * Lets the user pick ATM, OTM or ITM in a combo box and edit a minimum and maximum percent
 * distance, and keeps these in step with a SearchOptionMoneynessRange held in controlSet.
 * SetMoneynessRange loads a range and pushes its values into the combo box and distance inputs
 * through UpdateFromRange. ApplyInputValues writes the selection and distances back into that
 * range and then invokes controlSet.RangeChanged. UpdateEnabledState disables the caption and
 * distance inputs whenever ATM, index 0, is selected. Two delegate lists are kept: changeHandler,
 * invoked by RaiseChanged, and controlSet.RangeChanged.
 */
namespace App.LegFilters
{

   using System;

   using System.Windows.Forms;

   using DevComponents.DotNetBar;
   using DevComponents.DotNetBar.Controls;

   using galdaLio;
   using beeUI;

   using IxroLio.Search.Engine;

   /// <summary>
   /// Defines a control specialised in the selection
   /// of the moneyness range OTM, ITM or ATM
   /// </summary>
   internal sealed partial class ControlStyler
   :
      UserControl
   {
      #region Ctor
      public ControlStyler()
      {
         BuildLayout();
         comboBox.BeginUpdate();
         comboBox.Items.Clear();

         // The order of these adds sets the index mapping that UpdateFromRange and
         // ApplyInputValues rely on: 0 is ATM, 1 is OTM and 2 is ITM.
         comboBox.Items.Add(OptionMoneyness.ATM);
         comboBox.Items.Add(OptionMoneyness.OTM);
         comboBox.Items.Add(OptionMoneyness.ITM);

         // Starting on ATM and then calling UpdateEnabledState leaves the caption and distance
         // inputs disabled until another choice is made.
         comboBox.SelectedIndex = 0;
         comboBox.EndUpdate();
         UpdateEnabledState(null, EventArgs.Empty);
      }

      #endregion

      #region Properties

      #region SetMoneynessRange
      /// <summary>
      /// Sets the <see cref="SearchOptionMoneynessRange"/> instance to
      /// be maintained from this control.
      /// </summary>
      public void SetMoneynessRange(SearchOptionMoneynessRange range)
      {
         // The range is stored before UpdateFromRange runs, since that method returns early when
         // controlSet.Range is null.
         controlSet.Range = range;
         UpdateFromRange();
      }
      #endregion

      #region UpdateFromRange
      private void UpdateFromRange()
      {
         if (controlSet.Range == null)
         {
            return;
         }
         // Maps the enum back to its combo index; a value other than the three listed leaves the
         // current selection as it was.
         switch (controlSet.Range.MoneynessRange)
         {
            case (OptionMoneyness.ATM):
            {
               comboBox.SelectedIndex = 0;
            }
            break;

            case (OptionMoneyness.OTM):
            {
               comboBox.SelectedIndex = 1;
            }
            break;

            case (OptionMoneyness.ITM):
            {
               comboBox.SelectedIndex = 2;
            }
            break;
         }
         UpdateEnabledState(comboBox, EventArgs.Empty);
         // Distances are copied even for ATM, whose inputs were just disabled.
         controlSet.MinDistanceInput.Value = controlSet.Range.MinMoneynessPercentDistance;
         controlSet.MaxDistanceInput.Value = controlSet.Range.MaxMoneynessPercentDistance;
      }
      #endregion

      #region UpdateEnabledState
      private void UpdateEnabledState(object sender, EventArgs e)
      {
         // Any index other than 0 (ATM) enables the distance controls, so OTM and ITM are the only
         // choices where a distance band can be edited.
         if(comboBox.SelectedIndex != 0)
         {
            captionLabel.Enabled = true;
            controlSet.DistanceLabel.Enabled = true;
            controlSet.MinDistanceInput.Enabled = true;
            controlSet.MaxDistanceInput.Enabled = true;
         }
         else
         {
            captionLabel.Enabled = false;
            controlSet.DistanceLabel.Enabled = false;
            controlSet.MinDistanceInput.Enabled = false;
            controlSet.MaxDistanceInput.Enabled = false;
         }
      }
      #endregion

      #region RaiseChanged
      private void RaiseChanged(object sender, EventArgs e)
      {
         if (changeHandler != null)
         {
            changeHandler(this, EventArgs.Empty);
         }
      }
      #endregion

      #region ApplyInputValues
      private void ApplyInputValues(object sender, EventArgs e)
      {
         // With no range set, nothing is written and RangeChanged is not invoked.
         if (controlSet.Range == null)
            return;

         switch (comboBox.SelectedIndex)
         {
            case (0):
            {
               controlSet.Range.MoneynessRange = OptionMoneyness.ATM;
               // ATM has no distance band, so both bounds are reset to zero and the input values
               // are ignored.
               controlSet.Range.MinMoneynessPercentDistance = 0.00;
               controlSet.Range.MaxMoneynessPercentDistance = 0.00;
            }
            break;

            case (1):
            {
               controlSet.Range.MoneynessRange = OptionMoneyness.OTM;
            }
            break;

            case (2):
            {
               controlSet.Range.MoneynessRange = OptionMoneyness.ITM;
            }
            break;
         }

         if (comboBox.SelectedIndex != 0)
         {
            double min = controlSet.MinDistanceInput.Value;
            double max = controlSet.MaxDistanceInput.Value;

            // The band must be strictly increasing. For example, min 5 and max 5 fail this check:
            // focus moves to the max input and the method returns. The moneyness is already
            // written at that point, but the old distances are kept and no RangeChanged
            // notification is sent.
            if (min >= max)
            {
               controlSet.MaxDistanceInput.Focus();
               return;
            }

            controlSet.Range.MinMoneynessPercentDistance = min;
            controlSet.Range.MaxMoneynessPercentDistance = max;
         }

         // Reached for ATM and for a valid OTM or ITM band; subscribers are added through
         // RegisterChanged.
         if (controlSet.RangeChanged != null)
         {
            controlSet.RangeChanged(this, EventArgs.Empty);
         }
      }

      #endregion

      #endregion

      #region EventHandlers
      /// <summary>
      /// Subscribes a handler to the change notification of this control.
      /// </summary>
      public void AddChanged(EventHandler @event)
      {
         // Delegate.Combine appends to the invocation list, so adding the same handler twice makes
         // RaiseChanged call it twice.
         changeHandler = (EventHandler)Delegate.Combine(changeHandler, @event);
      }

      /// <summary>
      /// Unsubscribes a handler from the change notification of this control.
      /// </summary>
      public void AddChangedHandler(EventHandler @event)
      {
         // Delegate.Remove drops the last matching entry, and changeHandler becomes null once the
         // list is empty, which RaiseChanged checks for.
         changeHandler = (EventHandler)Delegate.Remove(changeHandler, @event);
      }

      /// <summary>
      /// Subscribes a handler invoked when the selected moneyness range is changed.
      /// </summary>
      public void RegisterChanged(EventHandler @event)
      {
         controlSet.RangeChanged = (EventHandler)Delegate.Combine(controlSet.RangeChanged, @event);
      }

      /// <summary>
      /// Unsubscribes a handler invoked when the selected moneyness range is changed.
      /// </summary>
      public void RemoveChanged(EventHandler @event)
      {
         controlSet.RangeChanged = (EventHandler)Delegate.Remove(controlSet.RangeChanged, @event);
      }
      #endregion

      #region UI
      #region Override Dispose method
      protected override void Dispose(bool disposing)
      {
         // The components held by controlSet are disposed only when disposing is true.
         if (disposing && controlSet.Components != null)
         {
            controlSet.Components.Dispose();
         }
         base.Dispose(disposing);
      }
      #endregion
      #endregion

      #region Field

      /// <summary>
      /// Defines the delegate to invoke when the control notifies a change.
      /// </summary>
      private EventHandler changeHandler;

      private beeTableLayoutPanel layoutPanel;

      private Label captionLabel;

      private PanelEx contentPanel;

      /// <summary>
      /// Its item order defines the index-to-moneyness mapping set up in the constructor.
      /// </summary>
      private ComboBoxEx comboBox;

      /// <summary>
      /// Defines the controls and the current <see cref="SearchOptionMoneynessRange"/>
      /// instance maintained from this control.
      /// </summary>
      private SymbolSelectionPanel.MoneynessLayout controlSet;
      
      #endregion

   }
}
