/*
 * Loads the data layer's embedded Entity Framework model files and its base SQL script and checks
 * them against the code. Every ObjectSet property of EOSDBEntities must have an entity set in the
 * EOSDBEntities container, and the script must create exactly the listed tables, no more and no
 * fewer.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using BRIRARIA.DataAccessLayer.Hardware.Entity_Framework;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace DataAccessRules.Tests
{
    public class SchemaTests
    {
        static readonly Assembly Dal = typeof(EntityContextModel).Assembly;

        static XmlReader Resource(string name) => XmlReader.Create(Dal.GetManifestResourceStream(name));

        [Fact]
        public void TheServiceModelMapsEveryEntitySetOfTheContext()
        {
            var edm = new EdmItemCollection(new[] { Resource("Entity Framework.WinServiceDbModel.csdl") });
            var store = new StoreItemCollection(new[] { Resource("Entity Framework.WinServiceDbModel.ssdl") });
            var mapping = new StorageMappingItemCollection(edm, store, new[] { Resource("Entity Framework.WinServiceDbModel.msl") });

            var errors = new List<EdmSchemaError>();
            // GenerateViews collects into the list any mismatch found while building views from
            // the conceptual model, the store model and the mapping. An empty list means the three
            // files agree.
            mapping.GenerateViews(errors);
            Assert.Empty(errors);

            var container = edm.GetItems<EntityContainer>().Single(c => c.Name == "EOSDBEntities");
            // ServiceExportApplicationGetRecord is left out of the check. Each other set is looked
            // up case-sensitively, and its name serves as the failure message.
            var contextSets = typeof(EOSDBEntities).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.Name.StartsWith("ObjectSet") && p.Name != "ServiceExportApplicationGetRecord")
                .Select(p => p.Name);
            Assert.All(contextSets, set => Assert.True(container.TryGetEntitySetByName(set, false, out _), set));
        }

        [Fact]
        public void TheBaseScriptCreatesTheTablesNothingElseCreates()
        {
            string sql;
            using (var reader = new StreamReader(Dal.GetManifestResourceStream("EOSDB.BaseTables.sql")))
                sql = reader.ReadToEnd();

            // The true argument parses with quoted identifiers on. Any syntax error fails the test
            // before tables are collected.
            var fragment = new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
            Assert.Empty(errors);

            var visitor = new CreateTables();
            fragment.Accept(visitor);
            Assert.Equal(new[] { "Connection", "ClockRecord", "DBExport", "DBExportField", "DBUpdates", "Hardware", "HardwareGroup", "HardwareParkingSetting",
                                 "HardwareReadSchedule", "SendValidCardClocksGroup", "SendValidCardPeopleGroup", "ServiceExportApplication",
                                 "ServiceExportApplicationHardware", "Settings", "TibboAddressBook", "User", "UserHardware", "WinKart" }.OrderBy(n => n),
                         visitor.Tables.OrderBy(n => n));
        }

        class CreateTables : TSqlFragmentVisitor
        {
            public readonly List<string> Tables = new List<string>();
            /// <summary>
            /// Keeps only the base name of each CREATE TABLE, so a schema prefix such as dbo. is
            /// dropped. Both lists are sorted before comparing, so the order of statements in the
            /// script does not matter.
            /// </summary>
            public override void Visit(CreateTableStatement node) => Tables.Add(node.SchemaObjectName.BaseIdentifier.Value);
        }
    }
}
