// Stand-in for the Resource class that the Android build generates from src/Resources: each id
// stands for its name, by which the stand-in platform finds the XML.
using Android.App;

namespace RendaTec
{
    public class Resource
    {
        public class Id
        {
            public static readonly int itemEditText = ResourceTable.Of("itemEditText"),
                addButton = ResourceTable.Of("addButton"), shoppingListView = ResourceTable.Of("shoppingListView");
        }

        public class Layout
        {
            public static readonly int activity_main = ResourceTable.Of("activity_main");
        }

        public class Menu
        {
            public static readonly int menu_main = ResourceTable.Of("menu_main");
        }
    }
}
