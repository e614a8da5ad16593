/*
 * Runs a SQL query against MySQL through Dapper and returns the rows mapped to a caller-chosen
 * type.
 */
using Dapper;
using MySql.Data.MySqlClient;
    using System.Collections.Generic;
    using System.Linq;

namespace ELNEBEX.DataAccess
{
    public class getDataDapper
    {
        /// <summary>
        /// Captured once, when the class is first used; later changes to Helper.ConnectionString
        /// are not seen.
        /// </summary>
        private static string connectionString = Helper.ConnectionString;

        /// <summary>
        /// T is the row type Dapper maps each result row into; U is an object whose properties
        /// supply the SQL's named parameters.
        /// </summary>
        public static List<T> LoadList<T,U>(string sql, U parameters)
        {
            // A new connection is created per call and disposed when the using block ends; Dapper
            // opens it for the query.
            using (System.Data.IDbConnection connection = new MySqlConnection(connectionString))
            {
                var returnList = new List<T>();
                try
                {
                    returnList = connection.Query<T>(sql, parameters).ToList();
                }
                catch 
                {
                    // Query errors are rethrown unchanged, so callers never get a partial or empty
                    // list in place of a failure.
                    throw;
                }
                return returnList;
            }
        }

    }
}
