/*
 * Lists the available comics and opens the detail page for the one tapped. The load command
 * fetches every comic from the data store, empties the collection, sorts them by title and adds
 * them one by one. Selecting a comic, either by tapping or through SelectedComic, may show an
 * interstitial ad first. Then Shell navigates to the detail route with the comic's id as the query
 * parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using Xamarin.Forms;

using Comic_Reader.Models;
using Comic_Reader.Views;

namespace Comic_Reader.ViewModels
{
    public class ComicsViewModel : BaseViewModel
    {
        private Comic _selectedComic;
        public ObservableCollection<Comic> Comics { get; }
        public Command LoadComicsCommand { get; }
        public Command AddComicCommand { get; }
        public Command<Comic> ComicTapped { get; }

        public ComicsViewModel()
        {
            Title = "Browse";
            Comics = new ObservableCollection<Comic>();
            LoadComicsCommand = new Command(async () => await ExecuteLoadComicsCommand());
            ComicTapped = new Command<Comic>(OnComicSelected);
            AddComicCommand = new Command(OnAddComic);
        }

        async Task ExecuteLoadComicsCommand(bool reloadIfEmpty = true)
        {
            IsBusy = true;

            try
            {
                var list = await DataStore.GetComicsAsync(true);
                // Clearing keeps a reload from adding each comic twice; clearing only after the
                // fetch keeps the list shown when the download fails.
                Comics.Clear();
                // Titles are ordered with the default string comparer, so "Apple" comes before
                // "Zebra".
                var comics = list.comics.OrderBy(i => i.Title);
                foreach (var comic in comics)
                {
                    Comics.Add(comic);
                }
                if (Comics.Count == 0 && reloadIfEmpty)
                    await ExecuteLoadComicsCommand(false);
            }
            catch (Exception)
            {
            }
            finally
            {
                // IsBusy is reset on success and on failure alike.
                IsBusy = false;
            }

           
        }

        public void OnAppearing()
        {
            IsBusy = true;
            // Clearing the selection lets the same comic be chosen again, since SetProperty raises
            // no change for an equal value; the null passed on to OnComicSelected returns early.
            SelectedComic = null;
        }

        public Comic SelectedComic
        {
            get => _selectedComic;
            set
            {
                SetProperty(ref _selectedComic, value);
                OnComicSelected(value);
            }
        }

        private async void OnAddComic(object obj)
        {
            await Shell.Current.GoToAsync(nameof(NewItemPage));
        }

        private void ShowAd()
        {
            // An ad is shown only once at least five minutes have passed since App.AdLastViewed:
            // last viewed at 10:00 and tapped at 10:04 gives 4 minutes and no ad, while 10:05
            // shows one.
            if((DateTime.Now - App.AdLastViewed).TotalMinutes >= 5)
            {
                    MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
            }
        }

        async void OnComicSelected(Comic comic)
        {
            // This will push the ComicDetailPage onto the navigation stack
            if (comic == null)
                return;
            ShowAd();
            // This builds a route such as "ComicDetailPage?ComicId=42", which sets the detail view
            // model's ComicId query property.
            await Shell.Current.GoToAsync($"{nameof(ComicDetailPage)}?{nameof(ComicDetailViewModel.ComicId)}={comic.Id}");
        }
    }
}
