/*
 * Polls the MySQL process list for statements that have run 15 seconds or longer and logs one
 * warning per such session through PipelineDiagnostics. Start arms a timer that runs CheckDatabase
 * after 30 seconds and then every minute. Each run opens its own connection and reads the matching
 * sessions. It warns only about ids not yet in AlertedSessions, then drops the ids that are no
 * longer long-running. Any failure is logged as an error inside the timer callback and goes no
 * further.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MySql.Data.MySqlClient;

namespace ELNEBEX.BusinessLogic.Diagnostics
{
    internal static class DatabaseHealthMonitor
    {
        private const int LongRunningQuerySeconds = 15;
        private static readonly TimeSpan InitialCheckDelay = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan CheckInterval = TimeSpan.FromMinutes(1);
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Ids already warned about, guarded by SyncRoot. Example: session 42 found at one run is
        /// warned about. It is skipped at the next run while it is still listed and removed once it
        /// is absent, so a later long statement on 42 warns again.
        /// </summary>
        private static readonly HashSet<long> AlertedSessions = new HashSet<long>();
        private static Timer timer;
        private static int checkInProgress;

        public static void Start()
        {
            if (timer != null)
                return;

            timer = new Timer(CheckDatabase, null, InitialCheckDelay, CheckInterval);
        }

        private static void CheckDatabase(object state)
        {
            // Atomic swap from 0 to 1. If an earlier run still holds the flag because it outlasted
            // the one-minute interval, this tick is skipped instead of running alongside it.
            if (Interlocked.CompareExchange(ref checkInProgress, 1, 0) != 0)
                return;

            try
            {
                var activeLongRunningSessions = new HashSet<long>();
                // With pooling off, the probe gets a separate connection that is closed at
                // dispose. The 5 second open timeout and the 10 second command timeout limit how
                // long a stalled server can hold one run.
                var connectionStringBuilder = new MySqlConnectionStringBuilder(Helper.ConnectionString)
                {
                    Pooling = false,
                    ConnectionTimeout = 5,
                };

                using (var connection = new MySqlConnection(connectionStringBuilder.ConnectionString))
                {
                    connection.Open();

                    using (var cmd = new MySqlCommand(
                        @"SELECT ID, TIME, COALESCE(STATE, ''), COALESCE(INFO, '')
                          FROM information_schema.processlist
                          WHERE COMMAND NOT IN ('Sleep', 'Daemon')
                            AND ID <> CONNECTION_ID()
                            AND INFO IS NOT NULL
                            AND TRIM(INFO) <> ''
                            AND COALESCE(STATE, '') <> 'Waiting on empty queue'
                            AND TIME >= @minimumSeconds", connection))
                    {
                        cmd.CommandTimeout = 10;
                        cmd.Parameters.AddWithValue("@minimumSeconds", LongRunningQuerySeconds);

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                long id = reader.GetInt64(0);
                                // Added before the duplicate check, so sessions already warned
                                // about still count as active and survive the trim below.
                                activeLongRunningSessions.Add(id);

                                lock (SyncRoot)
                                {
                                    if (!AlertedSessions.Add(id))
                                        continue;
                                }

                                PipelineDiagnostics.Warning(
                                    "Database.LongRunningQuery",
                                    string.Format(
                                        "Session={0}; Seconds={1}; ",
                                        id,
                                        reader.GetInt32(1)) +
                                    "State=" + reader.GetString(2) +
                                    "; SQL=" + SummarizeSql(reader.GetString(3)));
                            }
                        }
                    }
                }

                lock (SyncRoot)
                {
                    // Skipped when an exception ends the run, so ids stay in the set until a later
                    // run completes.
                    AlertedSessions.RemoveWhere(id => !activeLongRunningSessions.Contains(id));
                }
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Database.HealthCheck", ex);
            }
            finally
            {
                Interlocked.Exchange(ref checkInProgress, 0);
            }
        }

        /// <summary>
        /// Replaces each single-quoted literal, including ones with doubled quotes inside, with
        /// '?'. It then collapses runs of whitespace to one space and cuts the result to 300
        /// characters. Example: "SELECT *\n  FROM t WHERE n = 'a''b'" becomes "SELECT * FROM t
        /// WHERE n = '?'".
        /// </summary>
        private static string SummarizeSql(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
                return "";

            string compact = System.Text.RegularExpressions.Regex.Replace(sql, @"'(?:''|[^'])*'", "'?'");
            compact = System.Text.RegularExpressions.Regex.Replace(compact, @"\s+", " ").Trim();

            if (compact.Length > 300)
                return compact.Substring(0, 300);

            return compact;
        }
    }
}
