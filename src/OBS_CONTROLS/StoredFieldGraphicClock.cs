/*
 * Field edited through a ClockRange control. The GuiControl setter keeps a typed reference to the
 * control, and GetValueInt reads an hour from Clock1 or Clock2 depending on the database column.
 * SetValue writes the hour back to the same clock and refreshes the control, and GetObsTextValue
 * turns the hour into observation text.
 */
using System;
using TORLATIX.Core;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredFieldGraphicClock : StoredField
    {
        /// <summary>
        /// Set only when GuiControl is given a ClockRange. All clock reads and writes go through
        /// this reference.
        /// </summary>
        protected ClockRange m_clockControl = null;

        public override System.Windows.Forms.Control GuiControl
        {
            get
            {
                return base.GuiControl;
            }
            set
            {
                base.GuiControl = value;
                m_clockControl = value as ClockRange;
            }
        }

        public override string GetObsTextValue
        {
            get
            {
                // No valid hour yields empty text, while an hour of 7 yields "7".
                int? intValue = GetValueInt;
                if (false == intValue.HasValue)
                {
                    return "";
                }
                return intValue.ToString();
            }
        }

        public override Int32? GetValueInt
        {
            get
            {
                Int32 intValue = (DatabaseColumnID == "INCLINATION_TUBE_GRAD") ? m_clockControl.Clock2 : m_clockControl.Clock1;
                // Only hours 1 to 12 count. The -1 that SetValue stores for null, or any other
                // out-of-range value, reads as null.
                if ((intValue >= 1) && (intValue <= 12))
                {
                    return intValue;
                }
                return null;
            }
        }

        public override void SetValue(object valObject)
        {
            int value = -1;
            if (null != valObject)
            {
                // A non-null value that is not an int, such as the string "3", is ignored and
                // leaves the clock as it was.
                if (false == (valObject is Int32))
                {
                    return;
                }
                value = (Int32)valObject;
            }

            // The tube column writes Clock2 and every other column writes Clock1. This matches the
            // read side. Null writes -1, which reads back as no value.
            if (DatabaseColumnID != "INCLINATION_TUBE_GRAD")
            {
                m_clockControl.Clock1 = value;
            }
            else
            {
                m_clockControl.Clock2 = value;
            }

            // Called after either write so the control reflects the new hour.
            m_clockControl.UpdateState();
        }
    }
}
