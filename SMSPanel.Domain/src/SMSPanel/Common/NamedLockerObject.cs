using System;

namespace SMSPanel.Common
{
    /// <summary>
    /// A held named lock from NamedLocker.GetLock; Dispose frees it, so it is used in a using
    /// block on the thread that took it. Disposing more than once frees it only once.
    /// </summary>
    public sealed class NamedLockerObject : IDisposable
    {
        private readonly NamedLocker.Entry _entry;
        private bool _released;

        internal NamedLockerObject(string name, NamedLocker.Entry entry)
        {
            Name = name;
            _entry = entry;
        }

        public string Name { get; }

        public void Dispose()
        {
            if (_released)
                return;
            _released = true;
            NamedLocker.Release(Name, _entry);
        }
    }
}
