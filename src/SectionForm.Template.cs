/*
 * Switches the form's active template and catalog, builds the lateral-network tree around the
 * current section, and exposes the section grid's current objects. ChangeTemplate sets the catalog
 * first, then resolves a template through a fallback chain. It pushes that template to every grid
 * container and to the project, then refreshes the window title. The tree is built recursively
 * from the main line down through sections that reference it, and clicking a node hands its
 * section to the project for selection.
 */
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.WinCan;
using TORLATIX.WinCan.Business;
using static TORLATIX.WinCan.Common;
using TORLATIX.WinCan.DrawGraph;
using TORLATIX.WinCan.Inclination.UI;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Data.EF;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TORLATIX.App.WinCan.VX
{
    public partial class SectionForm : FormBase
    {
        
        #region " Private "

        /// <summary>
        /// The catalog is changed before any template check, so it takes effect even when the
        /// template is unchanged and the method returns early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeTemplate(Guid template, Guid? catalog)
        {
            #region " Catalog"

            ChangeCatalog(catalog);

            #endregion

            #region " Template"

            SYSTPL[] TEMP_REF = null;
            try
            {
                // Use Default Template for new Sections
                if (template.Equals(Guid.Empty))
                {
                    // An empty template id means a new section, so the project's default template
                    // is used instead; if that default has no value, Value throws and control goes
                    // to the catch below.
                    template = m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value;
                }

                // Template has not changed
                if (CurrentTemplate != null && CurrentTemplate.TPL_PK.Equals(template))
                {
                    // When the template is unchanged, only the title is refreshed, and the grid
                    // containers and project are left as they are.
                    UpdateWindowText();
                    return;
                }
                // Try to find template
                TEMP_REF = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(String.Format("TPL_PK = '{0}'", template), "", 0, 0);
            }
            catch
            {
                // Any exception in the lookup above, including a missing project default, lands
                // here, and SYSTPLS is called again without a filter.
                TEMP_REF = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS("", "", 0, 0);
            }

            // No Template found for this Section

            if (TEMP_REF.Length < 1)
            {
                // Template by Inspection
                Guid? templateref =
                    (from iv in m_WCProject.UserDatabase.Entity.SECINSP
                        join s in m_WCProject.UserDatabase.Entity.SECTION on iv.INS_Section_FK equals s.OBJ_PK
                        where iv.INS_Deleted == null && s.OBJ_Type != "[M]" && iv.INS_Template_REF != null
                        select iv.INS_Template_REF).FirstOrDefault();

                // The fallback takes the template of the first non-deleted inspection whose
                // section type is not "[M]"; only when none exists does it use the first
                // non-deleted system template.
                if (!templateref.HasValue)
                {
                    // Default Template from System
                    templateref =
                        (from t in TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.Entity.SYSTPL
                            where t.TPL_Deleted == null
                            select t.TPL_PK).FirstOrDefault();
                }

                // Default Template
                TEMP_REF = TORLATIX.WinCan.Common.Application.Environment.SystemDatabase.SYSTPLS(String.Format("TPL_PK = '{0}'", templateref), "", 0, 0);
            }

            // Select Templatebase by template
            CurrentTemplate = TEMP_REF.First();

            // Each grid container is switched to the resolved template so all grids on the form
            // show the same layout.
            foreach (var gc in m_GridContainers)
            {
                gc.ChangeTemplate(CurrentTemplate, true);
            }
            // The project's current template is kept in step with the form.
            m_WCProject.CurrentTemplateSection = CurrentTemplate;

            UpdateWindowText();

            #endregion Template

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeCatalog(Guid? catalog)
        {
            // A null id and Guid.Empty both clear the catalog.
            if (catalog == null || catalog == Guid.Empty)
            {
                CurrentCatalog = null;
            }
            else
            {
                // Only catalogs already present in LoadedCatalogs are used; an unknown id clears
                // the catalog instead of loading it.
                if (CatalogHelper.LoadedCatalogs.ContainsKey(catalog.Value))
                {
                    CurrentCatalog = CatalogHelper.GetCatalogHelper(catalog.Value);
                }
                else
                {
                    CurrentCatalog = null;
                }
            }
        }

        #endregion " Private "

        #region " Sectionnetwork "

        /// <summary>
        /// The root is found by going up only one level: if the current section references another
        /// section, that section becomes the root, and if it cannot be found, the current section
        /// is the root.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSectionLateralNetworkView()
        {
            TreeNode rootNode = null;

            this.tvwSectionLateralNetwork.Nodes.Clear();

            // The tree is cleared first, so a form with no current inspection shows an empty tree.
            if (this.CurrentInspection == null) return;

            SECTION secMainLine = (SECTION)CurrentMainObject;

            // Find MainLine
            if (secMainLine.OBJ_Section_REF.HasValue)
            {
                secMainLine = (from s in m_WCProject.UserDatabase.Entity.SECTION where s.OBJ_PK == secMainLine.OBJ_Section_REF.Value select s).FirstOrDefault();
                if (secMainLine == null)
                {
                    secMainLine = (SECTION)CurrentMainObject;
                }
            }

            // Create Tree
            rootNode = new TreeNode(secMainLine.OBJ_Key);
            rootNode.Tag = secMainLine;
            this.tvwSectionLateralNetwork.Nodes.Add(rootNode);
            // Reference equality picks out the node of the section shown in this form, which is
            // highlighted.
            if ((object)secMainLine == (object)CurrentMainObject)
            {
                rootNode.BackColor = Color.AliceBlue;
            }

            UpdateSectionLateralNetworkView_AddLaterals(rootNode);
            rootNode.ExpandAll();
        }

        /// <summary>
        /// Walks depth first: the children of a node are non-deleted sections whose OBJ_Section_REF
        /// equals the node's section key, ordered by OBJ_SortOrder, and one query runs for each
        /// node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSectionLateralNetworkView_AddLaterals(TreeNode rootNode)
        {
            TreeNode node = null;

            SECTION sec = (SECTION)rootNode.Tag;

            var lateralList =
                (from s in m_WCProject.UserDatabase.Entity.SECTION
                    where s.OBJ_Deleted == null && s.OBJ_Section_REF == sec.OBJ_PK
                    select s).OrderBy(i => i.OBJ_SortOrder).ToList();

            foreach (SECTION lateral in lateralList)
            {
                node = new TreeNode(lateral.OBJ_Key);
                node.Tag = lateral;
                rootNode.Nodes.Add(node);
                if ((object)lateral == (object)CurrentMainObject)
                {
                    node.BackColor = Color.AliceBlue;
                }
                UpdateSectionLateralNetworkView_AddLaterals(node);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tvwSectionLateralNetwork_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //try select Section
            if (e.Node != null && e.Node.Tag != null)
            {
                // Only nodes carrying a section in Tag are acted on; the node is selected, then
                // its section is passed to the project.
                tvwSectionLateralNetwork.SelectedNode = e.Node;
                m_WCProject.CallSelectObjectForAny(e.Node.Tag);
            }
        }

        #endregion Sectionnetwork

        /// <summary>
        /// Polls until the grid's current object equals obj or the deadline passes, returning
        /// whether it matched. DoEvents pumps the message queue so the grid can change during the
        /// wait. With the default of 3, a call made at 10:00:00 gives up at 10:00:03 and returns
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WaitForActivationOfObject(GridContainer grid, EntityObject obj, int seconds = 3)
        {
            bool activationOccured = false;
            var timeout = DateTime.Now.AddSeconds(seconds);
            while (timeout > DateTime.Now)
            {
                // Keeps waiting while the grid has no current object yet.
                if (grid.CurrentObject != null && grid.CurrentObject.Equals(obj))
                {
                    activationOccured = true;
                    break;
                }
                System.Windows.Forms.Application.DoEvents();
            }
            return activationOccured;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<EntityObject> CurrentSections()
        {
            // Copies the grid's current objects into a new list.
            return GridSections.CurrentListObjects().ToList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<Guid> CurrentSectionIds()
        {
            // Returns the grid's id sequence as-is, without copying.
            return GridSections.CurrentListObjectIds();
        }
    }
}
