// Entity model (EF4, generated style): table USER.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "USER")]
    [Serializable, DataContract(IsReference = true)]
    public partial class USER : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto USER_PK, so code that only knows RecordBase_PK
        /// reads and writes this same key column.
        /// </summary>
        public override Guid PrimaryKey { get { return USER_PK; } set { USER_PK = value; } }

        private Guid _USER_PK;
        /// <summary>
        /// The only property flagged EntityKeyProperty = true. Reflection that looks for the key by
        /// this flag, as CatalogDatabase.FindPK does, lands here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid USER_PK { get { return _USER_PK; } set { SetValue(ref _USER_PK, value, "USER_PK"); } }
        /// <summary>
        /// Each setter hands the value to the inherited SetValue with the property name as a
        /// literal string, so renaming a property means editing that string as well.
        /// </summary>
        private string _USER_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string USER_Key { get { return _USER_Key; } set { SetValue(ref _USER_Key, value, "USER_Key"); } }
        private string _USER_Password;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string USER_Password { get { return _USER_Password; } set { SetValue(ref _USER_Password, value, "USER_Password"); } }
        /// <summary>
        /// A user may have no group. There is no navigation property, so nothing loads the group
        /// from this value.
        /// </summary>
        private Guid? _USER_Group_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? USER_Group_FK { get { return _USER_Group_FK; } set { SetValue(ref _USER_Group_FK, value, "USER_Group_FK"); } }
        private DateTime? _USER_Deleted;
        /// <summary>
        /// Non-null marks the row deleted, as with the other _Deleted columns. CleanDatabase's
        /// regex finds such columns by that suffix.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? USER_Deleted { get { return _USER_Deleted; } set { SetValue(ref _USER_Deleted, value, "USER_Deleted"); } }
        private int? _USER_Level;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? USER_Level { get { return _USER_Level; } set { SetValue(ref _USER_Level, value, "USER_Level"); } }
    }
}
