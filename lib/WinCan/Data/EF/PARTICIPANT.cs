// Entity model (EF4, generated style): table PARTICIPANT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PARTICIPANT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PARTICIPANT : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto P_PK, so both names read and write the same
        /// backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return P_PK; } set { P_PK = value; } }

        private Guid _P_PK;
        /// <summary>
        /// EntityKeyProperty = true makes P_PK the key EF4 uses to identify this entity, and
        /// DataMember puts it in the data contract, which the class-level IsReference = true
        /// serializes by reference.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid P_PK { get { return _P_PK; } set { SetValue(ref _P_PK, value, "P_PK"); } }
        private string _P_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string P_Type { get { return _P_Type; } set { SetValue(ref _P_Type, value, "P_Type"); } }
        private int? _P_SortOrder;
        /// <summary>
        /// P_SortOrder is nullable, so a participant may carry no sort position at all; nothing in
        /// this class assigns one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? P_SortOrder { get { return _P_SortOrder; } set { SetValue(ref _P_SortOrder, value, "P_SortOrder"); } }
        private DateTime? _P_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? P_Deleted { get { return _P_Deleted; } set { SetValue(ref _P_Deleted, value, "P_Deleted"); } }
    }
}
