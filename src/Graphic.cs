/*
 * Holds the state of the one observation marker being exchanged with the external scan viewer: the
 * viewer's own index, the distance, the clock positions, the photo flags, the database key and the
 * edit and lock flags. The enclosing class keeps a single shared instance of it. Load fills that
 * instance from one message split on semicolons. Reset clears it once an observation has been
 * saved and its photos handled.
 */
namespace TORLATIX.App.WinCan.VX
{
    using System;
    using System.Windows.Forms;
    using TORLATIX.WinCan.Business;

    public static partial class ScanExInteraction
    {
        class Graphic
        {
            #region fields

            /// <summary>
            /// Index the viewer gives the marker. It is -1 when no index is known, and
            /// MoveObservation sets it to -2. It is sent back inside the unlock and change
            /// messages.
            /// </summary>
            private int m_id;
            /// <summary>
            /// Distance along the scan as it arrives from the viewer. For a section record,
            /// OpenEditObservation adds the parent's distance to it before it is used.
            /// </summary>
            private decimal m_distance;
            /// <summary>
            /// Clock position from field 4 of the message. It defaults to -1 when the message is
            /// too short to hold it.
            /// </summary>
            private decimal m_clockPosition;
            /// <summary>
            /// Lower and upper clock positions. The Finalize methods round them to integers and
            /// write them into OBS_ClockPos1 and OBS_ClockPos2.
            /// </summary>
            private decimal m_minClockPosition;
            private decimal m_maxClockPosition;
            private bool m_edit;
            /// <summary>
            /// Set by Lock and cleared by Unlock. While it is true, SetPosition, MoveObservation,
            /// DeleteObservation and LoadScan all return without sending anything.
            /// </summary>
            private bool m_locked;
            private bool m_hasPhoto1;
            private bool m_hasPhoto2;
            /// <summary>
            /// Database key of the observation the marker belongs to. Guid.Empty means no
            /// observation is chosen, which is what IsSelected reports.
            /// </summary>
            private Guid m_winCanID;
            /// <summary>
            /// Holds a SecObservation, LsObservation or NodeObservation. AddPicture chooses which
            /// photo collection to search by the runtime type of this object.
            /// </summary>
            private BaseObjects m_linkedObject;

            #endregion /*fields*/

            #region properties

            public int Id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public bool IsEdit
            {
                get { return m_edit; }
                set { m_edit = value; }
            }

            public bool IsLocked
            {
                get { return m_locked; }
                set { m_locked = value; }
            }

            public bool HasPhoto1
            {
                get { return m_hasPhoto1; }
                set { m_hasPhoto1 = value; }
            }

            public bool HasPhoto2
            {
                get { return m_hasPhoto2; }
                set { m_hasPhoto2 = value; }
            }

            public BaseObjects LinkedObject
            {
                get { return m_linkedObject; }
                set { m_linkedObject = value; }
            }

            /// <summary>
            /// True only when both photos are flagged. SavePictures checks this before checking
            /// either flag on its own.
            /// </summary>
            public bool HasPhotos
            {
                get { return m_hasPhoto1 && m_hasPhoto2; }
            }

            #endregion /*properties*/

            #region accesseurs et mutateurs

            public decimal Distance
            {
                get { return m_distance; }
                set { m_distance = value; }
            }

            public decimal ClockPosition
            {
                get { return m_clockPosition; }
                set { m_clockPosition = value; }
            }

            public decimal MinClockPosition
            {
                get { return m_minClockPosition; }
                set { m_minClockPosition = value; }
            }

            public decimal MaxClockPosition
            {
                get { return m_maxClockPosition; }
                set { m_maxClockPosition = value; }
            }

            public Guid WinCanID
            {
                get { return m_winCanID; }
                set { m_winCanID = value; }
            }

            public bool IsSelected
            {
                get { return m_winCanID != Guid.Empty; }
            }

            #endregion /*accesseurs et mutateurs*/

            #region constructeur

            /// <summary>
            /// Sets the clock positions to 0. A Load from a short message sets them to -1 instead.
            /// </summary>
            public Graphic()
                : base()
            {
                m_id = -1;
                m_distance = 0;
                m_clockPosition = 0;
                m_minClockPosition = 0;
                m_maxClockPosition = 0;
                m_edit = false;
                m_locked = false;
                m_hasPhoto1 = false;
                m_hasPhoto2 = false;
                m_winCanID = Guid.Empty;
                m_linkedObject = null;
            }

            #endregion /*constructor*/

            #region methods

            /// <summary>
            /// Reads the semicolon-split fields by position, and each field only when the array is
            /// long enough to hold it. Fields 1, 2, 9, 10 and 11 are never read. For example,
            /// "7;a;b;12.5;3" gives id 7, distance 12.5 and clock 3, with min and max at -1, both
            /// photo flags false and WinCanID Guid.Empty. A field that is not numeric makes Convert
            /// throw a FormatException partway through, so the earlier fields are already
            /// overwritten.
            /// </summary>
            public void Load(ref String[] parameters, bool edit = false)
            {
                m_edit = edit;
                if (parameters.Length > 0)
                {
                    //0 : id
                    m_id = Convert.ToInt32(parameters[0]);
                }
                else
                {
                    m_id = -1;
                }
                if (parameters.Length > 3)
                {
                    //3 : Distance
                    m_distance = Convert.ToDecimal(parameters[3]);
                }
                else
                {
                    m_distance = 0;
                }
                if (parameters.Length > 4)
                {
                    //4 : Qtiered
                    m_clockPosition = Convert.ToDecimal(parameters[4]);
                }
                else
                {
                    m_clockPosition = -1;
                }
                if (parameters.Length > 5)
                {
                    //5 : hmintiered
                    m_minClockPosition = Convert.ToDecimal(parameters[5]);
                }
                else
                {
                    m_minClockPosition = -1;
                }
                if (parameters.Length > 6)
                {
                    //6 : hmaxtiered
                    m_maxClockPosition = Convert.ToDecimal(parameters[6]);
                }
                else
                {
                    m_maxClockPosition = -1;
                }
                // The photo flags turn on only for the exact text "1". Any other value, such as
                // "true", counts as no photo.
                if (parameters.Length > 7 && parameters[7].Equals("1"))
                {
                    //7 : picture1
                    m_hasPhoto1 = true;
                }
                else
                {
                    m_hasPhoto1 = false;
                }
                if (parameters.Length > 8 && parameters[8].Equals("1"))
                {
                    //8 : picture2
                    m_hasPhoto2 = true;
                }
                else
                {
                    m_hasPhoto2 = false;
                }
                // A key in field 12 marks the marker as an existing observation. Text that is not
                // a Guid gets a fresh one instead, so IsSelected still turns true.
                if (parameters.Length > 12) //When editing observation
                {
                    //12 : PK
                    Guid pk;
                    if (Guid.TryParse(parameters[12], out pk))
                    {
                        m_winCanID = pk;
                    }
                    else
                    {
                        m_winCanID = Guid.NewGuid();
                    }
                }
                else
                {
                    m_winCanID = Guid.Empty;
                }
            }

            /// <summary>
            /// Sets distance and clock to -1 rather than 0. Both lock and edit are cleared, so the
            /// next position or load request is no longer blocked.
            /// </summary>
            public void Reset()
            {
                m_id = -1;
                m_distance = -1;
                m_clockPosition = -1;
                m_edit = false;
                m_locked = false;
                m_hasPhoto1 = false;
                m_hasPhoto2 = false;
                m_winCanID = Guid.Empty;
                m_linkedObject = null;
            }

            #endregion /*methods*/
        }
    }
}
