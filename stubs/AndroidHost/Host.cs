// The Android host's part (a stand-in, with stubs/Android for the platform): no Android runs here. The host installs
// the app in the Android stand-in (its Application is created), starts its launcher activity, then carries out one
// command at a time as the user's touches and keys, and prints what the screen shows after each: the top activity and
// its title, its options menu, every visible view with its id name and its text or state, the rows of lists and
// spinners, its dialogs, and the toasts that appeared (which then go).
// Commands: screen · tap ID · type ID TEXT (a seek bar: its progress) · pick ID N · menu TITLE · dialog TEXT · back · quit
// · draw ID X,Y X,Y ... (a finger's stroke on the view: down at the first point, moves through the others, up at the last;
// points in the view's pixels)
// (ID: a Resource.Id name, android:NAME for the platform's ids, or the text of a button or menu item; a view without
// id, as a form's fields made in code, by its class and place: EditText#2 is the second edit field shown).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;

namespace AndroidHost
{
    public sealed class Host
    {
        readonly Assembly app;
        readonly Dictionary<int, string> idNames = new Dictionary<int, string>();
        readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        // the app of this project
        public Host() : this(typeof(AlvaDor.Resource).Assembly)
        {
        }

        public Host(Assembly app)
        {
            this.app = app;
        }

        // the user has quit
        public bool Quit { get; private set; }

        // installs the app with its data folder, starts its launcher activity and shows the screen
        public string Start(string dataFolder)
        {
            Context.DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(Context.DataFolder);
            // the device of the app's users: German, Austria
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("de-AT");
            var application = ActivityManager.Install(app);
            LoadIds();
            application.StartActivity(new Intent(application, ActivityManager.Launcher).SetAction(Intent.ActionMain));
            RunMessages();
            return Screen();
        }

        // carries out the command and shows the screen; a command that cannot be carried out gives "? why"
        public string Execute(string command)
        {
            var (verb, rest) = Split(command.Trim());
            // what the app posted to the main thread since (from its work in the background) has run, as on a device
            RunMessages();
            try
            {
                switch (verb)
                {
                    case "screen":
                        break;
                    case "tap":
                        Tap(rest);
                        break;
                    case "type":
                        var (field, text) = Split(rest);
                        Type(field, text);
                        break;
                    case "pick":
                        var (list, row) = Split(rest);
                        Pick(list, int.TryParse(row, out int n) ? n : throw new CommandException($"no row number: {row}"));
                        break;
                    case "menu":
                        SelectMenuItem(rest);
                        break;
                    case "dialog":
                        DialogTap(rest);
                        break;
                    case "draw":
                        var (canvas, points) = Split(rest);
                        Draw(canvas, points);
                        break;
                    case "back":
                        Back();
                        break;
                    case "quit":
                        Quit = true;
                        return "";
                    default:
                        throw new CommandException($"unknown command: {verb} (screen, tap ID, type ID TEXT, pick ID N, menu TITLE, dialog TEXT, draw ID X,Y X,Y ..., back, quit)");
                }
            }
            catch (CommandException e)
            {
                return "? " + e.Message + "\n";
            }
            RunMessages();
            return Screen();
        }

        // the app's main thread runs what was posted to it; while the app works (its async work started on the main thread
        // is in flight) and no dialog but its wait dialog (a ProgressDialog) asks the user anything, the user waits: the
        // messages of that work run as they come, until it ends
        static void RunMessages()
        {
            ActivityManager.RunMessages();
            while (Dialogs.All(d => d is ProgressDialog) && ActivityManager.AwaitMessage(TimeSpan.FromSeconds(30)))
                ActivityManager.RunMessages();
        }

        static (string, string) Split(string text)
        {
            int space = text.IndexOf(' ');
            return space < 0 ? (text, "") : (text.Substring(0, space), text.Substring(space + 1).Trim());
        }

        #region Commands

        static Activity Top => ActivityManager.Top ?? throw new CommandException("no activity: the app has ended");

