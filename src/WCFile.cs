/*
 * Reads and writes the XML files that carry either a project description or an update list,
 * wrapping one XmlDocument in WCFile. The static LoadFromFile parses an existing file and reads
 * the Created/FileType marker. It then hands the WinCanVXProject or WinCanUpdate element to a
 * nested Project or Update reader. NewProjectFile builds an empty project document, and its
 * Project is then filled with FillFromWCProject. Project and Update keep references to elements
 * inside the shared document, so their changes reach disk only when the owning WCFile's Save is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TORLATIX.App.WinCan.VX
{
    public class WCFile
    {
        /// <summary>
        /// Stays Unknown until a document is created or read; once read, it holds whatever value
        /// the file's FileType text parses to.
        /// </summary>
        private FileType m_FileType;

        private XmlDocument m_XMLDoc;

        private XmlElement m_EleRoot;
        private XmlElement m_EleCreated;
        private XmlElement m_EleProject;
        private XmlElement m_EleUpdate;

        /// <summary>
        /// Set for project files, whether new or loaded, and null for update files.
        /// </summary>
        private Project m_Project;
        /// <summary>
        /// Set only when a loaded file is of the update type.
        /// </summary>
        private Update m_Update;
        /// <summary>
        /// The path given to ReadFromFile and the default target of Save; it stays empty for a
        /// document built by NewProjectFile.
        /// </summary>
        private string m_File;

        public enum FileType
        {
            Unknown = 0,
            WinCanVXProjectfile = 1,
            WinCanVXUpdate = 2
        }

        public class Project
        {
            private XmlElement m_EleRoot;

            private XmlElement m_EleWCSYS;
            private XmlElement m_EleWCUSER;

            private string m_LoginUser;
            private string m_LoginPassword;
            private string m_Name;
            private Guid m_Id;

            /// <summary>
            /// Only stores the element; the fields stay empty until FillFromWCProject writes them
            /// or LoadFromFile reads them.
            /// </summary>
            public Project(XmlElement project)
            {
                m_LoginUser = "";
                m_LoginPassword = "";
                m_Name = "";
                m_Id = Guid.Empty;

                m_EleRoot = project;
            }

            /// <summary>
            /// Takes the login of the application's current user plus the project's key, id and
            /// both database connections, and writes them as child elements of the project element.
            /// It does not set the WCSYS/WCUSER element fields, so the WCSYS and WCUSER properties
            /// work only on an instance that went through LoadFromFile.
            /// </summary>
            public void FillFromWCProject(TORLATIX.WinCan.WCProject project)
            {
                string c1 = "";
                string c2 = "";

                m_LoginUser = TORLATIX.WinCan.Common.Application.CurrentUser.Data.USER_Key;
                m_LoginPassword = TORLATIX.WinCan.Common.Application.CurrentUser.Data.USER_Password;

                m_Name = project.ThisProject.PRJ_Key;
                m_Id = project.ThisProject.PRJ_PK;

                // Both connection strings share this layout, the one MainForm.ShellOpen splits on '?'
                // (type?source?database?user?password?integrated?encrypted?options), with the
                // password encoded separately before the whole string is written as plain text.
                c1 = string.Format("{0}?{1:s}?{2:s}?{3:s}?{4:s}?{5:s}?{6:s}?{7:s}",
                                 project.SystemDatabase.Connector.InformationEx.DatabaseType,
                                 project.SystemDatabase.Connector.InformationEx.DataSource,
                                 project.SystemDatabase.Connector.InformationEx.DatabaseName,
                                 project.SystemDatabase.Connector.InformationEx.UserName,
                                 TORLATIX.Core.BaseConfig.Encode(project.SystemDatabase.Connector.InformationEx.Password, true),
                                 project.SystemDatabase.Connector.InformationEx.IntegratedSecurity,
                                 project.SystemDatabase.Connector.InformationEx.Encrypted,
                                 project.SystemDatabase.Connector.InformationEx.Options);

                c2 = string.Format("{0}?{1:s}?{2:s}?{3:s}?{4:s}?{5:s}?{6:s}?{7:s}",
                           project.UserDatabase.Connector.InformationEx.DatabaseType,
                           project.UserDatabase.Connector.InformationEx.DataSource,
                           project.UserDatabase.Connector.InformationEx.DatabaseName,
                           project.UserDatabase.Connector.InformationEx.UserName,
                           TORLATIX.Core.BaseConfig.Encode(project.UserDatabase.Connector.InformationEx.Password, true),
                           project.UserDatabase.Connector.InformationEx.IntegratedSecurity,
                           project.UserDatabase.Connector.InformationEx.Encrypted,
                           project.UserDatabase.Connector.InformationEx.Options);

                Super.CreateXmlElement(m_EleRoot, "Name", m_Name).SetAttribute("Id", m_Id.ToString());
                Super.CreateXmlElement(m_EleRoot, "Path", project.ThisProject.PRJ_Path);
                Super.CreateXmlElement(m_EleRoot, "Version", project.ThisProject.PRJ_Version);
                // User and password are joined by a NUL character before encoding, so LoadFromFile
                // can split them again at the first NUL after decoding.
                Super.CreateXmlElement(m_EleRoot, "Login", TORLATIX.Core.BaseConfig.Encode(m_LoginUser + '\0' + m_LoginPassword, true));
                Super.CreateXmlElement(m_EleRoot, "WCSYS", c1);
                Super.CreateXmlElement(m_EleRoot, "WCUSER", c2);
            }

            /// <summary>
            /// Reverses FillFromWCProject for an existing element. Login, Name and Name's Id
            /// attribute must all be present: a missing one throws on the null node, and a
            /// malformed Id makes Guid.Parse throw.
            /// </summary>
            public void LoadFromFile(XmlElement eleProject)
            {
                m_EleRoot = eleProject;

                m_EleWCSYS = (XmlElement)m_EleRoot.SelectSingleNode("WCSYS");
                m_EleWCUSER = (XmlElement)m_EleRoot.SelectSingleNode("WCUSER");

                string s0 = m_EleRoot.SelectSingleNode("Login").InnerText;
                s0 = TORLATIX.Core.BaseConfig.Decode(s0, true);

                // Splits at the first NUL, so decoded "u1\0pw" gives user "u1" and password "pw".
                // With no NUL, or with a NUL at position 0 (an empty user), both values stay as
                // they were, which is empty on a fresh instance.
                if (s0.IndexOf('\0')>0)
                {
                    m_LoginUser = s0.Substring(0,s0.IndexOf('\0'));
                    m_LoginPassword = s0.Substring(s0.IndexOf('\0') + 1);
                }
                XmlNode eleName = m_EleRoot.SelectSingleNode("Name");
                m_Name = eleName.InnerText;
                m_Id = Guid.Parse(eleName.Attributes["Id"].InnerText);
            }

            /// <summary>
            /// These throw unless LoadFromFile found a WCSYS or WCUSER child.
            /// </summary>
            public string WCSYS { get { return m_EleWCSYS.InnerText; } }
            public string WCUSER { get { return m_EleWCUSER.InnerText; } }

            public string LoginUser { get { return m_LoginUser; } }
            public string LoginPassword { get { return m_LoginPassword; } }
            public string Name { get { return m_Name; } }
            public Guid Id { get { return m_Id; } }

        }

        /// <summary>
        /// Holds the update list: a HasNew flag and Folder entries naming subfolders of the
        /// application's update path, split into installed and pending by each entry's is_installed
        /// attribute.
        /// </summary>
        public class Update
        {
            private XmlElement m_EleRoot;

            private bool m_HasNew;
            private XmlElement m_EleHasNew;

            /// <summary>
            /// Pending and installed folders, keyed by the Folder text as written in the file and
            /// mapped to the full path.
            /// </summary>
            private Dictionary<string, string> m_FoldersToProceed;
            private Dictionary<string, string> m_FoldersDone;
            /// <summary>
            /// Holds every Folder element, keyed by its full path in upper case, whether or not the
            /// folder exists, so SetFolderDone can find it case-insensitively.
            /// </summary>
            private Dictionary<string, XmlElement> m_EleFolders;

            public Update(XmlElement update)
            {

                m_HasNew = false;
                m_EleHasNew = null;
                m_FoldersToProceed = new Dictionary<string, string>();
                m_FoldersDone = new Dictionary<string, string>();
                m_EleFolders = new Dictionary<string, XmlElement>();

                m_EleRoot = null;

                m_EleRoot = update;
            }

            /// <summary>
            /// Element names are matched case-insensitively. Calling this twice on the same
            /// instance adds the same keys again and throws.
            /// </summary>
            public void LoadFromFile(XmlElement update)
            {
                m_EleRoot = update;
                bool b;


                foreach (XmlNode n in m_EleRoot.ChildNodes)
                {
                    if (n.NodeType == XmlNodeType.Element)
                    {
                        switch (n.LocalName.ToLower())
                        {
                            case "hasnew":
                                b = false;
                                // A HasNew text that is not a boolean leaves the flag false but
                                // still keeps the element, so the setter can overwrite it.
                                if (bool.TryParse(n.InnerText, out b))
                                {
                                    m_HasNew = b;
                                }
                                m_EleHasNew = (XmlElement)n;
                                break;      // Switch
                            case "folder":
                                string path = System.IO.Path.Combine(TORLATIX.WinCan.Common.Application.Environment.UpdatePath, n.InnerText);
                                // For example, update path "D:\Upd" and text "v2" give the key
                                // "D:\UPD\V2". Two Folder entries that resolve to the same path
                                // make Add throw.
                                m_EleFolders.Add(path.ToUpper(), (XmlElement)n);

                                // Folders missing on disk are only indexed for SetFolderDone and
                                // appear in neither list.
                                if (System.IO.Directory.Exists(path))
                                {
                                    b = false;
                                    string a = ((XmlElement)n).GetAttribute("is_installed");
                                    // A missing or empty attribute, or one that does not parse as
                                    // a boolean, counts as not installed.
                                    if (a != "")
                                    {
                                        bool.TryParse(a, out b);
                                    }
                                    if (b)
                                    {
                                        m_FoldersDone.Add(n.InnerText, path);
                                    }
                                    else
                                    {
                                        m_FoldersToProceed.Add(n.InnerText, path);
                                    }
                                }
                                break;      // Switch
                            default:
                                break;      // Switch
                        }
                    }
                }
            }

            /// <summary>
            /// Returns a new list on each call, with full paths ordered by the Folder text under
            /// the default string comparer, so "10" sorts before "9".
            /// </summary>
            public List<string> FoldersDone
            {
                get
                {
                    List<string> o = new List<string>();


                    IEnumerable<string> folders =  from item in m_FoldersDone orderby item.Key select item.Value;
                    o.AddRange(folders);

                    return o;
                }
            }

            /// <summary>
            /// Uses the same ordering as FoldersDone, by folder text and not by any date, so the
            /// order follows age only as far as the names sort that way.
            /// </summary>
            public List<string> FoldersProceedByAge
            {
                get
                {
                    List<string> o = new List<string>();


                    IEnumerable<string> folders = from item in m_FoldersToProceed orderby item.Key select item.Value;
                    o.AddRange(folders);

                    return o;
                }
            }

            /// <summary>
            /// Expects the full path as returned by the lists, compared case-insensitively through
            /// ToUpper; an unknown path is ignored. Only the is_installed attribute in the XML
            /// changes, so the in-memory lists keep the folder as pending until the file is saved
            /// and read again.
            /// </summary>
            public void SetFolderDone(string folder)
            {
                if (m_EleFolders.ContainsKey(folder.ToUpper()))
                {
                    XmlElement e = m_EleFolders[folder.ToUpper()];
                    e.SetAttribute("is_installed", true.ToString());
                }
            }

            public bool HasNew
            {
                get
                {
                    return m_HasNew;
                }
                // Requires a HasNew element in the loaded file; without one, m_EleHasNew is null
                // and setting the property throws.
                set
                {
                    m_HasNew = value;
                    m_EleHasNew.InnerText = m_HasNew.ToString();
                }
            }
        }

        #region "Constructors"
        /// <summary>
        /// Load or format errors from ReadFromFile reach the caller as exceptions.
        /// </summary>
        public static WCFile LoadFromFile(string file)
        {
            WCFile wcFile = null;
            wcFile = new WCFile();
            wcFile.ReadFromFile(file);
            return wcFile;
        }

        /// <summary>
        /// Builds an in-memory project document with no file path, so the first Save must be given
        /// one.
        /// </summary>
        public static WCFile NewProjectFile()
        {
            WCFile wcFile = null;
            wcFile = new WCFile();
            wcFile.CreateNewProjectFile();
            return wcFile;
        }

        /// <summary>
        /// Private, so instances come only from the two factory methods, each with a fresh
        /// document.
        /// </summary>
        private WCFile()
        {
            m_FileType = FileType.Unknown;

            m_XMLDoc = null;

            m_EleRoot = null;
            m_EleCreated = null;
            m_EleProject = null;
            m_EleUpdate = null;

            m_Project = null;
            m_Update = null;

            m_File = "";

            m_XMLDoc = new System.Xml.XmlDocument();
        }

        private void CreateNewProjectFile()
        {
            m_FileType = FileType.WinCanVXProjectfile;

            XmlDeclaration dec = m_XMLDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            m_XMLDoc.AppendChild(dec);

            m_EleRoot = m_XMLDoc.CreateElement("WinCanProject");
            m_XMLDoc.AppendChild(m_EleRoot);

            m_EleCreated = m_XMLDoc.CreateElement("Created");
            Super.CreateXmlElement(m_EleCreated, "Time", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
            Super.CreateXmlElement(m_EleCreated, "Application", TORLATIX.WinCan.Common.Application.Name);
            Super.CreateXmlElement(m_EleCreated, "Version", TORLATIX.WinCan.Common.Application.Version);
            Super.CreateXmlElement(m_EleCreated, "Computer", System.Environment.MachineName);
            Super.CreateXmlElement(m_EleCreated, "User", System.Environment.UserDomainName + "\\" + System.Environment.UserName);
            // ReadFromFile later parses this value back with Enum.Parse to choose the reader.
            Super.CreateXmlElement(m_EleCreated, "FileType", m_FileType);
            m_EleRoot.AppendChild(m_EleCreated);

            m_EleProject = m_XMLDoc.CreateElement("WinCanVXProject");
            m_EleRoot.AppendChild(m_EleProject);
            // The Project starts empty; callers fill it with FillFromWCProject before saving.
            m_Project = new Project(m_EleProject);
        }


        private void ReadFromFile(string file)
        {
            m_File = file;
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // during Load.
            m_XMLDoc.XmlResolver = null;
            m_XMLDoc.Load(file);


            m_EleRoot = m_XMLDoc.DocumentElement;
            m_EleCreated = (XmlElement)m_EleRoot.SelectSingleNode("Created");
            // Enum.Parse accepts a member name or a number and throws on other text. Any parsed
            // value other than the project or update type leaves WCProject and WCUpdate null.
            m_FileType = (FileType)Enum.Parse(typeof(FileType), m_EleCreated.SelectSingleNode("FileType").InnerText);
            if (this.Type == FileType.WinCanVXProjectfile)
            {
                m_EleProject = (XmlElement)m_EleRoot.SelectSingleNode("WinCanVXProject");
                m_Project = new Project(m_EleProject);
                m_Project.LoadFromFile(m_EleProject);
            }
            else if (this.Type == FileType.WinCanVXUpdate)
            {
                // Update files use a WinCanUpdate element; both the constructor and LoadFromFile
                // receive it, and LoadFromFile does the reading.
                m_EleUpdate = (XmlElement)m_EleRoot.SelectSingleNode("WinCanUpdate");
                m_Update = new Update(m_EleUpdate);
                m_Update.LoadFromFile(m_EleUpdate);
            }
        }
        #endregion

        #region "Properties"
        public FileType Type { get { return m_FileType; } }
        public Project WCProject { get { return m_Project; } }
        public Update WCUpdate { get { return m_Update; } }
        public string File { get { return m_File; } }
        #endregion

        #region "Functions"
        /// <summary>
        /// An empty argument saves back to the loaded file's path. Any exception is caught and
        /// discarded, so the call returns normally even when nothing was written, for example for a
        /// new document with no path.
        /// </summary>
        public void Save(string file = "")
        {
            if (file == "") file = m_File;
            try
            {
                m_XMLDoc.Save(file);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }

}
