using System.Collections.Generic;
using System.Threading;

namespace SMSPanel.Common
{
    /// <summary>
    /// Process-wide locks by name, so work on the same item (for example the refund of one
    /// message, "SmsOutbox-RefundCost-{id}") never runs twice at once, while different names do not
    /// wait for each other. GetLock blocks until the name is free and returns a handle; disposing
    /// the handle frees the name. The lock is re-entrant on the same thread.
    /// </summary>
    public static class NamedLocker
    {
        /// <summary>
        /// One entry per name that is held or waited for.
        /// </summary>
        internal sealed class Entry
        {
            public readonly object SyncRoot = new object();
            public int Users;
        }

        private static readonly Dictionary<string, Entry> Locks = new Dictionary<string, Entry>();

        public static NamedLockerObject GetLock(string name)
        {
            name = name ?? string.Empty;
            Entry entry;
            lock (Locks)
            {
                if (!Locks.TryGetValue(name, out entry))
                {
                    entry = new Entry();
                    Locks.Add(name, entry);
                }
                entry.Users++;
            }
            Monitor.Enter(entry.SyncRoot);
            return new NamedLockerObject(name, entry);
        }

        /// <summary>
        /// Frees the name; the entry is dropped once nobody holds or waits for it.
        /// </summary>
        internal static void Release(string name, Entry entry)
        {
            Monitor.Exit(entry.SyncRoot);
            lock (Locks)
            {
                entry.Users--;
                if (entry.Users == 0)
                    Locks.Remove(name);
            }
        }
    }
}
