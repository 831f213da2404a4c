/*
 * Builds the About page from its XAML and shows the version of the assembly containing this code
 * in a label.
 */
using System;
using System.Reflection;
using Comic_Reader.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Comic_Reader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Must run before the next lines, because it creates lblVersion from the XAML.
            InitializeComponent();
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            lblVersion.Text = $"Version: {version}";
        }
    }
}
