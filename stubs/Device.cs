// Stand-in for the Android device: it launches the app with its files in ./files, then each line of
// standard input is a touch: "type TEXT", "click", "tap N" or "hold N".
using Android.App;
using Android.Widget;
using System;

namespace RendaTec
{
    public static class Device
    {
        static void Main()
        {
            var activity = Activity.Launch<MainActivity>("files");
            var list = activity.FindViewById<ListView>(Resource.Id.shoppingListView);
            string line;

            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', 2);
                var text = words.Length > 1 ? words[1] : "";
                var row = int.TryParse(text, out var n) ? n : -1;

                switch (words[0])
                {
                    case "type": activity.FindViewById<EditText>(Resource.Id.itemEditText).Text = text; break;
                    case "click": activity.FindViewById<Button>(Resource.Id.addButton).PerformClick(); break;
                    case "tap": list.Tap(row); break;
                    case "hold": list.Hold(row); break;
                }
            }
        }
    }
}
