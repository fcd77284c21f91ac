// Stand-in for the EF6 PostgreSQL provider (EntityFramework6.Npgsql), which is not served: the provider services
// that EF finds through App.config (<provider invariantName="Npgsql" type="Npgsql.NpgsqlServices, EntityFramework6.Npgsql" />)
// and that hand EF's commands on to the served ADO.NET driver Npgsql 4.1.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;

namespace Npgsql
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        // EF takes the provider from this field when App.config names the type.
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        static readonly NpgsqlProviderManifest Manifest = new NpgsqlProviderManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var cmd = new NpgsqlCommand();
            // The tree's own parameters (LINQ's closure values, function import arguments): EF sets their values by name.
            foreach (var p in commandTree.Parameters)
                cmd.Parameters.Add(new NpgsqlParameter(p.Key, NpgsqlSqlGenerator.DbType(p.Value)));
            try { cmd.CommandText = NpgsqlSqlGenerator.Generate(commandTree, cmd); }
            catch (NotSupportedException ex) { throw new NotSupportedException(ex.Message + " in\n" + commandTree, ex); }   // shows the shape
            return CreateCommandDefinition(cmd);
        }

        // Database-first models take the token from the SSDL (ProviderManifestToken="15"); code-first asks here.
        protected override string GetDbProviderManifestToken(DbConnection connection) => "15";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Manifest;

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection) =>
            throw new NotSupportedException("Npgsql provider: the database is created by db/schema.sql");
    }
}
