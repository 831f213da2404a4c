// Renderer stand-in: shows the app's Shell pages as Android's platform would (content created,
// pages appearing and disappearing), prints the page shown and carries out a user's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Comic_Reader;
using Comic_Reader.ViewModels;
using MarcTron.Plugin.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FormsHost
{
    public class Screen
    {
        readonly Shell shell;
        readonly List<View> items = new List<View>();
        Page shown;

        public Screen(Application app)
        {
            shell = (Shell)app.MainPage;
        }

        // Starts the app on a phone-sized display, with its comics fetched from the given address.
        public static Screen Start(string comicsUrl)
        {
            DeviceDisplay.MainDisplayInfo = new DisplayInfo(1080, 2340, 2.75);
            Settings.ComicsUrl = comicsUrl;
            return new Screen(new App());
        }

        public Page CurrentPage
        {
            get
            {
                var section = shell.CurrentItem.CurrentItem;
                return section.Stack.Count > 1
                    ? section.Stack[section.Stack.Count - 1]
                    : ((IShellContentController)section.CurrentItem).GetOrCreateContent();
            }
        }

        // Lets the page shown appear, waits while its view model is busy, and prints it.
        public string Show()
        {
            Thread.Sleep(100);
            var page = CurrentPage;
            if (page != shown)
            {
                shown?.SendDisappearing();
                shown = page;
                page.SendAppearing();
            }
            // Android draws the page without waiting; here printing waits until IsBusy clears and
            // gives up after about ten seconds.
            for (var waited = 0; page.BindingContext is BaseViewModel model && model.IsBusy && waited < 10000; waited += 100)
                Thread.Sleep(100);
            Thread.Sleep(100);
            return Render(page);
        }

        // A list item's number taps it; "refresh" pulls the list; "back" goes back; a tab's title
        // switches to that tab; a button's text presses it.
        public void Do(string command)
        {
            var elements = All(CurrentPage).ToList();
            if (int.TryParse(command, out var number) && number >= 1 && number <= items.Count)
                items[number - 1].GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(items[number - 1]);
            else if (command == "refresh" && elements.OfType<RefreshView>().FirstOrDefault() is RefreshView refreshView)
                refreshView.IsRefreshing = true;
            else if (command == "back")
                shell.SendBackButtonPressed();
            else if (shell.CurrentItem.Items.FirstOrDefault(tab => tab.Title == command) is ShellSection tab)
                shell.CurrentItem.CurrentItem = tab;
            else if (elements.OfType<Button>().FirstOrDefault(b => b.Text == command && b.IsEnabled) is Button button)
                ((IButtonController)button).SendClicked();
            else
                Console.WriteLine($"Nothing here answers \"{command}\".");
        }

        string Render(Page page)
        {
            var text = new StringBuilder($"== {page.Title} ==\n");
            if (Shell.GetTabBarIsVisible(page))
                text.AppendLine("Tabs: " + string.Join(" | ", shell.CurrentItem.Items.Select(t => t == shell.CurrentItem.CurrentItem ? $"[{t.Title}]" : t.Title)));
            items.Clear();
            foreach (var element in All(page))
            {
                // Unlike Android's renderer, which draws every view, only labels, buttons, images,
                // ad views and item lists print here; other elements are just walked.
                switch (element)
                {
                    case Label label:
                        text.AppendLine(label.FormattedText?.ToString() ?? label.Text);
                        break;
                    case Button button:
                        text.AppendLine($"[{button.Text}]" + (button.IsEnabled ? "" : " (disabled)"));
                        break;
                    case Image image:
                        text.AppendLine($"Image: {(image.Source as UriImageSource)?.Uri}");
                        break;
                    case MTAdView ad:
                        text.AppendLine($"Ad: height {ad.HeightRequest}");
                        break;
                    case ItemsView list:
                        foreach (var item in list.ItemsSource)
                        {
                            // Item views are built anew from the template on each render, with
                            // none of the recycling Android's lists do, and are kept for Do's
                            // numbered taps.
                            var view = (View)list.ItemTemplate.CreateContent();
                            view.BindingContext = item;
                            view.Parent = list;
                            items.Add(view);
                            text.AppendLine($"{items.Count}. " + string.Join(" ", All(view).OfType<Label>().Select(l => l.Text)));
                        }
                        break;
                }
            }
            return text.ToString();
        }

        static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));
    }
}
