/*
 * Appends tab-separated diagnostic lines to load-document-pipeline.log, in ELNEBEX\Logs under the
 * user's local application data folder. Error and Warning write at once with an elapsed time of 0.
 * Measure returns a TimedOperation whose Dispose writes a TIMING line with the milliseconds since
 * it was created, so it wraps work in a using block. Every write goes through Write, which
 * serializes appends with one lock and swallows every exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ELNEBEX.BusinessLogic.Diagnostics
{
    internal static class PipelineDiagnostics
    {
        private static readonly object SyncRoot = new object();

        public static IDisposable Measure(string operation, string detail = null)
        {
            return new TimedOperation(operation, detail);
        }

        public static void Error(string operation, Exception exception, string detail = null)
        {
            Write("ERROR", operation, 0, detail, exception);
        }

        public static void Warning(string operation, string detail = null)
        {
            Write("WARNING", operation, 0, detail);
        }

        private static void Write(
            string level,
            string operation,
            long elapsedMilliseconds,
            string detail,
            Exception exception = null)
        {
            try
            {
                var directory = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "ELNEBEX",
                    "Logs");

                Directory.CreateDirectory(directory);

                // The fields are, in order: local time to the millisecond, level, operation,
                // elapsed milliseconds, detail, and for errors the exception type name and
                // message. A null operation or detail becomes an empty field.
                string line = string.Join("\t",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                    level,
                    operation ?? "",
                    elapsedMilliseconds.ToString(),
                    detail ?? "",
                    exception == null ? "" : exception.GetType().Name + ": " + exception.Message);

                // The lock orders appends only among threads of this process.
                lock (SyncRoot)
                {
                    File.AppendAllText(
                        Path.Combine(directory, "load-document-pipeline.log"),
                        line + Environment.NewLine,
                        Encoding.UTF8);
                }
            }
            catch
            {
                // Diagnostics must never introduce a document or dispatching failure.
            }
        }

        private sealed class TimedOperation : IDisposable
        {
            private readonly string operation;
            private readonly string detail;
            private readonly Stopwatch stopwatch;

            public TimedOperation(string operation, string detail)
            {
                this.operation = operation;
                this.detail = detail;
                stopwatch = Stopwatch.StartNew();
            }

            /// <summary>
            /// Each call stops the watch and writes another TIMING line.
            /// </summary>
            public void Dispose()
            {
                stopwatch.Stop();
                Write("TIMING", operation, stopwatch.ElapsedMilliseconds, detail);
            }
        }
    }
}
