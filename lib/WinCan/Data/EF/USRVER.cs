// Entity model (EF4, generated style): table USRVER.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "USRVER")]
    [Serializable, DataContract(IsReference = true)]
    public partial class USRVER : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto VER_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return VER_PK; } set { VER_PK = value; } }

        private Guid _VER_PK;
        /// <summary>
        /// Entity key. It is a non-nullable Guid, so it holds Guid.Empty until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid VER_PK { get { return _VER_PK; } set { SetValue(ref _VER_PK, value, "VER_PK"); } }
        private string _VER_Version;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string VER_Version { get { return _VER_Version; } set { SetValue(ref _VER_Version, value, "VER_Version"); } }
        /// <summary>
        /// Held as Guid? despite its name, so readers get a Guid or null, not a string or byte
        /// array, and comparisons are Guid comparisons.
        /// </summary>
        private Guid? _VER_MD5;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? VER_MD5 { get { return _VER_MD5; } set { SetValue(ref _VER_MD5, value, "VER_MD5"); } }
        /// <summary>
        /// A nullable date. CatalogDatabase.Version and OriginGUID sort the catalog's own version
        /// rows by a column of the same name, so where undated rows fall is left to the database.
        /// </summary>
        private DateTime? _VER_Date;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? VER_Date { get { return _VER_Date; } set { SetValue(ref _VER_Date, value, "VER_Date"); } }
        private string _VER_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string VER_Type { get { return _VER_Type; } set { SetValue(ref _VER_Type, value, "VER_Type"); } }
    }
}
