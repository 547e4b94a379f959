// Stand-in for Microsoft SQL Server: the databases it holds, each a SQLite file, and the few
// T-SQL forms the project sends that SQLite does not know (sp_attach_db, sp_detach_db,
// master.dbo.sysdatabases, N'' literals).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// An error that goes back to the client as a TDS ERROR token.
    /// </summary>
    class SqlError : Exception
    {
        public int Number { get; private set; }

        public SqlError(int nNumber, string strMessage) : base(strMessage)
        {
            Number = nNumber;
        }
    }

    /// <summary>
    /// One result set: column names, their TDS kind ('i' integer, 'r' real, 't' text) and rows.
    /// </summary>
    class ResultSet
    {
        public string[] Names;
        public char[] Kinds;
        public List<object[]> Rows = new List<object[]>();
    }

    class Catalog
    {
        /// <summary>
        /// Only a batch that is nothing but one EXEC of sp_attach_db or sp_detach_db reaches these
        /// procedures, where SQL Server would also run them beside other statements.
        /// </summary>
        private static readonly Regex _pProcedure = new Regex(@"^\s*exec(?:ute)?\s+(?:master\.dbo\.)?(sp_attach_db|sp_detach_db)\b(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// SQL Server resolves these prefixes; here they are cut from the text, so
        /// master.dbo.sysdatabases becomes sysdatabases and other.dbo.t becomes other.t.
        /// </summary>
        private static readonly Regex _pSchema = new Regex(@"\b(?:master\.)?dbo\.", RegexOptions.IgnoreCase);
        private static readonly Regex _pUnicodeLiteral = new Regex(@"(?<![\w'])[Nn]'");

        private readonly string _strDataFolder;
        private readonly Dictionary<string, string> _pFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Catalog(string strDataFolder)
        {
            _strDataFolder = strDataFolder;
            Directory.CreateDirectory(strDataFolder);

            // Unlike SQL Server, which records attachments in master, the list of databases lives
            // only in memory and is rebuilt at start from the *.db files here, so an attached file
            // from another folder is forgotten and a detached file in this folder returns after a
            // restart.
            foreach (string strFile in Directory.GetFiles(strDataFolder, "*.db"))
            {
                _pFiles[Path.GetFileNameWithoutExtension(strFile)] = strFile;
            }

            if (!_pFiles.ContainsKey("master"))
            {
                _pFiles["master"] = Path.Combine(strDataFolder, "master.db");
            }
        }

        /// <summary>
        /// Opens a connection to a database the server holds; a login to any other name fails.
        /// </summary>
        public SqliteConnection Open(string strDatabase)
        {
            string strFile;

            lock (_pFiles)
            {
                if (!_pFiles.TryGetValue(strDatabase, out strFile))
                {
                    throw new SqlError(4060, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", strDatabase));
                }
            }

            SqliteConnection pConnection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = strFile, Pooling = false }.ToString());
            pConnection.Open();

            return pConnection;
        }

        /// <summary>
        /// Runs a seed file: "USE name" lines pick (and create) the database for the statements
        /// that follow them.
        /// </summary>
        public void RunSeed(string strSeedFile)
        {
            string strDatabase = "master";
            StringBuilder sbStatements = new StringBuilder();

            foreach (string strLine in File.ReadAllLines(strSeedFile).Concat(new[] { "USE master" }))
            {
                // A USE line naming an unknown database creates it, where SQL Server's USE would
                // fail.
                Match pMatch = Regex.Match(strLine, @"^\s*USE\s+\[?([^\]\s;]+)\]?\s*;?\s*$", RegexOptions.IgnoreCase);

                if (!pMatch.Success)
                {
                    sbStatements.AppendLine(strLine);
                    continue;
                }

                if (sbStatements.ToString().Trim().Length > 0)
                {
                    using (SqliteConnection pConnection = Open(strDatabase))
                    {
                        Execute(pConnection, sbStatements.ToString(), new Dictionary<string, object>(), out _);
                    }
                }

                sbStatements.Clear();
                strDatabase = pMatch.Groups[1].Value;

                lock (_pFiles)
                {
                    if (!_pFiles.ContainsKey(strDatabase))
                    {
                        _pFiles[strDatabase] = Path.Combine(_strDataFolder, strDatabase + ".db");
                    }
                }
            }
        }

        /// <summary>
        /// Runs a batch with its parameters and returns its result sets and the rows it changed.
        /// </summary>
        public List<ResultSet> Execute(SqliteConnection pConnection, string strSql, Dictionary<string, object> pParameters, out int nRecordsAffected)
        {
            List<ResultSet> pResults = new List<ResultSet>();
            Match pProcedure = _pProcedure.Match(strSql);

            if (pProcedure.Success)
            {
                List<object> pArguments = ParseArguments(pProcedure.Groups[2].Value, pParameters);

                if (pProcedure.Groups[1].Value.ToLowerInvariant() == "sp_attach_db")
                {
                    Attach(pArguments);
                }
                else
                {
                    Detach(Convert.ToString(pArguments.FirstOrDefault()));
                }

                nRecordsAffected = -1;
                return pResults;
            }

            strSql = _pUnicodeLiteral.Replace(_pSchema.Replace(strSql, string.Empty), "'");

            // sysdatabases is a temporary table holding only a name column, refilled before each
            // batch that mentions it; SQL Server's view has more columns.
            if (strSql.IndexOf("sysdatabases", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                FillSysDatabases(pConnection);
            }

            try
            {
                using (SqliteCommand pCommand = pConnection.CreateCommand())
                {
                    pCommand.CommandText = strSql;

                    foreach (KeyValuePair<string, object> pParameter in pParameters)
                    {
                        if (strSql.IndexOf(pParameter.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            pCommand.Parameters.AddWithValue(pParameter.Key, pParameter.Value ?? DBNull.Value);
                        }
                    }

                    using (SqliteDataReader pReader = pCommand.ExecuteReader())
                    {
                        do
                        {
                            if (pReader.FieldCount > 0)
                            {
                                pResults.Add(ReadResultSet(pReader));
                            }
                        }
                        while (pReader.NextResult());

                        nRecordsAffected = pReader.RecordsAffected;
                    }
                }
            }
            catch (SqliteException pException)
            {
                // SQLite failures go back as 50000 plus the SQLite error code with SQLite's
                // message, not with the number SQL Server would raise.
                throw new SqlError(50000 + pException.SqliteErrorCode, pException.Message);
            }

            return pResults;
        }

        private static ResultSet ReadResultSet(SqliteDataReader pReader)
        {
            ResultSet pResultSet = new ResultSet { Names = new string[pReader.FieldCount], Kinds = new char[pReader.FieldCount] };

            while (pReader.Read())
            {
                object[] pRow = new object[pReader.FieldCount];
                pReader.GetValues(pRow);
                pResultSet.Rows.Add(pRow);
            }

            // Reported types follow the values rather than the declared type as in SQL Server: a
            // column declared REAL that holds only long values is sent as integer.
            for (int i = 0; i < pReader.FieldCount; i++)
            {
                pResultSet.Names[i] = pReader.GetName(i);

                // The kind follows the values: any text makes text, else any real makes real.
                // A column of nulls only takes its declared type.
                List<object> pValues = pResultSet.Rows.Select(pRow => pRow[i]).Where(pValue => pValue != DBNull.Value).ToList();
                string strDeclared = (pReader.GetDataTypeName(i) ?? string.Empty).ToUpperInvariant();

                if (pValues.Any(pValue => !(pValue is long) && !(pValue is double)))
                {
                    pResultSet.Kinds[i] = 't';
                }
                else if (pValues.Any(pValue => pValue is double) || (pValues.Count == 0 && Regex.IsMatch(strDeclared, "REAL|FLOA|DOUB|NUMERIC|DECIMAL")))
                {
                    pResultSet.Kinds[i] = 'r';
                }
                else if (pValues.Count > 0 || strDeclared.Contains("INT") || strDeclared.Contains("BIT"))
                {
                    pResultSet.Kinds[i] = 'i';
                }
                else
                {
                    pResultSet.Kinds[i] = 't';
                }
            }

            return pResultSet;
        }

        private void FillSysDatabases(SqliteConnection pConnection)
        {
            using (SqliteCommand pCommand = pConnection.CreateCommand())
            {
                pCommand.CommandText = "CREATE TEMP TABLE IF NOT EXISTS sysdatabases (name TEXT); DELETE FROM temp.sysdatabases;";
                pCommand.ExecuteNonQuery();
                pCommand.CommandText = "INSERT INTO temp.sysdatabases (name) VALUES (@name)";

                lock (_pFiles)
                {
                    foreach (string strName in _pFiles.Keys)
                    {
                        pCommand.Parameters.Clear();
                        pCommand.Parameters.AddWithValue("@name", strName);
                        pCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// sp_attach_db @dbname, @filename1, @filename2: every file must exist and the name must be
        /// new; the database then runs on the first file.
        /// </summary>
        private void Attach(List<object> pArguments)
        {
            string strName = Convert.ToString(pArguments.FirstOrDefault());

            lock (_pFiles)
            {
                if (_pFiles.ContainsKey(strName))
                {
                    throw new SqlError(1801, string.Format("Database '{0}' already exists. Choose a different database name.", strName));
                }

                if (pArguments.Count < 2)
                {
                    throw new SqlError(201, "Procedure or function 'sp_attach_db' expects parameter '@filename1', which was not supplied.");
                }

                foreach (string strFile in pArguments.Skip(1).Select(pArgument => Convert.ToString(pArgument)))
                {
                    if (!File.Exists(strFile))
                    {
                        throw new SqlError(5120, string.Format("Unable to open the physical file \"{0}\". Operating system error 2: \"2(The system cannot find the file specified.)\".", strFile));
                    }
                }

                // Only the first file becomes the database; the others are merely checked to
                // exist, unlike SQL Server, which attaches them all.
                _pFiles[strName] = Path.GetFullPath(Convert.ToString(pArguments[1]));
            }
        }

        /// <summary>
        /// sp_detach_db @dbname: the name must be attached; its files stay where they are.
        /// </summary>
        private void Detach(string strName)
        {
            lock (_pFiles)
            {
                // master cannot be detached here and gets the same not-found error as an unknown
                // name.
                if (strName == null || !_pFiles.ContainsKey(strName) || strName.Equals("master", StringComparison.OrdinalIgnoreCase))
                {
                    throw new SqlError(15010, string.Format("The database '{0}' does not exist. Supply a valid database name.", strName));
                }

                _pFiles.Remove(strName);
            }
        }

        private static List<object> ParseArguments(string strArguments, Dictionary<string, object> pParameters)
        {
            List<object> pArguments = new List<object>();

            foreach (Match pMatch in Regex.Matches(strArguments, @"(@\w+)|[Nn]?'((?:[^']|'')*)'"))
            {
                if (pMatch.Groups[1].Success)
                {
                    object pValue;
                    pArguments.Add(pParameters.TryGetValue(pMatch.Groups[1].Value, out pValue) ? pValue : null);
                }
                else
                {
                    pArguments.Add(pMatch.Groups[2].Value.Replace("''", "'"));
                }
            }

            return pArguments;
        }
    }
}
