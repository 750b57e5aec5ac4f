// Entity model (EF4, generated style): table SYSTPL.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "SYSTPL")]
    [Serializable, DataContract(IsReference = true)]
    public partial class SYSTPL : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey is forwarded to TPL_PK, so the key is set through SetValue whichever property
        /// is used.
        /// </summary>
        public override Guid PrimaryKey { get { return TPL_PK; } set { TPL_PK = value; } }

        private Guid _TPL_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid TPL_PK { get { return _TPL_PK; } set { SetValue(ref _TPL_PK, value, "TPL_PK"); } }
        private string _TPL_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TPL_Key { get { return _TPL_Key; } set { SetValue(ref _TPL_Key, value, "TPL_Key"); } }
        private Guid? _TPL_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? TPL_Catalog_REF { get { return _TPL_Catalog_REF; } set { SetValue(ref _TPL_Catalog_REF, value, "TPL_Catalog_REF"); } }
        private string _TPL_Unit;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TPL_Unit { get { return _TPL_Unit; } set { SetValue(ref _TPL_Unit, value, "TPL_Unit"); } }
        private string _TPL_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string TPL_Description { get { return _TPL_Description; } set { SetValue(ref _TPL_Description, value, "TPL_Description"); } }
        /// <summary>
        /// TPL_Deleted is a nullable DateTime. This class only stores it and attaches no behaviour
        /// to either null or a set value.
        /// </summary>
        private DateTime? _TPL_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? TPL_Deleted { get { return _TPL_Deleted; } set { SetValue(ref _TPL_Deleted, value, "TPL_Deleted"); } }
        /// <summary>
        /// TPL_BasedOn_REF and TPL_Catalog_REF are nullable Guids without navigation properties, so
        /// nothing in this class resolves them to rows.
        /// </summary>
        private Guid? _TPL_BasedOn_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? TPL_BasedOn_REF { get { return _TPL_BasedOn_REF; } set { SetValue(ref _TPL_BasedOn_REF, value, "TPL_BasedOn_REF"); } }

        /// <summary>
        /// SYSCOL is the collection end of FK_SYSCOL_SYSTPL, and SYSCOL.SYSTPL is the reference end
        /// of the same relationship. The role here is "SYSCOL", while the other side uses "SYSTPL".
        /// As with the reference setters, assigning null is ignored, and a non-null collection goes
        /// to InitializeRelatedCollection.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SYSCOL_SYSTPL", "SYSCOL")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SYSCOL> SYSCOL
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SYSCOL>("WCModel.FK_SYSCOL_SYSTPL", "SYSCOL"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SYSCOL>("WCModel.FK_SYSCOL_SYSTPL", "SYSCOL", value); }
        }
    }
}
