// Entity model (EF4, generated style): table TABLEDIR.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "TABLEDIR")]
    [Serializable, DataContract(IsReference = true)]
    public partial class TABLEDIR : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is forwarded to TDIR_PK, so base-class key assignments go through the same
        /// SetValue call.
        /// </summary>
        public override Guid PrimaryKey { get { return TDIR_PK; } set { TDIR_PK = value; } }

        private Guid _TDIR_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid TDIR_PK { get { return _TDIR_PK; } set { SetValue(ref _TDIR_PK, value, "TDIR_PK"); } }
        private string _TDIR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TDIR_Key { get { return _TDIR_Key; } set { SetValue(ref _TDIR_Key, value, "TDIR_Key"); } }
        /// <summary>
        /// Both prefix columns are nullable strings. This class stores them unchanged and does not
        /// compare or apply them.
        /// </summary>
        private string _TDIR_OriginalPrefix;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TDIR_OriginalPrefix { get { return _TDIR_OriginalPrefix; } set { SetValue(ref _TDIR_OriginalPrefix, value, "TDIR_OriginalPrefix"); } }
        private string _TDIR_TargetPrefix;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TDIR_TargetPrefix { get { return _TDIR_TargetPrefix; } set { SetValue(ref _TDIR_TargetPrefix, value, "TDIR_TargetPrefix"); } }
        /// <summary>
        /// TD_UID uses a TD_ prefix, unlike the TDIR_ columns, and the mapping matches it by this
        /// exact name. It is a nullable Guid kept separate from the TDIR_PK entity key.
        /// </summary>
        private Guid? _TD_UID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? TD_UID { get { return _TD_UID; } set { SetValue(ref _TD_UID, value, "TD_UID"); } }
    }
}
