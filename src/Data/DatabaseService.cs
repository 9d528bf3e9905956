/*
 * Keeps messages and members in one SQLite file, opening a fresh connection for each call and
 * closing it when the call returns. Readers map rows to MessageModel and MemberModel, turning NULL
 * text into null and 0/1 integers into bools. Writers go through Execute, and each batch save runs
 * in one transaction.
 */
using System.Collections.Generic;
using Microsoft.Data.Sqlite;
using WelveFen.Models;

namespace WelveFen.Data
{
    /// <summary>
    /// The local SQLite store of messages and members. The schema is created on first open.
    /// </summary>
    public class DatabaseService
    {
        private readonly string _connectionString;

        public DatabaseService(string path)
        {
            // The builder quotes the path where needed, so spaces or semicolons in it stay part of
            // the Data Source.
            _connectionString = new SqliteConnectionStringBuilder { DataSource = path }.ToString();
            using var conn = Open();
            // IF NOT EXISTS leaves existing tables and rows alone on later starts. NOCASE on code
            // makes "abc" and "ABC" one key, and isread and isflag start at 0.
            Execute(conn, @"CREATE TABLE IF NOT EXISTS messages (
                oid INTEGER PRIMARY KEY, msgfrom TEXT, msgto TEXT, msg TEXT, dt TEXT,
                isread INTEGER NOT NULL DEFAULT 0, isflag INTEGER NOT NULL DEFAULT 0);
                CREATE TABLE IF NOT EXISTS members (
                code TEXT PRIMARY KEY COLLATE NOCASE, name TEXT, city TEXT, state TEXT);");
        }

        /// <summary>
        /// With includeFlagged false every message is returned; with it true, only those whose
        /// flag equals isFlagged.
        /// </summary>
        public List<MessageModel> GetAllMessages(bool includeFlagged, bool isFlagged)
        {
            using var conn = Open();
            using var cmd = conn.CreateCommand();
            // The WHERE clause is appended only when includeFlagged is true, and ORDER BY oid
            // returns ascending oids, e.g. 1, 2, 3, 5.
            cmd.CommandText = "SELECT oid, msgfrom, msgto, msg, dt, isread, isflag FROM messages"
                + (includeFlagged ? " WHERE isflag = $flag" : "") + " ORDER BY oid";
            cmd.Parameters.AddWithValue("$flag", isFlagged ? 1 : 0);
            var list = new List<MessageModel>();
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                // isread and isflag are NOT NULL, so GetInt64 always gets a number, and any
                // nonzero value reads as true.
                list.Add(new MessageModel
                {
                    oid = r.GetInt64(0),
                    msgfrom = r.IsDBNull(1) ? null : r.GetString(1),
                    msgto = r.IsDBNull(2) ? null : r.GetString(2),
                    msg = r.IsDBNull(3) ? null : r.GetString(3),
                    dt = r.IsDBNull(4) ? null : r.GetString(4),
                    isread = r.GetInt64(5) != 0,
                    isflag = r.GetInt64(6) != 0
                });
            }
            return list;
        }

        public List<MemberModel> GetAllMembers()
        {
            using var conn = Open();
            using var cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT code, name, city, state FROM members ORDER BY code";
            var list = new List<MemberModel>();
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                // code is read without a null check, because SaveMembers writes only nonblank
                // codes.
                list.Add(new MemberModel
                {
                    code = r.GetString(0),
                    name = r.IsDBNull(1) ? null : r.GetString(1),
                    city = r.IsDBNull(2) ? null : r.GetString(2),
                    state = r.IsDBNull(3) ? null : r.GetString(3)
                });
            }
            return list;
        }

        public void MarkMessageRead(long oid)
        {
            using var conn = Open();
            Execute(conn, "UPDATE messages SET isread = 1 WHERE oid = $oid", ("$oid", oid));
        }

        public void MarkMessageFlag(long oid, bool flag)
        {
            using var conn = Open();
            Execute(conn, "UPDATE messages SET isflag = $flag WHERE oid = $oid", ("$flag", flag ? 1 : 0), ("$oid", oid));
        }

        /// <summary>
        /// Stores messages from the server. A message already stored keeps its local read and
        /// flag marks.
        /// </summary>
        public void SaveMessages(IEnumerable<MessageModel> messages)
        {
            using var conn = Open();
            // If an insert throws, the transaction is never committed, and disposing it at the end
            // of the method discards the whole batch.
            using var tx = conn.BeginTransaction();
            foreach (var m in messages)
            {
                // INSERT OR IGNORE skips an oid already stored, so a row received again keeps its
                // local isread and isflag and its stored text. For example, oid 2 marked read
                // locally stays read even when the server sends it as unread.
                Execute(conn, "INSERT OR IGNORE INTO messages (oid, msgfrom, msgto, msg, dt, isread, isflag) VALUES ($oid, $from, $to, $msg, $dt, $read, $flag)",
                    ("$oid", m.oid), ("$from", m.msgfrom), ("$to", m.msgto), ("$msg", m.msg), ("$dt", m.dt),
                    ("$read", m.isread ? 1 : 0), ("$flag", m.isflag ? 1 : 0));
            }
            tx.Commit();
        }

        public void SaveMembers(IEnumerable<MemberModel> members)
        {
            using var conn = Open();
            using var tx = conn.BeginTransaction();
            foreach (var m in members)
            {
                // code is the key, so a member with a null or blank code is dropped.
                if (string.IsNullOrWhiteSpace(m.code)) continue;
                // INSERT OR REPLACE rewrites the whole row with the server's values. Under NOCASE,
                // an incoming "def" replaces a stored "DEF" along with its spelling.
                Execute(conn, "INSERT OR REPLACE INTO members (code, name, city, state) VALUES ($code, $name, $city, $state)",
                    ("$code", m.code), ("$name", m.name), ("$city", m.city), ("$state", m.state));
            }
            tx.Commit();
        }

        private SqliteConnection Open()
        {
            var conn = new SqliteConnection(_connectionString);
            conn.Open();
            return conn;
        }

        private static void Execute(SqliteConnection conn, string sql, params (string name, object? value)[] args)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // A null value is bound as DBNull.Value so the column receives SQL NULL.
            foreach (var (name, value) in args)
                cmd.Parameters.AddWithValue(name, value ?? System.DBNull.Value);
            cmd.ExecuteNonQuery();
        }
    }
}
