// Entity model (EF4, generated style): table PROJDIR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROJDIR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROJDIR : RecordBase_PK
    {
        /// <summary>
        /// Maps the base PrimaryKey to PDIR_PK, so generic code that loads or compares records
        /// through RecordBase_PK works on this table without knowing its column names.
        /// </summary>
        public override Guid PrimaryKey { get { return PDIR_PK; } set { PDIR_PK = value; } }

        private Guid _PDIR_PK;
        /// <summary>
        /// The only property marked as entity key; PROJDIR is the one side of FK_PROJDIRD_PROJDIR,
        /// whose many side is the description collection at the end of this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PDIR_PK { get { return _PDIR_PK; } set { SetValue(ref _PDIR_PK, value, "PDIR_PK"); } }
        private string _PDIR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_Key { get { return _PDIR_Key; } set { SetValue(ref _PDIR_Key, value, "PDIR_Key"); } }
        private Guid? _PDIR_GUID_REF;
        /// <summary>
        /// PDIR_GUID_REF is a nullable Guid with no navigation property, so EF does not resolve it
        /// to another entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PDIR_GUID_REF { get { return _PDIR_GUID_REF; } set { SetValue(ref _PDIR_GUID_REF, value, "PDIR_GUID_REF"); } }
        private bool? _PDIR_GlobalVisible;
        /// <summary>
        /// The two visibility flags are nullable bools and so have three states, true, false and
        /// unset; code testing them must decide how null counts.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? PDIR_GlobalVisible { get { return _PDIR_GlobalVisible; } set { SetValue(ref _PDIR_GlobalVisible, value, "PDIR_GlobalVisible"); } }
        private int? _PDIR_Status;
        /// <summary>
        /// PDIR_Status is a nullable int; no set of allowed values is enforced in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? PDIR_Status { get { return _PDIR_Status; } set { SetValue(ref _PDIR_Status, value, "PDIR_Status"); } }
        private bool? _PDIR_WebVisible;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? PDIR_WebVisible { get { return _PDIR_WebVisible; } set { SetValue(ref _PDIR_WebVisible, value, "PDIR_WebVisible"); } }
        private string _PDIR_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_Type { get { return _PDIR_Type; } set { SetValue(ref _PDIR_Type, value, "PDIR_Type"); } }
        private string _PDIR_LastUsedBy;
        /// <summary>
        /// PDIR_LastUsedBy and PDIR_LastUsed are separate nullable columns and nothing here sets
        /// them together, so either can hold a value while the other is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_LastUsedBy { get { return _PDIR_LastUsedBy; } set { SetValue(ref _PDIR_LastUsedBy, value, "PDIR_LastUsedBy"); } }
        private DateTime? _PDIR_LastUsed;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? PDIR_LastUsed { get { return _PDIR_LastUsed; } set { SetValue(ref _PDIR_LastUsed, value, "PDIR_LastUsed"); } }
        private string _PDIR_DatabaseType;
        /// <summary>
        /// From here down to PDIR_DatabaseOption the columns are all nullable and set
        /// independently; nothing in this class validates them as a group or builds anything from
        /// them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_DatabaseType { get { return _PDIR_DatabaseType; } set { SetValue(ref _PDIR_DatabaseType, value, "PDIR_DatabaseType"); } }
        private string _PDIR_ServerOrPath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_ServerOrPath { get { return _PDIR_ServerOrPath; } set { SetValue(ref _PDIR_ServerOrPath, value, "PDIR_ServerOrPath"); } }
        private string _PDIR_Database;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_Database { get { return _PDIR_Database; } set { SetValue(ref _PDIR_Database, value, "PDIR_Database"); } }
        private string _PDIR_User;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_User { get { return _PDIR_User; } set { SetValue(ref _PDIR_User, value, "PDIR_User"); } }
        private string _PDIR_Password;
        /// <summary>
        /// PDIR_Password is a plain nullable string marked DataMember, so it is included wherever
        /// this entity goes through the data contract serializer.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_Password { get { return _PDIR_Password; } set { SetValue(ref _PDIR_Password, value, "PDIR_Password"); } }
        private int? _PDIR_Authentication;
        /// <summary>
        /// PDIR_Authentication is a nullable int whose values are not range-checked here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? PDIR_Authentication { get { return _PDIR_Authentication; } set { SetValue(ref _PDIR_Authentication, value, "PDIR_Authentication"); } }
        private string _PDIR_Service;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_Service { get { return _PDIR_Service; } set { SetValue(ref _PDIR_Service, value, "PDIR_Service"); } }
        private string _PDIR_DatabaseOption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PDIR_DatabaseOption { get { return _PDIR_DatabaseOption; } set { SetValue(ref _PDIR_DatabaseOption, value, "PDIR_DatabaseOption"); } }
        private bool? _PDIR_Encrypted;
        /// <summary>
        /// PDIR_Encrypted is a nullable flag; nothing in this class reads it or changes how any
        /// other column is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? PDIR_Encrypted { get { return _PDIR_Encrypted; } set { SetValue(ref _PDIR_Encrypted, value, "PDIR_Encrypted"); } }
        private Guid? _PPDIR_PK;
        /// <summary>
        /// Despite the _PK suffix, PPDIR_PK is not the key: EntityKeyProperty is false and the type
        /// is nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PPDIR_PK { get { return _PPDIR_PK; } set { SetValue(ref _PPDIR_PK, value, "PPDIR_PK"); } }
        private Guid? _PDIR_Mandator_REF;
        /// <summary>
        /// PDIR_Mandator_REF is a nullable reference with no navigation property, so it stays an
        /// unresolved Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PDIR_Mandator_REF { get { return _PDIR_Mandator_REF; } set { SetValue(ref _PDIR_Mandator_REF, value, "PDIR_Mandator_REF"); } }

        /// <summary>
        /// One-to-many navigation over FK_PROJDIRD_PROJDIR; the third attribute argument names the
        /// PROJDIRD end, and PROJDIRD's own PROJDIR_Descriptions property is the other end of the
        /// same association.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_PROJDIRD_PROJDIR", "PROJDIRD")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.PROJDIRD> PROJDIR_Descriptions
        {
            // The relationship name must be qualified with the WCModel namespace and the role
            // string must match the association end exactly; a mismatch fails at runtime, not at
            // compile time.
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.PROJDIRD>("WCModel.FK_PROJDIRD_PROJDIR", "PROJDIRD"); }
            // Null is ignored, so assigning null leaves the current collection in place; a
            // non-null collection built elsewhere, as a serializer does when rebuilding the graph,
            // is attached through InitializeRelatedCollection.
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.PROJDIRD>("WCModel.FK_PROJDIRD_PROJDIR", "PROJDIRD", value); }
        }
    }
}
