// Entity model (EF4, generated style): table PROGVIEW.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROGVIEW")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROGVIEW : RecordBase_PK
    {
        /// <summary>
        /// Maps the base PrimaryKey to PV_PK, so generic code reaches this table's key through
        /// RecordBase_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return PV_PK; } set { PV_PK = value; } }

        private Guid _PV_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PV_PK { get { return _PV_PK; } set { SetValue(ref _PV_PK, value, "PV_PK"); } }
        private string _PV_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PV_Key { get { return _PV_Key; } set { SetValue(ref _PV_Key, value, "PV_Key"); } }
        private int _PV_Type;
        /// <summary>
        /// PV_Type is the only non-key column here declared IsNullable = false and typed as a plain
        /// int, so a new row carries 0 until it is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public int PV_Type { get { return _PV_Type; } set { SetValue(ref _PV_Type, value, "PV_Type"); } }
        private Guid? _PV_Table_REF;
        /// <summary>
        /// PV_Table_REF and PV_UserProgram_REF are nullable Guids with no navigation property, so
        /// EF keeps them as plain values and does not load anything through them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PV_Table_REF { get { return _PV_Table_REF; } set { SetValue(ref _PV_Table_REF, value, "PV_Table_REF"); } }
        private string _NAME;
        /// <summary>
        /// NAME and OBJTYPE do not follow the PV_ prefix used elsewhere in this class; with
        /// attribute mapping the property names must match the model, so renaming them to fit the
        /// prefix would break that mapping.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string NAME { get { return _NAME; } set { SetValue(ref _NAME, value, "NAME"); } }
        private string _OBJTYPE;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJTYPE { get { return _OBJTYPE; } set { SetValue(ref _OBJTYPE, value, "OBJTYPE"); } }
        private Guid? _PV_UserProgram_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PV_UserProgram_REF { get { return _PV_UserProgram_REF; } set { SetValue(ref _PV_UserProgram_REF, value, "PV_UserProgram_REF"); } }
    }
}
