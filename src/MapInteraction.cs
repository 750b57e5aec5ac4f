/*
 * Builds an in-memory network of sections, their inspections and observations from the project's
 * user database and turns it into UpdateDataSet XML messages that are handed to a map component
 * through Super.SendMessageToMap. A MapInteraction subscribes to application messages and, for
 * clicks and data changes on the current project, sends small XML fragments built from the event's
 * object. GenerateNetwork fills a MapDS tree of coreobjects, inspections, observations, geo
 * objects and info objects, and their GenerateXML methods nest into one document. The field lists
 * come from Super.WorkAroundMiraculIXNameMapping, filtered by name prefix and by the fields the
 * system database lists for each table, and are read from the entities through reflection. MapDS
 * keeps static name tables that every new MapDS resets, so the names they hold belong to the most
 * recently built network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq.Expressions;
using System.Data.Objects;
using System.Data.Objects.DataClasses;

using TORLATIX.WinCan.Data.EF;
using TORLATIX.WinCan.Database;
using TORLATIX.WinCan.Master;
using TORLATIX.WinCan.Data;
using TORLATIX.WinCan.Standards;
using TORLATIX.WinCan.Business;

using TORLATIX.WinCan;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using System.IO;

namespace TORLATIX.App.WinCan.VX
{
    /// <summary>
    /// One instance is bound to one WCProject and owns the built MapDS and three lazily filled
    /// field lists; it subscribes to the static message event in its constructor and must be
    /// released with Close so that subscription is removed again.
    /// </summary>
    public class MapInteraction
    {
        /// <summary>
        /// Project whose databases feed the network and whose identity HandleMessages compares with
        /// WCProject.CurrentProject; Close sets it to null, after which the field-list builders and
        /// GenerateNetwork can no longer reach a database.
        /// </summary>
        private WCProject m_WCProject = null;

        /// <summary>
        /// Default templates and catalogs per object kind, filled by
        /// SetDefaultTemplatesAndCatalogs; all three template slots come from the same project
        /// template reference, while each catalog slot is picked by its own scope query.
        /// </summary>
        private TemplateHelper m_DefaultTemplateSec = null;
        private CatalogHelper m_DefaultCatalogSec = null;
        private TemplateHelper m_DefaultTemplateLat = null;
        private CatalogHelper m_DefaultCatalogLat = null;
        private TemplateHelper m_DefaultTemplateNod = null;
        private CatalogHelper m_DefaultCatalogNod = null;

        /// <summary>
        /// Catalog and template pairs per scope, written only by SetCatalogAndTemplate for the
        /// exact scope strings SECTION, LATERAL and NODE.
        /// </summary>
        private CatalogAndTemplate m_CatAndTplSec = null;
        private CatalogAndTemplate m_CatAndTplLat = null;
        private CatalogAndTemplate m_CatAndTplNod = null;

        /// <summary>
        /// Network built by GenerateNetwork; it stays null until a build runs, which on SqlCompact
        /// databases happens only when GetMapMessage1301 is called.
        /// </summary>
        private MapDS m_MapDS = null;
        /// <summary>
        /// Written by whichever thread runs GenerateNetwork and read through NetworkIsReady; once
        /// true it is never set back to false, even while GetMapMessage1301 rebuilds the network.
        /// </summary>
        private bool m_NetworkIsReady = false;

        /// <summary>
        /// Lazily built caches keyed by database field name with the map-side name as value; null
        /// means not yet built, and each get_ method fills its own dictionary at most once per
        /// instance.
        /// </summary>
        public Dictionary<string, string> m_FieldlistSecObs = null; 
        public Dictionary<string, string> m_FieldlistSec = null;
        public Dictionary<string, string> m_FieldlistSecIns = null; 

        public MapInteraction(WCProject project)
        {
            this.m_WCProject = null;
            this.m_DefaultTemplateSec = null;
            this.m_DefaultCatalogSec = null;
            this.m_DefaultTemplateLat = null;
            this.m_DefaultCatalogLat = null;
            this.m_DefaultTemplateNod = null;
            this.m_DefaultCatalogNod = null;
            this.m_CatAndTplSec = null;
            this.m_CatAndTplLat = null;
            this.m_CatAndTplNod = null;
            this.m_MapDS = null;
            this.m_NetworkIsReady = false;
            this.m_FieldlistSecObs = null;
            this.m_FieldlistSec = null;
            this.m_FieldlistSecIns = null;

            this.m_WCProject = project;
            // SqlCompact databases skip the background build and are marked ready at once, so
            // m_MapDS stays null there until GetMapMessage1301 builds it on the calling thread.
            if(this.m_WCProject.UserDatabase.Connector.InformationEx.DatabaseType == TORLATIX.Data.DatabaseType.SqlCompact)
            {
                this.m_NetworkIsReady = true;
            }
            else
            {
                // Other database types build the network on a thread-pool task so the constructor
                // returns at once; the task object is not kept, so completion can only be seen by
                // polling NetworkIsReady, and an exception thrown during the build leaves that
                // flag false.
                System.Threading.Tasks.Task tsk = new System.Threading.Tasks.Task(() =>
                {
                    this.GenerateNetwork();
                });
                tsk.Start();

            }
            // The subscription is made after the build has been started, so messages can arrive
            // while the network is still being built; HandleMessages does not read m_MapDS, so it
            // does not depend on the build having finished.
            this.InitializeEventHandlers();
        }

        /// <summary>
        /// Detaches this instance from the static message event; removal works because delegates
        /// created from the same instance method compare equal. Without this call the static event
        /// keeps the object reachable and keeps invoking HandleMessages.
        /// </summary>
        public void Close()
        {
            this.m_WCProject = null;

            TORLATIX.Core.Messaging.NewMessage -= new Messaging.NewMessageHandler(HandleMessages);
        }

        private void InitializeEventHandlers()
        {
            TORLATIX.Core.Messaging.NewMessage += new Messaging.NewMessageHandler(HandleMessages);
        }


        /// <summary>
        /// Dispatches first on the message kind and then on the runtime type name of args[0], so
        /// senders must pass the entity or business object as the first argument; for the three
        /// handled kinds a missing or null first argument makes args[0].GetType() throw.
        /// </summary>
        private void HandleMessages(object sender, Messages message, params object[] args)
        {
            // Several projects can each have a MapInteraction subscribed to the same static event,
            // and only the instance whose project is the current one reacts.
            if (WCProject.CurrentProject != this.m_WCProject)
                return;

            switch (message)
            {
                // __MapChanged is acknowledged and ignored; message kinds not listed in this
                // switch fall through without any effect.
                case Messages.__MapChanged:
                    return;

                case Messages.InspectionDataChanged:

                    // Only SecObservation produces a map message here; SECTION and SECINSP objects
                    // are merely logged to the console and any other type is ignored.
                    switch (args[0].GetType().Name)
                    {
                        case "SECTION":
                            Console.WriteLine("SECTION clicked");
                            break;
                        case "SECINSP":
                            Console.WriteLine("TMP_SECOBSERVATION clicked");
                            break;
                        case "SecObservation":
                            // The message asks the map to fit the network extent and carries one
                            // Observation with its section, inspection and observation keys; the
                            // section key is reached through the observation's SECINSP navigation
                            // property. An observation with two mapped non-null fields therefore
                            // yields three PK elements followed by two elements named after the
                            // map names.
                            string str1 = "<UpdateDataSet>";
                            str1 += "<MapCommand pk=\"Extent.FitNetwork\"/>";
                            str1 += "<MapData>";
                            str1 += "<Observation>";
                            str1 = str1 + "<SectionPK>" + ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.SECINSP.INS_Section_FK.ToString() + "</SectionPK>";
                            str1 = str1 + "<InspectionPK>" + ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.OBS_Inspection_FK.ToString() + "</InspectionPK>";
                            str1 = str1 + "<ObservationPK>" + ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.OBS_PK.ToString() + "</ObservationPK>";

                            // Each entry maps a property name of the observation data (key) to the
                            // element name written for it (value); the property is looked up on
                            // the runtime type of Data, and fields whose value is null are left
                            // out of the message.
                            Dictionary<string, string> dicObs = get_fieldlistSecObs();
                            object _obj = null;
                            foreach (KeyValuePair<string, string> kv in dicObs)
                            {
                                _obj = ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.GetType().GetProperty(kv.Key).GetValue(((TORLATIX.WinCan.Business.SecObservation)args[0]).Data, null);
                                if (_obj != null)
                                {
                                    str1 = str1 + "<" + kv.Value + ">";
                                    str1 += _obj.ToString();
                                    str1 = str1 + "</" + kv.Value + ">";
                                }
                            }
                            str1 += "</Observation>";
                            str1 += "</MapData>";
                            str1 += "</UpdateDataSet>";
                            Super.SendMessageToMap(str1, true);
                            break;
                        default:
                            break;
                    }
                    break;
                // NewSection sends only a key: a SECTION entity yields an Inspection element
                // holding its SectionPK, a SECOBS entity an Observation element holding its
                // ObservationPK, and other types are ignored.
                case Messages.NewSection:
                    switch (args[0].GetType().Name)
                    {
                        case "SECTION":
                            string str = "<UpdateDataSet>";
                            str += "<MapCommand pk=\"Extent.FitNetwork\"/>";
                            str += "<MapData>";
                            str += "<Inspection>";
                            str = str + "<SectionPK>" + ((TORLATIX.WinCan.Data.EF.SECTION)args[0]).OBJ_PK.ToString() + "</SectionPK>";
                            str += "</Inspection>";
                            str += "</MapData>";
                            str += "</UpdateDataSet>";

                            Super.SendMessageToMap(str, true);
                            break;
                        // This matches the entity class name SECOBS, not the SecObservation
                        // business wrapper handled under the other message kinds, so the key is
                        // read directly from OBS_PK.
                        case "SECOBS":
                            string str2 = "<UpdateDataSet>";
                            str2 += "<MapCommand pk=\"Extent.FitNetwork\"/>";
                            str2 += "<MapData>";
                            str2 += "<Observation>";
                            str2 = str2 + "<ObservationPK>" + ((TORLATIX.WinCan.Data.EF.SECOBS)args[0]).OBS_PK.ToString() + "</ObservationPK>";
                            str2 += "</Observation>";
                            str2 += "</MapData>";
                            str2 += "</UpdateDataSet>";

                            Super.SendMessageToMap(str2, true);
                            break;
                        default:
                            break;
                    }
                    break;

                case Messages.NodeClicked:

                    // NodeClicked for a SecObservation sends only the ObservationPK and the mapped
                    // observation fields, whereas InspectionDataChanged also sends the section and
                    // inspection keys; SECTION objects are only logged.
                    switch (args[0].GetType().Name)
                    {
                        case "SECTION":
                            Console.WriteLine("SECTION clicked");
                            break;
                        case "SecObservation":
                            string str1 = "<UpdateDataSet>";
                            str1 += "<MapCommand pk=\"Extent.FitNetwork\"/>";
                            str1 += "<MapData>";
                            str1 += "<Observation>";
                            str1 = str1 + "<ObservationPK>" + ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.OBS_PK.ToString() + "</ObservationPK>";

                            Dictionary<string, string> dicObs = get_fieldlistSecObs();
                            object _obj = null;
                            foreach (KeyValuePair<string, string> kv in dicObs)
                            {
                                _obj = ((TORLATIX.WinCan.Business.SecObservation)args[0]).Data.GetType().GetProperty(kv.Key).GetValue(((TORLATIX.WinCan.Business.SecObservation)args[0]).Data, null);
                                if (_obj != null)
                                {
                                    str1 = str1 + "<" + kv.Value + ">";
                                    str1 += _obj.ToString();
                                    str1 = str1 + "</" + kv.Value + ">";
                                }
                            }
                            str1 += "</Observation>";
                            str1 += "</MapData>";
                            str1 += "</UpdateDataSet>";

                            Super.SendMessageToMap(str1, true);
                            break;
                        default:
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds on first call, then returns the same instance of, the SECOBS field list: every
        /// mapping whose value starts with INFOOBS or DISCOBS and names a field the system database
        /// lists for SECOBS. The dictionary is returned by reference, so a caller that changes it
        /// changes the cache HandleMessages reads; building needs m_WCProject, so the first call
        /// has to come before Close.
        /// </summary>
        public Dictionary<string, string> get_fieldlistSecObs()
        {
            if (m_FieldlistSecObs == null)
            {
                m_FieldlistSecObs = new Dictionary<string, string>();

                PropertyInfo[] fields = typeof(SECOBS).GetProperties();
                Dictionary<string, PropertyInfo> dic = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

                // allocate existing single property codes
                foreach (KeyValuePair<string, string> etl in Super.WorkAroundMiraculIXNameMapping)
                {
                    // Upper-casing makes the prefix test case-insensitive, so a value such as
                    // infoObsText qualifies while the stored key keeps its original spelling.
                    if (etl.Value.ToUpper().StartsWith("INFOOBS") || etl.Value.ToUpper().StartsWith("DISCOBS"))
                    {
                        if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECOBS", etl.Value))
                        {
                            // we have to use If-Statement, because we are not sure that the dictionary contains the same entry twice
                            if (!m_FieldlistSecObs.ContainsKey(etl.Value))
                            {
                                // Keys are database field names and values are map names, the
                                // reverse of the mapping's own direction; when two mappings name
                                // the same field, the first one met in the mapping's enumeration
                                // order wins.
                                m_FieldlistSecObs.Add(etl.Value, etl.Key);
                            }
                        }
                    }
                }
            }
            return m_FieldlistSecObs;
        }

        /// <summary>
        /// Same lazy pattern for the SECTION table, accepting mapping values that start with
        /// INFOSEC or INFOOBS and checking them against the system database of m_WCProject.
        /// </summary>
        public Dictionary<string, string> get_fieldlistSec()
        {
            if (m_FieldlistSec == null)
            {
                m_FieldlistSec = new Dictionary<string, string>();

                PropertyInfo[] fields = typeof(SECTION).GetProperties();
                Dictionary<string, PropertyInfo> dic = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

                // allocate existing single property codes
                foreach (KeyValuePair<string, string> etl in Super.WorkAroundMiraculIXNameMapping)
                {
                    if (etl.Value.ToUpper().StartsWith("INFOSEC") || etl.Value.ToUpper().StartsWith("INFOOBS"))
                    {
                        if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECTION", etl.Value))
                        {
                            // we have to use If-Statement, because we are not sure that the dictionary contains the same entry twice
                            if (!m_FieldlistSec.ContainsKey(etl.Value))
                            {
                                m_FieldlistSec.Add(etl.Value, etl.Key);
                            }
                        }
                    }
                }

            }
            return m_FieldlistSec;
        }

        /// <summary>
        /// Same lazy pattern for the SECINSP table, accepting only values that start with INFOINS,
        /// which includes any INFOINSSEC names.
        /// </summary>
        public Dictionary<string, string> get_fieldlistSecIns()
        {
            if (m_FieldlistSecIns == null)
            {
                m_FieldlistSecIns = new Dictionary<string, string>();

                PropertyInfo[] fields = typeof(SECINSP).GetProperties();
                Dictionary<string, PropertyInfo> dic = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

                // allocate existing single property codes
                foreach (KeyValuePair<string, string> etl in Super.WorkAroundMiraculIXNameMapping)
                {
                    if (etl.Value.ToUpper().StartsWith("INFOINS"))
                    {
                        if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECINSP", etl.Value))
                        {
                            // we have to use If-Statement, because we are not sure that the dictionary contains the same entry twice
                            if (!m_FieldlistSecIns.ContainsKey(etl.Value))
                            {
                                m_FieldlistSecIns.Add(etl.Value, etl.Key);
                            }
                        }
                    }
                }
            }
            return m_FieldlistSecIns;
        }

        #region Old Stuff
        #region private void SetDefaultTemplatesAndCatalogs()
        /// <summary>
        /// Chooses default templates and catalogs per scope. All three template slots are filled
        /// from the project's one default template reference, and only when TemplateHelper.All
        /// contains it; otherwise the slots keep their previous values.
        /// </summary>
        private void SetDefaultTemplatesAndCatalogs()
        {
            if (m_WCProject.ThisProject.PRJ_DefTemplate_REF.HasValue)
            {
                if (TemplateHelper.All.ContainsKey(m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value))
                {
                    m_DefaultTemplateSec = TemplateHelper.All[m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value];
                }

                if (TemplateHelper.All.ContainsKey(m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value))
                {
                    m_DefaultTemplateLat = TemplateHelper.All[m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value];
                }

                if (TemplateHelper.All.ContainsKey(m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value))
                {
                    m_DefaultTemplateNod = TemplateHelper.All[m_WCProject.ThisProject.PRJ_DefTemplate_REF.Value];
                }
            }

            // No catalogs linked via templates, so find the largest one.
            // Warning: can be a quite big request if there are many catalogs in the database!!!
            ObjectQuery<Guid> queryCatalogs = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE CTL_PK FROM CATALOG");
            // curCount holds the column count of the best catalog so far; because the test is
            // strictly greater, a catalog with no columns is never chosen and ties keep the
            // earlier catalog. For example catalogs with 3, 7 and 7 columns select the second one.
            int curCount = 0;
            // 1. Set default catalog for Sections
            if (queryCatalogs.Count() > 0)
            {
                curCount = 0;
                foreach (Guid curPk in queryCatalogs)
                {
                    ObjectQuery<Guid> queryTable = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE COL_PK FROM COLUMNS WHERE COL_Catalog_FK = @catalogPk", new ObjectParameter("catalogPk", curPk));
                    if (queryTable.Count() > curCount)
                    {
                        curCount = queryTable.Count();
                        m_DefaultCatalogSec = CatalogHelper.GetCatalogHelper(curPk);
                    }
                }
            }

            // 2. Set default catalog for Laterals
            queryCatalogs = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE CTL_PK FROM CATALOG WHERE CTL_Scope = 'LS' OR CTL_Scope = 'LATERAL'");
            if (queryCatalogs.Count() > 0)
            {
                curCount = 0;
                foreach (Guid curPk in queryCatalogs)
                {
                    ObjectQuery<Guid> queryTable = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE COL_PK FROM COLUMNS WHERE COL_Catalog_FK = @catalogPk", new ObjectParameter("catalogPk", curPk));
                    if (queryTable.Count() > curCount)
                    {
                        curCount = queryTable.Count();
                        m_DefaultCatalogLat = CatalogHelper.GetCatalogHelper(curPk);
                    }
                }
            }

            // 3. Set default catalog for Manholes
            queryCatalogs = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE CTL_PK FROM CATALOG WHERE CTL_Scope = 'NODE'");
            if (queryCatalogs.Count() > 0)
            {
                curCount = 0;
                foreach (Guid curPk in queryCatalogs)
                {
                    ObjectQuery<Guid> queryTable = m_WCProject.UserDatabase.Entity.CreateQuery<Guid>("SELECT VALUE COL_PK FROM COLUMNS WHERE COL_Catalog_FK = @catalogPk", new ObjectParameter("catalogPk", curPk));
                    if (queryTable.Count() > curCount)
                    {
                        curCount = queryTable.Count();
                        m_DefaultCatalogNod = CatalogHelper.GetCatalogHelper(curPk);
                    }
                }
            }
        }
        #endregion
        #region private void SetCatalogAndTemplate(string scope, CatalogHelper catHelper, TemplateHelper tplHelper)
        /// <summary>
        /// Stores a catalog and template pair under the exact, case-sensitive scope name and
        /// ignores any other scope; building the pair blocks until the catalog helper reports
        /// ready.
        /// </summary>
        private void SetCatalogAndTemplate(string scope, CatalogHelper catHelper, TemplateHelper tplHelper)
        {
            if (scope.Equals("SECTION"))
            {
                m_CatAndTplSec = new CatalogAndTemplate(catHelper, tplHelper);
            }
            else if (scope.Equals("LATERAL"))
            {
                m_CatAndTplLat = new CatalogAndTemplate(catHelper, tplHelper);
            }
            else if (scope.Equals("NODE"))
            {
                m_CatAndTplNod = new CatalogAndTemplate(catHelper, tplHelper);
            }
        }
        #endregion
        #endregion

        #region private void GenerateNetwork()
        /// <summary>
        /// Replaces m_MapDS with a fresh dataset and fills it; constructing the new MapDS also
        /// resets the static name tables shared by all MapDS objects. Runs either on the background
        /// task or synchronously from GetMapMessage1301, and reports completion through a progress
        /// notification before raising the ready flag.
        /// </summary>
        private void GenerateNetwork()
        {
            m_MapDS = new MapDS();

            GenerateNetwork_Sections();
            // GenerateNetwork_Nodes has an empty body, so nodes appear in the output only as the
            // end geometry of sections.
            GenerateNetwork_Nodes();

            ProgressNotification.ProgressSimple(this, 0, Translation.Msg("TORLATIX.App.WinCan.VX.MapInteraction", "MESSAGE-NETWORK-GENERRATED", "The Network is complete generated for the Project: {0}", new object[] { m_WCProject.ThisProject.PRJ_Key }));
            // Set only after both passes have returned; an exception in either pass leaves the
            // flag as it was.
            m_NetworkIsReady = true;
        }
        #endregion

        #region private void GenerateNetwork_Sections()
        /// <summary>
        /// Loads sections, inspections and observations and nests them into m_MapDS in three
        /// passes. Sections come first because inspections attach only to coreobjects already
        /// present, and inspections precede observations because observations are found through
        /// m_MapDS.Inspections. Node and point rows are first copied into keyed DataTables so
        /// geometry lookups happen in memory.
        /// </summary>
        private void GenerateNetwork_Sections()
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Property lookups by name for each entity type let mapped field names be read through
            // reflection; a mapped name that is not a property of the type makes the dictionary
            // indexer throw when the field is read.
            PropertyInfo[] fields = typeof(TORLATIX.WinCan.Data.EF.SECTION).GetProperties();
            Dictionary<string, PropertyInfo> dicSections = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            fields = typeof(TORLATIX.WinCan.Data.EF.SECINSP).GetProperties();
            Dictionary<string, PropertyInfo> dicInspections = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            fields = typeof(TORLATIX.WinCan.Data.EF.SECOBS).GetProperties();
            Dictionary<string, PropertyInfo> dicObservations = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            fields = typeof(TORLATIX.WinCan.Data.EF.LS).GetProperties();
            Dictionary<string, PropertyInfo> dicLateral = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            fields = typeof(TORLATIX.WinCan.Data.EF.LSINSP).GetProperties();
            Dictionary<string, PropertyInfo> dicLatInsp = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            fields = typeof(TORLATIX.WinCan.Data.EF.LSOBS).GetProperties();
            Dictionary<string, PropertyInfo> dicLatObs = fields.Select(t => new { Name = t.Name, Item = t }).ToDictionary(t => t.Name, t => t.Item);

            // dicTemp1 to dicTemp6 collect mapped field names (key) with their map names (value)
            // for SECTION, SECINSP, SECOBS, LS, LSINSP and LSOBS in that order; only fields the
            // system database lists for that table are kept, and the first mapping met for a field
            // wins.
            Dictionary<string, string> dicTemp1 = new Dictionary<string, string>();
            Dictionary<string, string> dicTemp2 = new Dictionary<string, string>();
            Dictionary<string, string> dicTemp3 = new Dictionary<string, string>();
            Dictionary<string, string> dicTemp4 = new Dictionary<string, string>();
            Dictionary<string, string> dicTemp5 = new Dictionary<string, string>();
            Dictionary<string, string> dicTemp6 = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> etl in Super.WorkAroundMiraculIXNameMapping)
            {
                // INFOSEC and INFOOBS targets are checked against SECTION and LS. INFOOBS names
                // are also checked against SECOBS and LSOBS by the separate branch further down.
                if (etl.Value.ToUpper().StartsWith("INFOSEC") || etl.Value.ToUpper().StartsWith("INFOOBS"))
                {
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECTION", etl.Value))
                    {
                        if (!dicTemp1.ContainsKey(etl.Value))
                        {
                            dicTemp1.Add(etl.Value, etl.Key);
                        }
                    }
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("LS", etl.Value))
                    {
                        if (!dicTemp4.ContainsKey(etl.Value))
                        {
                            dicTemp4.Add(etl.Value, etl.Key);
                        }
                    }
                }
                else if (etl.Value.ToUpper().StartsWith("INFOINS"))
                {
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECINSP", etl.Value))
                    {
                        if (!dicTemp2.ContainsKey(etl.Value))
                        {
                            dicTemp2.Add(etl.Value, etl.Key);
                        }
                    }
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("LSINSP", etl.Value))
                    {
                        if (!dicTemp5.ContainsKey(etl.Value))
                        {
                            dicTemp5.Add(etl.Value, etl.Key);
                        }
                    }
                }
                // A separate if rather than an else: INFOOBS names land both in the section lists
                // above and in the observation lists here, while DISCOBS names land only here.
                if (etl.Value.ToUpper().StartsWith("INFOOBS") || etl.Value.ToUpper().StartsWith("DISCOBS"))
                {
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("SECOBS", etl.Value))
                    {
                        if (!dicTemp3.ContainsKey(etl.Value))
                        {
                            dicTemp3.Add(etl.Value, etl.Key);
                        }
                    }
                    if (SystemCache.All[m_WCProject.SystemDatabase].FieldExists("LSOBS", etl.Value))
                    {
                        if (!dicTemp6.ContainsKey(etl.Value))
                        {
                            dicTemp6.Add(etl.Value, etl.Key);
                        }
                    }
                }
            }

            ObjectSet<NODE> oSetAllNodes = m_WCProject.UserDatabase.Entity.NODE;
            // Non-deleted nodes reduced to the columns needed for keys, types and geometry; the
            // OBJ_PK primary key lets Rows.Find resolve a section's node references.
            var dataNodes = from n in oSetAllNodes
                            where (n.OBJ_Deleted == null)
                            select new { n.OBJ_PK, n.OBJ_Key, n.OBJ_Type, n.OBJ_Point_REF, n.OBJ_Shape_WKT };
            DataTable dtblNodes = dataNodes.CopyEntityObjectToDataTable();
            dtblNodes.PrimaryKey = new DataColumn[] { dtblNodes.Columns["OBJ_PK"] };

            ObjectSet<POINT> oSetAllPoints = m_WCProject.UserDatabase.Entity.POINT;
            // Non-deleted points keyed by POINT_PK for Rows.Find, so a reference to a deleted
            // point finds no row and produces no geometry.
            var dataPoints = from p in oSetAllPoints
                             where (p.POINT_Deleted == null)
                             select new { p.POINT_PK,p.POINT_X, p.POINT_Y, p.POINT_Z };
            DataTable dtblPoints = dataPoints.CopyEntityObjectToDataTable();
            dtblPoints.PrimaryKey = new DataColumn[] { dtblPoints.Columns["POINT_PK"] };

            ObjectSet<POINT> oSetAllPoints2 = m_WCProject.UserDatabase.Entity.POINT;
            var dataPoints2 = from p in oSetAllPoints2
                             where (p.POINT_Deleted == null)
                             select p;

            ObjectSet<SECINSP> oSetAllInspections = m_WCProject.UserDatabase.Entity.SECINSP;
            // The inspection query runs each time it is enumerated, here in the inspection pass
            // and again inside the observation join.
            var dataInspections = from ins in oSetAllInspections
                                  where (ins.INS_Deleted == null)
                                  select ins;

            ObjectSet<SECTION> oSetAllSections = m_WCProject.UserDatabase.Entity.SECTION;
            var dataSections = from sec in oSetAllSections
                               where (sec.OBJ_Deleted == null)
                               select sec;
            // Joining through non-deleted inspections means observations of a deleted inspection
            // are left out even when the observation itself is not deleted.
            var joinedSecInspObs = from ins in dataInspections
                                   join obs in m_WCProject.UserDatabase.Entity.SECOBS on ins.INS_PK equals obs.OBS_Inspection_FK
                                   select new { itemInsp = ins, itemObs = obs };
            var dataObservations = from item in joinedSecInspObs
                                   where (item.itemObs.OBS_Deleted == null)
                                   select item.itemObs;

            IDbCommand command = null;
            // The raw command runs on the connector's own connection, which is opened here when
            // needed and closed again after reading, even if it was already open before.
            if (m_WCProject.UserDatabase.Connector.Connector.Connection.State != ConnectionState.Open) m_WCProject.UserDatabase.Connector.Connector.Connection.Open();
            command = m_WCProject.UserDatabase.Connector.Connector.Connection.CreateCommand();
            // Reads pairs of VIDEOFOLDER_VIDEO_FK and VFO_REF; the first column is later looked up
            // with an inspection's PK text, and the second is appended to the project's section
            // video path.
            command.CommandText = "SELECT distinct VIDEOFOLDER_VIDEO_FK, VFO_REF FROM VIDEO_VIEWS inner join VIDEOFOLDER on VVI_VFO_FK = VFO_PK";

            Dictionary<string, string> dicVideoSnapshot = new Dictionary<string, string>();
            using (IDataReader dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    // The indexer overwrites, so when one key has several VFO_REF values the last
                    // row read wins; both values are kept as ToString() text, so the lookup key
                    // has to match the Guid.ToString() form used later.
                    dicVideoSnapshot[dr.GetValue(0).ToString()] = dr.GetValue(1).ToString();
                }
            }
            m_WCProject.UserDatabase.Connector.Connector.Connection.Close();

            foreach (SECTION section in dataSections)
            {
                Guid nodeFrom = Guid.Empty;
                Guid nodeTo = Guid.Empty;

                MapDSCoreobject newSection;
                // A section whose PK is already present is reused as it is and receives no further
                // geometry or fields.
                if (m_MapDS.Coreobjects.ContainsKey(section.OBJ_PK))
                {
                    newSection = m_MapDS.Coreobjects[section.OBJ_PK];
                }
                else
                {
                    // AddSection returns null when another coreobject already has the exact same
                    // name, and such a section is skipped; its inspections then find no coreobject
                    // and are dropped as well.
                    newSection = m_MapDS.AddSection(section.OBJ_PK, section.OBJ_Key);
                    if (newSection != null)
                    {
                        string nodeFromKey = "";
                        string nodeFromType = "";
                        string nodeToKey = "";
                        string nodeToType = "";
                        string wktString = "";
                        string wktStringTo = "";

                        DataRow rowNodeFrom = null;
                        DataRow rowNodeTo = null;

                        // find node of section from
                        if (section.OBJ_FromNode_REF.HasValue)
                        {
                            // Rows.Find returns null for a node that is deleted or absent, which
                            // leaves the from key, type and geometry empty.
                            rowNodeFrom = dtblNodes.Rows.Find(section.OBJ_FromNode_REF.Value);
                            if (rowNodeFrom != null)
                            {
                                nodeFromKey = rowNodeFrom.Field<string>("OBJ_KEY");
                                nodeFromType = rowNodeFrom.Field<string>("OBJ_Type");

                                // Point precedence: the node's own point is taken first and
                                // replaced by the section's OBJ_FromPoint_REF when that is set, so
                                // a section can start at a point other than its node's.
                                if (rowNodeFrom.Field<Guid?>("OBJ_Point_REF").HasValue)
                                {
                                    nodeFrom = rowNodeFrom.Field<Guid>("OBJ_Point_REF");
                                }
                                if (section.OBJ_FromPoint_REF.HasValue)
                                {
                                    nodeFrom = section.OBJ_FromPoint_REF.Value;
                                }
                                // A WKT shape on the node takes precedence over any point when the
                                // geometry is built below.
                                if (rowNodeFrom.Field<string>("OBJ_Shape_WKT") != null)
                                {
                                    wktString = rowNodeFrom.Field<string>("OBJ_Shape_WKT");
                                }
                            }
                        }

                        // find node of section to
                        if (section.OBJ_ToNode_REF.HasValue)
                        {
                            rowNodeTo = dtblNodes.Rows.Find(section.OBJ_ToNode_REF.Value);
                            if (rowNodeTo != null)
                            {
                                nodeToKey = rowNodeTo.Field<string>("OBJ_KEY");
                                nodeToType = rowNodeTo.Field<string>("OBJ_Type");

                                // The to end follows the same precedence: node point, then the
                                // section's OBJ_ToPoint_REF, with the node's WKT shape preferred
                                // over both.
                                if (rowNodeTo.Field<Guid?>("OBJ_Point_REF").HasValue)
                                {
                                    nodeTo = rowNodeTo.Field<Guid>("OBJ_Point_REF");
                                }
                                if (section.OBJ_ToPoint_REF.HasValue)
                                {
                                    nodeTo = section.OBJ_ToPoint_REF.Value;
                                }
                                if (rowNodeTo.Field<string>("OBJ_Shape_WKT") != null)
                                {
                                    wktStringTo = rowNodeTo.Field<string>("OBJ_Shape_WKT");
                                }
                            }
                        }

                        // An empty node key is an empty string rather than null, so AddInfo
                        // formats it to nothing and stores no FNODE or TNODE entry for it.
                        newSection.AddInfo("FNODE", nodeFromKey);
                        newSection.AddInfo("TNODE", nodeToKey);

                        // From-end geometry: a WKT shape wins; otherwise the point row is used
                        // when a point GUID is known. With neither, or with a point GUID that
                        // matches no row, no geo object is added, and both branches on nodeFrom
                        // build the same WKT geo object.
                        if (nodeFrom != Guid.Empty)
                        {
                            if (wktString != "")
                            {
                                MapDSGeoObject geo = newSection.AddGeoObject();
                                geo.AddInfo("FNODE", nodeFromKey);
                                geo.AddInfo("INFOGEO", nodeFromType);
                                // FillValues on a WKT string keeps only the first coordinate, so a
                                // line shape contributes just its start vertex.
                                geo.FillValues(wktString);
                            }
                            else
                            {
                                DataRow rowFrompoit = dtblPoints.Rows.Find(nodeFrom);
                                if (rowFrompoit != null)
                                {
                                    MapDSGeoObject geo = newSection.AddGeoObject();
                                    geo.AddInfo("FNODE", nodeFromKey);
                                    geo.AddInfo("INFOGEO", nodeFromType);
                                    geo.FillValues(rowFrompoit["POINT_X"], rowFrompoit["POINT_Y"], rowFrompoit["POINT_Z"]);
                                }
                            }
                        }
                        else
                        {
                            if (wktString != "")
                            {
                                MapDSGeoObject geo = newSection.AddGeoObject();
                                geo.AddInfo("FNODE", nodeFromKey);
                                geo.AddInfo("INFOGEO", nodeFromType);
                                geo.FillValues(wktString);
                            }
                        }

                        // The to end follows the same rules and is also tagged FNODE, holding the
                        // to node's key, so both geo objects carry an FNODE entry and differ by
                        // their order in the list, from end first when both exist.
                        if (nodeTo != Guid.Empty)
                        {
                            if (wktStringTo != "")
                            {
                                MapDSGeoObject geo = newSection.AddGeoObject();
                                geo.AddInfo("FNODE", nodeToKey);
                                geo.AddInfo("INFOGEO", nodeToType);
                                geo.FillValues(wktStringTo);
                            }
                            else
                            {
                                DataRow rowFrompoit = dtblPoints.Rows.Find(nodeTo);
                                if (rowFrompoit != null)
                                {
                                    MapDSGeoObject geo = newSection.AddGeoObject();
                                    geo.AddInfo("FNODE", nodeToKey);
                                    geo.AddInfo("INFOGEO", nodeToType);
                                    geo.FillValues(rowFrompoit["POINT_X"], rowFrompoit["POINT_Y"], rowFrompoit["POINT_Z"]);
                                }
                            }
                        }
                        else
                        {
                            if (wktStringTo != "")
                            {
                                MapDSGeoObject geo = newSection.AddGeoObject();
                                geo.AddInfo("FNODE", nodeToKey);
                                geo.AddInfo("INFOGEO", nodeToType);
                                geo.FillValues(wktStringTo);
                            }
                        }

                        // Each mapped SECTION field is read from the entity by reflection and
                        // stored under its map name; null values and values that format to an
                        // empty string are dropped by AddInfo.
                        foreach (KeyValuePair<string, string> kv in dicTemp1)
                        {
                            newSection.AddInfo(kv.Value, dicSections[kv.Key].GetValue(section, null), "", "");
                        }
                    }
                }
            }

            // Second pass: each non-deleted inspection is attached to its section's coreobject and
            // registered by PK so that observations can find it; inspections of sections that were
            // skipped or deleted are dropped.
            foreach (SECINSP inspection in dataInspections)
            {
                if (m_MapDS.Coreobjects.ContainsKey(inspection.INS_Section_FK))
                {
                    MapDSCoreobject coreobject = m_MapDS.Coreobjects[inspection.INS_Section_FK];

                    MapDSInspection newInspection = coreobject.AddInspection(inspection.INS_PK);
                    if (newInspection != null)
                    {
                        // Dictionary.Add throws on a repeated PK; each inspection PK is met once
                        // here because the query yields one row per inspection.
                        m_MapDS.Inspections.Add(inspection.INS_PK, newInspection);

                        foreach (KeyValuePair<string, string> kv in dicTemp2)
                        {
                            // Fields whose map name starts with INFOINSSEC are stored on the
                            // section instead of the inspection; since AddInfo keeps the first
                            // value per key, a section with several inspections shows the value of
                            // the first inspection enumerated.
                            if (kv.Value.ToUpper().StartsWith("INFOINSSEC"))
                            {
                                coreobject.AddInfo(kv.Value, dicInspections[kv.Key].GetValue(inspection, null), "", "");
                            }
                            else
                            {
                                newInspection.AddInfo(kv.Value, dicInspections[kv.Key].GetValue(inspection, null), "", "");
                            }
                        }

                        // VIDEOSNAPURI is the section video path, a backslash and the VFO_REF
                        // found for this inspection's PK; inspections without a video folder row
                        // get no such entry.
                        string inspPath = m_WCProject.Directory.VideoSecPath;
                        string val = "";
                        if (dicVideoSnapshot.TryGetValue(inspection.INS_PK.ToString(), out val))
                        {
                            newInspection.AddInfo("VIDEOSNAPURI", inspPath + "\\" + val, "", "");
                        }
                    }
                }
            }

            // Third pass: observations attach only to inspections registered in the second pass,
            // so observations of dropped inspections are dropped too.
            foreach (SECOBS observation in dataObservations)
            {
                if (m_MapDS.Inspections.ContainsKey(observation.OBS_Inspection_FK))
                {
                    MapDSInspection inspection = m_MapDS.Inspections[observation.OBS_Inspection_FK];

                    MapDSObservation newObservation = inspection.AddObservation(observation.OBS_PK);
                    if (newObservation != null)
                    {
                        // Lateral connections
                        if (observation.OBS_LateralSection_REF.HasValue && m_MapDS.Coreobjects.ContainsKey(observation.OBS_LateralSection_REF.Value))
                        {
                            // A lateral link is recorded only when the referenced section is
                            // itself in the dataset, so its name can be resolved when the XML is
                            // written.
                            newObservation.ConnectingCoreobject = observation.OBS_LateralSection_REF.Value;
                        }

                        // Mapped SECOBS fields go through MapDSObservation.AddInfo, which also
                        // takes a PROP_DIST entry as the observation's sort distance.
                        foreach (KeyValuePair<string, string> kv in dicTemp3)
                        {
                            newObservation.AddInfo(kv.Value, dicObservations[kv.Key].GetValue(observation, null), "", "");
                        }

                        // Point observations
                        if (observation.OBS_StartPoint_REF.HasValue)
                        {
                            // Only the observation's start point is placed; a reference to a
                            // missing or deleted point adds no geo object.
                            DataRow rowStartPoint = dtblPoints.Rows.Find(observation.OBS_StartPoint_REF.Value);
                            if (rowStartPoint != null)
                            {
                                MapDSGeoObject geo = newObservation.AddGeoObject();
                                geo.FillValues(rowStartPoint["POINT_X"], rowStartPoint["POINT_Y"], rowStartPoint["POINT_Z"]);
                            }
                        }
                    }
                }
            }

            sw.Stop();
        }
        #endregion
        #region private void GenerateNetwork_Nodes()
        private void GenerateNetwork_Nodes()
        {
        }
        #endregion

        /// <summary>
        /// Rebuilds the network on the calling thread, even if the background build has already
        /// run, and returns the full UpdateDataSet message: the fit-extent command followed by
        /// MapData holding the SectionCollection XML. The rebuild replaces m_MapDS and the static
        /// name tables of MapDS.
        /// </summary>
        public string GetMapMessage1301()
        {
            GenerateNetwork();

            string xml = "";
            xml += "<UpdateDataSet>";
            xml += "<MapCommand pk=\"Extent.FitNetwork\"/>";
            xml += "<MapData>";

            xml += m_MapDS.GetXMLString();
            xml += "</MapData>";
            xml += "</UpdateDataSet>";

            // When a fixed interface directory exists, a copy of the message is saved there under
            // the project key and a new GUID, so every call creates a new file; LoadXml throws if
            // the concatenated text is not well-formed XML.
            if (Directory.Exists("D:\\Interface\\"))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                doc.Save("D:\\Interface\\" + m_WCProject.ThisProject.PRJ_Key + "_" + Guid.NewGuid().ToString() + "_UpdateDataSetMessage.txt");
            }
            return xml;
        }

        /// <summary>
        /// Pairs a catalog helper with a template helper and derives Mapping entries that link
        /// template columns to catalog scopes and names. The constructor does not build these
        /// mappings, so Mappings stays empty unless InitializeMiraculIX runs.
        /// </summary>
        public class CatalogAndTemplate
        {
            private CatalogHelper m_CatHelper = null;
            private TemplateHelper m_TplHelper = null;
            private List<Mapping> m_Mappings = new List<Mapping>();

            /// <summary>
            /// Plain holder for one link between a template's bound table and field and a catalog
            /// scope and name.
            /// </summary>
            public class Mapping
            {
                private string m_BoundTable = null;
                private string m_BoundField = null;
                private string m_MiraculIXName = null;
                private string m_MiraculIXScope = null;

                public Mapping(string boundTable, string boundField, string miraculixScope, string miraculixName)
                {
                    BoundTable = boundTable;
                    BoundField = boundField;
                    MiraculIXScope = miraculixScope;
                    MiraculIXName = miraculixName;
                }

                public string BoundTable
                {
                    get { return m_BoundTable; }
                    set { m_BoundTable = value; }
                }

                public string BoundField
                {
                    get { return m_BoundField; }
                    set { m_BoundField = value; }
                }

                public string MiraculIXName
                {
                    get { return m_MiraculIXName; }
                    set { m_MiraculIXName = value; }
                }

                public string MiraculIXScope
                {
                    get { return m_MiraculIXScope; }
                    set { m_MiraculIXScope = value; }
                }
            }
            /// <summary>
            /// Blocks until the catalog helper is ready, pumping the Windows Forms message queue
            /// meanwhile; on the UI thread this lets other event handlers run re-entrantly, the
            /// loop does not end while IsReady stays false, and catHelper must not be null.
            /// </summary>
            public CatalogAndTemplate(CatalogHelper catHelper, TemplateHelper tplHelper)
            {
                m_CatHelper = catHelper;
                m_TplHelper = tplHelper;
                while (!m_CatHelper.IsReady)
                {
                    Application.DoEvents();
                }

            }

            private void InitializeMiraculIX()
            {

                while (!m_CatHelper.IsReady)
                {
                    Application.DoEvents();
                }

                // All catalog mappings are fetched once and then searched in memory for each
                // template column.
                List<CatalogHelper.MiraculIXMapping> miraculixMappings = m_CatHelper.GetMiraculIXMappingAll();

                // Only template columns bound to a catalog column take part; each is matched to
                // catalog mappings through that column's PK.
                List<TemplateHelper.Column> tplCols = m_TplHelper.Columns.Where(item => item.CatalogColumnPK.HasValue).ToList();
                if (tplCols.Count() > 0)
                {
                    foreach (TemplateHelper.Column tplCol in tplCols)
                    {
                        var miraculixCols = miraculixMappings.Where(item => item.ColPK.Equals(tplCol.CatalogColumnPK.Value));
                        if (miraculixCols.Count() > 0)
                        {
                            foreach (CatalogHelper.MiraculIXMapping columnId in miraculixCols)
                            {
                                // Each matching mapping supplies a ColumnId that is looked up
                                // again among all mappings, keeping only those with a non-empty
                                // scope.
                                var results = miraculixMappings.Where(item => item.ColumnId.Equals(columnId.ColumnId) && item.Scope != "");
                                foreach (CatalogHelper.MiraculIXMapping result in results)
                                {
                                    // The first scope that fits the template's bound table family
                                    // wins: INFOSEC with INFOSEC, INFOINS with INFOINS, and
                                    // INFOOBS with LATERAL, all compared case-sensitively. The
                                    // break leaves only the innermost loop, so each catalog
                                    // mapping of the column can still add one Mapping.
                                    if (((tplCol.BoundTable.StartsWith("INFOSEC") && result.Scope.StartsWith("INFOSEC")) ||
                                        (tplCol.BoundTable.StartsWith("INFOINS") && result.Scope.StartsWith("INFOINS")) ||
                                        (tplCol.BoundTable.StartsWith("INFOOBS") && result.Scope.StartsWith("LATERAL"))))
                                    {
                                        m_Mappings.Add(new Mapping(tplCol.BoundTable, tplCol.BoundField, result.Scope, result.Name));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the live list, so callers that change it change this object's mappings.
            /// </summary>
            public List<Mapping> Mappings
            {
                get { return m_Mappings; }
            }

            public CatalogHelper CatHelper
            {
                get { return m_CatHelper; }
            }

            public TemplateHelper TplHelper
            {
                get { return m_TplHelper; }
            }
        }

        #region class MapXMLObject
        /// <summary>
        /// Carries a PK and, for child objects, the parent PK, plus sixty string slots. The
        /// constructor chosen by entity type decides which keys are set; SECTION, LS and NODE
        /// objects leave ParentPK at Guid.Empty.
        /// </summary>
        public class MapXMLObject
        {
            private Guid m_PK;
            private Guid m_ParentPK;

            /// <summary>
            /// Field0 to Field59 are plain storage; no code in this class assigns them, so they
            /// hold null until a caller sets them.
            /// </summary>
            private string m_Field0;
            private string m_Field1;
            private string m_Field2;
            private string m_Field3;
            private string m_Field4;
            private string m_Field5;
            private string m_Field6;
            private string m_Field7;
            private string m_Field8;
            private string m_Field9;
            private string m_Field10;
            private string m_Field11;
            private string m_Field12;
            private string m_Field13;
            private string m_Field14;
            private string m_Field15;
            private string m_Field16;
            private string m_Field17;
            private string m_Field18;
            private string m_Field19;
            private string m_Field20;
            private string m_Field21;
            private string m_Field22;
            private string m_Field23;
            private string m_Field24;
            private string m_Field25;
            private string m_Field26;
            private string m_Field27;
            private string m_Field28;
            private string m_Field29;
            private string m_Field30;
            private string m_Field31;
            private string m_Field32;
            private string m_Field33;
            private string m_Field34;
            private string m_Field35;
            private string m_Field36;
            private string m_Field37;
            private string m_Field38;
            private string m_Field39;
            private string m_Field40;
            private string m_Field41;
            private string m_Field42;
            private string m_Field43;
            private string m_Field44;
            private string m_Field45;
            private string m_Field46;
            private string m_Field47;
            private string m_Field48;
            private string m_Field49;
            private string m_Field50;
            private string m_Field51;
            private string m_Field52;
            private string m_Field53;
            private string m_Field54;
            private string m_Field55;
            private string m_Field56;
            private string m_Field57;
            private string m_Field58;
            private string m_Field59;

            #region object constructors
            /// <summary>
            /// Constructor for SECTION type (section is the root object and has no parent)
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(SECTION obj)
            {
                this.PK = obj.OBJ_PK;
            }
            /// <summary>
            /// Constructor for INSPECTION SECTION type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(SECINSP obj)
            {
                this.PK = obj.INS_PK;
                this.ParentPK = obj.INS_Section_FK;
            }
            /// <summary>
            /// Constructor for OBSERVATION section type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(SECOBS obj)
            {
                this.PK = obj.OBS_PK;
                this.ParentPK = obj.OBS_Inspection_FK;
            }

            /// <summary>
            /// Constructor for LATERAL section type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(LS obj)
            {
                this.PK = obj.OBJ_PK;
            }

            /// <summary>
            /// Constructor for INSPECTION LATERAL type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(LSINSP obj)
            {
                this.PK = obj.INS_PK;
                // Lateral inspections take their parent from INS_LateralSection_FK rather than a
                // section foreign key.
                this.ParentPK = obj.INS_LateralSection_FK;
            }

            /// <summary>
            /// Constructor for OBSERVATION Lateral type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(LSOBS obj)
            {
                this.PK = obj.OBS_PK;
                this.ParentPK = obj.OBS_Inspection_FK;
            }

            /// <summary>
            /// Constructor for NODE from type
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(NODE obj)
            {
                this.PK = obj.OBJ_PK;
            }

            /// <summary>
            /// Constructor for NODE inspection
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(NODINSP obj)
            {
                this.PK = obj.INS_PK;
                this.ParentPK = obj.INS_Node_FK;
            }

            /// <summary>
            /// Constructor for NODE observations
            /// </summary>
            /// <param name="obj"></param>
            public MapXMLObject(NODOBS obj)
            {
                this.PK = obj.OBS_PK;
                this.ParentPK = obj.OBS_Inspection_FK;
            }
            #endregion


            private void FillObject(EntityObject obj, CatalogHelper catHelper, TemplateHelper tplHelper)
            {
            }

            /// <summary>
            /// section guid
            /// </summary>
            public Guid PK
            {
                get { return m_PK; }
                set { m_PK = value; }
            }

            /// <summary>
            /// parent guid
            /// </summary>
            public Guid ParentPK
            {
                get { return m_ParentPK; }
                set { m_ParentPK = value; }
            }

            #region GENERATED FIELDS
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field0
            {
                get { return m_Field0; }
                set { m_Field0 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field1
            {
                get { return m_Field1; }
                set { m_Field1 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field2
            {
                get { return m_Field2; }
                set { m_Field2 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field3
            {
                get { return m_Field3; }
                set { m_Field3 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field4
            {
                get { return m_Field4; }
                set { m_Field4 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field5
            {
                get { return m_Field5; }
                set { m_Field5 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field6
            {
                get { return m_Field6; }
                set { m_Field6 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field7
            {
                get { return m_Field7; }
                set { m_Field7 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field8
            {
                get { return m_Field8; }
                set { m_Field8 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field9
            {
                get { return m_Field9; }
                set { m_Field9 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field10
            {
                get { return m_Field10; }
                set { m_Field10 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field11
            {
                get { return m_Field11; }
                set { m_Field11 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field12
            {
                get { return m_Field12; }
                set { m_Field12 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field13
            {
                get { return m_Field13; }
                set { m_Field13 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field14
            {
                get { return m_Field14; }
                set { m_Field14 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field15
            {
                get { return m_Field15; }
                set { m_Field15 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field16
            {
                get { return m_Field16; }
                set { m_Field16 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field17
            {
                get { return m_Field17; }
                set { m_Field17 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field18
            {
                get { return m_Field18; }
                set { m_Field18 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field19
            {
                get { return m_Field19; }
                set { m_Field19 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field20
            {
                get { return m_Field20; }
                set { m_Field20 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field21
            {
                get { return m_Field21; }
                set { m_Field21 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field22
            {
                get { return m_Field22; }
                set { m_Field22 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field23
            {
                get { return m_Field23; }
                set { m_Field23 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field24
            {
                get { return m_Field24; }
                set { m_Field24 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field25
            {
                get { return m_Field25; }
                set { m_Field25 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field26
            {
                get { return m_Field26; }
                set { m_Field26 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field27
            {
                get { return m_Field27; }
                set { m_Field27 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field28
            {
                get { return m_Field28; }
                set { m_Field28 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field29
            {
                get { return m_Field29; }
                set { m_Field29 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field30
            {
                get { return m_Field30; }
                set { m_Field30 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field31
            {
                get { return m_Field31; }
                set { m_Field31 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field32
            {
                get { return m_Field32; }
                set { m_Field32 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field33
            {
                get { return m_Field33; }
                set { m_Field33 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field34
            {
                get { return m_Field34; }
                set { m_Field34 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field35
            {
                get { return m_Field35; }
                set { m_Field35 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field36
            {
                get { return m_Field36; }
                set { m_Field36 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field37
            {
                get { return m_Field37; }
                set { m_Field37 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field38
            {
                get { return m_Field38; }
                set { m_Field38 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field39
            {
                get { return m_Field39; }
                set { m_Field39 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field40
            {
                get { return m_Field40; }
                set { m_Field40 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field41
            {
                get { return m_Field41; }
                set { m_Field41 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field42
            {
                get { return m_Field42; }
                set { m_Field42 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field43
            {
                get { return m_Field43; }
                set { m_Field43 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field44
            {
                get { return m_Field44; }
                set { m_Field44 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field45
            {
                get { return m_Field45; }
                set { m_Field45 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field46
            {
                get { return m_Field46; }
                set { m_Field46 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field47
            {
                get { return m_Field47; }
                set { m_Field47 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field48
            {
                get { return m_Field48; }
                set { m_Field48 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field49
            {
                get { return m_Field49; }
                set { m_Field49 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field50
            {
                get { return m_Field50; }
                set { m_Field50 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field51
            {
                get { return m_Field51; }
                set { m_Field51 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field52
            {
                get { return m_Field52; }
                set { m_Field52 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field53
            {
                get { return m_Field53; }
                set { m_Field53 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field54
            {
                get { return m_Field54; }
                set { m_Field54 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field55
            {
                get { return m_Field55; }
                set { m_Field55 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field56
            {
                get { return m_Field56; }
                set { m_Field56 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field57
            {
                get { return m_Field57; }
                set { m_Field57 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field58
            {
                get { return m_Field58; }
                set { m_Field58 = value; }
            }
            /// <summary>
            /// generic holders for each observation attribure (regarding catalog setting)
            /// </summary>
            public string Field59
            {
                get { return m_Field59; }
                set { m_Field59 = value; }
            }

            #endregion

        }
        #endregion

        #region MAP - MAPDS - MAPDSSECTION - MAPDSGEO OBJECTS
        /// <summary>
        /// Root of the in-memory network: coreobjects and a flat inspection index keyed by GUID,
        /// plus keytables keyed by upper-cased name. The two static collections are shared by all
        /// MapDS objects and by the coreobject and observation classes, and are replaced whenever a
        /// MapDS is constructed.
        /// </summary>
        public class MapDS
        {
            /// <summary>
            /// Upper-cased names already written by GetXMLString; it is cleared at the start of
            /// each call.
            /// </summary>
            public static List<String> CheckUniqueSectionName = new List<string>();
            /// <summary>
            /// Coreobject id to name, filled by the MapDSCoreobject constructor; AddSection uses it
            /// to refuse duplicate names and MapDSObservation uses it to name lateral connections.
            /// </summary>
            public static Dictionary<Guid, string> AllCoreobjectsName = new Dictionary<Guid, string>();
            private Dictionary<Guid, MapDSCoreobject> m_Coreobjects;
            private Dictionary<Guid, MapDSInspection> m_Inspections;
            private Dictionary<string, MapDSKeytable> m_Keytables;

            public MapDS()
            {
                m_Coreobjects = new Dictionary<Guid, MapDSCoreobject>();
                m_Inspections = new Dictionary<Guid, MapDSInspection>();
                m_Keytables = new Dictionary<string, MapDSKeytable>();
                CheckUniqueSectionName = new List<string>();
                AllCoreobjectsName = new Dictionary<Guid, string>();
            }

            /// <summary>
            /// Returns the existing coreobject for a known id, a new Section coreobject for an
            /// unused name, or null when another coreobject already has this exact name. For
            /// example, adding id A named S1 and then id B also named S1 returns null for B, while
            /// adding A again returns the first object.
            /// </summary>
            public MapDSCoreobject AddSection(Guid id, string name)
            {
                MapDSCoreobject section;

                if (m_Coreobjects.ContainsKey(id))
                {
                    section = m_Coreobjects[id];
                }
                else
                {
                    // ContainsValue scans every registered name, so each new section costs time
                    // proportional to the number of coreobjects already registered.
                    if (!AllCoreobjectsName.ContainsValue(name))
                    {
                        section = new MapDSCoreobject(MapDSCoreobject.CoreobjectTypes.Section, id, name);
                        m_Coreobjects.Add(id, section);
                    }
                    else
                        section = null;
                }

                return section;
            }

            public Dictionary<Guid, MapDSCoreobject> Coreobjects
            {
                get { return m_Coreobjects; }
            }

            public Dictionary<Guid, MapDSInspection> Inspections
            {
                get { return m_Inspections; }
            }

            /// <summary>
            /// Creates a keytable under the upper-cased name and returns it, or returns null when
            /// that name already exists in any letter case, so callers must handle null for
            /// repeats.
            /// </summary>
            public MapDSKeytable CreateKeytable(string name)
            {
                MapDSKeytable newKeytable = null;
                if (!m_Keytables.ContainsKey(name.ToUpper()))
                {
                    newKeytable = new MapDSKeytable();
                    newKeytable.Name = name;
                    m_Keytables.Add(name.ToUpper(), newKeytable);
                }
                return newKeytable;
            }

            /// <summary>
            /// Writes each coreobject as a Coreobject element with its PK under a SectionCollection
            /// root and returns the document markup. A coreobject with a null name is left out, and
            /// of several whose names differ only in case just the first in dictionary enumeration
            /// order is written.
            /// </summary>
            public string GetXMLString()
            {
                string xmlString = "";
                CheckUniqueSectionName.Clear();
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement eleRoot = xmlDoc.CreateElement("SectionCollection");
                foreach (KeyValuePair<Guid, MapDSCoreobject> coreObj in m_Coreobjects)
                {
                    if (coreObj.Value.Name != null && !CheckUniqueSectionName.Contains(coreObj.Value.Name.ToUpper()))
                    {
                        CheckUniqueSectionName.Add(coreObj.Value.Name.ToUpper());
                        XmlElement eleCoreobject = xmlDoc.CreateElement("Coreobject");
                        eleCoreobject.SetAttribute("PK", coreObj.Key.ToString());
                        coreObj.Value.GenerateXML(eleCoreobject);
                        eleRoot.AppendChild(eleCoreobject);
                    }
                }
                xmlDoc.AppendChild(eleRoot);
                return xmlDoc.InnerXml;
            }
        }

        /// <summary>
        /// One section, lateral or manhole with its name, geometry, info properties and
        /// inspections; constructing one registers its name in MapDS.AllCoreobjectsName, so a
        /// coreobject blocks its name for AddSection even if it is never added to a MapDS.
        /// </summary>
        public class MapDSCoreobject
        {
            public enum CoreobjectTypes { Section, Lateral, Manhole };

            private CoreobjectTypes m_ObjectType;
            private string m_Name;
            private List<MapDSInspection> m_Inspections;
            private List<MapDSGeoObject> m_GeoObjects;
            private Guid m_Id;
            private Dictionary<string, MapDSInfoObject> m_Properties;

            public MapDSCoreobject(CoreobjectTypes objectType, Guid id, string name)
            {
                m_Inspections = new List<MapDSInspection>();
                m_GeoObjects = new List<MapDSGeoObject>();
                m_Properties = new Dictionary<string, MapDSInfoObject>();
                m_ObjectType = objectType;
                m_Id = id;
                m_Name = name;
                // The first name registered for an id is kept; a later coreobject with the same id
                // does not overwrite it.
                if (!MapDS.AllCoreobjectsName.ContainsKey(m_Id))
                {
                    MapDS.AllCoreobjectsName.Add(m_Id, m_Name);
                }
            }

            /// <summary>
            /// Formats a value as text and stores it under key unless that key is already present,
            /// so the first value per key wins. Strings and booleans use ToString, dates use
            /// yyyy-MM-dd, numbers use en-GB formatting, and values that format to an empty string
            /// are dropped except for FNODELINK and TNODELINK.
            /// </summary>
            public void AddInfo(string key, object value, string codeText = "", string label = "")
            {
                string val = "";

                if (value == null)
                {
                    // FNODELINK and TNODELINK keep an entry even when the value is null. That
                    // placeholder has a null Value and empty CodeText and Label.
                    if (key.ToUpper().Equals("FNODELINK") || key.ToUpper().Equals("TNODELINK"))
                    {
                        if (!m_Properties.ContainsKey(key))
                        {
                            m_Properties.Add(key, new MapDSInfoObject() { Key = key, CodeText = string.Empty, Label = string.Empty });
                        }
                    }
                    return;
                }

                MapDSInfoObject infoObj = new MapDSInfoObject();

                // A code text equal to the value's text adds nothing and is cleared; for example
                // value 5 with code text "5" keeps only the value.
                if (codeText.Equals(Convert.ToString(value))) codeText = string.Empty;

                infoObj.Key = key;
                infoObj.CodeText = codeText;
                infoObj.Label = label;

                Type type = value.GetType();
                if (type.Equals(typeof(string)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(bool)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(DateTime)))
                {
                    // HACK
                    if (key.ToUpper().Equals("INFOSECSEWERDATE"))
                    {
                        // For INFOSECSEWERDATE only the year is kept, so a date of 12 March 1987
                        // becomes 1987; other dates come out as 1987-03-12.
                        val = ((DateTime)value).Year.ToString();
                    }
                    else
                    {
                        val = ((DateTime)value).ToString("yyyy-MM-dd");
                    }
                }
                else if (type.Equals(typeof(double)) || type.Equals(typeof(Single)) || type.Equals(typeof(float)))
                {
                    // Floating-point values, decimals and the remaining types use en-GB
                    // formatting, so 1.5 is written as 1.5.
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }
                else if (type.Equals(typeof(decimal)))
                {
                    // Decimals are converted to double before formatting, so trailing zeros and
                    // digits beyond double precision are lost; 2.50m becomes 2.5.
                    double d1 = Convert.ToDouble(value);
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", d1);
                }
                else
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }

                 infoObj.Value = val;

                 if (infoObj.Value != "" || (key.ToUpper().Equals("FNODELINK") || key.ToUpper().Equals("TNODELINK")))
                 {
                     if (!m_Properties.ContainsKey(key))
                     {
                         m_Properties.Add(key, infoObj);
                     }
                 }
            }

            /// <summary>
            /// Adds a new inspection on every call, with no check for a repeated id.
            /// </summary>
            public MapDSInspection AddInspection(Guid id)
            {
                MapDSInspection newInspection = new MapDSInspection(id);
                m_Inspections.Add(newInspection);
                return newInspection;
            }

            public MapDSGeoObject AddGeoObject()
            {
                MapDSGeoObject newGeoObject = new MapDSGeoObject();
                m_GeoObjects.Add(newGeoObject);
                return newGeoObject;
            }

            public string Name
            {
                get { return m_Name; }
            }

            public Guid Id
            {
                get { return m_Id; }
            }

            public Dictionary<string, MapDSInfoObject> Properties
            {
                get { return m_Properties; }
            }

            public List<MapDSInspection> Inspections
            {
                get { return m_Inspections; }
            }

            /// <summary>
            /// Writes this coreobject into eleRoot: a Section, Lateral or Manhole element holding
            /// the name, a GeoObjects element when at least one geo object is valid, one element
            /// per property named by its key, then one Inspection element per inspection carrying
            /// its PK.
            /// </summary>
            public void GenerateXML(XmlElement eleRoot)
            {
                XmlElement elementSectionType = null;
                switch (m_ObjectType)
                {
                    case CoreobjectTypes.Section:
                        elementSectionType = eleRoot.OwnerDocument.CreateElement("Section");
                        break;
                    case CoreobjectTypes.Lateral:
                        elementSectionType = eleRoot.OwnerDocument.CreateElement("Lateral");
                        break;
                    case CoreobjectTypes.Manhole:
                        elementSectionType = eleRoot.OwnerDocument.CreateElement("Manhole");
                        break;
                }

                elementSectionType.InnerText = m_Name;
                eleRoot.AppendChild(elementSectionType);

                XmlElement eleGeoObjs = eleRoot.OwnerDocument.CreateElement("GeoObjects");

                if (m_GeoObjects.Count == 2)
                {
                    // Prüfung auf egale Koordinaten beim Bogen. In diesem Fall wird der zweite Punkt aus der Liste entfernt.
                    if (m_GeoObjects[0].X == m_GeoObjects[1].X && m_GeoObjects[0].Y == m_GeoObjects[1].Y && m_GeoObjects[0].Z == m_GeoObjects[1].Z)
                    {
                        // The duplicate is removed from m_GeoObjects itself, so the second point
                        // is gone for later calls as well.
                        m_GeoObjects.Remove(m_GeoObjects[1]);
                    }
                    
                }

                if (MapDSGeoObject.AppendGeoObjectsToXML(eleGeoObjs, m_GeoObjects))
                {
                    eleRoot.AppendChild(eleGeoObjs);
                }

                foreach (KeyValuePair<string, MapDSInfoObject> pair in m_Properties)
                {
                    // The test compares an info object with a string, so it passes for every
                    // stored property and all of them are written; property keys become element
                    // names and must be valid XML names, otherwise CreateElement throws.
                    if (!pair.Value.Equals(string.Empty))
                    {
                        elementSectionType = eleRoot.OwnerDocument.CreateElement(pair.Key);
                        elementSectionType.InnerText = pair.Value.Value;
                        if (!pair.Value.CodeText.Equals(string.Empty))
                        {
                            elementSectionType.SetAttribute("CodeText", pair.Value.CodeText);
                        }
                        if (!pair.Value.Label.Equals(string.Empty))
                        {
                            elementSectionType.SetAttribute("Label", pair.Value.Label);
                        }
                        eleRoot.AppendChild(elementSectionType);
                    }
                }

                if (m_Inspections.Count > 0)
                {
                    foreach (MapDSInspection inspection in m_Inspections)
                    {
                        elementSectionType = eleRoot.OwnerDocument.CreateElement("Inspection");
                        elementSectionType.SetAttribute("PK", inspection.Id.ToString());
                        inspection.GenerateXML(elementSectionType);
                        eleRoot.AppendChild(elementSectionType);
                    }
                }
            }
        }
        /// <summary>
        /// An inspection with its id, info properties and observations; its observations are
        /// written ordered by distance.
        /// </summary>
        public class MapDSInspection
        {
            private List<MapDSObservation> m_Observations;
            private Guid m_Id;
            private Dictionary<string, MapDSInfoObject> m_Properties;

            public MapDSInspection(Guid id)
            {
                m_Observations = new List<MapDSObservation>();
                m_Properties = new Dictionary<string, MapDSInfoObject>();
                m_Id = id;
            }

            /// <summary>
            /// Same formatting as the coreobject version, except that every date uses yyyy-MM-dd
            /// and decimals are formatted directly with en-GB, keeping their scale; empty results
            /// are dropped and the first value per key wins.
            /// </summary>
            public void AddInfo(string key, object value, string codeText = "", string label = "")
            {
                if (value == null)
                {
                    return;
                }

                string val = "";
                MapDSInfoObject infoObj = new MapDSInfoObject();

                if (codeText.Equals(value.ToString())) codeText = string.Empty;

                infoObj.Key = key;
                infoObj.CodeText = codeText;
                infoObj.Label = label;

                Type type = value.GetType();
                if (type.Equals(typeof(string)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(System.Boolean)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(DateTime)))
                {
                    val = ((DateTime)value).ToString("yyyy-MM-dd");
                }
                else if (type.Equals(typeof(double)) || type.Equals(typeof(Single)) || type.Equals(typeof(float)))
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }
                else
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }

                infoObj.Value = val;

                if (infoObj.Value != "")
                {
                    if (!m_Properties.ContainsKey(key))
                    {
                        m_Properties.Add(key, infoObj);
                    }
                }


            }

            public MapDSObservation AddObservation(Guid id)
            {
                MapDSObservation newObservation = new MapDSObservation(id);
                m_Observations.Add(newObservation);
                return newObservation;
            }

            public Guid Id
            {
                get { return m_Id; }
            }

            public Dictionary<string, MapDSInfoObject> Properties
            {
                get { return m_Properties; }
            }

            /// <summary>
            /// Despite its name this returns the observation list.
            /// </summary>
            public List<MapDSObservation> Inspections
            {
                get { return m_Observations; }
            }

            public void GenerateXML(XmlElement eleRoot)
            {
                XmlElement elementSectionType;

                foreach (KeyValuePair<string, MapDSInfoObject> pair in m_Properties)
                {
                    if (!pair.Value.Equals(string.Empty))
                    {
                        elementSectionType = eleRoot.OwnerDocument.CreateElement(pair.Key);
                        // ZONA_NEU values are rewritten: 1 and true pass through, an empty value
                        // becomes true, and anything else becomes 1; for example a stored value of
                        // yes is written as 1.
                        if (pair.Key.ToUpper().Equals("ZONA_NEU"))
                        {
                            if (pair.Value.Value.Equals("1") || pair.Value.Value.Equals("true"))
                            {
                                elementSectionType.InnerText = pair.Value.Value;
                            }
                            else if (pair.Value.Value.Equals(""))
                            {
                                elementSectionType.InnerText = "true";
                            }
                            else
                            {
                                elementSectionType.InnerText = "1";
                            }
                        }
                        else
                        {
                            elementSectionType.InnerText = pair.Value.Value;
                        }

                        if (!pair.Value.CodeText.Equals(string.Empty))
                        {
                            elementSectionType.SetAttribute("CodeText", pair.Value.CodeText);
                        }
                        if (!pair.Value.Label.Equals(string.Empty))
                        {
                            elementSectionType.SetAttribute("Label", pair.Value.Label);
                        }
                        eleRoot.AppendChild(elementSectionType);
                    }
                }

                if (m_Observations.Count > 0)
                {
                    // OrderBy is stable, so observations with equal Distance, including those
                    // without PROP_DIST that stay at 0, keep the order in which they were added.
                    foreach (MapDSObservation observation in m_Observations.OrderBy(obs => obs.Distance))
                    {
                        elementSectionType = eleRoot.OwnerDocument.CreateElement("Observation");
                        elementSectionType.SetAttribute("PK", observation.Id.ToString());
                        observation.GenerateXML(elementSectionType);
                        eleRoot.AppendChild(elementSectionType);
                    }
                }

            }

        }

        /// <summary>
        /// An observation with its id, optional lateral connection, sort distance, info properties
        /// and geometry.
        /// </summary>
        public class MapDSObservation
        {
            private Guid m_ConnectingCoreobject;
            private Guid m_Id;
            private float m_Distance;
            private Dictionary<string, MapDSInfoObject> m_Properties;
            private List<MapDSGeoObject> m_GeoObjects;

            public MapDSObservation(Guid id)
            {
                m_Distance = 0;
                m_Properties = new Dictionary<string, MapDSInfoObject>();
                m_GeoObjects = new List<MapDSGeoObject>();
                m_Id = id;
            }

            /// <summary>
            /// Works like the other AddInfo methods, with two key-specific rules: PROP_DIST,
            /// matched after trimming and in any case, also sets Distance, and ZONA_NEU is
            /// normalised to true or 0.
            /// </summary>
            public void AddInfo(string key, object value, string codeText = "", string label = "")
            {
                if (value == null)
                {
                    return;
                }

                if (key.Trim().ToUpper().Equals("PROP_DIST"))
                {
                    // Distance is set even if the formatted value is later dropped as empty;
                    // Convert.ToSingle throws for text that is not a number.
                    m_Distance = Convert.ToSingle(value);
                }
                
                string val = "";

                int val2 = 0;
                MapDSInfoObject infoObj = new MapDSInfoObject();

                if (codeText.Equals(value.ToString())) codeText = string.Empty;

                infoObj.Key = key;
                infoObj.CodeText = codeText;
                infoObj.Label = label;

                if (key.Equals("PROP_DEFECT"))
                    if (int.TryParse(value.ToString(), out val2))
                    {
                    }

                Type type = value.GetType();

                if (key.ToUpper().Equals("ZONA_NEU"))
                {
                    // ZONA_NEU becomes true for any integer other than 0, and 0 for empty text or
                    // 0; for example 2 yields true, while text that is not an integer, such as
                    // true, makes int.Parse throw.
                    if (value != null && value.ToString() != "" && !int.Parse(value.ToString()).Equals(0))
                    {
                        val = "true";
                    }
                    else
                    {
                        val = "0";
                    }

                }
                else if (type.Equals(typeof(string)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(System.Boolean)))
                {
                    val = value.ToString();
                }
                else if (type.Equals(typeof(DateTime)))
                {
                    val = ((DateTime)value).ToString("yyyy-MM-dd");
                }
                else if (type.Equals(typeof(double)) || type.Equals(typeof(Single)) || type.Equals(typeof(float)))
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }
                else
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }

                infoObj.Value = val;

                if (infoObj.Value != "")
                {
                    if (!m_Properties.ContainsKey(key))
                    {
                        m_Properties.Add(key, infoObj);
                    }

                }
            }

            public MapDSGeoObject AddGeoObject()
            {
                MapDSGeoObject newGeo = new MapDSGeoObject();
                m_GeoObjects.Add(newGeo);
                return newGeo;
            }


            /// <summary>
            /// Guid.Empty, the default, means no lateral connection; GenerateXML only writes a
            /// connection for a non-empty id.
            /// </summary>
            public Guid ConnectingCoreobject
            {
                get { return m_ConnectingCoreobject; }
                set { m_ConnectingCoreobject = value; }
            }

            public Guid Id
            {
                get { return m_Id; }
            }

            public float Distance
            {
                get { return m_Distance; }
            }

            public Dictionary<string, MapDSInfoObject> Properties
            {
                get { return m_Properties; }
            }

            /// <summary>
            /// Writes GeoObjects when any geo object is valid, then a ConnectingSection element
            /// with the linked coreobject's PK and name, then the properties. The connection is
            /// written only when the linked id is found in MapDS.AllCoreobjectsName, which holds
            /// the names of the most recently built network.
            /// </summary>
            public void GenerateXML(XmlElement eleRoot)
            {
                XmlElement elementSectionType;
                XmlElement elementProp;

                string connector = "";
                if (!m_ConnectingCoreobject.Equals(Guid.Empty))
                {
                    if (MapDS.AllCoreobjectsName.ContainsKey(m_ConnectingCoreobject))
                    {
                        connector = MapDS.AllCoreobjectsName[m_ConnectingCoreobject];
                    }
                }


                elementSectionType = eleRoot.OwnerDocument.CreateElement("GeoObjects");
                if (MapDSGeoObject.AppendGeoObjectsToXML(elementSectionType, m_GeoObjects))
                {
                    eleRoot.AppendChild(elementSectionType);
                }

                if (connector != null && !connector.Equals(string.Empty))
                {
                    XmlElement eleConnector = eleRoot.OwnerDocument.CreateElement("ConnectingSection");
                    eleConnector.SetAttribute("PK", m_ConnectingCoreobject.ToString());
                    eleConnector.InnerText = connector;
                    eleRoot.AppendChild(eleConnector);
                }

                foreach (KeyValuePair<string, MapDSInfoObject> pair in m_Properties)
                {
                    if (!pair.Value.Equals(string.Empty))
                    {
                        elementProp = eleRoot.OwnerDocument.CreateElement(pair.Key);
                        elementProp.InnerText = pair.Value.Value;
                        if (!pair.Value.CodeText.Equals(string.Empty))
                        {
                            elementProp.SetAttribute("CodeText", pair.Value.CodeText);
                        }
                        if (!pair.Value.Label.Equals(string.Empty))
                        {
                            elementProp.SetAttribute("Label", pair.Value.Label);
                        }
                        eleRoot.AppendChild(elementProp);
                    }
                }
            }

        }

        /// <summary>
        /// Text form of one property: Value is the formatted value, and CodeText and Label become
        /// XML attributes when they are not empty.
        /// </summary>
        public class MapDSInfoObject
        {
            private string m_Key;

            public string Key
            {
                get { return m_Key; }
                set { m_Key = value; }
            }
            private string m_Value;

            public string Value
            {
                get { return m_Value; }
                set { m_Value = value; }
            }
            private string m_CodeText;

            public string CodeText
            {
                get { return m_CodeText; }
                set { m_CodeText = value; }
            }
            private string m_Label;

            public string Label
            {
                get { return m_Label; }
                set { m_Label = value; }
            }

        }

        /// <summary>
        /// A point with X, Y and Z and optional string properties written as child elements; X or Y
        /// equal to zero means no position, so such points are skipped when XML is written.
        /// </summary>
        public class MapDSGeoObject
        {
            private double m_X;
            private double m_Y;
            private double m_Z;
            private Dictionary<string, string> m_Properties;

            /// <summary>
            /// Appends one GeoObject element per valid point and returns whether any was appended,
            /// so callers add the wrapper element only when it has content. Properties with empty
            /// values are omitted, and the X, Y and Z elements follow the properties with en-GB
            /// formatting.
            /// </summary>
            public static bool AppendGeoObjectsToXML(XmlElement eleRoot, List<MapDSGeoObject> geoObjects)
            {
                bool returnValue = false;
                XmlElement eleGeo, eleProperty;
                foreach (MapDSGeoObject geo in geoObjects)
                {
                    if (geo.IsValid)
                    {
                        returnValue = true;
                        eleGeo = eleRoot.OwnerDocument.CreateElement("GeoObject");
                        foreach (KeyValuePair<string, string> pair in geo.Properties)
                        {
                            if (!pair.Value.Equals(string.Empty))
                            {
                                eleProperty = eleRoot.OwnerDocument.CreateElement(pair.Key);
                                eleProperty.InnerText = pair.Value;
                                eleGeo.AppendChild(eleProperty);
                            }
                        }

                        eleProperty = eleRoot.OwnerDocument.CreateElement("X");
                        eleProperty.InnerText = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", Convert.ToDouble(geo.X));
                        eleGeo.AppendChild(eleProperty);

                        eleProperty = eleRoot.OwnerDocument.CreateElement("Y");
                        eleProperty.InnerText = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", Convert.ToDouble(geo.Y));
                        eleGeo.AppendChild(eleProperty);

                        eleProperty = eleRoot.OwnerDocument.CreateElement("Z");
                        eleProperty.InnerText = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", Convert.ToDouble(geo.Z));
                        eleGeo.AppendChild(eleProperty);

                        eleRoot.AppendChild(eleGeo);
                    }
                }
                return returnValue;
            }


            public MapDSGeoObject()
            {
                m_X = 0;
                m_Y = 0;
                m_Z = 0;
                m_Properties = new Dictionary<string, string>();
            }

            public MapDSGeoObject(float x, float y, float z)
            {
                m_X = 0;
                m_Y = 0;
                m_Z = 0;
                m_Properties = new Dictionary<string, string>();
                m_X = x;
                m_Y = y;
                m_Z = z;
            }


            /// <summary>
            /// Reads the first coordinate of a WKT text: the part between the first opening and
            /// first closing parenthesis, cut at the first comma and split on spaces. For POINT
            /// (10.5 20 3) this gives X 10.5, Y 20, Z 3, and a LINESTRING contributes only its
            /// first vertex. Two numbers set Z to 0, fewer than two leave all coordinates
            /// unchanged, and parsing uses the invariant culture, so the decimal separator is a
            /// point.
            /// </summary>
            public void FillValues(string wktstring)
            {
                string upper = wktstring.ToUpper();

                //WKT:LINESTRING (1325705.65129394829273224 6110219.3965875449031591 425.22399344924558, 1325704.92249294161424041 6110238.01973791420459747 423.10892298718290)
                //WKT:POINT (1325705.65129395015537739 6110219.39658754505217075 425.22399344924558)

                int posLeftStart = wktstring.IndexOf("(") + 1;
                int posParaStop = wktstring.IndexOf(")");

                upper = upper.Substring(posLeftStart, posParaStop - posLeftStart).Split(',')[0].Trim();


                string[] pos = upper.Split(' ');

                if (pos.Length > 1)
                {
                    m_X = Convert.ToDouble(pos[0], System.Globalization.CultureInfo.InvariantCulture);
                    m_Y = Convert.ToDouble(pos[1], System.Globalization.CultureInfo.InvariantCulture);
                    if (pos.Length > 2)
                    {
                        m_Z = Convert.ToDouble(pos[2], System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        m_Z = 0;
                    }
                }
            }

            public void FillValues(object x, object y, object z)
            {
                if (x != null && x != DBNull.Value)
                {
                    if (x.GetType().Equals(typeof(double)))
                    {
                        m_X = (double)x;
                    }
                    else
                    {
                        m_X = Convert.ToDouble(x);
                    }
                }
                if (y != null && y != DBNull.Value)
                {
                    if (y.GetType().Equals(typeof(double)))
                    {
                        m_Y = (double)y;
                    }
                    else
                    {
                        m_Y = Convert.ToDouble(y);
                    }
                }
                if (z != null && z != DBNull.Value)
                {
                    if (z.GetType().Equals(typeof(double)))
                    {
                        m_Z = (double)z;
                    }
                    else
                    {
                        m_Z = Convert.ToDouble(z);
                    }

                }

            }

            /// <summary>
            /// Stores a property as text with the first value per key winning; value must not be
            /// null because its type is read, and non-string values use en-GB formatting.
            /// </summary>
            public void AddInfo(string key, object value)
            {
                string val = "";
                if (value.GetType().Equals(typeof(string)))
                {
                    val = value.ToString();
                }
                else
                {
                    val = string.Format(System.Globalization.CultureInfo.GetCultureInfo("en-GB"), "{0}", value);
                }

                if (!m_Properties.ContainsKey(key))
                {
                    m_Properties.Add(key, val);
                }
            }

            public double X
            {
                get { return m_X; }
            }

            public double Y
            {
                get { return m_Y; }
            }

            public double Z
            {
                get { return m_Z; }
            }

            public Dictionary<string, string> Properties
            {
                get { return m_Properties; }
            }


            /// <summary>
            /// A point lying exactly on an axis, with X or Y equal to 0, counts as invalid just
            /// like one that was never filled.
            /// </summary>
            public bool IsValid
            {
                get { return m_X != 0 && m_Y != 0; }
            }
        }

        /// <summary>
        /// Named list of key and value pairs where the first value per key wins; created through
        /// MapDS.CreateKeytable.
        /// </summary>
        public class MapDSKeytable
        {
            private string m_Name;
            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public Dictionary<string, string> List;
            public void AddItem(string key, string value)
            {
                if (!List.ContainsKey(key))
                {
                    List.Add(key, value);
                }
            }
            public MapDSKeytable()
            {
                List = new Dictionary<string, string>();
            }
        }

        #endregion

        /// <summary>
        /// True once a build has completed or, for SqlCompact databases, right after construction,
        /// when no network has been built yet.
        /// </summary>
        public bool NetworkIsReady
        {
            get { return m_NetworkIsReady; }
        }
    }
}
