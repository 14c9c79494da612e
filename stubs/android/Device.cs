// Stand-in for the device: starts the launcher activity, runs the commands typed on stdin and prints the screen as text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Gms.Ads;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Firebase.Iid;

namespace Android.App;

public static class Device
{
    internal static readonly List<Activity> Stack = new();
    static readonly Looper Loop = new();
    static Activity Top => Stack.LastOrDefault();

    public static void Main()
    {
        Console.WriteLine(Launch());
        for (string line; Stack.Count > 0 && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
    }

    public static string Launch() => Step(() =>
    {
        Stack.Clear();
        InterstitialAd.Shown = null;
        var launcher = typeof(Device).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        Start(new Intent(null, launcher));
    });

    public static string Run(string command) => Step(() =>
    {
        var words = command.Split(' ', 2);
        var views = All(Top.Content);
        switch (words[0])
        {
            case "tap":
                var list = views.OfType<ListView>().FirstOrDefault(l => l.Visibility == ViewStates.Visible);
                if (int.TryParse(words.Last(), out var row) && row >= 0 && row < list?.Adapter?.Count) list.Click(row);
                break;
            case "refresh":
                views.OfType<SwipeRefreshLayout>().FirstOrDefault()?.Pull();
                break;
            case "menu":
                var menu = new Menu();
                Top.OnCreateOptionsMenu(menu);
                var item = menu.FirstOrDefault(i => i.Title == words.Last());
                if (item != null) Top.OnOptionsItemSelected(item);
                break;
            case "up":
                Top.OnOptionsItemSelected(new MenuItem { ItemId = 16908332 });
                break;
            case "back":
                if (InterstitialAd.Shown != null) InterstitialAd.Shown.Close();
                else Top.Finish();
                break;
            case "token":
                FirebaseInstanceId.Instance.Issue();
                break;
        }
    });

    internal static void Start(Intent intent)
    {
        var activity = (Activity)Activator.CreateInstance(intent.Type);
        Stack.Add(activity);
        activity.Create(intent);
    }

    static string Step(Action action)
    {
        var old = SynchronizationContext.Current;
        // Installing the looper makes awaits in the app resume on it rather than on pool threads.
        SynchronizationContext.SetSynchronizationContext(Loop);
        try
        {
            action();
            Loop.Pump();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(old);
        }
        if (Top == null) return "";
        var lines = Lines(Top.Content).Prepend($"== {Top.GetType().GetCustomAttribute<ActivityAttribute>().Label} ==");
        if (InterstitialAd.Shown != null) lines = lines.Append("[full-page ad]");
        return string.Join("\n", lines) + "\n";
    }

    static IEnumerable<View> All(View view) => view.Children.SelectMany(All).Prepend(view);

    static IEnumerable<string> Lines(View view)
    {
        if (view.Visibility != ViewStates.Visible) yield break;
        if (view is Toolbar { Title.Length: > 0 } toolbar) yield return toolbar.Title;
        if (view is TextView text) yield return text.Text;
        if (view is ImageView image) yield return $"<{LayoutInflater.Name("Drawable", image.Image)}>";
        if (view is ListView list)
            for (int i = 0; i < list.Adapter?.Count; i++) yield return string.Join(" ", Lines(list.Adapter.GetView(i, null, list)));
        if (view is ProgressBar) yield return "(loading)";
        if (view is SwipeRefreshLayout { Refreshing: true }) yield return "(refreshing)";
        if (view is AdView { Loaded: true }) yield return "[banner ad]";
        foreach (var child in view.Children)
            foreach (var line in Lines(child)) yield return line;
    }

    class Looper : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new();
        int operations;
        /// <summary>
        /// Unlike the base SynchronizationContext, which hands posted work to the thread pool, this
        /// queues it for Pump to run on the calling thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        public void Pump()
        {
            // Pump keeps taking work while any async void operation is pending, blocking on Take
            // until it posts, so each command returns only once the app's awaited work has
            // finished.
            while (operations > 0 || queue.Count > 0)
            {
                var (callback, state) = queue.Take();
                callback(state);
            }
        }
    }
}