        void Tap(string target)
        {
            var view = FindView(TopWindow, target)
                ?? Find(TopWindow, v => v is TextView t && t.Text == target && v.Clickable)
                ?? Find(TopWindow, v => v is TextView t && t.Text == target);
            if (view != null)
            {
                Click(view, target);
                return;
            }
            if (Dialogs.Any() || Top.OptionsMenu?.Items.Any(i => i.IsVisible && i.Title == target) != true) throw new CommandException($"nothing to tap: {target}");
            SelectMenuItem(target);
        }

        // the tap goes to the view, or to the nearest of its parents that takes taps: one with a click handler, a list's row
        static void Click(View view, string target)
        {
            for (var v = view; v != null; v = v.ParentGroup)
            {
                if (!v.Enabled) throw new CommandException($"{target} is disabled");
                if (v.Clickable)
                {
                    v.PerformClick();
                    return;
                }
                if (v.ParentGroup is AdapterView list)
                {
                    int position = list.Children.ToList().IndexOf(v);
                    list.PerformItemClick(v, position, list.RowsAdapter.GetItemId(position));
                    return;
                }
            }
            throw new CommandException($"{target} takes no tap");
        }

        void Type(string target, string text)
        {
            var view = FindView(TopWindow, target)
                ?? Top.OptionsMenu?.Items.FirstOrDefault(i => i.ActionView != null && IdName(i.ItemId) == target)?.ActionView
                ?? throw new CommandException($"no view {target}");
            if (!view.Enabled) throw new CommandException($"{target} is disabled");
            switch (view)
            {
                case SearchView search:
                    search.SetQuery(text, false);
                    break;
                case EditText edit:
                    edit.RequestFocus();
                    edit.Text = text;
                    break;
                case SeekBar seek:
                    seek.SetProgress(int.TryParse(text, out int progress) ? progress : throw new CommandException($"no number: {text}"), true);
                    break;
                default:
                    throw new CommandException($"{target} takes no typing");
            }
        }

        void Pick(string target, int position)
        {
            if (FindView(TopWindow, target) is AutoCompleteTextView field)
            {
                if (position < 0 || position >= field.SuggestionCount) throw new CommandException($"{target} offers no row {position}");
                field.ChooseSuggestion(position);
                return;
            }
            var view = FindView(TopWindow, target) as ViewGroup;
            if (!(view is AdapterView || view is RecyclerView)) throw new CommandException($"no list {target}");
            Relayout(view);
            if (!view.Enabled) throw new CommandException($"{target} is disabled");
            if (position < 0 || position >= view.Children.Count) throw new CommandException($"{target} has no row {position}");
            if (view is Spinner spinner) spinner.SetSelection(position);
            else
            {
                var row = view.Children[position];
                Click(Find(row, v => v.Clickable) ?? row, $"{target} row {position}");
            }
        }

        // an item that is no button on the action bar is chosen from the menu's panel, which is prepared as it opens
        void SelectMenuItem(string title)
        {
            if (Dialogs.Any()) throw new CommandException("a dialog is open");
            var item = Top.OptionsMenu?.Items.FirstOrDefault(i => i.IsVisible && i.Title == title);
            if (item == null || !item.IsActionButton || (Top as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar == null)
            {
                Top.OpenOptionsMenu();
                item = Top.OptionsMenu?.Items.FirstOrDefault(i => i.IsVisible && i.Title == title);
            }
            Select(item ?? throw new CommandException($"no menu item {title}"));
        }

        static void Select(MenuItemImpl item)
        {
            if (!item.IsEnabled) throw new CommandException($"menu item {item.Title} is disabled");
            Top.MenuItemSelected(item);
        }

        // a stroke as a finger draws it: the view (or the nearest of its parents) that takes the touch down gets the moves
        // and the lifting of the finger at the last point
        void Draw(string target, string points)
        {
            var view = FindView(TopWindow, target) ?? throw new CommandException($"no view {target}");
            var stroke = points.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(','))
                .Select(xy => xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y) ? (x, y) : throw new CommandException($"no point X,Y: {string.Join(",", xy)}"))
                .ToList();
            if (stroke.Count < 2) throw new CommandException("a stroke needs two points at least");
            MotionEvent Touch(MotionEventActions action, int i) => new MotionEvent(action, stroke[i].x, stroke[i].y, stroke[i].x, stroke[i].y);
            var taker = view;
            while (taker != null && !taker.DispatchTouchEvent(Touch(MotionEventActions.Down, 0))) taker = taker.ParentGroup;
            if (taker == null) throw new CommandException($"{target} takes no touch");
            for (int i = 1; i < stroke.Count - 1; i++) taker.DispatchTouchEvent(Touch(MotionEventActions.Move, i));
            taker.DispatchTouchEvent(Touch(MotionEventActions.Up, stroke.Count - 1));
        }

