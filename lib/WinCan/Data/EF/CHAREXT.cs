// Entity model (EF4, generated style): table CHAREXT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CHAREXT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CHAREXT : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to CE_PK, sharing one backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return CE_PK; } set { CE_PK = value; } }

        private Guid _CE_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CE_PK { get { return _CE_PK; } set { SetValue(ref _CE_PK, value, "CE_PK"); } }
        private Guid? _CE_BaseCode_REF;
        /// <summary>
        /// Nullable Guid with no navigation property, and the model attribute marks it nullable, so
        /// a CHAREXT row without this reference is valid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CE_BaseCode_REF { get { return _CE_BaseCode_REF; } set { SetValue(ref _CE_BaseCode_REF, value, "CE_BaseCode_REF"); } }
        private string _CE_Code;
        /// <summary>
        /// CE_Code, CE_Item, CE_ObsText and CE_Text are all nullable strings, and nothing here maps
        /// null to an empty string or back. Code that reads them has to handle both cases.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CE_Code { get { return _CE_Code; } set { SetValue(ref _CE_Code, value, "CE_Code"); } }
        private string _CE_Item;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CE_Item { get { return _CE_Item; } set { SetValue(ref _CE_Item, value, "CE_Item"); } }
        private string _CE_ObsText;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CE_ObsText { get { return _CE_ObsText; } set { SetValue(ref _CE_ObsText, value, "CE_ObsText"); } }
        private DateTime? _CE_Deleted;
        /// <summary>
        /// Declaration order has no effect on serialization. Without an Order value,
        /// DataContractSerializer writes the DataMember properties in alphabetical order.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CE_Deleted { get { return _CE_Deleted; } set { SetValue(ref _CE_Deleted, value, "CE_Deleted"); } }
        private string _CE_Text;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CE_Text { get { return _CE_Text; } set { SetValue(ref _CE_Text, value, "CE_Text"); } }
    }
}
