/*
 * Exposes three app-wide settings as static properties that read and write the CrossSettings
 * key-value store, each keyed by its property's name. Getters return a fixed default until a value
 * is stored.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;

namespace Comic_Reader
{
    public static class Settings
    {
        #region Setting Constants

        /// <summary>
        /// Re-evaluated on every access, so each property call goes to the current store.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        #endregion Setting Constants

        #region Setting Properties

        public static string SavedJson
        {
            // Returns an empty string until something is first saved.
            get => AppSettings.GetValueOrDefault(nameof(SavedJson), string.Empty);
            set => AppSettings.AddOrUpdateValue(nameof(SavedJson), value);
        }

        public static DateTime ComicsDownloadedOn
        {
            // Falls back to a fixed early date when nothing is stored.
            get => AppSettings.GetValueOrDefault(nameof(ComicsDownloadedOn), new DateTime(1983, 7, 4));
            set => AppSettings.AddOrUpdateValue(nameof(ComicsDownloadedOn), value);
        }

        public static string ComicsUrl
        {
            get => AppSettings.GetValueOrDefault(nameof(ComicsUrl), "https://comics-host.example/comics.json");
            set => AppSettings.AddOrUpdateValue(nameof(ComicsUrl), value);
        }

        #endregion Setting Properties
    }
}
