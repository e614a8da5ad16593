using Dapper;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ELNEBEX.DataAccess
{
    /// <summary>
    /// Dapper over the program's MySQL database (Helper.ConnectionString), as getDataDapper does.
    /// The trailing string of each call names the caller's data set and is not used for the query.
    /// A failed read throws, as in getDataDapper; a failed table read or change gives an empty table (or 0 rows changed).
    /// </summary>
    public class DapperAccess
    {
        /// <summary>The folder of this computer's own data (".../Database/"); documents go to its parent.</summary>
        public static string LocalDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ELNEBEX", "Database") + "/";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static List<T> getDataSimpleMySQL<T, P>(string sql, P parameters, string dataName = "")
        {
            using (IDbConnection connection = new MySqlConnection(Helper.ConnectionString))
            {
                return connection.Query<T>(sql, parameters).ToList();
            }
        }

        public static Task<List<T>> getDataMySQL<T, P>(string sql, P parameters, string dataName = "")
        {
            return Task.FromResult(getDataSimpleMySQL<T, P>(sql, parameters, dataName));
        }

        public static DataTable dt_getMySQL(string sql, string dataName = "")
        {
            DataTable dt = new DataTable();
            try
            {
                using (var da = new MySqlDataAdapter(sql, Helper.ConnectionString))
                {
                    da.Fill(dt);
                }
            }
            catch
            {
            }
            return dt;
        }

        /// <summary>Runs the statement once, or once per item when the parameters are a list; gives the rows changed.</summary>
        public static Task<int> updateDataWithParamsMySQL<T>(string sql, T parameters, string dataName = "")
        {
            using (IDbConnection connection = new MySqlConnection(Helper.ConnectionString))
            {
                try
                {
                    return Task.FromResult(connection.Execute(sql, parameters));
                }
                catch
                {
                    return Task.FromResult(0);
                }
            }
        }

        public static int updateDataSQLMySQL(string sql, string dataName = "")
        {
            return updateDataWithParamsMySQL<object>(sql, null, dataName).Result;
        }

        /// <summary>Creates each table in turn; a table that is already there is left as it is.</summary>
        public static void create_base_tables(List<string> createStatements)
        {
            foreach (string createStatement in createStatements)
            {
                updateDataSQLMySQL(createStatement);
            }
        }

        /// <summary>The same access, for the callers that reach it as DapperAccess.DAccess.</summary>
        public static class DAccess
        {
            public static List<T> getDataSimple<T, P>(string sql, P parameters, string dataName = "") => getDataSimpleMySQL<T, P>(sql, parameters, dataName);

            public static int updateDataWithParams<T>(string sql, T parameters, string dataName = "") => updateDataWithParamsMySQL(sql, parameters, dataName).Result;
        }
    }
}
