// Entity model (EF4, generated style): table METAUX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "METAUX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class METAUX : RecordBase_PK
    {
        /// <summary>
        /// Forwards the base class's PrimaryKey to MUX_PK in both directions, so the base class can
        /// read and set the key without knowing the column name.
        /// </summary>
        public override Guid PrimaryKey { get { return MUX_PK; } set { MUX_PK = value; } }

        private Guid _MUX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid MUX_PK { get { return _MUX_PK; } set { SetValue(ref _MUX_PK, value, "MUX_PK"); } }
        /// <summary>
        /// Both _FK columns here are non-nullable Guids with no navigation property in this class;
        /// a new instance holds Guid.Empty in each, and nothing in the type fills them, so callers
        /// assign both explicitly.
        /// </summary>
        private Guid _MUX_MetaDir_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid MUX_MetaDir_FK { get { return _MUX_MetaDir_FK; } set { SetValue(ref _MUX_MetaDir_FK, value, "MUX_MetaDir_FK"); } }
        private Guid _MUX_User_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid MUX_User_FK { get { return _MUX_User_FK; } set { SetValue(ref _MUX_User_FK, value, "MUX_User_FK"); } }
    }
}
