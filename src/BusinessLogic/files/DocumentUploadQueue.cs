/*
 * Keeps a per-user queue of pending document uploads as JSON files on disk and drains it on a
 * single background loop. Enqueue writes an entry and calls Start, which launches the loop at most
 * once per process. Each pass takes the oldest entries and uploads up to three at a time. An entry
 * is deleted once its upload succeeds; otherwise the attempt is recorded so the next try waits
 * longer. Entries left on disk from an earlier run are processed once Start runs again.
 */
using ELNEBEX.BusinessLogic.Diagnostics;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ELNEBEX.BusinessLogic.Files
{
    internal static class DocumentUploadQueue
    {
        /// <summary>
        /// Holds 0 until the first Start and 1 for the rest of the process. It is changed only
        /// through Interlocked, so two threads can't both start the loop.
        /// </summary>
        private static int workerStarted;

        private static string QueueDirectory
        {
            // Lives under the user's local application data folder, so queued entries outlive a
            // restart of the program.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ELNEBEX", "DocumentUploadQueue"); }
        }

        public static bool Enqueue(PendingUpload upload)
        {
            try
            {
                // The source must exist now, because the entry stores only its path and not its
                // content.
                if (upload == null || string.IsNullOrWhiteSpace(upload.SourcePath) || !File.Exists(upload.SourcePath))
                    return false;

                Directory.CreateDirectory(QueueDirectory);
                upload.QueuedUtc = DateTime.UtcNow;
                string fileName = Guid.NewGuid().ToString("N");
                string tempPath = Path.Combine(QueueDirectory, fileName + ".tmp");
                string queuePath = Path.Combine(QueueDirectory, fileName + ".json");
                // The entry is written as .tmp first and then renamed, so ProcessPending, which
                // lists only *.json, never reads a half-written entry.
                File.WriteAllText(tempPath, JsonConvert.SerializeObject(upload));
                File.Move(tempPath, queuePath);
                // Called on every enqueue; after the first call it returns at once.
                Start();
                return true;
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Document.Queue.Enqueue", ex, upload == null ? null : upload.DocumentName);
                return false;
            }
        }

        public static void Start()
        {
            // CompareExchange sets the flag to 1 only if it was 0 and returns the old value. So
            // only the first caller sees 0 and starts the loop.
            if (Interlocked.CompareExchange(ref workerStarted, 1, 0) != 0)
                return;

            Task.Run(ProcessLoop);
        }

        private static async Task ProcessLoop()
        {
            while (true)
            {
                try
                {
                    ProcessPending();
                }
                catch (Exception ex)
                {
                    PipelineDiagnostics.Error("Document.Queue.Process", ex, null);
                }
                // The ten seconds count from the end of a pass, so a slow pass pushes the next one
                // back.
                await Task.Delay(TimeSpan.FromSeconds(10)).ConfigureAwait(false);
            }
        }

        private static void ProcessPending()
        {
            Directory.CreateDirectory(QueueDirectory);
            // Takes entries oldest first by file creation time, at most 30 per pass; the rest wait
            // for later passes.
            var queueFiles = Directory.GetFiles(QueueDirectory, "*.json")
                .OrderBy(path => File.GetCreationTimeUtc(path))
                .Take(30)
                .ToArray();

            // Parallel.ForEach blocks until every chosen entry finishes, so passes never overlap.
            Parallel.ForEach(queueFiles, new ParallelOptions { MaxDegreeOfParallelism = 3 }, ProcessQueueFile);
        }

        private static void ProcessQueueFile(string queuePath)
        {
            PendingUpload upload = null;
            try
            {
                upload = JsonConvert.DeserializeObject<PendingUpload>(File.ReadAllText(queuePath));
                // An entry whose JSON is the literal null deserializes to null and is dropped.
                // Malformed JSON throws instead, and the file stays.
                if (upload == null)
                {
                    File.Delete(queuePath);
                    return;
                }

                // The delay doubles from 5 seconds with each failed attempt and is capped at 300:
                // 0 attempts gives 5, 3 gives 40, and 6 gives 320, which the cap cuts to 300.
                // Attempts is clamped at 6 before Math.Pow, so the int cast stays small however
                // high the count climbs.
                int retrySeconds = Math.Min(300, 5 * (int)Math.Pow(2, Math.Min(upload.Attempts, 6)));
                // A fresh entry has no LastAttemptUtc and is tried at once. An entry still inside
                // its delay is simply left for a later pass.
                if (upload.LastAttemptUtc.HasValue && DateTime.UtcNow.Subtract(upload.LastAttemptUtc.Value).TotalSeconds < retrySeconds)
                    return;

                if (!File.Exists(upload.SourcePath))
                {
                    // The entry is kept and not counted as an attempt, so it is checked and logged
                    // again on every pass.
                    PipelineDiagnostics.Error("Document.Queue.SourceMissing", new FileNotFoundException("Queued document source no longer exists.", upload.SourcePath), upload.DocumentName);
                    return;
                }

                bool success;
                using (PipelineDiagnostics.Measure("Document.Queue.AzureUpload", upload.DocumentName))
                {
                    success = Files.uploadFile(new Files.file_info
                    {
                        full_path_source = upload.SourcePath,
                        doc_Name = upload.DocumentName,
                        doc_Dept = upload.Department,
                        doc_MC = upload.McNumber,
                        LoadNumber = upload.LoadNumber,
                        OtherIDNumber = upload.OtherIdNumber
                    }, Files.carrierFileServer);
                }

                if (success)
                {
                    File.Delete(queuePath);
                    return;
                }

                // Only a refused upload is counted. An exception jumps to the catch and leaves the
                // stored entry and its timing unchanged.
                upload.Attempts++;
                upload.LastAttemptUtc = DateTime.UtcNow;
                RewriteQueueFile(queuePath, upload);
            }
            catch (Exception ex)
            {
                PipelineDiagnostics.Error("Document.Queue.Item", ex, upload?.DocumentName ?? queuePath);
            }
        }

        private static void RewriteQueueFile(string queuePath, PendingUpload upload)
        {
            // The new content goes to a side file before it replaces the old entry, so a crash
            // mid-write leaves the previous JSON in place.
            string tempPath = queuePath + ".tmp";
            File.WriteAllText(tempPath, JsonConvert.SerializeObject(upload));
            // The null argument keeps no backup of the replaced entry.
            File.Replace(tempPath, queuePath, null);
        }

        /// <summary>
        /// Serialized property by property into each queue file. QueuedUtc is recorded, but
        /// ordering uses the file's creation time; Attempts and LastAttemptUtc drive the retry
        /// delay.
        /// </summary>
        internal sealed class PendingUpload
        {
            public string SourcePath { get; set; }
            public string DocumentName { get; set; }
            public string Department { get; set; }
            public string McNumber { get; set; }
            public string LoadNumber { get; set; }
            public string OtherIdNumber { get; set; }
            public DateTime QueuedUtc { get; set; }
            public DateTime? LastAttemptUtc { get; set; }
            public int Attempts { get; set; }
        }
    }
}
