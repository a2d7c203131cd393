using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace FTIdent
{
    /// <summary>
    /// Looks ident codes up in a local SQLite variants database (X_VARIANTS.db, X_VARIANTS2D.db).
    /// Each row of the table maps an ident code, for one domain (empty for the main database),
    /// to its symbol list and its type of symbol:
    ///   ident TEXT, domain TEXT, symbols TEXT, tos TEXT
    /// The database is opened through the ADO.NET SQLite provider the runtime registers
    /// (System.Data.SQLite, or Mono.Data.Sqlite under Mono).
    /// </summary>
    public class IdentDatabase
    {
        static readonly string[] providers = { "System.Data.SQLite", "Mono.Data.Sqlite" };

        readonly string dbPath;
        readonly string table;
        string lastTos;

        /// <summary>A missing database file throws FileNotFoundException unless create is set.</summary>
        public IdentDatabase(string db_path, string table_name, bool create)
        {
            if (!create && !File.Exists(db_path))
                throw new FileNotFoundException("Variants database not found.", db_path);
            dbPath = db_path;
            table = table_name;
        }

        static DbProviderFactory Factory()
        {
            foreach (string name in providers)
            {
                try
                {
                    return DbProviderFactories.GetFactory(name);
                }
                catch
                {
                }
            }
            throw new NotSupportedException("No SQLite data provider is installed.");
        }

        DbConnection Open()
        {
            DbConnection connection = Factory().CreateConnection();
            connection.ConnectionString = "Data Source=" + dbPath + ";Version=3;Read Only=True";
            connection.Open();
            return connection;
        }

        /// <summary>Symbol list of the ident code in the main database, or null.</summary>
        public string GetSymbols(string ident_code)
        {
            return GetSymbols(ident_code, "");
        }

        /// <summary>
        /// Symbol list of the ident code for the domain, or null. The type of symbol of the row
        /// found is kept for GetLastTypeOfSymbol.
        /// </summary>
        public string GetSymbols(string ident_code, string domain)
        {
            lastTos = null;
            if (string.IsNullOrEmpty(ident_code)) return null;
            using (DbConnection connection = Open())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT symbols, tos FROM " + table + " WHERE ident = @ident AND domain = @domain";
                AddParameter(command, "@ident", ident_code);
                AddParameter(command, "@domain", domain ?? "");
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read()) return null;
                    lastTos = reader.IsDBNull(1) ? null : reader.GetValue(1).ToString();
                    return reader.IsDBNull(0) ? null : reader.GetValue(0).ToString();
                }
            }
        }

        /// <summary>Type of symbol of the last ident code found, or null.</summary>
        public string GetLastTypeOfSymbol()
        {
            return lastTos;
        }

        static void AddParameter(DbCommand command, string name, string value)
        {
            DbParameter p = command.CreateParameter();
            p.ParameterName = name;
            p.DbType = DbType.String;
            p.Value = value;
            command.Parameters.Add(p);
        }
    }

    public class IdentSql : IdentDatabase
    {
        public IdentSql(string db_path, string table_name, bool create)
            : base(db_path, table_name, create)
        {
        }
    }
}
