// Entity model (EF4, generated style): table CATDIR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATDIR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATDIR : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to CDIR_PK, so setting the key through the base type passes through
        /// CDIR_PK's setter.
        /// </summary>
        public override Guid PrimaryKey { get { return CDIR_PK; } set { CDIR_PK = value; } }

        /// <summary>
        /// CDIR_PK is the entity key and the only non-nullable column; as a Guid it can't be null.
        /// </summary>
        private Guid _CDIR_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CDIR_PK { get { return _CDIR_PK; } set { SetValue(ref _CDIR_PK, value, "CDIR_PK"); } }
        private string _CDIR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Key { get { return _CDIR_Key; } set { SetValue(ref _CDIR_Key, value, "CDIR_Key"); } }
        private int? _CDIR_Authentication;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? CDIR_Authentication { get { return _CDIR_Authentication; } set { SetValue(ref _CDIR_Authentication, value, "CDIR_Authentication"); } }
        private string _CDIR_Database;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Database { get { return _CDIR_Database; } set { SetValue(ref _CDIR_Database, value, "CDIR_Database"); } }
        private string _CDIR_DatabaseOption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_DatabaseOption { get { return _CDIR_DatabaseOption; } set { SetValue(ref _CDIR_DatabaseOption, value, "CDIR_DatabaseOption"); } }
        private string _CDIR_DatabaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_DatabaseType { get { return _CDIR_DatabaseType; } set { SetValue(ref _CDIR_DatabaseType, value, "CDIR_DatabaseType"); } }
        /// <summary>
        /// CDIR_Password and CDIR_Encrypted are independent properties, and neither accessor reads
        /// or changes the other.
        /// </summary>
        private string _CDIR_Password;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Password { get { return _CDIR_Password; } set { SetValue(ref _CDIR_Password, value, "CDIR_Password"); } }
        /// <summary>
        /// CDIR_ServerOrPath is a single string that this class neither parses nor splits.
        /// </summary>
        private string _CDIR_ServerOrPath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_ServerOrPath { get { return _CDIR_ServerOrPath; } set { SetValue(ref _CDIR_ServerOrPath, value, "CDIR_ServerOrPath"); } }
        private string _CDIR_Service;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Service { get { return _CDIR_Service; } set { SetValue(ref _CDIR_Service, value, "CDIR_Service"); } }
        private string _CDIR_User;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_User { get { return _CDIR_User; } set { SetValue(ref _CDIR_User, value, "CDIR_User"); } }
        private bool? _CDIR_Encrypted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CDIR_Encrypted { get { return _CDIR_Encrypted; } set { SetValue(ref _CDIR_Encrypted, value, "CDIR_Encrypted"); } }
        private string _CDIR_BaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_BaseType { get { return _CDIR_BaseType; } set { SetValue(ref _CDIR_BaseType, value, "CDIR_BaseType"); } }
        /// <summary>
        /// CDIR_Version is text, so comparing versions by this value compares strings, not numbers.
        /// </summary>
        private string _CDIR_Version;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Version { get { return _CDIR_Version; } set { SetValue(ref _CDIR_Version, value, "CDIR_Version"); } }
        private string _CDIR_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Description { get { return _CDIR_Description; } set { SetValue(ref _CDIR_Description, value, "CDIR_Description"); } }
        private string _CDIR_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Language { get { return _CDIR_Language; } set { SetValue(ref _CDIR_Language, value, "CDIR_Language"); } }
        private string _CDIR_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Country { get { return _CDIR_Country; } set { SetValue(ref _CDIR_Country, value, "CDIR_Country"); } }
        /// <summary>
        /// A null CDIR_CreationDate means no date is stored.
        /// </summary>
        private DateTime? _CDIR_CreationDate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CDIR_CreationDate { get { return _CDIR_CreationDate; } set { SetValue(ref _CDIR_CreationDate, value, "CDIR_CreationDate"); } }
        /// <summary>
        /// CD_Type and CD_Global use a different prefix from the CDIR_ columns but are mapped the
        /// same way, by property name.
        /// </summary>
        private string _CD_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CD_Type { get { return _CD_Type; } set { SetValue(ref _CD_Type, value, "CD_Type"); } }
        private bool? _CD_Global;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CD_Global { get { return _CD_Global; } set { SetValue(ref _CD_Global, value, "CD_Global"); } }
        /// <summary>
        /// CODE_FILE here is CATDIR's own column; nothing in this class ties it to the column of
        /// the same name in CATALOG.
        /// </summary>
        private string _CODE_FILE;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CODE_FILE { get { return _CODE_FILE; } set { SetValue(ref _CODE_FILE, value, "CODE_FILE"); } }
        /// <summary>
        /// CDIR_Workstation_ID and CDIR_GUID_REF are nullable Guids and are distinct from the
        /// non-nullable key CDIR_PK.
        /// </summary>
        private Guid? _CDIR_Workstation_ID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CDIR_Workstation_ID { get { return _CDIR_Workstation_ID; } set { SetValue(ref _CDIR_Workstation_ID, value, "CDIR_Workstation_ID"); } }
        private bool? _CDIR_WebVisible;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CDIR_WebVisible { get { return _CDIR_WebVisible; } set { SetValue(ref _CDIR_WebVisible, value, "CDIR_WebVisible"); } }
        /// <summary>
        /// CDIR_Visible and CDIR_WebVisible are independent three-state flags; null is neither true
        /// nor false, so a check such as == true treats it as false.
        /// </summary>
        private bool? _CDIR_Visible;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CDIR_Visible { get { return _CDIR_Visible; } set { SetValue(ref _CDIR_Visible, value, "CDIR_Visible"); } }
        /// <summary>
        /// CDIR_Usage and CDIR_Status are nullable ints, and nothing here limits their range.
        /// </summary>
        private int? _CDIR_Usage;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? CDIR_Usage { get { return _CDIR_Usage; } set { SetValue(ref _CDIR_Usage, value, "CDIR_Usage"); } }
        private int? _CDIR_Status;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? CDIR_Status { get { return _CDIR_Status; } set { SetValue(ref _CDIR_Status, value, "CDIR_Status"); } }
        private string _CDIR_ObjectType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_ObjectType { get { return _CDIR_ObjectType; } set { SetValue(ref _CDIR_ObjectType, value, "CDIR_ObjectType"); } }
        /// <summary>
        /// CDIR_LastUsedBy, CDIR_LastUsed and CDIR_LastProcess have separate setters, so a caller
        /// that updates one must set the others itself.
        /// </summary>
        private string _CDIR_LastUsedBy;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_LastUsedBy { get { return _CDIR_LastUsedBy; } set { SetValue(ref _CDIR_LastUsedBy, value, "CDIR_LastUsedBy"); } }
        private DateTime? _CDIR_LastUsed;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CDIR_LastUsed { get { return _CDIR_LastUsed; } set { SetValue(ref _CDIR_LastUsed, value, "CDIR_LastUsed"); } }
        private string _CDIR_LastProcess;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_LastProcess { get { return _CDIR_LastProcess; } set { SetValue(ref _CDIR_LastProcess, value, "CDIR_LastProcess"); } }
        private bool? _CDIR_Installed;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CDIR_Installed { get { return _CDIR_Installed; } set { SetValue(ref _CDIR_Installed, value, "CDIR_Installed"); } }
        private Guid? _CDIR_GUID_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CDIR_GUID_REF { get { return _CDIR_GUID_REF; } set { SetValue(ref _CDIR_GUID_REF, value, "CDIR_GUID_REF"); } }
        /// <summary>
        /// A null CDIR_Deleted means no date is stored, and this class does not hide rows that
        /// carry one.
        /// </summary>
        private DateTime? _CDIR_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CDIR_Deleted { get { return _CDIR_Deleted; } set { SetValue(ref _CDIR_Deleted, value, "CDIR_Deleted"); } }
        private string _CDIR_CustomType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_CustomType { get { return _CDIR_CustomType; } set { SetValue(ref _CDIR_CustomType, value, "CDIR_CustomType"); } }
        /// <summary>
        /// CAT_Key keeps the CAT_ prefix inside CATDIR and, like every property here, is mapped by
        /// its own name.
        /// </summary>
        private string _CAT_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_Key { get { return _CAT_Key; } set { SetValue(ref _CAT_Key, value, "CAT_Key"); } }
    }
}
