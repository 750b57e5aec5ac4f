// Replaces the Entity Framework 4 provider of SQL Server Compact (System.Data.SqlServerCe.SqlCeProviderServices and
// its provider manifest): store types of SQL Server Compact, kept in SQLite, and commands made by SqlCeSqlGenerator.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Xml;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Supplies Entity Framework with provider services and a manifest for SQL Server Compact store
    /// types, but its commands come from SqlCeSqlGenerator, not from the library's own SQL Server
    /// Compact generator. Every connection gets the token "4.0", and every token gets the same
    /// manifest. Building that manifest singleton registers SqlCeProviderFactory first. GetEdmType
    /// reads facets from the store usage and otherwise uses the manifest defaults: 4000 for text,
    /// 8000 for binary, 8 for rowversion, Precision 18 and Scale 0. GetStoreType maps text over
    /// 4000, binary over 8000, or an unbounded length to ntext or image.
    /// </summary>
    public sealed class SqlCeProviderServices : DbProviderServices
    {
        public static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(SqlCeSqlGenerator.CreateCommand(commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) { return "4.0"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return SqlCeProviderManifest.Instance; }
    }

    internal sealed class SqlCeProviderManifest : DbXmlEnabledProviderManifest
    {
        internal static readonly SqlCeProviderManifest Instance = Create();

        private static SqlCeProviderManifest Create()
        {
            SqlCeProviderFactory.Register();
            return new SqlCeProviderManifest();
        }

        private const string Xml = @"<?xml version='1.0' encoding='utf-8'?>
<ProviderManifest Namespace='SqlServerCe' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>
  <Types>
    <Type Name='int' PrimitiveTypeKind='Int32' />
    <Type Name='bigint' PrimitiveTypeKind='Int64' />
    <Type Name='smallint' PrimitiveTypeKind='Int16' />
    <Type Name='tinyint' PrimitiveTypeKind='Byte' />
    <Type Name='bit' PrimitiveTypeKind='Boolean' />
    <Type Name='uniqueidentifier' PrimitiveTypeKind='Guid' />
    <Type Name='float' PrimitiveTypeKind='Double' />
    <Type Name='real' PrimitiveTypeKind='Single' />
    <Type Name='datetime' PrimitiveTypeKind='DateTime'>
      <FacetDescriptions><Precision DefaultValue='3' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='numeric' PrimitiveTypeKind='Decimal'>
      <FacetDescriptions><Precision Minimum='1' Maximum='38' DefaultValue='18' Constant='false' /><Scale Minimum='0' Maximum='38' DefaultValue='0' Constant='false' /></FacetDescriptions>
    </Type>
    <Type Name='decimal' PrimitiveTypeKind='Decimal'>
      <FacetDescriptions><Precision Minimum='1' Maximum='38' DefaultValue='18' Constant='false' /><Scale Minimum='0' Maximum='38' DefaultValue='0' Constant='false' /></FacetDescriptions>
    </Type>
    <Type Name='money' PrimitiveTypeKind='Decimal'>
      <FacetDescriptions><Precision DefaultValue='19' Constant='true' /><Scale DefaultValue='4' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='nvarchar' PrimitiveTypeKind='String'>
      <FacetDescriptions><MaxLength Minimum='1' Maximum='4000' DefaultValue='4000' Constant='false' /><Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='nchar' PrimitiveTypeKind='String'>
      <FacetDescriptions><MaxLength Minimum='1' Maximum='4000' DefaultValue='4000' Constant='false' /><Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='true' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='ntext' PrimitiveTypeKind='String'>
      <FacetDescriptions><MaxLength DefaultValue='1073741823' Constant='true' /><Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='varbinary' PrimitiveTypeKind='Binary'>
      <FacetDescriptions><MaxLength Minimum='1' Maximum='8000' DefaultValue='8000' Constant='false' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='binary' PrimitiveTypeKind='Binary'>
      <FacetDescriptions><MaxLength Minimum='1' Maximum='8000' DefaultValue='8000' Constant='false' /><FixedLength DefaultValue='true' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='image' PrimitiveTypeKind='Binary'>
      <FacetDescriptions><MaxLength DefaultValue='1073741823' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions>
    </Type>
    <Type Name='rowversion' PrimitiveTypeKind='Binary'>
      <FacetDescriptions><MaxLength DefaultValue='8' Constant='true' /><FixedLength DefaultValue='true' Constant='true' /></FacetDescriptions>
    </Type>
  </Types>
</ProviderManifest>";

        private SqlCeProviderManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information type throws ProviderIncompatibleException in this stub, including
            // the store schema definition and mapping that the library's provider returns for
            // reading a database schema.
            throw new ProviderIncompatibleException("The SQL Server Compact replacement offers no " + informationType + ".");
        }

        private static T FacetValue<T>(TypeUsage t, string name, T fallback)
        {
            Facet f;
            if (t.Facets.TryGetValue(name, false, out f) && f.Value != null && !f.IsUnbounded && f.Value is T) return (T)f.Value;
            return fallback;
        }

        private static bool Unbounded(TypeUsage t)
        {
            Facet f;
            return !t.Facets.TryGetValue("MaxLength", false, out f) || f.IsUnbounded || f.Value == null;
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            string name = storeType.EdmType.Name.ToLowerInvariant();
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var edm = PrimitiveType.GetEdmPrimitiveType(kind);
            switch (kind)
            {
                case PrimitiveTypeKind.String:
                    if (name == "ntext") return TypeUsage.CreateStringTypeUsage(edm, true, false);
                    return TypeUsage.CreateStringTypeUsage(edm, true, name == "nchar", FacetValue(storeType, "MaxLength", 4000));
                case PrimitiveTypeKind.Binary:
                    if (name == "image") return TypeUsage.CreateBinaryTypeUsage(edm, false);
                    return TypeUsage.CreateBinaryTypeUsage(edm, name != "varbinary", FacetValue(storeType, "MaxLength", name == "rowversion" ? 8 : 8000));
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(edm, FacetValue<byte>(storeType, "Precision", 18), FacetValue<byte>(storeType, "Scale", 0));
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edm, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var store = StoreTypeNameToStorePrimitiveType;
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(store["bit"]);
                case PrimitiveTypeKind.Byte: return TypeUsage.CreateDefaultTypeUsage(store["tinyint"]);
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(store["smallint"]);
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(store["int"]);
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(store["bigint"]);
                case PrimitiveTypeKind.Guid: return TypeUsage.CreateDefaultTypeUsage(store["uniqueidentifier"]);
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(store["float"]);
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(store["real"]);
                case PrimitiveTypeKind.DateTime: return TypeUsage.CreateDefaultTypeUsage(store["datetime"]);
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(store["numeric"], FacetValue<byte>(edmType, "Precision", 18), FacetValue<byte>(edmType, "Scale", 0));
                case PrimitiveTypeKind.String:
                {
                    bool fixedLength = FacetValue(edmType, "FixedLength", false);
                    if (Unbounded(edmType) || FacetValue(edmType, "MaxLength", 0) > 4000) return TypeUsage.CreateStringTypeUsage(store["ntext"], true, false);
                    return TypeUsage.CreateStringTypeUsage(store[fixedLength ? "nchar" : "nvarchar"], true, fixedLength, FacetValue(edmType, "MaxLength", 4000));
                }
                case PrimitiveTypeKind.Binary:
                {
                    bool fixedLength = FacetValue(edmType, "FixedLength", false);
                    if (Unbounded(edmType) || FacetValue(edmType, "MaxLength", 0) > 8000) return TypeUsage.CreateBinaryTypeUsage(store["image"], false);
                    return TypeUsage.CreateBinaryTypeUsage(store[fixedLength ? "binary" : "varbinary"], fixedLength, FacetValue(edmType, "MaxLength", 8000));
                }
                default:
                    throw new NotSupportedException("SQL Server Compact has no store type for " + kind + ".");
            }
        }
    }
}
