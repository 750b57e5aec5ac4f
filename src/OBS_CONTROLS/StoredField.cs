/*
 * Binds one catalog parameter to an observation value and to the WinForms control that edits it.
 * Setting CatalogParam copies the mandatory and visible flags and the column ID. The column ID
 * setter then derives DatabaseColumnID and Type through TranslateColumnID. GetValue reads a check
 * box, combo box, ClockRange or text control. With no control attached, it falls back to the typed
 * getter that Type picks, and SetValue writes in the other direction. Subclasses override the
 * typed getters to return fixed values or to read a clock control.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.OBS_CONTROLS
{
    public class StoredField
    {
        /// <summary>
        /// Value kinds a field can carry. TranslateColumnID assigns one per column, and
        /// GetValueByType uses it to choose which typed getter supplies the value.
        /// </summary>
        public enum FieldType
        {
            t_unknown,
            t_string,
            t_int,
            t_decimal,
            t_bool
        };

        Param m_catalogParam = null;
        string m_catalogColumnID = null;

        public StoredField()
        {
            Type = FieldType.t_unknown;
        }

        public StoredField(FieldType _type)
        {
            Type = _type;
        }

        /// <summary>
        /// Uses the runtime class name, so a derived field prints, for example,
        /// "StoredFieldFixedInt ID: OBS_Memo".
        /// </summary>
        public override string ToString()
        {
            string className = this.GetType().Name;
            return className + " ID: " + DatabaseColumnID;
        }

        public TORLATIX.WinCan.Standards.Param CatalogParam
        {
            get
            {
                return m_catalogParam;
            }
            set
            {
                m_catalogParam = value;

                // A null param clears Mandatory and makes the field Visible. It also sets the
                // column ID to an empty string, which TranslateColumnID passes through unchanged
                // as t_string.
                Mandatory  = (m_catalogParam != null) ? m_catalogParam.Mandatory : false;
                Visible    = (m_catalogParam != null) ? m_catalogParam.Visible   : true;

                // Assigning CatalogColumnID reruns TranslateColumnID, so a Type given to the
                // constructor is replaced here by the type of the mapped column.
                CatalogColumnID = (m_catalogParam != null) ? m_catalogParam.Column_ID : "";
            }
        }

        /// <summary>
        /// A plain field contributes no observation text. StoredFieldGraphicClock overrides this
        /// with the clock hour.
        /// </summary>
        public virtual string GetObsTextValue
        {
            get
            {
                return "";
            }
        }

        public bool Mandatory { get; protected set; }
        public bool Visible   { get; protected set; }
        public FieldType Type { get; protected set; }
        public virtual Control GuiControl { get; set; }
        /// <summary>
        /// Casts the raw value, so only a string or null passes. Any other value, such as the int 1
        /// or 0 from a check box, makes the cast throw.
        /// </summary>
        public virtual string GetValueString
        {
            get
            {
                return (string)GetValue();
            }
        }
        /// <summary>
        /// Null, as from an empty text control, converts to false. A string must read "True" or
        /// "False", or the conversion throws.
        /// </summary>
        public virtual bool GetValueBool
        {
            get
            {
                // A check box yields the int 1 or 0, which is converted to a bool.
                return Convert.ToBoolean(GetValue());
            }
        }
        /// <summary>
        /// A string is parsed with Int32.TryParse, so "12" gives 12 and "abc" gives null. A boxed
        /// int is returned as is, and null gives null. Any other type, such as a decimal, throws
        /// NotSupportedException.
        /// </summary>
        public virtual Int32? GetValueInt
        {
            get
            {
                object val = GetValue();
                if (null == val) { return null; }

                int int32Val;
                string strVal = val as string;
                if (null != strVal)
                {
                    if (false == Int32.TryParse(strVal, out int32Val)) { return null; }
                    return int32Val;
                }

                if (val is Int32)
                {
                    return (int)val;
                }
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Null (which Convert.ToString turns into an empty string), blank text and the literal
        /// "null" or "NULL" all count as no value. Anything else goes to Convert.ToDecimal, so
        /// non-numeric text throws.
        /// </summary>
        public virtual decimal? GetValueDecimal
        {
            get
            {
                object val = GetValue();
                string strVal = Convert.ToString(val).Trim();
                bool valEmpty = ((strVal == "") || (strVal == "null")) || (strVal == "NULL");
                if (valEmpty)
                {
                    return null;
                }

                
                return Convert.ToDecimal(val);;
            }
        }
        

        public string CatalogColumnID
        {
            get
            {
                return m_catalogColumnID;
            }
            set
            {
                // Kept as the catalog writes it: the observation save matches the catalog's
                // column names ("Quantity1", "ClockPos1", ...) as they are written.
                m_catalogColumnID = value;
                DatabaseColumnID = TranslateColumnID(m_catalogColumnID);
            }
        }

        /// <summary>
        /// Column name the observation record stores this field under. It is set only as a side
        /// effect of assigning CatalogColumnID.
        /// </summary>
        public string DatabaseColumnID { get; protected set; }

        /// <summary>
        /// Maps a catalog column ID to its database column and sets Type as a side effect, so Type
        /// is only meaningful after this runs. Unlisted IDs, including an empty one, pass through
        /// unchanged as strings.
        /// </summary>
        protected string TranslateColumnID(string catalogColumnID)
        {
            switch (catalogColumnID)
            {
                case "INCLINATION_UNIT_TUBE":
                    Type = FieldType.t_bool;
                    return "INCLINATION_UNIT_TUBE";

                case "INCLINATION_UNIT_HOSE":
                    Type = FieldType.t_bool;
                    return "INCLINATION_UNIT_HOSE";

                case "CITY":
                    Type = FieldType.t_string;
                    return "ADDRESS_CITY";

                case "STREET":
                    Type = FieldType.t_string;
                    return "ADDRESS_STREET";

                case "TEMP_OPERATOR_NAME":
                    Type = FieldType.t_string;
                    return "OPERATOR_NAME";

                case "INCLINATION_HOSE":
                    Type = FieldType.t_int;
                    return "INCLINATION_HOSE_GRAD";

                case "INCLINATION_TUBE":
                    Type = FieldType.t_int;
                    return "INCLINATION_TUBE_GRAD";

                case "WEATHER2":
                    Type = FieldType.t_string;
                    return "WEATHER_COMBO";

                case "WITNESS_NAME":
                    Type = FieldType.t_string;
                    return "WITNESS";

                case "POST_CODE":
                    Type = FieldType.t_string;
                    return "ADDRESS_POST_CODE";

                case "DIMENSION_A":
                    Type = FieldType.t_string;
                    return "CATALOG_DATA_A_TEXT";

                case "DIMENSION_B":
                    Type = FieldType.t_string;
                    return "CATALOG_DATA_B_TEXT";

                case "WS":
                    Type = FieldType.t_decimal;
                    return "UPSTREAM_WS_DEPTH";

                case "HM":
                    Type = FieldType.t_decimal;
                    return "UPSTREAM_ELEVATION_ABOVE_NN";

                case "WEATHER1":
                    Type = FieldType.t_string;
                    return "WEATHER";

                case "MANHOLE_NO":
                    Type = FieldType.t_string;
                    return "EXCHANGE_MANHOLE_NO";

                case "ALPHACODE":
                    Type = FieldType.t_string;
                    return "ALPHA_CODE_SELECTION";

                // The observation columns the dialog saves these catalog columns to, which an edit reads back.
                case "Quantity1": case "Quantity2": case "Quantity3":
                    Type = FieldType.t_string;
                    // "Quantity" is eight characters, so Substring(8) keeps the digit: "Quantity2"
                    // becomes "OBS_Q2_Value".
                    return "OBS_Q" + catalogColumnID.Substring(8) + "_Value";

                case "Option1": case "Option2": case "Option3":
                case "UField1": case "UField2": case "UField3":
                    Type = FieldType.t_string;
                    // "Option" and "UField" are both six characters, so the first letter plus the
                    // trailing digit remain: "Option3" becomes "OBS_O3_Value" and "UField1"
                    // becomes "OBS_U1_Value".
                    return "OBS_" + catalogColumnID.Substring(0, 1) + catalogColumnID.Substring(6) + "_Value";

                case "ClockPos1": case "ClockPos2": case "Char1": case "Char2": case "JointAngle": case "Memo":
                    Type = FieldType.t_string;
                    return "OBS_" + catalogColumnID;

                case "General":
                    Type = FieldType.t_string;
                    return "OBS_Memo";

                case "CDCode":
                    Type = FieldType.t_string;
                    return "OBS_CD_Code2";

                case "BendCH":
                    Type = FieldType.t_string;
                    return "OBS_BendClkH";

                case "PointJoint":
                    Type = FieldType.t_string;
                    return "OBS_AtJoint";

                default:
                    Type = FieldType.t_string;
                    return catalogColumnID;
            }
        }

        /// <summary>
        /// Builds a plain field whose Type, flags and column IDs all come from param through the
        /// CatalogParam setter.
        /// </summary>
        public static StoredField Factory(TORLATIX.WinCan.Standards.Param param)
        {
            return new StoredField
            {
                CatalogParam = param,
            };
        }

        /// <summary>
        /// Tests the control kinds in this order. A check box gives int 1 or 0, and a combo box
        /// gives its selected item, or null when nothing is selected. A ClockRange goes through the
        /// GetValueInt override, and any other control gives its text, with blank text giving null.
        /// With no control, the getter chosen by Type supplies the value, which lets a fixed-value
        /// subclass report its Value.
        /// </summary>
        public object GetValue()
        {
            if (GuiControl == null)
            {
                return GetValueByType();
            }

            var cb = (GuiControl as CheckBox);
            if (cb != null)
            {
                return (cb.Checked) ? 1 : 0;
            }

            // AUSWAHLLISTE
            var combo = (GuiControl as ComboBox);
            if (combo != null)
            {
                return (combo.SelectedIndex >= 0) ? combo.SelectedItem : null;
            }

            if (GuiControl is ClockRange)
            {
                return GetValueInt;
            }

            if ((null != GuiControl) && false == string.IsNullOrWhiteSpace(GuiControl.Text))
            {
                return GuiControl.Text;
            }

            return null;
        }

        /// <summary>
        /// Boxes the typed getter's result, for example an int? for t_int. t_unknown gives null.
        /// </summary>
        private object GetValueByType()
        {
            switch (Type)
            {
                case FieldType.t_string:
                    return GetValueString;
                case FieldType.t_int:
                    return GetValueInt;
                case FieldType.t_decimal:
                    return GetValueDecimal;
                case FieldType.t_bool:
                    return GetValueBool;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Writes a value into the attached control. With no control attached, the call does
        /// nothing.
        /// </summary>
        public virtual void SetValue(object valObject)
        {
            if (GuiControl == null)
            {
                return;
            }

            var cb = (GuiControl as CheckBox);
            if (cb != null)
            {
                // Only a boxed bool true checks the box. Any other non-null value, including the
                // int 1 that GetValue produces, unchecks it, and null leaves it as it was.
                if (valObject != null)
                {
                    cb.Checked = valObject.Equals(true);
                }
                return;
            }

            // AUSWAHLLISTE
            var combo = GuiControl as ComboBox;
            if (null != combo)
            {
                if (valObject == null)
                {
                    combo.SelectedItem = null;
                    return;
                }

                // Selects the first item whose Internal or ItemEx equals valObject, and
                // string.Equals only matches another string. When nothing matches, the previous
                // selection stays.
                foreach (var item in combo.Items)
                {
                    var listItem = item as ListItem;
                    if (!string.IsNullOrEmpty(listItem.Internal) && listItem.Internal.Equals(valObject))
                    {
                        combo.SelectedItem = item;
                        break;
                    }
                    if (!string.IsNullOrEmpty(listItem.ItemEx) && listItem.ItemEx.Equals(valObject))
                    {
                        combo.SelectedItem = item;
                        break;
                    }
                }
                return;
            }

            // Default
            GuiControl.Text = valObject != null ? valObject.ToString() : "";
        }
    }
}
