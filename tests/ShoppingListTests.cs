using Android.App;
using Android.Widget;
using RendaTec;
using System;
using System.IO;
using Xunit;

// Each test launches the app as the device does, then reads the screen and the saved file.
public class ShoppingListTests : IDisposable
{
    readonly string files = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter screen = new StringWriter();
    MainActivity activity;

    public ShoppingListTests() => Console.SetOut(screen);

    public void Dispose() => Directory.Delete(files, true);

    string SavedFile => Path.Combine(files, "shopping.txt");

    ListView List => activity.FindViewById<ListView>(Resource.Id.shoppingListView);

    void Start(params string[] saved)
    {
        // With no lines given, no file is written, so BlankFieldIsRefused can check that the
        // refused add still leaves no file.
        if (saved.Length > 0)
            File.WriteAllLines(SavedFile, saved);
        activity = Activity.Launch<MainActivity>(files);
    }

    void Add(string text)
    {
        activity.FindViewById<EditText>(Resource.Id.itemEditText).Text = text;
        activity.FindViewById<Button>(Resource.Id.addButton).PerformClick();
    }

    [Fact]
    public void StartShowsSavedListTrimmedAndSortedWithoutBlankLines()
    {
        Start(" milk ", "", "Bread", "apple");

        // The blank line is dropped and " milk " is trimmed, and apple comes before Bread, so the
        // sort ignores case, since ordinal order would put Bread first.
        Assert.Equal("List:\n0 apple Transparent\n1 Bread Transparent\n2 milk Transparent\n", screen.ToString());
    }

    [Fact]
    public void AddSortsSavesAndClearsTheField()
    {
        Start();
        Add("Banana");
        Add(" apple ");

        Assert.Equal("apple\nBanana\n", File.ReadAllText(SavedFile));
        Assert.EndsWith("List:\n0 apple Transparent\n1 Banana Transparent\nToast: Item added\n", screen.ToString());
        Assert.Equal("", activity.FindViewById<EditText>(Resource.Id.itemEditText).Text);
    }

    [Fact]
    public void BlankFieldIsRefused()
    {
        Start();
        Add("  ");

        Assert.False(File.Exists(SavedFile));
        Assert.Equal("List:\nToast: Enter an item first\n", screen.ToString());
    }

    [Fact]
    public void TapMarksEveryCopyGreenAndTapAgainClears()
    {
        Start("apple", "apple", "Bread");
        List.Tap(1);
        Assert.EndsWith("List:\n0 apple Green\n1 apple Green\n2 Bread Transparent\n", screen.ToString());

        List.Tap(0);
        Assert.EndsWith("List:\n0 apple Transparent\n1 apple Transparent\n2 Bread Transparent\n", screen.ToString());
    }

    [Fact]
    public void HoldDeletesTheRowUnmarksCopiesAndSaves()
    {
        Start("apple", "apple", "Bread");
        List.Tap(0);
        // Holding row 0 deletes one apple, and the copy that is left, marked green by the tap, is
        // printed transparent again.
        List.Hold(0);

        Assert.Equal("apple\nBread\n", File.ReadAllText(SavedFile));
        Assert.EndsWith("List:\n0 apple Transparent\n1 Bread Transparent\nToast: apple deleted\n", screen.ToString());
    }
}
