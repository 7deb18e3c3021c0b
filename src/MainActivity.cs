/*
 * Keeps a shopping list that is shown in a ListView, saved to a private text file with one item
 * per line, and reloaded and sorted on start. OnCreate sets the file path, loads the saved items,
 * and then attaches the adapter and the handlers. Adding or deleting an item changes the shared
 * list, refreshes the adapter and rewrites the whole file. The green mark set by tapping is kept
 * only in memory, so it is lost on restart.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.IO;

namespace RendaTec
{
    [Activity(Label = "@string/app_name", MainLauncher = true, Theme = "@style/AppTheme")]
    public class MainActivity : Activity
    {
        List<string> shoppingItems;
        /// <summary>
        /// Keyed by item text, so duplicate items share one green mark.
        /// </summary>
        HashSet<string> greenItems;
        ShoppingAdapter adapter;
        string filePath;

        EditText itemEditText;
        Button addButton;
        ListView listView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            // Connect UI
            itemEditText = FindViewById<EditText>(Resource.Id.itemEditText);
            addButton = FindViewById<Button>(Resource.Id.addButton);
            listView = FindViewById<ListView>(Resource.Id.shoppingListView);

            // Setup file path
            filePath = Path.Combine(FilesDir.AbsolutePath, "shopping.txt");

            // Setup data
            shoppingItems = new List<string>();
            greenItems = new HashSet<string>();

            // Load saved list
            LoadShoppingList();

            // Setup adapter
            adapter = new ShoppingAdapter(this, shoppingItems, greenItems);
            listView.Adapter = adapter;

            // Add button event
            addButton.Click += AddButton_Click;

            // Tap item = green/not green
            listView.ItemClick += ListView_ItemClick;

            // Long press item = delete
            listView.ItemLongClick += ListView_ItemLongClick;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Trim makes input of only spaces count as empty, so it is rejected.
            string item = itemEditText.Text.Trim();

            if (string.IsNullOrEmpty(item))
            {
                Toast.MakeText(this, "Enter an item first", ToastLength.Short).Show();
                return;
            }

            shoppingItems.Add(item);
            // Re-sorting after each add keeps the order case-insensitive, for example "apple",
            // "Banana", "carrot".
            shoppingItems.Sort(StringComparer.CurrentCultureIgnoreCase);

            adapter.NotifyDataSetChanged();
            SaveShoppingList();

            itemEditText.Text = "";
            Toast.MakeText(this, "Item added", ToastLength.Short).Show();
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The tapped position indexes shoppingItems directly, so the list must stay in the
            // order the adapter shows.
            string item = shoppingItems[e.Position];

            if (greenItems.Contains(item))
            {
                greenItems.Remove(item);
            }
            else
            {
                greenItems.Add(item);
            }

            adapter.NotifyDataSetChanged();
        }

        private void ListView_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            string item = shoppingItems[e.Position];

            // The item's text is read before RemoveAt, so the toast can still name the deleted
            // item.
            greenItems.Remove(item);
            shoppingItems.RemoveAt(e.Position);

            adapter.NotifyDataSetChanged();
            SaveShoppingList();

            Toast.MakeText(this, item + " deleted", ToastLength.Short).Show();
        }

        private void LoadShoppingList()
        {
            // On first run there is no file, so the list stays empty.
            if (!System.IO.File.Exists(filePath))
                return;

            string[] lines = System.IO.File.ReadAllLines(filePath);

            foreach (string line in lines)
            {
                // Blank lines are skipped, and saved items keep their trimmed text.
                if (!string.IsNullOrWhiteSpace(line))
                {
                    shoppingItems.Add(line.Trim());
                }
            }

            shoppingItems.Sort(StringComparer.CurrentCultureIgnoreCase);
        }

        private void SaveShoppingList()
        {
            // Rewrites the whole file each time, without the green marks.
            System.IO.File.WriteAllLines(filePath, shoppingItems);
        }

        public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            // Returning true lets the inflated menu be shown.
            return true;
        }
    }
}
