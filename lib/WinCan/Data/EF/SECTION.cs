// Entity model (EF4, generated style): table SECTION.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SECTION")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SECTION : RecordBase_PK
    {
        /// <summary>
        /// The override reads and writes through the OBJ_PK property rather than the backing field,
        /// so a key assigned through the base-class PrimaryKey goes through the same SetValue call
        /// as a direct OBJ_PK assignment. Code written against RecordBase_PK can therefore reach
        /// this table's key without knowing its column name.
        /// </summary>
        public override Guid PrimaryKey { get { return OBJ_PK; } set { OBJ_PK = value; } }

        /// <summary>
        /// Each private field backs one public property. Every setter passes its field by reference
        /// to SetValue together with the property's own name as a string. A new or renamed property
        /// should keep that pairing, so the string and the property name stay identical.
        /// </summary>
        private Guid _OBJ_PK;
        /// <summary>
        /// OBJ_PK is the only member marked EntityKeyProperty = true, so it is the entity key that
        /// identifies this object to the object context. IsNullable = false agrees with its
        /// non-nullable Guid type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid OBJ_PK { get { return _OBJ_PK; } set { SetValue(ref _OBJ_PK, value, "OBJ_PK"); } }
        private string _OBJ_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Key { get { return _OBJ_Key; } set { SetValue(ref _OBJ_Key, value, "OBJ_Key"); } }
        /// <summary>
        /// OBJ_Project_FK is declared non-nullable, unlike every other Guid reference in this
        /// class, so each row always carries a project key. It is a plain scalar column, kept apart
        /// from the PROJECT navigation property further down, which is resolved through the
        /// FK_SECTION_PROJECT relationship.
        /// </summary>
        private Guid _OBJ_Project_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid OBJ_Project_FK { get { return _OBJ_Project_FK; } set { SetValue(ref _OBJ_Project_FK, value, "OBJ_Project_FK"); } }
        /// <summary>
        /// Value-type columns that the model marks IsNullable = true are declared as nullable CLR
        /// types (decimal?, int?, Guid?, DateTime?), so the type and the attribute agree. A NULL
        /// column therefore arrives as null, not as zero or a default value.
        /// </summary>
        private decimal? _OBJ_Declination;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_Declination { get { return _OBJ_Declination; } set { SetValue(ref _OBJ_Declination, value, "OBJ_Declination"); } }
        private DateTime? _OBJ_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? OBJ_Deleted { get { return _OBJ_Deleted; } set { SetValue(ref _OBJ_Deleted, value, "OBJ_Deleted"); } }
        private int? _OBJ_FlowDir;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBJ_FlowDir { get { return _OBJ_FlowDir; } set { SetValue(ref _OBJ_FlowDir, value, "OBJ_FlowDir"); } }
        /// <summary>
        /// The _REF columns are nullable Guids with no navigation property in this class. They are
        /// stored and serialized as plain values, and nothing here checks that they point at an
        /// existing row.
        /// </summary>
        private Guid? _OBJ_FromNode_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_FromNode_REF { get { return _OBJ_FromNode_REF; } set { SetValue(ref _OBJ_FromNode_REF, value, "OBJ_FromNode_REF"); } }
        private Guid? _OBJ_FromPoint_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_FromPoint_REF { get { return _OBJ_FromPoint_REF; } set { SetValue(ref _OBJ_FromPoint_REF, value, "OBJ_FromPoint_REF"); } }
        private decimal? _OBJ_Length;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_Length { get { return _OBJ_Length; } set { SetValue(ref _OBJ_Length, value, "OBJ_Length"); } }
        private string _OBJ_Material;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Material { get { return _OBJ_Material; } set { SetValue(ref _OBJ_Material, value, "OBJ_Material"); } }
        private Guid? _OBJ_Section_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_Section_REF { get { return _OBJ_Section_REF; } set { SetValue(ref _OBJ_Section_REF, value, "OBJ_Section_REF"); } }
        private decimal? _OBJ_Size1;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_Size1 { get { return _OBJ_Size1; } set { SetValue(ref _OBJ_Size1, value, "OBJ_Size1"); } }
        private decimal? _OBJ_Size2;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_Size2 { get { return _OBJ_Size2; } set { SetValue(ref _OBJ_Size2, value, "OBJ_Size2"); } }
        private int? _OBJ_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? OBJ_SortOrder { get { return _OBJ_SortOrder; } set { SetValue(ref _OBJ_SortOrder, value, "OBJ_SortOrder"); } }
        private Guid? _OBJ_ToNode_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_ToNode_REF { get { return _OBJ_ToNode_REF; } set { SetValue(ref _OBJ_ToNode_REF, value, "OBJ_ToNode_REF"); } }
        private Guid? _OBJ_ToPoint_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_ToPoint_REF { get { return _OBJ_ToPoint_REF; } set { SetValue(ref _OBJ_ToPoint_REF, value, "OBJ_ToPoint_REF"); } }
        private string _OBJ_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Type { get { return _OBJ_Type; } set { SetValue(ref _OBJ_Type, value, "OBJ_Type"); } }
        private string _OBJ_Unit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Unit { get { return _OBJ_Unit; } set { SetValue(ref _OBJ_Unit, value, "OBJ_Unit"); } }
        /// <summary>
        /// V_OBJ_IsLateral is a non-nullable bool with IsNullable = false. A newly constructed
        /// instance holds false until it is set, and the property can never carry null.
        /// </summary>
        private bool _V_OBJ_IsLateral;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public bool V_OBJ_IsLateral { get { return _V_OBJ_IsLateral; } set { SetValue(ref _V_OBJ_IsLateral, value, "V_OBJ_IsLateral"); } }
        private decimal? _OBJ_ToNodeDepth;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_ToNodeDepth { get { return _OBJ_ToNodeDepth; } set { SetValue(ref _OBJ_ToNodeDepth, value, "OBJ_ToNodeDepth"); } }
        private Guid? _OBJ_ToLocation_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_ToLocation_REF { get { return _OBJ_ToLocation_REF; } set { SetValue(ref _OBJ_ToLocation_REF, value, "OBJ_ToLocation_REF"); } }
        private string _OBJ_Shape;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Shape { get { return _OBJ_Shape; } set { SetValue(ref _OBJ_Shape, value, "OBJ_Shape"); } }
        private decimal? _OBJ_FromNodeDepth;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_FromNodeDepth { get { return _OBJ_FromNodeDepth; } set { SetValue(ref _OBJ_FromNodeDepth, value, "OBJ_FromNodeDepth"); } }
        private Guid? _OBJ_FromLocation_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? OBJ_FromLocation_REF { get { return _OBJ_FromLocation_REF; } set { SetValue(ref _OBJ_FromLocation_REF, value, "OBJ_FromLocation_REF"); } }
        private string _OBJ_WasteWaterType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_WasteWaterType { get { return _OBJ_WasteWaterType; } set { SetValue(ref _OBJ_WasteWaterType, value, "OBJ_WasteWaterType"); } }
        private string _OBJ_SoilType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_SoilType { get { return _OBJ_SoilType; } set { SetValue(ref _OBJ_SoilType, value, "OBJ_SoilType"); } }
        private string _OBJ_ProtectionArea;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_ProtectionArea { get { return _OBJ_ProtectionArea; } set { SetValue(ref _OBJ_ProtectionArea, value, "OBJ_ProtectionArea"); } }
        private decimal? _OBJ_PipeLength;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? OBJ_PipeLength { get { return _OBJ_PipeLength; } set { SetValue(ref _OBJ_PipeLength, value, "OBJ_PipeLength"); } }
        private string _OBJ_GroundWater;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_GroundWater { get { return _OBJ_GroundWater; } set { SetValue(ref _OBJ_GroundWater, value, "OBJ_GroundWater"); } }
        private string _OBJ_Drainage;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string OBJ_Drainage { get { return _OBJ_Drainage; } set { SetValue(ref _OBJ_Drainage, value, "OBJ_Drainage"); } }
        /// <summary>
        /// Distance does not use the OBJ_ prefix of the other columns. The attribute-based mapping
        /// matches the conceptual model by the property name as written, so it must keep exactly
        /// this name.
        /// </summary>
        private decimal? _Distance;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? Distance { get { return _Distance; } set { SetValue(ref _Distance, value, "Distance"); } }
        /// <summary>
        /// The six SEC_REF_ columns follow the same pattern as the other _REF fields: nullable
        /// Guids with no navigation property here.
        /// </summary>
        private Guid? _SEC_REF_SSIM;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_SSIM { get { return _SEC_REF_SSIM; } set { SetValue(ref _SEC_REF_SSIM, value, "SEC_REF_SSIM"); } }
        private Guid? _SEC_REF_TNSA;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_TNSA { get { return _SEC_REF_TNSA; } set { SetValue(ref _SEC_REF_TNSA, value, "SEC_REF_TNSA"); } }
        private Guid? _SEC_REF_NSCA;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_NSCA { get { return _SEC_REF_NSCA; } set { SetValue(ref _SEC_REF_NSCA, value, "SEC_REF_NSCA"); } }
        private Guid? _SEC_REF_NTNC;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_NTNC { get { return _SEC_REF_NTNC; } set { SetValue(ref _SEC_REF_NTNC, value, "SEC_REF_NTNC"); } }
        private Guid? _SEC_REF_LSCA;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_LSCA { get { return _SEC_REF_LSCA; } set { SetValue(ref _SEC_REF_LSCA, value, "SEC_REF_LSCA"); } }
        private Guid? _SEC_REF_LTLA;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? SEC_REF_LTLA { get { return _SEC_REF_LTLA; } set { SetValue(ref _SEC_REF_LTLA, value, "SEC_REF_LTLA"); } }

        /// <summary>
        /// The attribute names the WCModel namespace, the FK_SECTION_PROJECT relationship and the
        /// PROJECT role. These must match the strings that PROJECTReference passes to
        /// Relationships. Both the getter and the setter go through PROJECTReference.Value, so this
        /// property adds no state of its own and returns whatever the reference currently holds.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECTION_PROJECT", "PROJECT")]
        public global::TORLATIX.WinCan.Data.EF.PROJECT PROJECT
        {
            get { return PROJECTReference.Value; }
            set { PROJECTReference.Value = value; }
        }

        /// <summary>
        /// The getter asks Relationships for the reference end of "WCModel.FK_SECTION_PROJECT" with
        /// role "PROJECT"; this is the fully qualified form of the names in the attribute above.
        /// The setter ignores null, so assigning null leaves the current reference in place. A
        /// non-null reference is handed to InitializeRelatedReference to become this entity's end
        /// of the relationship.
        /// </summary>
        public EntityReference<global::TORLATIX.WinCan.Data.EF.PROJECT> PROJECTReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJECT>("WCModel.FK_SECTION_PROJECT", "PROJECT"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.PROJECT>("WCModel.FK_SECTION_PROJECT", "PROJECT", value); }
        }

        /// <summary>
        /// SECINSP is the collection end of FK_SECINSP_SECTION and follows the same null-ignoring
        /// setter rule as PROJECTReference. Neither this collection nor PROJECT has a DataMember
        /// attribute, so the DataContractSerializer writes only the scalar columns of a section.
        /// IsReference = true on the class keeps shared object references intact when it does.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECINSP_SECTION", "SECINSP")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECINSP> SECINSP
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECINSP_SECTION", "SECINSP"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECINSP>("WCModel.FK_SECINSP_SECTION", "SECINSP", value); }
        }
    }
}
