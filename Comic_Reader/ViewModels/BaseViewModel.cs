/*
 * Base for the view models, giving them INotifyPropertyChanged support, the IsBusy and Title
 * properties that pages bind to, and the comic data store. Property setters go through
 * SetProperty, so change events fire only on real changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Comic_Reader.Models;
using Comic_Reader.Services;
using Xamarin.Forms;

namespace Comic_Reader.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Looked up through DependencyService on every access, not cached.
        /// </summary>
        public IDataStore<Comic> DataStore => DependencyService.Get<IDataStore<Comic>>();

        bool isBusy = false;
        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        string title = string.Empty;
        public string Title
        {
            get => title;
            set => SetProperty(ref title, value);
        }

        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "")
        {
            // An equal value is not stored, raises no event and returns false; setting IsBusy to
            // false while it is already false raises nothing.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
