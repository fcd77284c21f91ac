// Stand-in for the EF6 PostgreSQL provider (EntityFramework6.Npgsql), which is not served: the provider manifest
// (store types of NpgsqlProviderManifest.xml, their EDM types and back, LIKE escaping).
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace Npgsql
{
    public sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public const char LikeEscape = '\\';

        public NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("Npgsql.NpgsqlProviderManifest.xml")))
        {
        }

        // Only the schema-discovery tools ask for these.
        protected override XmlReader GetDbInformation(string informationType)
        {
            // In this stub every information type throws NotSupportedException, unlike the real
            // Npgsql manifest, which returns readers for the store schema definition and store
            // schema mapping.
            throw new NotSupportedException("Npgsql provider: no " + informationType);
        }

        // Store type of the SSDL -> EDM type, keeping the facets the SSDL gives.
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var name = storeType.EdmType.Name;
            var edm = StoreTypeNameToEdmPrimitiveType[name];
            switch (edm.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    var len = Facet(storeType, "MaxLength");
                    return len == null || name == "text"
                        ? TypeUsage.CreateStringTypeUsage(edm, true, name == "bpchar")
                        : TypeUsage.CreateStringTypeUsage(edm, true, name == "bpchar", (int)len);
                case PrimitiveTypeKind.Decimal:
                    var p = Facet(storeType, "Precision");
                    var s = Facet(storeType, "Scale");
                    return p == null ? TypeUsage.CreateDecimalTypeUsage(edm) : TypeUsage.CreateDecimalTypeUsage(edm, (byte)p, (byte)(s ?? (byte)0));
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edm, (byte?)Facet(storeType, "Precision"));
                case PrimitiveTypeKind.DateTimeOffset:
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(edm, (byte?)Facet(storeType, "Precision"));
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(edm, (byte?)Facet(storeType, "Precision"));
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }

        // EDM type -> store type (code-first and EF's own models ask for it).
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var store = StoreTypeNameToStorePrimitiveType[StoreTypeName(kind)];
            switch (kind)
            {
                // This stub ignores the FixedLength facet, so a fixed-length EDM string still maps
                // to varchar, or to text when no MaxLength is given. The real Npgsql manifest maps
                // it to bpchar.
                case PrimitiveTypeKind.String:
                    var len = Facet(edmType, "MaxLength");
                    return len == null ? TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["text"], true, false)
                        : TypeUsage.CreateStringTypeUsage(store, true, false, (int)len);
                case PrimitiveTypeKind.Decimal:
                    var p = Facet(edmType, "Precision");
                    return p == null ? TypeUsage.CreateDecimalTypeUsage(store) : TypeUsage.CreateDecimalTypeUsage(store, (byte)p, (byte)(Facet(edmType, "Scale") ?? (byte)0));
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(store, null);
                case PrimitiveTypeKind.DateTimeOffset:
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(store, null);
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(store, null);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(store, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(store);
            }
        }

        // The PostgreSQL type that holds values of an EDM kind (also used for casts and typed NULLs).
        public static string StoreTypeName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "varchar";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("Npgsql provider: no PostgreSQL type for " + kind);
            }
        }

        static object Facet(TypeUsage type, string name)
        {
            return type.Facets.TryGetValue(name, false, out var f) && !f.IsUnbounded ? f.Value : null;
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = LikeEscape;
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            return argument.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
        }

        public override bool SupportsInExpression()
        {
            return true;
        }
    }
}
