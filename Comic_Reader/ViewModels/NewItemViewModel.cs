/*
 * Backs a form with text and description fields plus save and cancel commands. Both commands pop
 * the page. Save is enabled only when both fields hold non-whitespace text.
 */
using System;

using Xamarin.Forms;

using Comic_Reader.Models;

namespace Comic_Reader.ViewModels
{
    public class NewItemViewModel : BaseViewModel
    {
        private string text;
        private string description;

        public NewItemViewModel()
        {
            SaveCommand = new Command(OnSave, ValidateSave);
            CancelCommand = new Command(OnCancel);
            // Any property change re-queries whether Save can execute, so the button tracks edits
            // to either field.
            this.PropertyChanged +=
                (_, __) => SaveCommand.ChangeCanExecute();
        }

        /// <summary>
        /// Null, empty or whitespace-only text in either field disables Save.
        /// </summary>
        private bool ValidateSave()
        {
            return !String.IsNullOrWhiteSpace(text)
                && !String.IsNullOrWhiteSpace(description);
        }

        public string Text
        {
            get => text;
            set => SetProperty(ref text, value);
        }

        public string Description
        {
            get => description;
            set => SetProperty(ref description, value);
        }

        public Command SaveCommand { get; }
        public Command CancelCommand { get; }

        private async void OnCancel()
        {
            // This will pop the current page off the navigation stack
            await Shell.Current.GoToAsync("..");
        }

        /// <summary>
        /// The new Comic is created here but is not filled from the form or passed anywhere before
        /// the page is popped.
        /// </summary>
        private async void OnSave()
        {
            Comic newComic = new Comic();

            // This will pop the current page off the navigation stack
            await Shell.Current.GoToAsync("..");
        }
    }
}
