// Replaces System.Data.SqlServerCe.SqlCeDataAdapter and SqlCeCommandBuilder (SQL Server Compact): fill and update
// DataSets through SqlCeCommand.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection) { SelectCommand = new SqlCeCommand(selectCommandText, connection); }
        public SqlCeDataAdapter(string selectCommandText, string connectionString) : this(selectCommandText, new SqlCeConnection(connectionString)) { }

        public new SqlCeCommand SelectCommand { get { return (SqlCeCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new SqlCeCommand InsertCommand { get { return (SqlCeCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new SqlCeCommand UpdateCommand { get { return (SqlCeCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new SqlCeCommand DeleteCommand { get { return (SqlCeCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }
    }

    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        public SqlCeCommandBuilder() { QuotePrefix = "["; QuoteSuffix = "]"; }
        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) : this() { DataAdapter = adapter; }

        public new SqlCeCommand GetInsertCommand() { return (SqlCeCommand)base.GetInsertCommand(); }
        public new SqlCeCommand GetUpdateCommand() { return (SqlCeCommand)base.GetUpdateCommand(); }
        public new SqlCeCommand GetDeleteCommand() { return (SqlCeCommand)base.GetDeleteCommand(); }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) { return "@p" + parameterOrdinal; }
        protected override string GetParameterName(string parameterName) { return "@" + parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return "@p" + parameterOrdinal; }
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
    }
}
