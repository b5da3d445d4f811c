// Stand-in for an EF6 provider for MariaDB, which no registry here serves: connections from
// MySqlConnector, a manifest for int, smallint and string, and a naive SQL generator for the trees
// that the site's queries make. Constants are sent as parameters.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Xml;
using MySqlConnector;

namespace MariaDb.EntityFramework
{
    public class MariaDbConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new MySqlConnection(nameOrConnectionString);
        }
    }

    public class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "MariaDB";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MariaDbManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new MySqlCommand();
            // Only query trees are handled here. EF6 also passes insert, update and delete trees
            // to this method when changes are saved, and this cast throws on them, so this
            // provider can only read.
            command.CommandText = new SqlWriter(command).Write(((DbQueryCommandTree)commandTree).Query);
            return this.CreateCommandDefinition(command);
        }
    }

    internal class MariaDbManifest : DbXmlEnabledProviderManifest
    {
        private const string Xml = "<ProviderManifest Namespace='MariaDB' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
            + "<Type Name='int' PrimitiveTypeKind='Int32'/><Type Name='smallint' PrimitiveTypeKind='Int16'/>"
            + "<Type Name='varchar' PrimitiveTypeKind='String'><FacetDescriptions><MaxLength Minimum='1' Maximum='65535' DefaultValue='65535' Constant='false'/>"
            + "<Unicode DefaultValue='true' Constant='true'/><FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type></Types></ProviderManifest>";

        public MariaDbManifest()
            : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return Usage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            return Usage(this.GetStoreTypes().First(t => t.PrimitiveTypeKind == ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            return null;
        }

        private static TypeUsage Usage(PrimitiveType type)
        {
            return type.PrimitiveTypeKind == PrimitiveTypeKind.String
                ? TypeUsage.CreateStringTypeUsage(type, true, false)
                : TypeUsage.CreateDefaultTypeUsage(type);
        }
    }

    /// <summary>
    /// Each relational node becomes a SELECT over its input as a derived table. A sort under a
    /// projection is written into the projection's SELECT, since MariaDB drops the ORDER BY of a
    /// derived table.
    /// </summary>
    internal class SqlWriter
    {
        /// <summary>
        /// Only these four operators are mapped. Any other binary kind, such as less-than, fails
        /// here with a KeyNotFoundException, whereas a full provider writes SQL for every
        /// comparison.
        /// </summary>
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " },
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " }
        };

        private readonly MySqlCommand command;
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        internal SqlWriter(MySqlCommand command)
        {
            this.command = command;
        }

        internal string Write(DbExpression expression)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Quote(scan.Target.Schema) + "." + Quote(scan.Target.Table);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + this.From(filter.Input) + " WHERE " + this.Write(filter.Predicate);
                case DbProjectExpression project when project.Input.Expression is DbSortExpression sort:
                    this.aliases[project.Input.VariableName] = sort.Input.VariableName;
                    return this.Select(project.Projection) + " FROM " + this.From(sort.Input) + this.OrderBy(sort);
                case DbProjectExpression project:
                    return this.Select(project.Projection) + " FROM " + this.From(project.Input);
                case DbDistinctExpression distinct:
                    return "SELECT DISTINCT * FROM (" + this.Write(distinct.Argument) + ") AS `distinct`";
                case DbPropertyExpression property:
                    return this.Write(property.Instance) + "." + Quote(property.Property.Name);
                case DbVariableReferenceExpression variable:
                    string alias;
                    return Quote(this.aliases.TryGetValue(variable.VariableName, out alias) ? alias : variable.VariableName);
                case DbNotExpression not:
                    return "NOT (" + this.Write(not.Argument) + ")";
                case DbIsNullExpression isNull:
                    return "(" + this.Write(isNull.Argument) + " IS NULL)";
                case DbBinaryExpression binary:
                    return "(" + this.Write(binary.Left) + Operators[binary.ExpressionKind] + this.Write(binary.Right) + ")";
                case DbFunctionExpression function when function.Function.Name == "Length":
                    return "CHAR_LENGTH(" + this.Write(function.Arguments[0]) + ")";
                case DbConstantExpression constant:
                    string name = "@p" + this.command.Parameters.Count;
                    this.command.Parameters.AddWithValue(name, constant.Value);
                    return name;
                default:
                    throw new NotSupportedException(expression.ExpressionKind.ToString());
            }
        }

        private static string Quote(string name)
        {
            return "`" + name + "`";
        }

        private string From(DbExpressionBinding input)
        {
            return "(" + this.Write(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        private string Select(DbExpression projection)
        {
            var row = (DbNewInstanceExpression)projection;
            return "SELECT " + string.Join(", ", ((RowType)row.ResultType.EdmType).Properties
                .Select((column, i) => this.Write(row.Arguments[i]) + " AS " + Quote(column.Name)));
        }

        private string OrderBy(DbSortExpression sort)
        {
            return " ORDER BY " + string.Join(", ", sort.SortOrder.Select(key => this.Write(key.Expression) + (key.Ascending ? "" : " DESC")));
        }
    }
}
