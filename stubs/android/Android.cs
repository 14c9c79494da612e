// Stand-in for the Android framework: only the types and members that the app and the Device call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Java.Lang { public class Object { } }
namespace Android.Text { }
namespace Android.Graphics { }
namespace Android.Media { }
namespace Android.Net { }

namespace Android.Runtime
{
    public class JavaList<T> : List<T>
    {
        public T Get(int location) => this[location];
        public int Size() => Count;
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Writes tag and message to standard error; Android sends them to logcat.
        /// </summary>
        public static void Debug(string tag, string msg) => Console.Error.WriteLine($"{tag}: {msg}");
        public static void Error(string tag, string msg) => Debug(tag, msg);
    }
}

namespace Android.OS
{
    public class Bundle { }
    public enum BuildVersionCodes { O = 26 }
    public static class Build
    {
        /// <summary>
        /// Fixed at O (26) here; on Android it reports the device's API level.
        /// </summary>
        public static class VERSION { public static BuildVersionCodes SdkInt => BuildVersionCodes.O; }
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater", NotificationService = "notification";
        static readonly Android.App.NotificationManager notifications = new();
        /// <summary>
        /// Any name but the inflater gives one shared NotificationManager, so channels persist
        /// across contexts; Android gives null for unknown names.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == LayoutInflaterService ? new LayoutInflater() : notifications;
        public void StartActivity(Intent intent) => Android.App.Device.Start(intent);
    }

    public class Intent
    {
        internal readonly Type Type;
        readonly Dictionary<string, string> extras = new();
        public Intent(Context packageContext, Type type) => Type = type;
        public void PutExtra(string name, string value) => extras[name] = value;
        public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
    }
}

namespace Android.App
{
    public class ActivityAttribute : Attribute { public string Label, Theme, Icon; public bool MainLauncher; }
    public class ServiceAttribute : Attribute { }
    public class IntentFilterAttribute : Attribute
    {
        public readonly string[] Actions;
        public IntentFilterAttribute(string[] actions) => Actions = actions;
    }
    public class ActionBar { }

    public class Activity : Context
    {
        internal View Content;
        public Intent Intent { get; private set; }
        public MenuInflater MenuInflater => new();
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        internal void Create(Intent intent) { Intent = intent; OnCreate(null); }
        public void SetContentView(int layoutResID) => Content = LayoutInflater.Build(layoutResID);
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public void Finish() => Device.Stack.Remove(this);
    }

    public enum NotificationImportance { Default = 3 }
    public class NotificationChannel
    {
        /// <summary>
        /// Name and importance are dropped; Android's channel keeps both.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) => Id = id;
        public string Id { get; }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new();
        /// <summary>
        /// TryAdd keeps the first channel for an id; Android updates an existing channel's name and
        /// description.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) => channels.TryAdd(channel.Id, channel);
        public NotificationChannel GetNotificationChannel(string channelId) => channels.GetValueOrDefault(channelId);
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible, Invisible, Gone }

    public class View : Java.Lang.Object
    {
        internal int Id;
        internal readonly List<View> Children = new();
        public ViewStates Visibility { get; set; }
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        View Find(int id) => Id == id ? this : Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class ViewGroup : View { }

    public interface IMenu { }
    public interface IMenuItem { int ItemId { get; } }
    public class Menu : List<MenuItem>, IMenu { }
    public class MenuItem : IMenuItem
    {
        public int ItemId { get; init; }
        public string Title;
    }

    public class MenuInflater
    {
        public void Inflate(int menuRes, IMenu menu) => ((Menu)menu).AddRange(LayoutInflater.Xml("Menu", menuRes).Elements()
            .Select(e => new MenuItem { ItemId = LayoutInflater.Id(e), Title = (string)e.Attribute(LayoutInflater.A + "title") }));
    }

    public class LayoutInflater : Java.Lang.Object
    {
        internal static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        /// <summary>
        /// Root and attachToRoot are ignored, so nothing is attached; Android attaches to root when
        /// asked.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Build(resource);
        internal static View Build(int layout) => Build(Xml("Layout", layout));

        static View Build(XElement e)
        {
            var name = e.Name.LocalName.Split('.').Last();
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(View).IsAssignableFrom(t));
            // Unknown tags become plain ViewGroups; Android's inflater throws for a class it
            // cannot find.
            var view = (View)Activator.CreateInstance(type ?? typeof(ViewGroup));
            view.Id = Id(e);
            view.Children.AddRange(e.Elements().Select(Build));
            return view;
        }

        internal static int Id(XElement e) =>
            e.Attribute(A + "id") is { } id ? (int)R("Id").GetField(id.Value.Split('/').Last()).GetValue(null) : 0;
        internal static XElement Xml(string kind, int id) =>
            XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", kind.ToLower(), Name(kind, id) + ".xml"));
        internal static string Name(string kind, int id) => R(kind).GetFields().First(f => (int)f.GetValue(null) == id).Name;
        static Type R(string kind) => typeof(View).Assembly.GetTypes().First(t => t.FullName.EndsWith("Resource+" + kind));
    }
}

namespace Android.Widget
{
    public class TextView : View { public string Text { get; set; } }
    public class ProgressBar : View { }

    public class ImageView : View
    {
        internal int Image;
        public void SetImageResource(int resId) => Image = resId;
    }

    public class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs { public int Position { get; init; } }
    }

    public class ListView : AdapterView
    {
        public BaseAdapter Adapter { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        internal void Click(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public abstract int Count { get; }
    }
}
