/*
 * Lazily builds the lookup lists that the catalog editor's grid columns offer as drop-down
 * choices, one list per source name. Each case fills its cached field from rows of the shared
 * CatalogBase tables, or from the system database for node parts, but only while that field is
 * still null. It then hands the same list instance to one or more column definitions. Because
 * nothing here resets the cache, a list reflects the tables as they were when it was first built.
 * Two cases also wait for a current catalog or profile, so calling them too early does nothing and
 * a later call builds the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.Core;
using TORLATIX.WinCan.CONTENT_EDITORS;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Standards;

namespace TORLATIX.App.WinCan.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor: UserControl
    {
        /// <summary>
        /// The source name picks which list to build; a name matching no case falls through the
        /// switch with no effect.
        /// </summary>
        private void CreateInputSource(string source)
        {
            switch(source)
            {
                case CatalogBase.PARAMS_TABLE_NAME:
                    if(m_maskParamTypeFlag == null)
                    {
                        m_maskParamTypeFlag = new List<AdvancedItem>();
                        // Masks with codes 10 and 11 are left out and the rest are sorted by name;
                        // these items carry display text only, with no value.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.MASK_TABLE_NAME].Select("maskCode <> 10 and maskCode <> 11", "maskName"))
                            m_maskParamTypeFlag.Add(new AdvancedItem(new string[] { string.Concat(dr["maskName"]) }));
                        // One list object is shared by parameter column 10 and extended-parameter
                        // column 24, so any change to it shows in both.
                        m_paramCols[10].ListItems = m_maskParamTypeFlag;
                        m_paramXCols[24].ListItems = m_maskParamTypeFlag;
                    }
                    break;

                case CatalogBase.CODES_TABLE_NAME:
                    // The filter below excludes the current catalog's own mask code, so the list
                    // is not built while m_currentCatalog is null and a later call retries.
                    if(m_maskCodeTypeFlag == null && m_currentCatalog != null)
                    {
                        m_maskCodeTypeFlag = new List<AdvancedItem>();
                        // For example, a catalog whose maskCode is 5 gives the filter "maskCode <>
                        // 1 and maskCode <> 5 and maskCode <> 11"; each item keeps maskCode as its
                        // value.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.MASK_TABLE_NAME].Select(string.Concat("maskCode <> 1 and maskCode <> ", m_currentCatalog["maskCode"], " and maskCode <> 11"), "maskName"))
                            m_maskCodeTypeFlag.Add(new AdvancedItem(new string[] { string.Concat(dr["maskName"]) }, dr["maskCode"]));
                        m_baseCodeCols[9].ListItems = m_maskCodeTypeFlag;
                        m_charExt1Cols[10].ListItems = m_maskCodeTypeFlag;
                        m_charExt2Cols[10].ListItems = m_maskCodeTypeFlag;
                    }
                    break;

                case CatalogBase.DATADICTIONARY_TABLE_NAME:
                    if(m_listDAT == null)
                    {
                        m_listDAT = new List<AdvancedItem>();
                        // Only lists of class DAT are used, and each item's value is the same as
                        // its shown name.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.LIST_TABLE_NAME].Select("listClass = 'DAT'", "listName"))
                            m_listDAT.Add(new AdvancedItem(new string[] { string.Concat(dr["listName"]) }, dr["listName"]));
                        m_columnCols[3].ListItems = m_listDAT;
                        m_columnCols[26].ListItems = m_listDAT;
                    }
                    break;

                case CatalogBase.CLASS_ID_TABLE_NAME:
                    if(m_listListClass == null && m_currentProfile != null)
                    {
                        m_listListClass = new List<AdvancedItem>();
                        // The leading blank entry gives the column an empty choice; the lists
                        // built below start with one too.
                        m_listListClass.Add(new AdvancedItem(new string[] { "" }, ""));
                        // The filter is built by placing the profile's preCatalog between quotes;
                        // rows are sorted by listFile, then reqName, and each item shows reqName
                        // while storing listFile.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.LIST_TABLE_NAME].Select(string.Concat("source = '", m_currentProfile["preCatalog"], "'"), "listFile,reqName"))
                            m_listListClass.Add(new AdvancedItem(new string[] { string.Concat(dr["reqName"]) }, string.Concat(dr["listFile"])));
                        m_columnCols[25].ListItems = m_listListClass;
                    }
                    break;

                case CatalogBase.CONNLIST_CLASS_TABLE_NAME:
                    if(m_listListClassID == null)
                    {
                        m_listListClassID = new List<AdvancedItem>();
                        m_listListClassID.Add(new AdvancedItem(new string[] { "" }, ""));
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.LIST_TABLE_NAME].Select("listClass = 'CONN_LIST_CLASS'", "listName"))
                        {
                            var item = new AdvancedItem(new string[] { string.Concat(dr["listName"]) }, string.Concat(dr["listName"]));
                            // The Contains check skips an item already present, as judged by
                            // AdvancedItem equality.
                            if(!m_listListClassID.Contains(item)) m_listListClassID.Add(item);
                        }
                        m_paramXCols[22].ListItems = m_listListClassID;
                    }
                    break;

                case CatalogBase.COLUMNID_TABLE_NAME:
                    if(m_listColumnID == null)
                    {
                        m_listColumnID = new List<AdvancedItem>();
                        m_listColumnID.Add(new AdvancedItem(new string[] { "" }, ""));
                        // Rows with an empty columnID are skipped; the same columnID can occur in
                        // several connection-list rows, hence the duplicate check below.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.CONNLIST_TABLE_NAME].Select("columnID <> ''", "columnID"))
                        {
                            var item = new AdvancedItem(new string[] { string.Concat(dr["columnID"]) }, string.Concat(dr["columnID"]));
                            if(!m_listColumnID.Contains(item)) m_listColumnID.Add(item);
                        }
                        m_paramXCols[21].ListItems = m_listColumnID;
                    }
                    break;

                case CatalogBase.PARAM_ID_TABLE_NAME:
                    if(m_listParamID == null)
                    {
                        m_listParamID = new List<AdvancedItem>();
                        m_listParamID.Add(new AdvancedItem(new string[] { "" }, ""));
                        // Unlike the two lists above, this loop has no duplicate check, so a
                        // paramID found in several rows is listed once per row.
                        foreach(DataRow dr in CatalogBase.Tables[CatalogBase.PARAMS_TABLE_NAME].Select("paramID <> ''", "paramID"))
                            m_listParamID.Add(new AdvancedItem(new string[] { string.Concat(dr["paramID"]) }, string.Concat(dr["paramID"])));
                        m_listItemCols[17].ListItems = m_listParamID;
                    }
                    break;

                case CatalogBase.NODEPART_TABLE_NAME:
                    if(m_listNodePart == null)
                    {
                        m_listNodePart = new List<AdvancedItem>();
                        m_listNodePart.Add(new AdvancedItem(new string[] { "" }, ""));
                        // Node parts come from the system database's type source rather than the
                        // catalog tables; only each item's Value is kept, used as both text and
                        // value.
                        foreach(AdvancedItem item in SystemDatabase.CreateTypeSource(CatalogBase.NODEPART_TABLE_NAME, true))
                            m_listNodePart.Add(new AdvancedItem(new string[] { string.Concat(item.Value) }, string.Concat(item.Value)));
                        m_ratingCols[8].ListItems = m_listNodePart;
                        // This rating column also gets SetComboList after its items are assigned,
                        // unlike the other columns filled here.
                        m_ratingCols[8].SetComboList();
                    }
                    break;
            }
        }

    }
}
