// Entity model (EF4, generated style): table SYSCOL.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SYSCOL")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SYSCOL : RecordBase_PK
    {
        /// <summary>
        /// The override routes through COL_PK, so assignments made via the RecordBase_PK PrimaryKey
        /// go through the same SetValue call as a direct COL_PK assignment.
        /// </summary>
        public override Guid PrimaryKey { get { return COL_PK; } set { COL_PK = value; } }

        private Guid _COL_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid COL_PK { get { return _COL_PK; } set { SetValue(ref _COL_PK, value, "COL_PK"); } }
        /// <summary>
        /// COL_Template_FK is a non-nullable scalar, so every column row carries a template key.
        /// The SYSTPL navigation property below reaches the template through the FK_SYSCOL_SYSTPL
        /// relationship instead.
        /// </summary>
        private Guid _COL_Template_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid COL_Template_FK { get { return _COL_Template_FK; } set { SetValue(ref _COL_Template_FK, value, "COL_Template_FK"); } }
        private Guid? _COL_Bound_TableDir_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_Bound_TableDir_REF { get { return _COL_Bound_TableDir_REF; } set { SetValue(ref _COL_Bound_TableDir_REF, value, "COL_Bound_TableDir_REF"); } }
        private string _COL_Bound_Column;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Bound_Column { get { return _COL_Bound_Column; } set { SetValue(ref _COL_Bound_Column, value, "COL_Bound_Column"); } }
        private Guid? _COL_BasedOn_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_BasedOn_REF { get { return _COL_BasedOn_REF; } set { SetValue(ref _COL_BasedOn_REF, value, "COL_BasedOn_REF"); } }
        private string _COL_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Caption { get { return _COL_Caption; } set { SetValue(ref _COL_Caption, value, "COL_Caption"); } }
        private int? _COL_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_SortOrder { get { return _COL_SortOrder; } set { SetValue(ref _COL_SortOrder, value, "COL_SortOrder"); } }
        /// <summary>
        /// COL_ProgView_FK is nullable despite its name and has no navigation property in this
        /// class, so it stays a plain value.
        /// </summary>
        private Guid? _COL_ProgView_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_ProgView_FK { get { return _COL_ProgView_FK; } set { SetValue(ref _COL_ProgView_FK, value, "COL_ProgView_FK"); } }

        /// <summary>
        /// The WCModel namespace, the relationship name FK_SYSCOL_SYSTPL and the role SYSTPL must
        /// match the strings used in SYSTPLReference. SYSTPL.SYSCOL uses the same relationship with
        /// the opposite role.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SYSCOL_SYSTPL", "SYSTPL")]
        public global::TORLATIX.WinCan.Data.EF.SYSTPL SYSTPL
        {
            get { return SYSTPLReference.Value; }
            set { SYSTPLReference.Value = value; }
        }

        /// <summary>
        /// Assigning null is ignored and leaves the current reference in place. A non-null
        /// reference is passed to InitializeRelatedReference for the "WCModel.FK_SYSCOL_SYSTPL"
        /// relationship.
        /// </summary>
        public EntityReference<global::TORLATIX.WinCan.Data.EF.SYSTPL> SYSTPLReference
        {
            get { return Relationships.GetRelatedReference<global::TORLATIX.WinCan.Data.EF.SYSTPL>("WCModel.FK_SYSCOL_SYSTPL", "SYSTPL"); }
            set { if (value != null) Relationships.InitializeRelatedReference<global::TORLATIX.WinCan.Data.EF.SYSTPL>("WCModel.FK_SYSCOL_SYSTPL", "SYSTPL", value); }
        }
    }
}
