// Stand-in for the Android platform, with only the members that the app calls: the console is the
// screen, and resources are read from Resources/ beside the program.
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Theme;
        public bool MainLauncher;
    }

    // Stand-in for the resource table: an id is handed out for each name, and read back by it.
    public static class ResourceTable
    {
        static readonly List<string> names = new List<string>();

        public static int Of(string name)
        {
            names.Add(name);
            return names.Count - 1;
        }

        internal static string Name(int id) => names[id];
        internal static XElement Load(string type, int id) =>
            XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", type, Name(id) + ".xml"));
    }

    public class Activity : Context
    {
        readonly Dictionary<string, View> views = new Dictionary<string, View>();

        public Java.IO.File FilesDir { get; private set; }
        public MenuInflater MenuInflater { get; } = new MenuInflater();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        /// <summary>
        /// Returns false in this stub, while Android's default returns true so that the menu is
        /// shown.
        /// </summary>
        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

        // One view of the named widget for each element with an id; an unknown widget fails.
        public void SetContentView(int layoutResID)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            foreach (var element in ResourceTable.Load("layout", layoutResID).DescendantsAndSelf())
            {
                var id = (string)element.Attribute(android + "id");
                if (id != null)
                    views[id.Substring(id.IndexOf('/') + 1)] =
                        (View)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName, true));
            }
        }

        /// <summary>
        /// An id that is not in the loaded layout throws here, whereas Android's FindViewById
        /// returns null.
        /// </summary>
        public T FindViewById<T>(int id) where T : View => (T)views[ResourceTable.Name(id)];

        // Stand-in for the launcher: Android creates the activity, then asks for its menu.
        public static T Launch<T>(string filesDir) where T : Activity, new()
        {
            var activity = new T { FilesDir = new Java.IO.File(Directory.CreateDirectory(filesDir).FullName) };
            activity.OnCreate(null);
            activity.OnCreateOptionsMenu(new Menu());
            return activity;
        }

        class Menu : IMenu { }
    }
}

namespace Android.Content
{
    public class Context { }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Graphics
{
    public enum Color { Transparent, Black, Green }
}

namespace Android.Views
{
    public interface IMenu { }

    public class MenuInflater
    {
        /// <summary>
        /// The menu XML is read but no items are added to the menu, unlike Android's inflater,
        /// which fills the menu from it.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu) => Android.App.ResourceTable.Load("menu", menuRes);
    }

    public class View
    {
        internal Android.Graphics.Color background;

        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Padding is ignored in this stub, unlike Android, which applies it to the view.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetBackgroundColor(Android.Graphics.Color color) => background = color;
    }

    public class ViewGroup : View { }
}

namespace Android.Widget
{
    public enum ToastLength { Short }

    public class Toast
    {
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { text = text };
        public void Show() => Console.WriteLine("Toast: " + text);
    }

    public class TextView : View
    {
        public TextView(Context context = null) { }

        public string Text { get; set; } = "";
        public float TextSize { get; set; }
        /// <summary>
        /// Text color is ignored here, unlike Android, and only the background color is kept and
        /// printed by the list.
        /// </summary>
        public void SetTextColor(Android.Graphics.Color color) { }
    }

    public class EditText : TextView { }

    public class Button : TextView { }

    public abstract class BaseAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public int Position;
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public int Position;
        }
    }

    public class ListView : AdapterView
    {
        BaseAdapter adapter;
        // The row last drawn at each place, handed back to the adapter as Android recycles rows.
        readonly Dictionary<int, View> rows = new Dictionary<int, View>();

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public BaseAdapter Adapter
        {
            set
            {
                adapter = value;
                adapter.Changed += Draw;
                Draw();
            }
        }

        void Draw()
        {
            Console.WriteLine("List:");
            for (int i = 0; i < adapter.Count; i++)
            {
                var row = (TextView)(rows[i] = adapter.GetView(i, rows.GetValueOrDefault(i), this));
                Console.WriteLine($"{i} {row.Text} {row.background}");
            }
        }

        // Stand-ins for a finger on row N; a row that isn't there is ignored.
        bool Shows(int position) => position >= 0 && position < adapter.Count;

        public void Tap(int position)
        {
            if (Shows(position))
                ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
        }

        public void Hold(int position)
        {
            if (Shows(position))
                ItemLongClick?.Invoke(this, new ItemLongClickEventArgs { Position = position });
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => AbsolutePath = path;

        public string AbsolutePath { get; }
    }
}
