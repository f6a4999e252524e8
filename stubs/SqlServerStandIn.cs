// Stand-in for the SQL Server client: the program's SQL (SQL Server dialect) runs on PostgreSQL here.
// A DbProviderFactory registered in App.config whose connection is Npgsql's and whose command rewrites
// the two SQL Server forms the program sends: "exec NAME args" -> "select * from NAME(args)" and
// "select top N ..." -> "select ... limit N". Everything else goes to Npgsql unchanged.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Stubs
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() { return new NpgsqlConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerStandInCommand(); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
    }

    public sealed class SqlServerStandInCommand : DbCommand
    {
        private static readonly Regex ExecForm = new Regex(@"^\s*exec\s+([\w\.]+)\s*(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex TopForm = new Regex(@"^(\s*select\s+)top\s+(\d+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private readonly NpgsqlCommand oCmd = new NpgsqlCommand();

        private static string Rewrite(string sSQL)
        {
            Match m = ExecForm.Match(sSQL ?? "");
            if (m.Success) return "select * from " + m.Groups[1].Value + "(" + m.Groups[2].Value + ")";
            m = TopForm.Match(sSQL ?? "");
            if (m.Success) return m.Groups[1].Value + m.Groups[3].Value + " limit " + m.Groups[2].Value;
            return sSQL;
        }

        /// <summary>
        /// The getter returns the rewritten text, so after setting "select top 5 ..." it reads
        /// "select ... limit 5", whereas SqlCommand gives back the text exactly as it was set.
        /// </summary>
        public override string CommandText { get { return oCmd.CommandText; } set { oCmd.CommandText = Rewrite(value); } }
        public override int CommandTimeout { get { return oCmd.CommandTimeout; } set { oCmd.CommandTimeout = value; } }
        public override CommandType CommandType { get { return oCmd.CommandType; } set { oCmd.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return oCmd.UpdatedRowSource; } set { oCmd.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return oCmd.Connection; } set { oCmd.Connection = (NpgsqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return oCmd.Parameters; } }
        protected override DbTransaction DbTransaction { get { return oCmd.Transaction; } set { oCmd.Transaction = (NpgsqlTransaction)value; } }
        public override void Cancel() { oCmd.Cancel(); }
        public override int ExecuteNonQuery() { return oCmd.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return oCmd.ExecuteScalar(); }
        public override void Prepare() { oCmd.Prepare(); }
        protected override DbParameter CreateDbParameter() { return oCmd.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return oCmd.ExecuteReader(behavior); }
        protected override void Dispose(bool disposing) { if (disposing) oCmd.Dispose(); base.Dispose(disposing); }
    }
}
