// Entity model (EF4, generated style): table PROJECT.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "PROJECT")]
    [Serializable, DataContract(IsReference = true)]
    public partial class PROJECT : RecordBase_PK
    {
        /// <summary>
        /// Exposes PRJ_PK through the base-class PrimaryKey, so shared record code can treat a
        /// project like any other RecordBase_PK row.
        /// </summary>
        public override Guid PrimaryKey { get { return PRJ_PK; } set { PRJ_PK = value; } }

        private Guid _PRJ_PK;
        /// <summary>
        /// Entity key of the project; the SECTION and NODE collections below are the many sides of
        /// two associations whose one side is this entity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid PRJ_PK { get { return _PRJ_PK; } set { SetValue(ref _PRJ_PK, value, "PRJ_PK"); } }
        private string _PRJ_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Key { get { return _PRJ_Key; } set { SetValue(ref _PRJ_Key, value, "PRJ_Key"); } }
        private string _PRJ_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Country { get { return _PRJ_Country; } set { SetValue(ref _PRJ_Country, value, "PRJ_Country"); } }
        private DateTime? _PRJ_Date;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? PRJ_Date { get { return _PRJ_Date; } set { SetValue(ref _PRJ_Date, value, "PRJ_Date"); } }
        private Guid? _PRJ_DefTemplate_REF;
        /// <summary>
        /// PRJ_DefTemplate_REF is a nullable Guid with no navigation property, so no template
        /// entity is loaded through it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? PRJ_DefTemplate_REF { get { return _PRJ_DefTemplate_REF; } set { SetValue(ref _PRJ_DefTemplate_REF, value, "PRJ_DefTemplate_REF"); } }
        private DateTime? _PRJ_Deleted;
        /// <summary>
        /// Setting PRJ_Deleted only changes this column; nothing in this class removes the row or
        /// touches its sections and nodes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? PRJ_Deleted { get { return _PRJ_Deleted; } set { SetValue(ref _PRJ_Deleted, value, "PRJ_Deleted"); } }
        private string _PRJ_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Description { get { return _PRJ_Description; } set { SetValue(ref _PRJ_Description, value, "PRJ_Description"); } }
        private string _PRJ_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Language { get { return _PRJ_Language; } set { SetValue(ref _PRJ_Language, value, "PRJ_Language"); } }
        private string _PRJ_Memo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Memo { get { return _PRJ_Memo; } set { SetValue(ref _PRJ_Memo, value, "PRJ_Memo"); } }
        private string _PRJ_MetaDatabase;
        /// <summary>
        /// PRJ_MetaDatabase, PRJ_MetaServerOrPath and PRJ_MetaDatabaseType are three separate
        /// nullable strings; nothing here ties them together or checks them against one another.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_MetaDatabase { get { return _PRJ_MetaDatabase; } set { SetValue(ref _PRJ_MetaDatabase, value, "PRJ_MetaDatabase"); } }
        private string _PRJ_MetaServerOrPath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_MetaServerOrPath { get { return _PRJ_MetaServerOrPath; } set { SetValue(ref _PRJ_MetaServerOrPath, value, "PRJ_MetaServerOrPath"); } }
        private string _PRJ_Path;
        /// <summary>
        /// PRJ_Path is stored as given; it is not normalised or checked for existence in this
        /// class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Path { get { return _PRJ_Path; } set { SetValue(ref _PRJ_Path, value, "PRJ_Path"); } }
        private int? _PRJ_Status;
        /// <summary>
        /// PRJ_Status is a nullable int and PRJ_Version a plain string, so neither is range-checked
        /// nor parsed here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? PRJ_Status { get { return _PRJ_Status; } set { SetValue(ref _PRJ_Status, value, "PRJ_Status"); } }
        private string _PRJ_Version;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_Version { get { return _PRJ_Version; } set { SetValue(ref _PRJ_Version, value, "PRJ_Version"); } }
        private string _PRJ_MetaDatabaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string PRJ_MetaDatabaseType { get { return _PRJ_MetaDatabaseType; } set { SetValue(ref _PRJ_MetaDatabaseType, value, "PRJ_MetaDatabaseType"); } }

        /// <summary>
        /// Collection navigation over FK_SECTION_PROJECT; the property shares its name with the
        /// SECTION type, so inside this class a bare SECTION means the property, and the global::
        /// form names the type.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_SECTION_PROJECT", "SECTION")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.SECTION> SECTION
        {
            // The relationship string is qualified with the WCModel namespace and the role names
            // the SECTION end; both must match the model or the call fails when the property is
            // first read.
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECTION>("WCModel.FK_SECTION_PROJECT", "SECTION"); }
            // Null is skipped rather than clearing the sections; only a non-null collection is
            // handed to InitializeRelatedCollection.
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.SECTION>("WCModel.FK_SECTION_PROJECT", "SECTION", value); }
        }

        /// <summary>
        /// Same pattern for nodes over FK_NODE_PROJECT, with the same name clash resolved by
        /// global::; sections and nodes are reached through separate collections and separate
        /// associations.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCModel", "FK_NODE_PROJECT", "NODE")]
        public EntityCollection<global::TORLATIX.WinCan.Data.EF.NODE> NODE
        {
            get { return Relationships.GetRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODE_PROJECT", "NODE"); }
            set { if (value != null) Relationships.InitializeRelatedCollection<global::TORLATIX.WinCan.Data.EF.NODE>("WCModel.FK_NODE_PROJECT", "NODE", value); }
        }
    }
}
