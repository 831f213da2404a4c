using System;
using System.Linq;
using System.Threading.Tasks;
using Comic_Reader.Models;
using Comic_Reader.Services;
using Comic_Reader.ViewModels;
using Comic_Reader.Views;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace Comic_Reader.Tests
{
    public class AppTests : IClassFixture<AppFixture>
    {
        /// <summary>
        /// The sample feed's three comics as Screen prints them, numbered in title order; tests
        /// match this text at the end of a page.
        /// </summary>
        const string SampleList = "1. Apple Pie\n2. Moon Walk\n3. Zebra Crossing\n";
        readonly AppFixture app;

        public AppTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartShowsTheBrowseTabAndEmptiesTheSavedJson()
        {
            // Set before Start, so the last assertion shows that starting clears it.
            Settings.SavedJson = "{}";
            app.Start();
            var shell = (AppShell)Application.Current.MainPage;

            Assert.Equal(new[] { "About", "Browse" }, shell.CurrentItem.Items.Select(tab => tab.Title));
            Assert.Equal("Browse", shell.CurrentItem.CurrentItem.Title);
            Assert.Equal("", Settings.SavedJson);
        }

        [Fact]
        public void BrowseListsTheComicsOrderedByTitle()
        {
            Assert.Contains("Tabs: About | [Browse]\n" + SampleList, app.Start().Show());
        }

        [Fact]
        public void AFailedDownloadLeavesTheListEmptyAndRefreshLoadsItAgain()
        {
            // A download from this address fails, so the page shows only its title and tab line,
            // and the load must still end.
            var screen = app.Start("http://127.0.0.1:1/comics.json");
            Assert.Equal("== Browse ==\nTabs: About | [Browse]\n", screen.Show());
            Assert.False(((ComicsViewModel)screen.CurrentPage.BindingContext).IsBusy);

            // Changing the setting after start and then refreshing loads the sample list, so the
            // address is read again on refresh.
            Settings.ComicsUrl = app.Url("comics.json");
            screen.Do("refresh");
            Assert.EndsWith(SampleList, screen.Show());
        }

        [Fact]
        public void AnEmptyFeedLeavesTheListEmptyAndTheLoadEnds()
        {
            // This feed has a comics array with no entries; the list stays empty and IsBusy must
            // end false.
            var screen = app.Start(app.Url("empty.json"));

            Assert.Equal("== Browse ==\nTabs: About | [Browse]\n", screen.Show());
            Assert.False(((ComicsViewModel)screen.CurrentPage.BindingContext).IsBusy);
        }

        /// <summary>
        /// Empty saved JSON leads to a download of the three sample comics; a one-comic copy 48
        /// hours old is replaced by a download (3); the same copy saved just now is used as it is
        /// (1).
        /// </summary>
        [Theory]
        [InlineData("", 0, 3)]
        [InlineData("{\"comics\":[{\"id\":\"9\",\"title\":\"Saved\"}]}", 48, 3)]
        [InlineData("{\"comics\":[{\"id\":\"9\",\"title\":\"Saved\"}]}", 0, 1)]
        public async Task TheDataStoreDownloadsWhenNothingIsSavedOrTheSavedCopyIsADayOld(string savedJson, int hoursOld, int count)
        {
            // Start runs first because starting empties SavedJson; the settings written after it
            // decide whether GetComicsAsync downloads.
            app.Start();
            Settings.SavedJson = savedJson;
            Settings.ComicsDownloadedOn = DateTime.Now.AddHours(-hoursOld);

            var list = await DependencyService.Get<IDataStore<Comic>>().GetComicsAsync(true);

            Assert.Equal(count, list.comics.Count);
        }

        [Fact]
        public void TappingAComicOpensItsDetailsAndBackReturnsToTheList()
        {
            var screen = app.Start();
            screen.Show();
            screen.Do("2");

            // The banners are 90 high because Start's display is 2340 px at density 2.75, about
            // 851 dp.
            Assert.Equal("== Moon Walk ==\nAd: height 90\nImage: https://images.example/moon.png\n2020-02-01\nCy Dunn\nAd: height 90\n", screen.Show());
            screen.Do("back");
            Assert.EndsWith(SampleList, screen.Show());
        }

        [Fact]
        public async Task AComicIdTheStoreDoesNotHoldLeavesTheDetailPageEmpty()
        {
            var screen = app.Start();
            screen.Show();
            // Navigates straight to the detail route with an id the sample feed does not hold.
            await Shell.Current.GoToAsync("ComicDetailPage?ComicId=99");
            screen.Show();

            var model = (ComicDetailViewModel)((ComicDetailPage)screen.CurrentPage).BindingContext;
            Assert.Null(model.ComicTitle);
            Assert.Null(model.ComicImageUrl);
        }

        [Theory]
        [InlineData("//images.example/a.png", "https://images.example/a.png")]
        [InlineData("http://images.example/a.png", "http://images.example/a.png")]
        public void TheImageLinkGetsHttpsOnlyWhenItHasNoScheme(string link, string address)
        {
            var model = new ComicDetailViewModel { ComicImageUrl = link };

            Assert.Equal(address, ((UriImageSource)model.ComicImage).Uri.ToString());
        }

        [Theory]
        [InlineData(800, 32)]
        [InlineData(802, 50)]
        [InlineData(1440, 50)]
        [InlineData(1442, 90)]
        public void TheBannerHeightFollowsTheDisplayHeightInDp(double pixels, int bannerHeight)
        {
            // At density 2 these heights are 400, 401, 720 and 721 dp, which fixes the steps: 32
            // up to 400 dp, 50 up to 720 dp, 90 above that. Start sets the display back to phone
            // size for later tests.
            DeviceDisplay.MainDisplayInfo = new DisplayInfo(720, pixels, 2);

            Assert.Equal(bannerHeight, ComicDetailPage.GetSmartBannerHeight());
        }

        [Fact]
        public void AnInterstitialShowsOnATapOnlyFiveMinutesAfterTheLastOneClosed()
        {
            // Five minutes before now is old enough for the first tap to show an interstitial.
            App.AdLastViewed = DateTime.Now.AddMinutes(-5);
            var screen = app.Start();
            screen.Show();

            Assert.Contains("[ad] interstitial", AppFixture.ConsoleOutput(() => screen.Do("1")));
            Assert.InRange(App.AdLastViewed, DateTime.Now.AddSeconds(-5), DateTime.Now);
            screen.Show();
            screen.Do("back");
            screen.Show();
            Assert.DoesNotContain("[ad]", AppFixture.ConsoleOutput(() => screen.Do("1")));
        }

        [Fact]
        public void AboutShowsTheVersionAndLearnMoreOpensTheWebsite()
        {
            var screen = app.Start();
            screen.Show();
            screen.Do("About");

            Assert.Contains($"[Learn more]\nVersion: {typeof(App).Assembly.GetName().Version}\n", screen.Show());
            Assert.Contains("[browser] https://lanririx.org", AppFixture.ConsoleOutput(() => screen.Do("Learn more")));
        }

        [Fact]
        public void AddComicOpensNewItemPageWhoseSaveAndCancelGoBack()
        {
            var screen = app.Start();
            screen.Show();
            // Each pass opens a new form through AddComicCommand, fills both fields and leaves by
            // one button; both ways end on the list again.
            foreach (var button in new[] { "Save", "Cancel" })
            {
                ((ComicsViewModel)screen.CurrentPage.BindingContext).AddComicCommand.Execute(null);
                Assert.Contains("[Cancel]\n[Save] (disabled)", screen.Show());
                var model = (NewItemViewModel)((NewItemPage)screen.CurrentPage).BindingContext;
                model.Text = "Title";
                model.Description = "About it";
                screen.Show();
                // Do presses only an enabled button, so Save is found only after both fields hold
                // text.
                screen.Do(button);
                Assert.EndsWith(SampleList, screen.Show());
            }
        }

        /// <summary>
        /// A null title counts as empty, and so does a description of only whitespace.
        /// </summary>
        [Theory]
        [InlineData(null, "About it", false)]
        [InlineData("Title", " ", false)]
        [InlineData("Title", "About it", true)]
        public void SaveIsEnabledOnlyWhenTextAndDescriptionHoldText(string text, string description, bool enabled)
        {
            var model = new NewItemViewModel { Text = text, Description = description };

            Assert.Equal(enabled, model.SaveCommand.CanExecute(null));
        }

        [Fact]
        public void LoginSwitchesToTheAboutTab()
        {
            var screen = app.Start();
            screen.Show();
            // Run outside any page; the command alone switches the shell to About.
            new LoginViewModel().LoginCommand.Execute(null);

            Assert.StartsWith("== About ==\nTabs: [About] | Browse\n", screen.Show());
        }

        [Fact]
        public async Task HttpGetForJsonReturnsTheComicsAndSavesTheJsonOrNullWhenTheDownloadFails()
        {
            var comics = await AppShell.HttpGetForJson(app.Url("comics.json"));

            Assert.Equal(3, comics.Count);
            // The download also stores its JSON in Settings.SavedJson, which parses back to the
            // same three comics; a failed download gives null.
            Assert.Equal(3, JsonConvert.DeserializeObject<ComicList>(Settings.SavedJson).comics.Count);
            Assert.Null(await AppShell.HttpGetForJson("http://127.0.0.1:1/comics.json"));
        }
    }
}
