/*
 * The application root registers ComicDataStore as the store that view models resolve, then makes
 * AppShell the main page. AdLastViewed holds the static ad timing.
 */
using System;
using Comic_Reader.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Comic_Reader
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static DateTime AdLastViewed { get; set; }

        public App()
        {
            InitializeComponent();

            DependencyService.Register<ComicDataStore>();
            MainPage = new AppShell();
        }
    }
}
