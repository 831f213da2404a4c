/*
 * Gives the about page the title "About" and a command that opens the app's website in the browser
 * through Xamarin.Essentials.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Essentials;
using Comic_Reader.Views;

namespace Comic_Reader.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";
            OpenWebCommand = new Command(async () => await Browser.OpenAsync("https://lanririx.org"));
        }

        public ICommand OpenWebCommand { get; }
    }
}
