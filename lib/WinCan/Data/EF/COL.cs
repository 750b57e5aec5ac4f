// Entity model (EF4, generated style): table COL.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "COL")]
    [Serializable, DataContract(IsReference = true)]
    public partial class COL : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to COLM_PK, whose prefix differs from the COL_ used by the other columns
        /// in this class. COLUMNS uses COL_PK for its key, so the two types cannot be swapped by
        /// property name.
        /// </summary>
        public override Guid PrimaryKey { get { return COLM_PK; } set { COLM_PK = value; } }

        private Guid _COLM_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid COLM_PK { get { return _COLM_PK; } set { SetValue(ref _COLM_PK, value, "COLM_PK"); } }
        private string _COL_Unit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Unit { get { return _COL_Unit; } set { SetValue(ref _COL_Unit, value, "COL_Unit"); } }
        private decimal? _COL_RangeTo;
        /// <summary>
        /// Each range bound is a nullable decimal that is set on its own, so a range can be open on
        /// either side. Each bound is stored exactly as given, and this class makes no comparison
        /// between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? COL_RangeTo { get { return _COL_RangeTo; } set { SetValue(ref _COL_RangeTo, value, "COL_RangeTo"); } }
        private decimal? _COL_RangeFrom;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? COL_RangeFrom { get { return _COL_RangeFrom; } set { SetValue(ref _COL_RangeFrom, value, "COL_RangeFrom"); } }
        private string _COL_DataType;
        /// <summary>
        /// The data type is held as a string, not an enum, so matching it is a string comparison,
        /// and default string equality is case-sensitive.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_DataType { get { return _COL_DataType; } set { SetValue(ref _COL_DataType, value, "COL_DataType"); } }
        private string _COL_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Caption { get { return _COL_Caption; } set { SetValue(ref _COL_Caption, value, "COL_Caption"); } }
    }
}
