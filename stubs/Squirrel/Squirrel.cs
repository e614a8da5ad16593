// Stand-in for Squirrel's UpdateManager (not served): updates are not installed from here, so none is ever found.
using System;
using System.Threading.Tasks;

namespace Squirrel
{
    public sealed class UpdateManager : IDisposable
    {
        public UpdateManager(string urlOrPath) { }

        /// <summary>No update is found; the running version stays.</summary>
        public Task UpdateApp() => Task.CompletedTask;

        public void Dispose() { }
    }
}
