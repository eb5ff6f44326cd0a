/*
 * Collects the full paths of files whose size or last-write time changes under one or more watched
 * directories, keeping each path once in a shared list. AddWatcher creates and registers each
 * FileSystemWatcher. EventsEnabled switches all watchers on or off unless Paused is set, and
 * StopAll disposes and forgets them. Each change handler reads the eventsEnabled field to decide
 * whether its watcher keeps raising events afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace FileWatching
{
    class FileChangeMonitor
    {
        private List<FileSystemWatcher> watchers;
        private List<string> changedPaths;
        /// <summary>
        /// Starts false; every change handler resets its watcher to this value after recording a
        /// path.
        /// </summary>
        private bool eventsEnabled;
        private bool paused;

        public FileChangeMonitor() 
        {
            watchers = new List<FileSystemWatcher>();
            ChangedPaths = new List<string>();
        }

        /// <summary>
        /// eventsEnabled keeps its value, and watchers added later still work because only the list
        /// is emptied.
        /// </summary>
        public void StopAll()
        {
            foreach (FileSystemWatcher fileSystemWatcher in watchers)
            {
                fileSystemWatcher.EnableRaisingEvents = false;
                fileSystemWatcher.Dispose();
            }
            watchers.Clear();
        }

        /// <summary>
        /// Does nothing and gives no error when path is null, empty or not an existing directory.
        /// </summary>
        public void AddWatcher(string path, string filter, bool includeSubDir = true, bool enable = true)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return;
            }
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = path;
            watcher.IncludeSubdirectories = includeSubDir;
            watcher.Filter = filter;
            watcher.NotifyFilter = NotifyFilters.Size | NotifyFilters.LastWrite;
            watcher.Filter = filter;
            watcher.Changed += new FileSystemEventHandler(delegate(object sender, FileSystemEventArgs e) 
            {
                try
                {
                    // The watcher is muted while the path is recorded, and the finally block sets
                    // it back even if recording throws.
                    watcher.EnableRaisingEvents = false;
                    // Locking this instance serializes the handlers of all watchers that add to
                    // ChangedPaths.
                    Monitor.Enter(this);
                    try
                    {
                        // A file written twice, for example a.txt, leaves one entry rather than
                        // two.
                        if (!ChangedPaths.Contains(e.FullPath))
                        {
                            ChangedPaths.Add(e.FullPath);
                        }
                    }
                    finally
                    {
                        Monitor.Exit(this);
                    }
                }
                finally
                {
                    // This is the shared field, not the enable argument, so a watcher added with
                    // enable true goes quiet after its first change until EventsEnabled is set
                    // true.
                    watcher.EnableRaisingEvents = eventsEnabled;
                }
            });
            watcher.EnableRaisingEvents = enable;
            watchers.Add(watcher);
        }

        public List<string> ChangedPaths
        {
            get
            {
                return changedPaths;
            }
            set
            {
                changedPaths = value;
            }
        }

        public bool EventsEnabled
        {
            get
            {
                return eventsEnabled;
            }
            set
            {
                // While Paused, the assignment is dropped: neither the field nor any watcher
                // changes, and the value is not applied later.
                if (Paused)
                {
                    return;
                }
                eventsEnabled = value;
                foreach (FileSystemWatcher watcher in watchers)
                {
                    watcher.EnableRaisingEvents = value;
                }
            }
        }

        /// <summary>
        /// Setting this only stores the flag; running watchers keep raising events, and only
        /// changes to EventsEnabled are blocked.
        /// </summary>
        public bool Paused
        {
            get
            {
                return paused;
            }
            set
            {
                paused = value;
            }
        }
    }
}
