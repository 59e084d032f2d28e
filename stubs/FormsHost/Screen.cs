// Stand-in for the part of the Android renderers that a user meets: the shown page printed as text,
// and typed commands in place of touches and the hardware back button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using App2;
using Xamarin.Forms;

namespace FormsHost
{
    public class Screen
    {
        readonly Application app;

        public Screen(Application app)
        {
            this.app = app;
        }

        /// <summary>The topmost modal page if there is one, else the navigation's current page.</summary>
        public Page Shown
        {
            get
            {
                var modals = app.MainPage.Navigation.ModalStack;
                // MainPage is cast to NavigationPage, so any other root page throws here, where
                // the Android platform shows any kind of page.
                return modals.Count > 0 ? modals[modals.Count - 1] : ((NavigationPage)app.MainPage).CurrentPage;
            }
        }

        public string Show()
        {
            var page = Shown;
            page.IsPlatformEnabled = true;
            var text = new StringBuilder().AppendLine($"== {page.Title}");
            var row = 0;
            foreach (var view in Views())
            {
                switch (view)
                {
                    case Label label: text.AppendLine(label.Text); break;
                    case Button button: text.AppendLine($"[{button.Text}]"); break;
                    case Entry entry:
                        text.AppendLine($"{entry.Placeholder}: {(entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text)}");
                        break;
                    case Picker picker:
                        var selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "";
                        text.AppendLine($"{picker.Title}: {string.Join(", ", picker.Items)} (selected: {selected})");
                        break;
                    case Slider slider: text.AppendLine($"slider {slider.Value}"); break;
                    case Stepper stepper: text.AppendLine($"stepper {stepper.Value}"); break;
                    case Switch toggle: text.AppendLine($"switch {(toggle.IsToggled ? "on" : "off")}"); break;
                    case Image image when image.Source is FileImageSource file && !string.IsNullOrEmpty(file.File):
                        var missing = File.Exists(Path.Combine(AppContext.BaseDirectory, file.File)) ? "" : " missing";
                        text.AppendLine($"[image {file.File}{missing}]");
                        break;
                    case WebView web: text.AppendLine($"[web {(web.Source as UrlWebViewSource)?.Url}]"); break;
                    case AdBanner banner: text.AppendLine($"[banner ad {banner.Size}]"); break;
                    case ListView list:
                        foreach (var cell in Cells(list))
                        {
                            var labels = Views(((ViewCell)cell).View).OfType<Label>().Select(label => label.Text);
                            var actions = cell.ContextActions.Select(item => item.Text);
                            text.AppendLine($"{++row}. {string.Join(" | ", labels)}  {{{string.Join(", ", actions)}}}");
                        }
                        break;
                }
            }
            return text.ToString();
        }

        /// <summary>Runs one typed command; returns what it has to say, or null.</summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            var parts = rest.Split(' ', 2);
            switch (words[0])
            {
                case "show":
                    return null;
                case "tap":
                    // The button is matched by its text alone, ignoring IsEnabled and IsVisible;
                    // on the phone a disabled or hidden button takes no touch.
                    var button = Views().OfType<Button>().FirstOrDefault(b => b.Text == rest);
                    if (button == null)
                        return $"no button {rest}";
                    button.SendClicked();
                    return null;
                case "type":
                    var entry = Views().OfType<Entry>().FirstOrDefault(e => e.Placeholder == parts[0]);
                    if (entry == null)
                        return $"no entry {parts[0]}";
                    entry.Text = parts.Length > 1 ? parts[1] : "";
                    return null;
                case "pick":
                    var picker = Views().OfType<Picker>().FirstOrDefault(p => p.Items.Contains(rest));
                    if (picker == null)
                        return $"no choice {rest}";
                    picker.SelectedIndex = picker.Items.IndexOf(rest);
                    return null;
                case "row":
                case "menu":
                    var rows = Views().OfType<ListView>().SelectMany(list => Cells(list).Select((cell, index) => (list, index, cell))).ToList();
                    if (!int.TryParse(parts[0], out var number) || number < 1 || number > rows.Count)
                        return $"no row {parts[0]}";
                    var (listView, at, tapped) = rows[number - 1];
                    if (words[0] == "row")
                    {
                        ((IListViewController)listView).NotifyRowTapped(at, tapped);
                        return null;
                    }
                    var action = tapped.ContextActions.FirstOrDefault(item => parts.Length > 1 && item.Text == parts[1]);
                    if (action == null)
                        return $"no action {(parts.Length > 1 ? parts[1] : "")} on row {number}";
                    ((IMenuItemController)action).Activate();
                    return null;
                case "back":
                    var navigation = app.MainPage.Navigation;
                    if (Shown.SendBackButtonPressed())
                        return null;
                    // With nothing to pop this does nothing, where Android's back button then
                    // closes the activity; pops here also run without animation.
                    if (navigation.ModalStack.Count > 0)
                        navigation.PopModalAsync(false);
                    else if (navigation.NavigationStack.Count > 1)
                        navigation.PopAsync(false);
                    return null;
                default:
                    return $"unknown command {command}";
            }
        }

        IEnumerable<View> Views() => Views(((ContentPage)Shown).Content);

        static IEnumerable<View> Views(View view)
        {
            yield return view;
            // Only ScrollView and Layout<View> are entered, so views inside a Frame or other
            // ContentView are neither printed nor reachable by commands, though Android draws
            // them.
            var children = view is ScrollView scroll ? new[] { scroll.Content } : view is Layout<View> layout ? layout.Children : Enumerable.Empty<View>();
            foreach (var child in children)
                foreach (var inner in Views(child))
                    yield return inner;
        }

        static IEnumerable<Cell> Cells(ListView list) => ((ITemplatedItemsView<Cell>)list).TemplatedItems;
    }
}
