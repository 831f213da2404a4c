/*
 * Shows one comic image and two ad banners, with the tab bar hidden. The page receives image
 * addresses as string messages named "ImageUrls" and loads each one into the image on the main
 * thread. Each time the page appears, both banners are sized from the screen height in
 * density-independent units.
 */
using MarcTron.Plugin;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Comic_Reader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComicDetailPage : ContentPage
    {
        private ViewModels.ComicDetailViewModel _viewModel;
        public ComicDetailPage()
        {
            InitializeComponent();
            Shell.SetTabBarIsVisible(this, false);

            BindingContext = _viewModel = new ViewModels.ComicDetailViewModel();

            // Removing any earlier subscription this page holds for the message first keeps the
            // handler registered once.
            MessagingCenter.Unsubscribe<string>(this, "ImageUrls");
            MessagingCenter.Subscribe<string>(this, "ImageUrls", (newImageUrl) =>
            {

                // Messages may arrive off the UI thread, and the image source must be changed on
                // the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {

                    LoadUri(newImageUrl);

                });
            


            });

            

         
       

        }

        public static int GetSmartBannerHeight()
        {

            var displayInfo = DeviceDisplay.MainDisplayInfo;


            // Converts pixels to density-independent units; for example, 1920 px at density 3
            // gives 640, so the banner height is 50.
            var height = displayInfo.Height / displayInfo.Density;

            // Small devices, smart banner height is 32
            if (height <= 400)
            {
                return 32;
            }
            // Medium devices, smart banner height is 50
            if (height <= 720)
            {
                return 50;
            }
            // Other devices, smart banner height us 90
            return 90;
        }

        void LoadUri(string uri)
        {
                // The address must be absolute; new Uri throws on a malformed or relative string.
                comicimg.Source = new UriImageSource()
                {
                    Uri = new Uri(uri)
                };
         

        }
        protected override void OnAppearing()
        {
                base.OnAppearing();
                AdOnBottom.HeightRequest = GetSmartBannerHeight();
                AdOnTop.HeightRequest = GetSmartBannerHeight();
          
     

           
        }


        protected override void OnDisappearing()
        {
            base.OnDisappearing();


        }
    }
}
