// Stand-in for the Xam.Plugins.Settings package, which NuGet does not serve here: the app's settings,
// kept in memory for as long as the process runs.
using System.Collections.Concurrent;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new MemorySettings();

        class MemorySettings : ISettings
        {
            readonly ConcurrentDictionary<string, object> values = new ConcurrentDictionary<string, object>();

            public T GetValueOrDefault<T>(string key, T defaultValue) =>
                values.TryGetValue(key, out var value) ? (T)value : defaultValue;

            public bool AddOrUpdateValue<T>(string key, T value)
            {
                values[key] = value;
                return true;
            }
        }
    }
}
