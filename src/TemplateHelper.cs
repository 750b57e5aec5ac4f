/*
 * Wraps a template entity and builds a list of Column wrappers from its related SYSCOL collection,
 * loading that collection when needed. The constructor registers the instance in the static All
 * dictionary under the template key, then builds the columns, then sets IsReady. Each Column keeps
 * its source entity, its base reference and, when a bound table reference is set, the bound column
 * name and a table name looked up through Super.GetTableName.
 */
using System;
using System.Collections.Generic;
using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Business;

namespace TORLATIX.App.WinCan.VX
{
    public class TemplateHelper
    {
        #region Declaration

        private SYSTPL m_Template = null;
        /// <summary>
        /// Keyed by TPL_PK, and only the first helper for a key is stored, so a later helper for
        /// the same template is not added.
        /// </summary>
        public static Dictionary<Guid, TemplateHelper> All = new Dictionary<Guid, TemplateHelper>();
        // Subklasse von Spalten
        private List<Column> m_Columns = new List<Column>();
        private bool m_IsReady = false;


        #endregion

        #region Construction / Dispose

        public TemplateHelper(SYSTPL template)
        {
            m_Template = template;

            // Sicherstellen, dass dieses Template dem All -Objekt bekannt ist
            if (!All.ContainsKey(template.TPL_PK))
                All.Add(template.TPL_PK, this);

            // Templatespalten-Info laden
            InitializeColumns();

            // If column loading throws, the instance may already sit in All with IsReady still
            // false.
            m_IsReady = true;

        }
        #endregion

        #region Methods

        private void InitializeColumns()
        {
            // Loads the related columns only if they are not loaded yet, so the loop below sees
            // the full set.
            if (!m_Template.SYSCOL.IsLoaded)
                m_Template.SYSCOL.Load();
            foreach (var col in m_Template.SYSCOL)
            {
                m_Columns.Add(new Column(col));
            }
        }
        #endregion

        #region Properties

        public Guid PK { get { return m_Template.TPL_PK; } }

        public List<Column> Columns { get { return m_Columns; } }

        public bool IsReady { get { return m_IsReady; } set { m_IsReady = value; } }

        // A template helper is no control: it is never disposed and never placed on one.
        public bool IsDisposed { get { return false; } }
        public System.Windows.Forms.Control Parent { get { return null; } }

        #endregion

        public class Column
        {
            #region Declaration
            private SYSCOL m_Col = null;
            /// <summary>
            /// Copied from COL_BasedOn_REF and null when the column has no base.
            /// </summary>
            private Guid? m_CatColumnId = null;
            private String m_BoundTable = "";
            private String m_BoundField = "";

            #endregion

            #region .ctor

            public Column(SYSCOL col)
            {
                m_Col = col;

                m_CatColumnId = col.COL_BasedOn_REF;

                // Without a bound table reference, BoundTable and BoundField stay empty strings,
                // not null.
                if (col.COL_Bound_TableDir_REF.HasValue)
                {
                    m_BoundField = col.COL_Bound_Column;
                    m_BoundTable = Super.GetTableName(col.COL_Bound_TableDir_REF.Value);
                }
            }

            #endregion

            #region

            public Guid? CatalogColumnPK { get { return m_CatColumnId; } }

            public String BoundTable { get { return m_BoundTable; } }

            public String BoundField { get { return m_BoundField; } }

            public SYSCOL TemplateColumn { get { return m_Col; } }

            #endregion
        }
    }
}
