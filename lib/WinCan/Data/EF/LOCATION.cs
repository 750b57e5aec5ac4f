// Entity model (EF4, generated style): table LOCATION.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LOCATION")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LOCATION : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to LOC_PK, so generic code can handle locations like any other
        /// RecordBase_PK entity.
        /// </summary>
        public override Guid PrimaryKey { get { return LOC_PK; } set { LOC_PK = value; } }

        private Guid _LOC_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid LOC_PK { get { return _LOC_PK; } set { SetValue(ref _LOC_PK, value, "LOC_PK"); } }
        /// <summary>
        /// LOC_Key is a nullable string, and nothing here requires it to be present or unique.
        /// </summary>
        private string _LOC_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LOC_Key { get { return _LOC_Key; } set { SetValue(ref _LOC_Key, value, "LOC_Key"); } }
        /// <summary>
        /// LOC_Deleted is a nullable DateTime, so a null value carries no date at all.
        /// </summary>
        private DateTime? _LOC_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? LOC_Deleted { get { return _LOC_Deleted; } set { SetValue(ref _LOC_Deleted, value, "LOC_Deleted"); } }
        private string _LOC_System;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LOC_System { get { return _LOC_System; } set { SetValue(ref _LOC_System, value, "LOC_System"); } }
        /// <summary>
        /// Street, city and zip are stored as separate nullable strings with no formatting applied.
        /// Because the zip is text, leading zeros survive.
        /// </summary>
        private string _LOC_Street;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LOC_Street { get { return _LOC_Street; } set { SetValue(ref _LOC_Street, value, "LOC_Street"); } }
        private string _LOC_City;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LOC_City { get { return _LOC_City; } set { SetValue(ref _LOC_City, value, "LOC_City"); } }
        private string _LOC_Zip;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LOC_Zip { get { return _LOC_Zip; } set { SetValue(ref _LOC_Zip, value, "LOC_Zip"); } }
        /// <summary>
        /// LOC_Template_REF is a nullable Guid with no navigation property here, so any referenced
        /// template must be looked up by this value.
        /// </summary>
        private Guid? _LOC_Template_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? LOC_Template_REF { get { return _LOC_Template_REF; } set { SetValue(ref _LOC_Template_REF, value, "LOC_Template_REF"); } }
    }
}
