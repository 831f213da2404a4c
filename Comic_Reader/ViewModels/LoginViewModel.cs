/*
 * Handles the login screen, whose command switches Shell to the root AboutPage stack. No
 * credentials are read or checked here.
 */
using System;
using Xamarin.Forms;

namespace Comic_Reader.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        public Command LoginCommand { get; }
        public LoginViewModel()
        {
            // The command is always enabled, since no can-execute check is passed.
            LoginCommand = new Command(OnLoginClicked);
        }

        private async void OnLoginClicked(object obj)
        {
            // Prefixing with `//` switches to a different navigation stack instead of pushing to the active one
            await Shell.Current.GoToAsync("//AboutPage");
        }
    }
}