        void DialogTap(string text)
        {
            var dialog = Dialogs.LastOrDefault() ?? throw new CommandException("no dialog");
            var view = Find(dialog.Window.DecorView, v => v is TextView t && t.Text == text && v.Clickable)
                ?? Find(dialog.Window.DecorView, v => v.ParentGroup is AdapterView && RowText(v) == text)
                ?? throw new CommandException($"the dialog has no {text}");
            Click(view, text);
        }

        static void Back()
        {
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null) dialog.OnBackPressed();
            else Top.OnBackPressed();
        }

        #endregion

        #region Screen

        static WindowManagerImpl WindowManager => (WindowManagerImpl)Application.Context.GetSystemService(Context.WindowService);

        // the dialogs shown over the top activity (or over no activity of their own), bottom one first
        static IEnumerable<Dialog> Dialogs => WindowManager.Views.OfType<Window.Decor>()
            .Select(d => d.Window.Dialog)
            .Where(d => d != null && (d.Context == ActivityManager.Top || !(d.Context is Activity)));

        // the window that takes the touches: the top dialog, else the top activity's
        static View TopWindow => Dialogs.LastOrDefault()?.Window.DecorView ?? Top.Window.DecorView;

        string Screen()
        {
            var text = new StringBuilder();
            var top = ActivityManager.Top;
            if (top == null) text.AppendLine("== no activity: the app has ended");
            else
            {
                text.AppendLine($"== {top.GetType().Name} \"{top.Title}\"");
                var items = top.OptionsMenu?.Items.Where(i => i.IsVisible).ToList();
                if (items?.Count > 0) text.AppendLine("menu: " + string.Join(", ", items.Select(i => i.Title + (i.IsEnabled ? "" : " (disabled)"))));
                foreach (var view in top.Window.ContentParent.Children) Print(view, 0, text);
            }
            foreach (var dialog in Dialogs.ToList())
            {
                text.AppendLine(dialog.Title != null ? "-- dialog " + Quote(dialog.Title) : "-- dialog");
                foreach (var view in dialog.Window.ContentParent.Children) Print(view, 1, text);
            }
            foreach (var toast in WindowManager.Views.Where(v => (v.LayoutParameters as WindowManagerLayoutParams)?.Type == WindowManagerTypes.Toast).ToList())
            {
                text.AppendLine($"-- toast \"{((TextView)toast).Text}\"");
                WindowManager.RemoveView(toast);
            }
            return text.ToString();
        }

        void Print(View view, int indent, StringBuilder text)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var line = Describe(view);
            if (line != null) text.Append(' ', indent * 2).AppendLine(line);
            int inner = line != null ? indent + 1 : indent;
            if (view is AutoCompleteTextView field)
                for (int i = 0; i < field.SuggestionCount; i++)
                    text.Append(' ', inner * 2).AppendLine($" {i}: {RowText(field.Adapter.GetView(i, null, null))}");
            if (view is AdapterView || view is RecyclerView)
            {
                Relayout(view);
                var list = (ViewGroup)view;
                int marked = list is ListView l ? l.CheckedItemPosition : (list as AdapterView)?.SelectedItemPosition ?? AdapterView.InvalidPosition;
                for (int i = 0; i < list.Children.Count; i++)
                    text.Append(' ', inner * 2).AppendLine($"{(i == marked ? ">" : " ")}{i}: {RowText(list.Children[i])}");
            }
            else if (view is ViewGroup group)
                foreach (var child in group.Children) Print(child, inner, text);
        }

        // id name, class, text or state; none for a view without id that shows nothing of its own
        string Describe(View view)
        {
            string state = view switch
            {
                Toolbar toolbar => Quote(toolbar.Title),
                SearchView search => Quote(search.Query),
                CompoundButton button => (button.Checked ? "[x] " : "[ ] ") + Quote(button.Text),
                SeekBar seek => $"{seek.Progress}/{seek.Max}",
                TextView textView => textView.Text.Length > 0 || view.Id != View.NoId || view is EditText ? Quote(textView.Text) : null,
                ImageView image => image.Drawable switch
                {
                    ResourceDrawable drawable => "image " + DrawableName(drawable.ResourceId),
                    BitmapDrawable { Bitmap: { } bitmap } => $"image {bitmap.Width}x{bitmap.Height}",
                    _ => null
                },
                _ => null
            };
            if (view.Id == View.NoId && state == null) return null;
            var line = new StringBuilder();
            if (view.Id != View.NoId) line.Append(IdName(view.Id)).Append(' ');
            line.Append(view.GetType().Name);
            if (state != null) line.Append(' ').Append(state);
            if (!view.Enabled) line.Append(" (disabled)");
            return line.ToString();
        }

        // the texts a row shows
        static string RowText(View row)
        {
            var texts = new List<string>();
            void Collect(View v)
            {
                if (v.Visibility != ViewStates.Visible) return;
                if (v is TextView t && t.Text.Length > 0) texts.Add(t.Text);
                if (v is ViewGroup g) foreach (var child in g.Children) Collect(child);
            }
            Collect(row);
            return string.Join(" | ", texts);
        }

        static string Quote(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";

        static string DrawableName(int id)
        {
            var field = ResourceIdManager.AppResource?.GetNestedType("Drawable")?.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id);
            return field?.Name ?? $"0x{id:x8}";
        }

        #endregion

        #region Ids

        // the names of the app's Resource.Id values, and of the platform's as android:name
        void LoadIds()
        {
            idNames.Clear();
            ids.Clear();
            var fields = (ResourceIdManager.AppResource?.GetNestedType("Id")?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
                .Select(f => (f.Name, f))
                .Concat(typeof(Android.Resource.Id).GetFields().Select(f => ("android:" + char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1), f)));
            foreach (var (name, field) in fields.Where(x => x.f.FieldType == typeof(int)))
            {
                int value = (int)field.GetValue(null);
                idNames.TryAdd(value, name);
                ids.TryAdd(name, value);
            }
        }

        string IdName(int id) => idNames.TryGetValue(id, out var name) ? name : $"0x{id:x8}";

        // the visible view with the id of that name, if it is an id name
        View FindView(View root, string name)
        {
            // a view without id (a form field made in code) by its class and place: EditText#2 is the second edit field shown
            var place = System.Text.RegularExpressions.Regex.Match(name, @"^(\w+)#(\d+)$");
            if (place.Success)
                return Shown(root).Where(v => v.GetType().Name == place.Groups[1].Value).Skip(int.Parse(place.Groups[2].Value) - 1).FirstOrDefault();
            if (!ids.TryGetValue(name, out int id))
            {
                var key = ids.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
                if (key == null) return null;
                id = ids[key];
            }
            return Find(root, v => v.Id == id);
        }

        // a layout pass builds the rows of a list whose adapter was set, and reads a list's adapter anew: items added
        // without NotifyDataSetChanged (a form's choices) get rows
        static void Relayout(View view)
        {
            (view as AdapterView)?.LayoutRows();
            if (view is AdapterView list && list.RowsAdapter != null && list.RowsAdapter.Count != list.Children.Count)
                list.BuildRows(list.RowsAdapter);
        }

        // the visible views of the tree, in the order the screen shows them
        static IEnumerable<View> Shown(View view) =>
            view.Visibility != ViewStates.Visible ? Enumerable.Empty<View>()
            : new[] { view }.Concat(view is ViewGroup group && !(view is AdapterView) ? group.Children.SelectMany(Shown) : Enumerable.Empty<View>());

        // the first visible view of the tree that matches
        static View Find(View view, Func<View, bool> match)
        {
            if (view.Visibility != ViewStates.Visible) return null;
            if (match(view)) return view;
            return view is ViewGroup group ? group.Children.Select(c => Find(c, match)).FirstOrDefault(v => v != null) : null;
        }

        #endregion

        sealed class CommandException : Exception
        {
            public CommandException(string message) : base(message)
            {
            }
        }
    }
}
