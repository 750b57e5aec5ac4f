// Entity model (EF4, generated style): table PROJUX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROJUX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROJUX : RecordBase_PK
    {
        /// <summary>
        /// The base PrimaryKey maps to PUX_PK, the row's own key, not to either of the two foreign
        /// key columns.
        /// </summary>
        public override Guid PrimaryKey { get { return PUX_PK; } set { PUX_PK = value; } }

        private Guid _PUX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PUX_PK { get { return _PUX_PK; } set { SetValue(ref _PUX_PK, value, "PUX_PK"); } }
        private Guid _PUX_ProjectDir_FK;
        /// <summary>
        /// Both foreign key columns are non-nullable Guids, so each row pairs one project directory
        /// with one user; no navigation properties are declared, so EF does not resolve either side
        /// from this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid PUX_ProjectDir_FK { get { return _PUX_ProjectDir_FK; } set { SetValue(ref _PUX_ProjectDir_FK, value, "PUX_ProjectDir_FK"); } }
        private Guid _PUX_User_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid PUX_User_FK { get { return _PUX_User_FK; } set { SetValue(ref _PUX_User_FK, value, "PUX_User_FK"); } }
    }
}
