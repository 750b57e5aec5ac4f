// Replaces System.Data.SqlServerCe.SqlCeTransaction (SQL Server Compact): a SQLite transaction.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }

        public new SqlCeConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        /// <summary>
        /// Always reports ReadCommitted here; SQL Server Compact reports the level the transaction
        /// began with.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }
}
