/*
 * Handles a block of custom window messages for a partial UserControl and loads its controls from
 * a stored workflow condition. WndProc routes each recognised value to one of four jobs:
 * refreshing one of two groups of operand inputs, moving focus, running deferred work, or clearing
 * alertState.AllowEdit. All other values go to the base handler. PopulateEditor replaces
 * alertState.SecondaryCondition with a fresh condition built from alertState.PrimaryCondition and
 * binds it into both control groups, the operator combo and the note box. It then posts 1038 so
 * that AllowEdit is cleared only after that queued message is processed, if OwnerHandle is this
 * control's window. Both methods read and write the shared alertState object.
 */
namespace StrategyAlertEditors
{
    internal sealed partial class StrategyAlertEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each handled case returns without calling base.WndProc, so default processing runs only
        /// for values outside 1025 to 1038. Cases 1025 to 1035 wrap their work in try/catch and log
        /// any exception, so a failure there never escapes the message loop. Cases 1036 to 1038
        /// have no such guard.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The switch value comes from the message through a helper and is compared as an
            // unsigned number. The handled values 1025 to 1038 sit just above the Windows WM_USER
            // base of 1024, which is the range set aside for private messages.
            switch ((uint)IxroLio.Workflow.Designer.frmEditStrategyAlert.GetMessageValue(ref m, 'ʮ', 748))
            {
                // This case serves the first group of inputs: OperatorComboBox, SecondCombo,
                // ThresholdInput and SecondLayout. The source kind travels in the message's
                // wParam.
                case 1025u:
                    {
                        var operatorSource = default(IxroLio.Workflow.WorkflowItemSource);
                        try
                        {
                            // The wParam pointer is turned into an int and cast to
                            // WorkflowItemSource. A value outside the enum's named members still
                            // casts without error and is passed on unchanged.
                            operatorSource = (IxroLio.Workflow.WorkflowItemSource)IxroLio.Workflow.Designer.Properties.Resources.ConvertIntPtrToInt(StrategyAlertPanel.GetMessageWParam(ref m, 420, 429), 844, 876);
                            // SetControlState is applied to this control before the refresh, so
                            // that call comes first.
                            IxroLio.Workflow.Designer.Properties.Resources.SetControlState<System.Windows.Forms.Control>(this, true, 'Į', 'ŕ');
                            RefreshStrategyInputs(operatorSource, OperatorComboBox, alertState.SecondCombo, ThresholdInput, alertState.SecondLayout);
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(291, 314), ex, 253, 150);
                        }

                        return;
                    }

                // This mirrors 1025 for the second group: ThirdCombo, FourthCombo, LimitInput and
                // LayoutPanel.
                case 1026u:
                    {
                        var actionSource = default(IxroLio.Workflow.WorkflowItemSource);
                        try
                        {
                            actionSource = (IxroLio.Workflow.WorkflowItemSource)IxroLio.Workflow.Designer.Properties.Resources.ConvertIntPtrToInt(StrategyAlertPanel.GetMessageWParam(ref m, 448, 457), 379, 347);
                            IxroLio.Workflow.Designer.Properties.Resources.SetControlState<System.Windows.Forms.Control>(this, true, 'ď', 'Ŵ');
                            RefreshStrategyInputs(actionSource, alertState.ThirdCombo, alertState.FourthCombo, LimitInput, LayoutPanel);
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(481, 504), ex, 33, 74);
                        }

