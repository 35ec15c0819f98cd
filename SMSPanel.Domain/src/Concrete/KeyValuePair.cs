namespace SMSPanel.Domain.Concrete
{
    /// <summary>
    /// A key and its value, as a class. EFSettingRepository reads a section's rows into a list of
    /// these and takes FirstOrDefault by key, so a missing key gives null, which it tests with
    /// "!= null" and "?.". Declared in this namespace, it is found before the
    /// System.Collections.Generic struct of the same name, whose default is never null. Internal,
    /// so it hides that struct only inside this assembly's SMSPanel.Domain.Concrete code.
    /// </summary>
    internal class KeyValuePair<TKey, TValue>
    {
        public KeyValuePair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }

        public TValue Value { get; }
    }
}
