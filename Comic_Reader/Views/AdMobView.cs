/*
 * Declares a Xamarin.Forms view whose only state is a bindable ad unit identifier string.
 */
using Xamarin.Forms;


namespace Comic_Reader.Views
{
    public class AdMobView : View
    {
       
/// <summary>
/// Defaults to an empty string, so unset views hold no identifier.
/// </summary>
public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(AdMobView), string.Empty);

        public string AdUnitId
        {
            get => (string)GetValue(AdUnitIdProperty);
            set => SetValue(AdUnitIdProperty, value);
        }
    }
}
