// Entity model (EF4, generated style): table CATUX.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATUX")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATUX : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to CUX_PK, so both names read and write one field.
        /// </summary>
        public override Guid PrimaryKey { get { return CUX_PK; } set { CUX_PK = value; } }

        private Guid _CUX_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CUX_PK { get { return _CUX_PK; } set { SetValue(ref _CUX_PK, value, "CUX_PK"); } }
        private Guid _CUX_CatalogDir_FK;
        /// <summary>
        /// Unlike the nullable _REF columns in the other classes, both _FK columns here are typed
        /// Guid and declared IsNullable = false. The property type has no null state, so neither
        /// can be left null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid CUX_CatalogDir_FK { get { return _CUX_CatalogDir_FK; } set { SetValue(ref _CUX_CatalogDir_FK, value, "CUX_CatalogDir_FK"); } }
        private Guid _CUX_User_FK;
        /// <summary>
        /// Same rule as CUX_CatalogDir_FK: a Guid with no null state, marked non-nullable in the
        /// model.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid CUX_User_FK { get { return _CUX_User_FK; } set { SetValue(ref _CUX_User_FK, value, "CUX_User_FK"); } }
    }
}
