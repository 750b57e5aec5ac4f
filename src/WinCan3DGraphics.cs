/*
 * Holds the state of one Graphic: a numeric id, a distance, edit and lock flags, a linked
 * BaseObjects record and a Guid whose presence marks the item as selected. Load fills the id,
 * distance and Guid from a string array by fixed positions, and Reset returns every field to an
 * empty state. WC3DEventArgs wraps one object for event handlers.
 */
using System;
using System.Windows.Forms;
using TORLATIX.WinCan.DrawGraph.D3.Model;
using TORLATIX.App.WinCan.VX.Properties;
using TORLATIX.WinCan.Business;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business.Managers;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Database.Data;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Unfolding;
using TORLATIX.WinCan.WinFormsControls;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using Infragistics.Win.UltraWinStatusBar;
using devDept.Geometry;

namespace TORLATIX.App.WinCan.VX
{
    class Graphic
    {
        private Int32 m_id;
        private Decimal m_distance;
        private Boolean m_edit;
        private BaseObjects m_linkedObject;
        private Boolean m_lock;
        private Guid m_wincannId;

        public Graphic()
        {
            // An Id of -1 and an empty Guid mean nothing is loaded. The distance stays at 0 here,
            // while Reset sets it to -1.
            m_id = -1;
            WinCanId = Guid.Empty;
        }

        public Int32 Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public Boolean IsEdit
        {
            get { return m_edit; }
            set { m_edit = value; }
        }

        public Boolean IsLocked
        {
            get { return m_lock; }
            set { m_lock = value; }
        }

        public BaseObjects LinkedObject
        {
            get { return m_linkedObject; }
            set { m_linkedObject = value; }
        }

        public Guid WinCanId
        {
            get { return m_wincannId; }
            set { m_wincannId = value; }
        }

        public Boolean IsSelected
        {
            get
            {
                // Selection depends only on WinCanId. Id, IsEdit and IsLocked play no part in it.
                return (WinCanId != Guid.Empty);
            }
        }

        /// <summary>
        /// Reads positions 0, 3 and 12 of the array, and shorter arrays fall back to -1, 0 and an
        /// empty Guid. For example, {"7","a","b","2.5"} gives Id 7, distance 2.5 and IsSelected
        /// false. Text that is not a number makes Convert throw, and the decimal is parsed with the
        /// current culture.
        /// </summary>
        public void Load(ref String[] parameters, Boolean edit = false)
        {
            m_edit = edit;
            // Parameters[0] = ID
            if (parameters.Length > 0)
                m_id = Convert.ToInt32(parameters[0]);
            else
                m_id = -1;
            // Parameters[3] = Distance
            if (parameters.Length > 3)
                m_distance = Convert.ToDecimal(parameters[3]);
            else
                m_distance = 0.0M;
            // Parameters[12] = WinCanId
            if (parameters.Length >= 13)
            {
                Guid id = Guid.Empty;
                // A Guid that fails to parse does not throw; it just leaves the item unselected.
                if (Guid.TryParse(parameters[12], out id))
                    WinCanId = id;
                else
                    WinCanId = Guid.Empty;
            }
            else
                WinCanId = Guid.Empty;
        }

        /// <summary>
        /// Also clears the edit flag, the lock flag and the linked object. It sets the distance to
        /// -1, whereas Load falls back to 0.
        /// </summary>
        public void Reset()
        {
            m_id = -1;
            m_distance = -1.0M;
            m_edit = false;
            IsLocked = false;
            WinCanId = Guid.Empty;
            m_linkedObject = null;
        }
    }

    /// <summary>
    /// Handlers get OBJ untyped and must cast it to whatever type the raiser passed.
    /// </summary>
    public class WC3DEventArgs : EventArgs
    {
        public object OBJ;
        public WC3DEventArgs(object OBJ)
        {
            this.OBJ = OBJ;
        }
    }
}
