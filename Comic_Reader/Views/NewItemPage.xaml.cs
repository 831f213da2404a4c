/*
 * Code-behind for the new-comic form: it builds the XAML layout, then binds it to a fresh
 * NewItemViewModel.
 */
using Comic_Reader.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Comic_Reader.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewItemPage : ContentPage
    {
        public NewItemPage()
        {
            InitializeComponent();
            BindingContext = new NewItemViewModel();
        }
    }
}
