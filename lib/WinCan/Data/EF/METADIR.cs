// Entity model (EF4, generated style): table METADIR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "METADIR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class METADIR : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to MDIR_PK in both directions, so a write through
        /// either name runs the same SetValue call and the two can never disagree.
        /// </summary>
        public override Guid PrimaryKey { get { return MDIR_PK; } set { MDIR_PK = value; } }

        /// <summary>
        /// Backs the entity key, marked key and non-nullable below; a new instance holds Guid.Empty
        /// here until a key is assigned, and two tracked METADIR objects cannot share one key
        /// value.
        /// </summary>
        private Guid _MDIR_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid MDIR_PK { get { return _MDIR_PK; } set { SetValue(ref _MDIR_PK, value, "MDIR_PK"); } }
        /// <summary>
        /// Each setter passes its own property name as a string literal to SetValue; renaming a
        /// property without changing that literal leaves the two names out of step.
        /// </summary>
        private string _MDIR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_Key { get { return _MDIR_Key; } set { SetValue(ref _MDIR_Key, value, "MDIR_Key"); } }
        /// <summary>
        /// Nullable DateTime: null is the value on a new instance and the only one that means no
        /// date is set.
        /// </summary>
        private DateTime? _MDIR_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? MDIR_Deleted { get { return _MDIR_Deleted; } set { SetValue(ref _MDIR_Deleted, value, "MDIR_Deleted"); } }
        /// <summary>
        /// A nullable Guid with no navigation property in this class, so nothing here resolves it
        /// to another entity; it is kept and serialized as a plain value.
        /// </summary>
        private Guid? _MDIR_GUID_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? MDIR_GUID_REF { get { return _MDIR_GUID_REF; } set { SetValue(ref _MDIR_GUID_REF, value, "MDIR_GUID_REF"); } }
        private string _MDIR_DatabaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_DatabaseType { get { return _MDIR_DatabaseType; } set { SetValue(ref _MDIR_DatabaseType, value, "MDIR_DatabaseType"); } }
        private string _MDIR_ServerOrPath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_ServerOrPath { get { return _MDIR_ServerOrPath; } set { SetValue(ref _MDIR_ServerOrPath, value, "MDIR_ServerOrPath"); } }
        private string _MDIR_Database;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_Database { get { return _MDIR_Database; } set { SetValue(ref _MDIR_Database, value, "MDIR_Database"); } }
        private string _MDIR_User;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_User { get { return _MDIR_User; } set { SetValue(ref _MDIR_User, value, "MDIR_User"); } }
        private string _MDIR_Password;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_Password { get { return _MDIR_Password; } set { SetValue(ref _MDIR_Password, value, "MDIR_Password"); } }
        /// <summary>
        /// An int? rather than int, so null and 0 are different stored states, and readers must
        /// handle the missing value themselves.
        /// </summary>
        private int? _MDIR_Authentication;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? MDIR_Authentication { get { return _MDIR_Authentication; } set { SetValue(ref _MDIR_Authentication, value, "MDIR_Authentication"); } }
        private string _MDIR_Service;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_Service { get { return _MDIR_Service; } set { SetValue(ref _MDIR_Service, value, "MDIR_Service"); } }
        private string _MDIR_DatabaseOption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_DatabaseOption { get { return _MDIR_DatabaseOption; } set { SetValue(ref _MDIR_DatabaseOption, value, "MDIR_DatabaseOption"); } }
        /// <summary>
        /// A bool? with three possible states; a new instance starts at null, not false, so a test
        /// such as MDIR_Encrypted == true treats null the same as false.
        /// </summary>
        private bool? _MDIR_Encrypted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? MDIR_Encrypted { get { return _MDIR_Encrypted; } set { SetValue(ref _MDIR_Encrypted, value, "MDIR_Encrypted"); } }
        private string _MDIR_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string MDIR_Description { get { return _MDIR_Description; } set { SetValue(ref _MDIR_Description, value, "MDIR_Description"); } }
    }
}
