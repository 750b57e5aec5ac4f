// Entity model (EF4, generated style): table LC.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "LC")]
    [Serializable, DataContract(IsReference = true)]
    public partial class LC : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey forwards to LC_PK, the only key column.
        /// </summary>
        public override Guid PrimaryKey { get { return LC_PK; } set { LC_PK = value; } }

        private Guid _LC_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid LC_PK { get { return _LC_PK; } set { SetValue(ref _LC_PK, value, "LC_PK"); } }
        /// <summary>
        /// LC_FileName and LC_Class_ID are plain nullable strings, and the entity has no
        /// relationship properties, so it is read and written as a flat row. Nothing here validates
        /// the file name or its format.
        /// </summary>
        private string _LC_FileName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LC_FileName { get { return _LC_FileName; } set { SetValue(ref _LC_FileName, value, "LC_FileName"); } }
        private string _LC_Class_ID;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string LC_Class_ID { get { return _LC_Class_ID; } set { SetValue(ref _LC_Class_ID, value, "LC_Class_ID"); } }
    }
}
