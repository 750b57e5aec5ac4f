// Entity model (EF4, generated style): table DOCU.
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.WinCan.Data.EF
{
    [EdmEntityType(NamespaceName = "WCModel", Name = "DOCU")]
    [Serializable, DataContract(IsReference = true)]
    public partial class DOCU : RecordBase_PK
    {
        /// <summary>
        /// Forwards PrimaryKey to DOC_PK, sharing one backing field.
        /// </summary>
        public override Guid PrimaryKey { get { return DOC_PK; } set { DOC_PK = value; } }

        private Guid _DOC_PK;
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false), DataMember]
        public Guid DOC_PK { get { return _DOC_PK; } set { SetValue(ref _DOC_PK, value, "DOC_PK"); } }
        private Guid? _DOC_Record_REF;
        /// <summary>
        /// Nullable Guid with no target type named in this class, so the model does not fix which
        /// record it refers to.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public Guid? DOC_Record_REF { get { return _DOC_Record_REF; } set { SetValue(ref _DOC_Record_REF, value, "DOC_Record_REF"); } }
        private string _DOC_FileName;
        /// <summary>
        /// File name and path are kept in separate nullable strings, so callers combine them, e.g.
        /// with Path.Combine(DOC_FilePath, DOC_FileName). In .NET Framework, Path.Combine throws
        /// ArgumentNullException if either argument is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string DOC_FileName { get { return _DOC_FileName; } set { SetValue(ref _DOC_FileName, value, "DOC_FileName"); } }
        private string _DOC_FilePath;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string DOC_FilePath { get { return _DOC_FilePath; } set { SetValue(ref _DOC_FilePath, value, "DOC_FilePath"); } }
        private string _DOC_Type;
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true), DataMember]
        public string DOC_Type { get { return _DOC_Type; } set { SetValue(ref _DOC_Type, value, "DOC_Type"); } }
    }
}
