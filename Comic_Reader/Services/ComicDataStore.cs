/*
 * Loads the comic list. It downloads the list from Settings.ComicsUrl when the cached copy is
 * stale or empty, and otherwise parses the JSON saved in Settings. GetJson and GetComicsAsync both
 * run the same check, replace the shared comicList field, and record the JSON and the download
 * time. GetComicAsync then searches that field by Id.
 */
using Comic_Reader.Models;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Comic_Reader.Services
{
    public class ComicDataStore : IDataStore<Comic>
    {
        ComicList comicList;

        public ComicDataStore()
        {
            comicList = new ComicList();
            // Started without awaiting, so the list may not be loaded yet when the constructor
            // returns.
            _ = GetJson();
        }
        public async Task<ComicList> GetJson()
        {
            try
            {

                // Now is shifted back seven hours, so a refresh needs 31 hours since the last
                // download: fetched Monday 10:00 UTC, downloaded again from Tuesday 17:00.
                var downloadTimeSpan = DateTime.Now.ToUniversalTime().AddHours(-7) - Settings.ComicsDownloadedOn.ToUniversalTime();
                if (downloadTimeSpan.TotalDays >= 1 || Settings.SavedJson == "")
                {
                    string json;
                    using (var httpClient = new HttpClient())
                        json = await httpClient.GetStringAsync(Settings.ComicsUrl);
                    comicList = JsonConvert.DeserializeObject<ComicList>(json);
                    Settings.SavedJson = json;
                    Settings.ComicsDownloadedOn = DateTime.Now;
                }
                else
                {
                    comicList = JsonConvert.DeserializeObject<ComicList>(Settings.SavedJson);
                }
            }
            catch (System.Exception)
            {
            }

            // On any failure the catch leaves the earlier list in place and returns it unchanged.
            return comicList;
        }
        public async Task<Comic> GetComicAsync(string id)
        {
            return await Task.FromResult(comicList.comics.FirstOrDefault(s => s.Id == id));
        }

        public async Task<ComicList> GetComicsAsync(bool forceRefresh = false)
        {
            // Same check as GetJson, but without the catch, so download and parse errors reach the
            // caller.
            var downloadTimeSpan = DateTime.Now.ToUniversalTime().AddHours(-7) - Settings.ComicsDownloadedOn.ToUniversalTime();
            if (downloadTimeSpan.TotalDays >= 1 || Settings.SavedJson == "")
            {
                string json;
                using (var httpClient = new HttpClient())
                    json = await httpClient.GetStringAsync(Settings.ComicsUrl);
                comicList = JsonConvert.DeserializeObject<ComicList>(json);
                Settings.SavedJson = json;
                Settings.ComicsDownloadedOn = DateTime.Now;
            }
            else
            {
                comicList = JsonConvert.DeserializeObject<ComicList>(Settings.SavedJson);
            }
            return await Task.FromResult(comicList);
        }
    }
}
