/*
 * Builds the app's shell: the constructor clears the saved comic JSON, starts downloading the
 * comic list, then builds the XAML, registers two routes and selects the comics tab.
 * HttpGetForJson stores the raw JSON in Settings.SavedJson only after it parses.
 */
using Comic_Reader.Models;
using Comic_Reader.Views;
using Newtonsoft.Json;
using ModernHttpClient;
using System;
using System.Net.Http;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace Comic_Reader
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            // Cleared first so a failed download leaves empty text rather than earlier content.
            Settings.SavedJson = string.Empty;
            // The task is not awaited, so the constructor continues while the request runs.
            LoadData();

            InitializeComponent();

            Routing.RegisterRoute("ComicDetailPage", typeof(ComicDetailPage));
            Routing.RegisterRoute("NewItemPage", typeof(NewItemPage));

            this.shellMain.CurrentItem = this.shellComics;
        }

        private async Task LoadData()
        {
            string uri = $"https://comics.example/comics.json";

            await HttpGetForJson(uri);
        }

        public static async Task<List<Comic>> HttpGetForJson(string url)
        {
            using (HttpClient client = new HttpClient(new NativeMessageHandler())) 
            {
                List<Comic> comics = null;
                try
                {
                    using (HttpResponseMessage response = await client.GetAsync(new Uri(url)))
                    using (HttpContent responseContent = response.Content)
                    {
                        var json = await responseContent.ReadAsStringAsync();
                        // Failing to parse throws here, skipping the save; the catch then leaves
                        // comics null, which is returned.
                        comics = JsonConvert.DeserializeObject<ComicList>(json).comics;
                        Settings.SavedJson = json;
                    }
                }
                catch (Exception) { }

                return comics;
            }
        }
    }
}
