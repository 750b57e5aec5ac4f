// Entity model (EF4, generated style): table COLUMNS.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "COLUMNS")]
    [Serializable, DataContract(IsReference = true)]
    public partial class COLUMNS : RecordBase_PK
    {
        /// <summary>
        /// Routes PrimaryKey to COL_PK; in COL the same role belongs to COLM_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return COL_PK; } set { COL_PK = value; } }

        private Guid _COL_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid COL_PK { get { return _COL_PK; } set { SetValue(ref _COL_PK, value, "COL_PK"); } }
        private Guid _COL_Catalog_FK;
        /// <summary>
        /// The only non-nullable reference in this class. It is a Guid rather than a Guid?, so a
        /// COLUMNS entity always holds a catalog key value, and the type cannot represent its
        /// absence.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid COL_Catalog_FK { get { return _COL_Catalog_FK; } set { SetValue(ref _COL_Catalog_FK, value, "COL_Catalog_FK"); } }
        private string _COL_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Key { get { return _COL_Key; } set { SetValue(ref _COL_Key, value, "COL_Key"); } }
        private string _COL_Caption;
        /// <summary>
        /// Shares the name COL_Caption with the COL entity, but the two belong to separate entity
        /// types and tables.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Caption { get { return _COL_Caption; } set { SetValue(ref _COL_Caption, value, "COL_Caption"); } }
    }
}
