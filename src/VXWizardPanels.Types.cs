/*
 * Defines the wizard panel form's result and wizard kinds, plus a private Setting class that ties
 * a wizard value to an optional form control. Building a Setting stores the setting in the
 * control's Tag and then pushes the value into that control. IsSet tells whether the value holds
 * usable text. A helper keeps checklist items stuck in the indeterminate state.
 */
using TORLATIX.Core.UI;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan.ConfigurationManagement;
using TORLATIX.WinCan.Country;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Defaults;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Standards;
using System;
using System.Data.Entity;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace TORLATIX.App.WinCan.VX
{
    public partial class VXWizardPanels : Form
    {
        #region Control Actions
        public enum WizardExecuteResult
        {
            Failed,
            Success,
            SuccessAndExit
        }

        public enum Wizards
        {
            LOGIN = 0, PROJECTNEW = 1, NODENEW = 2
        }

        private class Setting
        {
            public Setting(VXWizardPanels.Wizards wizard, string title, Control boundCountrol, object value)
            {
                Wizard = wizard;
                Title = title;
                BoundControl = boundCountrol;
                Value = value;

                if (BoundControl != null)
                {
                    // Set BoundControl.Tag to be able to find back setting w.r.t. the control.
                    BoundControl.Tag = this;
                    // Called last, so that BoundControl and Value are both assigned before the
                    // control is filled.
                    SetControlValue();
                }
            }

            private void SetControlValue()
            {
                // The type comparison is exact, so a control derived from TextBox or CheckBox
                // matches neither branch and is left unchanged.
                if (BoundControl.GetType().Equals(typeof(TextBox)))
                {
                    ((TextBox)BoundControl).Text = Convert.ToString(Value);
                    return;
                }

                // The box is only ever checked, never cleared: a null, false or non-bool Value
                // leaves the current Checked state as it is.
                if (BoundControl.GetType().Equals(typeof(CheckBox)))
                {
                    if (Value != null)
                    {
                        if (Value.GetType().Equals(typeof(bool)))
                        {
                            if ((bool)Value)
                            {
                                ((CheckBox)BoundControl).Checked = true;
                            }
                        }
                    }
                    return;
                }
            }



            public Control BoundControl { get; set; }
            public Wizards Wizard { get; set; }
            public string Title { get; set; }
            public object Value { get; set; }
            public bool IsSet
            {
                get
                {
                    bool b = false;
                    // A value counts as set only when it is non-null, not DBNull and non-empty as
                    // text; for example, 0 gives "0" and counts as set, while "" does not.
                    if (Value != null)
                    {
                        if (Value != System.DBNull.Value)
                        {
                            if (!string.IsNullOrEmpty((Convert.ToString(Value))))
                            {
                                b = true;
                            }
                        }
                    }
                    return b;
                }
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// ItemCheck handler: an item that is currently indeterminate rejects every change, so a
        /// click cannot move it out of that state, while other items change normally.
        /// </summary>
        private void KeepIndeterminateCheckState(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue == CheckState.Indeterminate)
                e.NewValue = CheckState.Indeterminate;
        }

        #endregion

    }
}
