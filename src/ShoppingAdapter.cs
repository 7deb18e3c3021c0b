/*
 * Feeds a list of strings to an Android list view as padded TextView rows, reusing recycled rows
 * when Android offers them. Rows whose text appears in the supplied set get a green background;
 * all others are transparent.
 */
using Android.Content;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Collections.Generic;


namespace RendaTec
{
    public class ShoppingAdapter : BaseAdapter<string>
    {
        private readonly Activity context;
        private readonly List<string> items;
        /// <summary>
        /// The caller's set is stored as is, so later changes to that same set show up the next
        /// time rows are drawn.
        /// </summary>
        private readonly HashSet<string> greenItems;

        public ShoppingAdapter(Activity context, List<string> items, HashSet<string> greenItems)
        {
            this.context = context;
            this.items = items;
            this.greenItems = greenItems;
        }

        public override string this[int position] => items[position];
        public override int Count => items.Count;
        /// <summary>
        /// The id is just the position, so it follows the row's place rather than its text.
        /// </summary>
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView view;

            if (convertView == null)
            {
                view = new TextView(context);
                view.SetPadding(20, 20, 20, 20);
                view.TextSize = 18;
            }
            else
            {
                view = (TextView)convertView;
            }

            var item = items[position];
            view.Text = item;

            if (greenItems.Contains(item))
            {
                view.SetBackgroundColor(Android.Graphics.Color.Green);
                view.SetTextColor(Android.Graphics.Color.Black);
            }
            else
            {
                // Recycled rows may still carry green from an earlier item, so the background must
                // be reset here.
                view.SetBackgroundColor(Android.Graphics.Color.Transparent);
                view.SetTextColor(Android.Graphics.Color.Black);
            }

            return view;
        }
    }
    
}
