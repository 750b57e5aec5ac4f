// Entity model (EF4, generated style): table USRLIST.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "USRLIST")]
    [Serializable, DataContract(IsReference = true)]
    public partial class USRLIST : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto LI_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return LI_PK; } set { LI_PK = value; } }

        private Guid _LI_PK;
        /// <summary>
        /// Entity key. The field is a non-nullable Guid, so it holds Guid.Empty until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid LI_PK { get { return _LI_PK; } set { SetValue(ref _LI_PK, value, "LI_PK"); } }
        /// <summary>
        /// This value is also read and written through LST_Key below, which only forwards to this
        /// property. LST_Key carries no EdmScalarProperty or DataMember attribute, so it is neither
        /// mapped to a column nor serialized; only LI_Key is.
        /// </summary>
        private string _LI_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LI_Key { get { return _LI_Key; } set { SetValue(ref _LI_Key, value, "LI_Key"); } }
        private string _LI_Text;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LI_Text { get { return _LI_Text; } set { SetValue(ref _LI_Text, value, "LI_Text"); } }
        private string _LI_List;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LI_List { get { return _LI_List; } set { SetValue(ref _LI_List, value, "LI_List"); } }

        /// <summary>Other name of LI_Key (not a column of its own).</summary>
        public string LST_Key { get { return LI_Key; } set { LI_Key = value; } }
    }
}