                        return;
                    }

                // Unlike 1025, the source comes from the item currently selected in FirstCombo,
                // not from wParam, and SetControlState is not called.
                case 1027u:
                    {
                        var selectedSource = default(IxroLio.Workflow.WorkflowItemSource);
                        try
                        {
                            // The selected item is cast to WorkflowItemSource. If the item is not
                            // of that type, the cast throws and the catch below only logs the
                            // error, so the inputs keep their previous state.
                            selectedSource = (IxroLio.Workflow.WorkflowItemSource)GetSelectedItem<System.Windows.Forms.ComboBox>(alertState.FirstCombo, 196, 178);
                            RefreshStrategyInputs(selectedSource, OperatorComboBox, alertState.SecondCombo, ThresholdInput, alertState.SecondLayout);
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(523, 530), ex, 342, 317);
                        }

                        return;
                    }

                // This is the second-group counterpart of 1027, reading the source from
                // ActionComboBox.
                case 1028u:
                    {
                        var selectedSource = default(IxroLio.Workflow.WorkflowItemSource);
                        try
                        {
                            selectedSource = (IxroLio.Workflow.WorkflowItemSource)GetSelectedItem<System.Windows.Forms.ComboBox>(ActionComboBox, 112, 6);
                            RefreshStrategyInputs(selectedSource, alertState.ThirdCombo, alertState.FourthCombo, LimitInput, LayoutPanel);
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(876, 885), ex, 764, 663);
                        }

                        return;
                    }

                // Checks the first group's controls in a fixed order and calls IsControlReady on
                // the first one that IsControlActive accepts. ThresholdInput is the fallback when
                // neither combo qualifies, so exactly one control is passed on.
                case 1029u:
                    {
                        try
                        {
                            if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<System.Windows.Forms.Control>(OperatorComboBox, 778, '̞'))
                            {
                                IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(OperatorComboBox, 403, 474);
                            }
                            else
                            {
                                if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<System.Windows.Forms.Control>(alertState.SecondCombo, 1018, 'ϯ'))
                                {
                                    IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(alertState.SecondCombo, 107, 34);
                                }
                                else
                                {
                                    IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(ThresholdInput, 470, 415);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(609, 632), ex, 576, 555);
                        }

                        return;
                    }

                // Same priority chain as 1029 for the second group: ThirdCombo, then FourthCombo,
                // then LimitInput as the fallback.
                case 1030u:
                    {
                        try
                        {
                            if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<System.Windows.Forms.Control>(alertState.ThirdCombo, 983, 'σ'))
                            {
                                IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(alertState.ThirdCombo, 319, 374);
                            }
                            else
                            {
                                if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<System.Windows.Forms.Control>(alertState.FourthCombo, 1021, 'Ϩ'))
                                {
                                    IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(alertState.FourthCombo, 362, 291);
                                }
                                else
                                {
                                    IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<System.Windows.Forms.Control>(LimitInput, 266, 323);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.LogError<System.Exception, zalneBex.Logger>(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetLogger(246, 239), ex, 641, 746);
                        }

                        return;
                    }

                // Focuses SecondCombo when IsControlActive accepts it, and otherwise falls back to
                // ThresholdInput.
                case 1031u:
                    {
                        try
                        {
                            if (IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert.IsControlActive<System.Windows.Forms.Control>(alertState.SecondCombo, 28, '\t'))
                            {
                                alertState.SecondCombo.Focus();
                            }
                            else
                            {
                                ThresholdInput.Focus();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }

                        return;
                    }

                // Unlike 1031, this decides on the Visible property of FourthCombo directly
                // instead of asking IsControlActive.
                case 1032u:
                    {
                        try
                        {
                            if (alertState.FourthCombo.Visible)
                            {
                                alertState.FourthCombo.Focus();
                            }
                            else
                            {
                                LimitInput.Focus();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }

                        return;
                    }

                // Cases 1033 to 1035 each move focus to one fixed control and do nothing else.
                case 1033u:
                    {
                        try
                        {
                            ConditionComboBox.Focus();
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }

                        return;
                    }

                case 1034u:
                    {
                        try
                        {
                            alertState.FirstCombo.Focus();
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }

                        return;
                    }

                case 1035u:
                    {
                        try
                        {
                            ActionComboBox.Focus();
                        }
                        catch (System.Exception ex)
                        {
                            zalneBex.Logger.Iceberg.Error(ex);
                        }

                        return;
                    }

                // These two cases call their handlers outside any try/catch, so exceptions from
                // them propagate out of WndProc.
                case 1036u:
                    {
                        HandleDeferredUpdate();
                        return;
                    }

                case 1037u:
                    {
                        HandleDeferredRefresh();
                        return;
                    }

                // Posted by PopulateEditor after loading. Because PostMessage queues the message,
                // the flag is cleared only once the current processing has finished.
                case 1038u:
                    {
                        alertState.AllowEdit = false;
                        return;
                    }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The order of steps matters here. It disposes the old secondary condition, builds a new
        /// one, binds both operand groups, selects the operator, syncs the note text, and only then
        /// sets focus and posts 1038.
        /// </summary>
        private void PopulateEditor()
        {
            // Disposes the previous copy and nulls the field before replacing it, so the old
            // instance is released rather than simply overwritten.
            if (!(alertState.SecondaryCondition == null))
            {
                IxroLio.Workflow.Designer.Properties.Resources.DisposeSerializable<IxroLio.UI.WorkflowSerializable>(alertState.SecondaryCondition, 'ș', 574);
                alertState.SecondaryCondition = null;
            }

            if (alertState.PrimaryCondition != null)
            {
                // PrimaryCondition is passed by ref, so the constructor is able to assign to the
                // field itself.
                alertState.SecondaryCondition = new IxroLio.Workflow.WorkflowCondition(ref alertState.PrimaryCondition);
            }
            else
            {
                // With no primary condition, a null local is passed instead, so the constructor
                // cannot write into alertState.PrimaryCondition.
                IxroLio.Workflow.WorkflowItem parentItem = null;
                alertState.SecondaryCondition = new IxroLio.Workflow.WorkflowCondition(ref parentItem);
            }

            // One operand of the new condition fills the first group: FirstCombo plus the three
            // dependent inputs.
            BindOperandToControls(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<IxroLio.Workflow.WorkflowCondition>(alertState.SecondaryCondition, 894, 'Ϳ'), alertState.FirstCombo, OperatorComboBox, alertState.SecondCombo, ThresholdInput);
            // Selects the first entry in WorkflowOperatorClass.Operators whose operator equals the
            // condition's operator, then stops. If no entry matches, ConditionComboBox keeps
            // whatever selection it already had.
            foreach (var operatorClass in IxroLio.Workflow.WorkflowOperatorClass.Operators)
            {
                if (IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetOperator<IxroLio.Workflow.WorkflowOperatorClass>(operatorClass, 700, 667) == IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetConditionOperator<IxroLio.Workflow.WorkflowCondition>(alertState.SecondaryCondition, 621, 614))
                {
                    IxroLio.Workflow.Designer.Properties.Resources.SetSelectedItem<object, System.Windows.Forms.ComboBox>(ConditionComboBox, operatorClass, 846, 836);
                    break;
                }
            }

            // Another operand of the same condition fills the second group, ActionComboBox plus
            // its three dependent inputs.
            BindOperandToControls(IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner.GetConditionOperand<IxroLio.Workflow.WorkflowCondition>(alertState.SecondaryCondition, 261, 'ć'), ActionComboBox, alertState.ThirdCombo, alertState.FourthCombo, LimitInput);
            object conditionText = IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetConditionText<IxroLio.Workflow.WorkflowCondition>(alertState.SecondaryCondition, 938, 'ϓ');
            // The text is assigned only when it differs, so an unchanged note causes no Text write
            // and no TextChanged event. If the condition text is not a string, the "as" cast
            // yields null and the box is cleared unless it already reads null.
            if (GetControlText<System.Windows.Forms.Control>(alertState.NoteTextBox, 789, 874) != conditionText as string)
            {
                alertState.NoteTextBox.Text = conditionText as string;
            }

            // Focus is set after every control has been filled, so the first group's selector is
            // active once the editor is populated.
            alertState.FirstCombo.Focus();
            // Posts rather than sends, so the 1038 handler runs later from the message queue,
            // after this method and any events it raised have completed. The wParam and lParam
            // values are both zero.
            beeUI.UIExtensions.PostMessage(alertState.OwnerHandle, 1038u, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        /// <summary>
        /// Passes the stored primary condition to ApplyOperand2Selection and does no other work.
        /// </summary>
        public void ReloadCondition()
        {
            ApplyOperand2Selection(alertState.PrimaryCondition);
        }
    }
}
