/*
 * Page that binds its view to a ComicsViewModel, hides the shell navigation bar, and preloads an
 * interstitial ad whose closing stamps the time on App.AdLastViewed.
 */
using Comic_Reader.ViewModels;
using MarcTron.Plugin;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Comic_Reader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComicsPage : ContentPage
    {
        ComicsViewModel _viewModel;

        public ComicsPage()
        {
            InitializeComponent();

            // The same view model instance serves as binding source and is told each time the page
            // appears.
            BindingContext = _viewModel = new ComicsViewModel();

            Shell.SetNavBarIsVisible(this, false);

            CrossMTAdmob.Current.OnInterstitialClosed += Current_OnInterstitialClosed;
            CrossMTAdmob.Current.UserPersonalizedAds = true;
            CrossMTAdmob.Current.LoadInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
            CrossMTAdmob.Current.AdsId = "YOUR_ADS_ID";
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }

        private void Current_OnInterstitialClosed(object sender, EventArgs e)
        {
            // Stores the local time of closing in app-wide state.
            App.AdLastViewed = DateTime.Now;
        }
    }
}
