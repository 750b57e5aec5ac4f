/*
 * Boolean field with a fixed Value that GetValueBool returns instead of reading a control.
 * ToString appends it, for example "... Value: True".
 */
using System;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredFieldFixedBool : StoredField
    {
        public bool Value { get; set; }
        public override bool GetValueBool
        {
            get
            {
                return Value;
            }
        }

        public override String ToString()
        {
            String className = base.ToString();
            return className + " Value: " + Value.ToString();
        }
    }
}
