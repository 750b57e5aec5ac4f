// Entity model (EF4, generated style): table CATALOG.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "CATALOG")]
    [Serializable, DataContract(IsReference = true)]
    public partial class CATALOG : RecordBase_PK
    {
        /// <summary>
        /// PrimaryKey maps to CTL_PK, so code that works through the base type reads and sets this
        /// entity's key without knowing the column name.
        /// </summary>
        public override Guid PrimaryKey { get { return CTL_PK; } set { CTL_PK = value; } }

        /// <summary>
        /// IsReference = true on the contract makes DataContractSerializer write an object reached
        /// twice only once and refer back to it afterwards.
        /// </summary>
        private Guid _CTL_PK;
        /// <summary>
        /// CTL_PK is a Guid value type, so it is never null; it is the only key and the only
        /// non-nullable column of CATALOG.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid CTL_PK { get { return _CTL_PK; } set { SetValue(ref _CTL_PK, value, "CTL_PK"); } }
        private string _CTL_Scope;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Scope { get { return _CTL_Scope; } set { SetValue(ref _CTL_Scope, value, "CTL_Scope"); } }
        /// <summary>
        /// CTL_Key is an ordinary nullable string and not the EF entity key; identity rests on
        /// CTL_PK alone.
        /// </summary>
        private string _CTL_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Key { get { return _CTL_Key; } set { SetValue(ref _CTL_Key, value, "CTL_Key"); } }
        private string _CTL_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Description { get { return _CTL_Description; } set { SetValue(ref _CTL_Description, value, "CTL_Description"); } }
        /// <summary>
        /// A null CTL_Deleted means that no date is stored, and nothing in this class filters rows
        /// by it, so callers decide how a set value is treated.
        /// </summary>
        private DateTime? _CTL_Deleted;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CTL_Deleted { get { return _CTL_Deleted; } set { SetValue(ref _CTL_Deleted, value, "CTL_Deleted"); } }
        /// <summary>
        /// CAT_BaseType and CTL_BaseType, like the CAT_ and CTL_ pairs for Country, CustomType,
        /// Language and ObjectType, are separate properties with separate fields; no accessor
        /// copies one into the other, so each must be set on its own.
        /// </summary>
        private string _CAT_BaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_BaseType { get { return _CAT_BaseType; } set { SetValue(ref _CAT_BaseType, value, "CAT_BaseType"); } }
        private string _CAT_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_Country { get { return _CAT_Country; } set { SetValue(ref _CAT_Country, value, "CAT_Country"); } }
        private string _CAT_CustomType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_CustomType { get { return _CAT_CustomType; } set { SetValue(ref _CAT_CustomType, value, "CAT_CustomType"); } }
        private string _CAT_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_Language { get { return _CAT_Language; } set { SetValue(ref _CAT_Language, value, "CAT_Language"); } }
        private string _CAT_ObjectType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CAT_ObjectType { get { return _CAT_ObjectType; } set { SetValue(ref _CAT_ObjectType, value, "CAT_ObjectType"); } }
        /// <summary>
        /// CAT_IsCustom has three states: true, false or null, and a test such as == true treats
        /// null as false.
        /// </summary>
        private bool? _CAT_IsCustom;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? CAT_IsCustom { get { return _CAT_IsCustom; } set { SetValue(ref _CAT_IsCustom, value, "CAT_IsCustom"); } }
        /// <summary>
        /// Declaration order has no effect on mapping, which goes by property name, so CTL_Name can
        /// sit between the CAT_ and CTL_ groups.
        /// </summary>
        private string _CTL_Name;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Name { get { return _CTL_Name; } set { SetValue(ref _CTL_Name, value, "CTL_Name"); } }
        /// <summary>
        /// The class offers no property that merges CTL_BaseType with CAT_BaseType, so readers must
        /// choose one explicitly.
        /// </summary>
        private string _CTL_BaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_BaseType { get { return _CTL_BaseType; } set { SetValue(ref _CTL_BaseType, value, "CTL_BaseType"); } }
        private string _CTL_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Country { get { return _CTL_Country; } set { SetValue(ref _CTL_Country, value, "CTL_Country"); } }
        private string _CTL_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Language { get { return _CTL_Language; } set { SetValue(ref _CTL_Language, value, "CTL_Language"); } }
        private string _CTL_CustomType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_CustomType { get { return _CTL_CustomType; } set { SetValue(ref _CTL_CustomType, value, "CTL_CustomType"); } }
        private string _CTL_ObjectType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_ObjectType { get { return _CTL_ObjectType; } set { SetValue(ref _CTL_ObjectType, value, "CTL_ObjectType"); } }
        /// <summary>
        /// CTL_Style is a nullable int, so null (no value stored) stays distinct from 0.
        /// </summary>
        private int? _CTL_Style;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? CTL_Style { get { return _CTL_Style; } set { SetValue(ref _CTL_Style, value, "CTL_Style"); } }
        private string _CTL_Format;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CTL_Format { get { return _CTL_Format; } set { SetValue(ref _CTL_Format, value, "CTL_Format"); } }
        /// <summary>
        /// CTL_ChangeName holds a nullable DateTime, not text.
        /// </summary>
        private DateTime? _CTL_ChangeName;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CTL_ChangeName { get { return _CTL_ChangeName; } set { SetValue(ref _CTL_ChangeName, value, "CTL_ChangeName"); } }
        /// <summary>
        /// CATALOG carries a group of CDIR_ columns plus CODE_FILE under the same names as
        /// properties of CATDIR; they are its own columns, and nothing here links them to a CATDIR
        /// instance.
        /// </summary>
        private Guid? _CDIR_PK;
        /// <summary>
        /// This CDIR_PK is a plain nullable Guid and not part of CATALOG's entity key, so it may be
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? CDIR_PK { get { return _CDIR_PK; } set { SetValue(ref _CDIR_PK, value, "CDIR_PK"); } }
        private string _CDIR_Key;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Key { get { return _CDIR_Key; } set { SetValue(ref _CDIR_Key, value, "CDIR_Key"); } }
        private string _CDIR_BaseType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_BaseType { get { return _CDIR_BaseType; } set { SetValue(ref _CDIR_BaseType, value, "CDIR_BaseType"); } }
        private string _CDIR_ObjectType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_ObjectType { get { return _CDIR_ObjectType; } set { SetValue(ref _CDIR_ObjectType, value, "CDIR_ObjectType"); } }
        private string _CDIR_FrmBild;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_FrmBild { get { return _CDIR_FrmBild; } set { SetValue(ref _CDIR_FrmBild, value, "CDIR_FrmBild"); } }
        private string _CDIR_StyleType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_StyleType { get { return _CDIR_StyleType; } set { SetValue(ref _CDIR_StyleType, value, "CDIR_StyleType"); } }
        private string _CDIR_Description;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Description { get { return _CDIR_Description; } set { SetValue(ref _CDIR_Description, value, "CDIR_Description"); } }
        private string _CDIR_Country;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Country { get { return _CDIR_Country; } set { SetValue(ref _CDIR_Country, value, "CDIR_Country"); } }
        private string _CDIR_MaskStyle;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_MaskStyle { get { return _CDIR_MaskStyle; } set { SetValue(ref _CDIR_MaskStyle, value, "CDIR_MaskStyle"); } }
        private string _CODE_FILE;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CODE_FILE { get { return _CODE_FILE; } set { SetValue(ref _CODE_FILE, value, "CODE_FILE"); } }
        private string _CDIR_Information;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Information { get { return _CDIR_Information; } set { SetValue(ref _CDIR_Information, value, "CDIR_Information"); } }
        /// <summary>
        /// CDIR_Formula is a free string that nothing in this class parses or checks.
        /// </summary>
        private string _CDIR_Formula;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Formula { get { return _CDIR_Formula; } set { SetValue(ref _CDIR_Formula, value, "CDIR_Formula"); } }
        private string _CDIR_Language;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Language { get { return _CDIR_Language; } set { SetValue(ref _CDIR_Language, value, "CDIR_Language"); } }
        /// <summary>
        /// A null CDIR_CreationDate means no date is stored, which is distinct from
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _CDIR_CreationDate;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public DateTime? CDIR_CreationDate { get { return _CDIR_CreationDate; } set { SetValue(ref _CDIR_CreationDate, value, "CDIR_CreationDate"); } }
        /// <summary>
        /// CDIR_Version is held as text, so any ordering by it is textual: "10" sorts before "9".
        /// </summary>
        private string _CDIR_Version;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Version { get { return _CDIR_Version; } set { SetValue(ref _CDIR_Version, value, "CDIR_Version"); } }
        /// <summary>
        /// CDIR_Path and CDIR_Path2File are independent strings, and neither is derived from the
        /// other here.
        /// </summary>
        private string _CDIR_Path;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Path { get { return _CDIR_Path; } set { SetValue(ref _CDIR_Path, value, "CDIR_Path"); } }
        private string _CDIR_Path2File;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_Path2File { get { return _CDIR_Path2File; } set { SetValue(ref _CDIR_Path2File, value, "CDIR_Path2File"); } }
        /// <summary>
        /// Adding a column to this entity takes a backing field, a property with EdmScalarProperty
        /// and DataMember, and a SetValue call with the matching name, as in every entry above.
        /// </summary>
        private string _CDIR_CustomType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string CDIR_CustomType { get { return _CDIR_CustomType; } set { SetValue(ref _CDIR_CustomType, value, "CDIR_CustomType"); } }
    }
}
