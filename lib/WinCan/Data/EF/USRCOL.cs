// Entity model (EF4, generated style): table USRCOL.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "USRCOL")]
    [Serializable, DataContract(IsReference = true)]
    public partial class USRCOL : RecordBase_PK
    {
        /// <summary>
        /// Maps the base class's PrimaryKey onto COL_PK.
        /// </summary>
        public override Guid PrimaryKey { get { return COL_PK; } set { COL_PK = value; } }

        private Guid _COL_PK;
        /// <summary>
        /// Entity key (EntityKeyProperty = true). It is non-nullable, so a new row holds Guid.Empty
        /// here until a value is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid COL_PK { get { return _COL_PK; } set { SetValue(ref _COL_PK, value, "COL_PK"); } }
        private string _COL_Bound_Column;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Bound_Column { get { return _COL_Bound_Column; } set { SetValue(ref _COL_Bound_Column, value, "COL_Bound_Column"); } }
        private string _COL_Caption;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_Caption { get { return _COL_Caption; } set { SetValue(ref _COL_Caption, value, "COL_Caption"); } }
        /// <summary>
        /// The text and its int? type sit side by side, and this class does not relate them.
        /// Whatever the number means is decided by the code that reads it.
        /// </summary>
        private string _COL_DataSource;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string COL_DataSource { get { return _COL_DataSource; } set { SetValue(ref _COL_DataSource, value, "COL_DataSource"); } }
        private int? _COL_DataSourceType;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_DataSourceType { get { return _COL_DataSourceType; } set { SetValue(ref _COL_DataSourceType, value, "COL_DataSourceType"); } }
        /// <summary>
        /// These nullable flags have a third state: null is distinct from false. Because C# will
        /// not accept a bool? directly in an if, callers test them with == true or
        /// GetValueOrDefault().
        /// </summary>
        private bool? _COL_Mandatory;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? COL_Mandatory { get { return _COL_Mandatory; } set { SetValue(ref _COL_Mandatory, value, "COL_Mandatory"); } }
        private bool? _COL_Modified;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public bool? COL_Modified { get { return _COL_Modified; } set { SetValue(ref _COL_Modified, value, "COL_Modified"); } }
        /// <summary>
        /// Precision and steps are int?, so "not set" (null) and 0 remain different values.
        /// </summary>
        private int? _COL_Precision;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_Precision { get { return _COL_Precision; } set { SetValue(ref _COL_Precision, value, "COL_Precision"); } }
        /// <summary>
        /// Lower and upper bounds as decimal?. Either may be null on its own, and the class stores
        /// them exactly as given.
        /// </summary>
        private decimal? _COL_RangeFrom;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? COL_RangeFrom { get { return _COL_RangeFrom; } set { SetValue(ref _COL_RangeFrom, value, "COL_RangeFrom"); } }
        private decimal? _COL_RangeTo;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public decimal? COL_RangeTo { get { return _COL_RangeTo; } set { SetValue(ref _COL_RangeTo, value, "COL_RangeTo"); } }
        private int? _COL_Steps;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_Steps { get { return _COL_Steps; } set { SetValue(ref _COL_Steps, value, "COL_Steps"); } }
        /// <summary>
        /// The sort order may be null, so code that orders by it must pick a default, as
        /// DataValidation does with ?? 0 for its own sort fields.
        /// </summary>
        private int? _COL_SortOrder;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_SortOrder { get { return _COL_SortOrder; } set { SetValue(ref _COL_SortOrder, value, "COL_SortOrder"); } }
        private Guid? _COL_Catalog_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_Catalog_REF { get { return _COL_Catalog_REF; } set { SetValue(ref _COL_Catalog_REF, value, "COL_Catalog_REF"); } }
        /// <summary>
        /// Unlike the other references, the template and program view keys are non-nullable
        /// (IsNullable = false). A new row carries Guid.Empty in both until they are assigned.
        /// </summary>
        private Guid _COL_Template_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid COL_Template_FK { get { return _COL_Template_FK; } set { SetValue(ref _COL_Template_FK, value, "COL_Template_FK"); } }
        private Guid _COL_ProgView_FK;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false), DataMember]
        public Guid COL_ProgView_FK { get { return _COL_ProgView_FK; } set { SetValue(ref _COL_ProgView_FK, value, "COL_ProgView_FK"); } }
        /// <summary>
        /// The _REF columns are plain nullable Guids with no navigation property, so nothing here
        /// loads the rows they name.
        /// </summary>
        private Guid? _COL_Bound_TableDir_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_Bound_TableDir_REF { get { return _COL_Bound_TableDir_REF; } set { SetValue(ref _COL_Bound_TableDir_REF, value, "COL_Bound_TableDir_REF"); } }
        private Guid? _COL_BasedOn_REF;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? COL_BasedOn_REF { get { return _COL_BasedOn_REF; } set { SetValue(ref _COL_BasedOn_REF, value, "COL_BasedOn_REF"); } }
        private int? _COL_Group_No;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public int? COL_Group_No { get { return _COL_Group_No; } set { SetValue(ref _COL_Group_No, value, "COL_Group_No"); } }
    }
}
