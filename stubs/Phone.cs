// Stand-in phone, not Android: just the Android and library members that the app calls (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

public static class Device
{
  public static bool Online = true;
  public static List<Activity> Task = new();
  public static List<Intent> Outside = new();
  public static Activity Top => Task.LastOrDefault();
  static Type[] Types = typeof(Device).Assembly.GetTypes();

  public static Activity Launch()
  {
    Task.Clear();
    Start(new Intent(Application.Context, Types.First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
    return Top;
  }

  internal static void Start(Intent intent)
  {
    if (intent.Target == null) { Outside.Add(intent); return; }
    var activity = (Activity)Activator.CreateInstance(intent.Target);
    Task.Add(activity);
    activity.Create(intent);
    if (Task.Contains(activity)) activity.OnCreateOptionsMenu(activity.OptionsMenu);
  }

  static IEnumerable<FieldInfo> Resources => Types.Where(t => t.DeclaringType?.Name == "Resource").SelectMany(t => t.GetFields());
  internal static int Id(string reference) => (int)Resources.First(f => f.Name == reference.Split('/')[1]).GetValue(null);
  internal static string Name(int id) => Resources.First(f => (int)f.GetValue(null) == id).Name;
  internal static XElement Xml(string file) => XElement.Load(System.IO.Path.Combine(AppContext.BaseDirectory, file));
  internal static XElement Xml(string folder, int id) => Xml($"Resources/{folder}/{Name(id)}.xml");
  internal static string At(XElement e, string name) => e.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;

  internal static View Build(Context context, XElement e)
  {
    var name = e.Name.LocalName.Split('.').Last();
    var view = (View)Activator.CreateInstance(Types.First(t => t.Name == name && t.IsAssignableTo(typeof(View))));
    view.Context = context;
    if (At(e, "id") is string id) view.Id = Id(id);
    if (view is Google.Android.Material.Navigation.NavigationView nav) new MenuInflater(context).Inflate(Id(At(e, "menu")), nav.Menu);
    foreach (var child in e.Elements()) ((ViewGroup)view).AddView(Build(context, child));
    return view;
  }

  static void Print(View view, string indent)
  {
    Console.WriteLine(indent + view.GetType().Name + " " + (view as TextView)?.Text + (view as ImageView)?.Picture);
    foreach (var child in (view as ViewGroup)?.Children ?? new()) Print(child, indent + "  ");
  }

  static void Main() { if (Launch() is Activity activity) Print(activity.Window.DecorView, ""); else Console.WriteLine("closed"); }
}

namespace Java.Lang { public interface ICharSequence { } public class String(string value) : ICharSequence { public override string ToString() => value; } }

namespace Android.Runtime
{
public class GeneratedEnumAttribute : Attribute { }
public class RaiseThrowableEventArgs : EventArgs { public Exception Exception { get; } }
public static class AndroidEnvironment { public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser; }
}

namespace Android.OS { public class Bundle { } }
namespace Android.Graphics { public class Bitmap { } public static class BitmapFactory { public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => new(); } }
namespace Android.Content.PM { public enum ScreenOrientation { Portrait = 1 } public enum Permission { Granted } }

namespace Android.Content.Res
{
public class Resources
{
  public string GetString(int id) => Device.Xml("Resources/values/strings.xml").Elements().First(e => Device.At(e, "name") == Device.Name(id)).Value;
}
}

namespace Android.Content
{
public class Context
{
  public const string ConnectivityService = "connectivity";
  public Res.Resources Resources { get; } = new();
  public string PackageName => Device.Xml("Properties/AndroidManifest.xml").Attribute("package").Value;
  public string GetString(int resId) => Resources.GetString(resId);
  /// <summary>
  /// Any service name gives a new ConnectivityManager in this stub, unlike Android, which returns
  /// the service that matches the name.
  /// </summary>
  public object GetSystemService(string name) => new Net.ConnectivityManager();
  public void StartActivity(Intent intent) => Device.Start(intent);
  public void StartActivity(Type type) => StartActivity(new Intent(this, type));
}

public class Intent
{
  public const string ActionView = "android.intent.action.VIEW", ActionSendto = "android.intent.action.SENDTO";
  internal Type Target;
  Dictionary<string, string> extras = new();
  public Intent(Context packageContext, Type type) => Target = type;
  /// <summary>
  /// The action is ignored in this stub and only the URI is kept, unlike Android, which stores the
  /// action on the intent.
  /// </summary>
  public Intent(string action, Net.Uri uri) => Data = uri;
  public Net.Uri Data { get; }
  public Intent PutExtra(string name, string value) { extras[name] = value; return this; }
  public string GetStringExtra(string name) => extras.GetValueOrDefault(name);
}
}

namespace Android.Net
{
public class Uri(string text) { public static Uri Parse(string uriString) => new(uriString); public override string ToString() => text; }
public class ConnectivityManager { public NetworkInfo ActiveNetworkInfo => Device.Online ? new() : null; }
/// <summary>
/// Connection is always reported as up here; only Device.Online, through a null ActiveNetworkInfo,
/// models being offline.
/// </summary>
public class NetworkInfo { public bool IsConnected => true; }
}

namespace Android.App
{
public class ActivityAttribute : Attribute { public string Label, Theme; public bool MainLauncher; public ScreenOrientation ScreenOrientation; }
public class Application { public static Context Context { get; } = new(); }

public class Activity : Context
{
  public IMenu OptionsMenu { get; } = new Menu();
  public Intent Intent;
  public Window Window { get; } = new();
  public MenuInflater MenuInflater => new(this);
  internal void Create(Intent intent) { Intent = intent; OnCreate(null); }
  protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
  public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
  public virtual void OnBackPressed() => Finish();
  public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
  /// <summary>
  /// Each call appends the layout to the decor view in this stub, unlike Android, where
  /// SetContentView replaces the previous content.
  /// </summary>
  public void SetContentView(int layoutResID) => ((ViewGroup)Window.DecorView).AddView(LayoutInflater.From(this).Inflate(layoutResID, null));
  public T FindViewById<T>(int id) where T : View => Window.DecorView.FindViewById<T>(id);
  public void Finish() => Device.Task.Remove(this);
  public void FinishAffinity() => Device.Task.RemoveRange(0, Device.Task.IndexOf(this) + 1);
}
}

namespace Android.Views
{
public enum LayoutDirection { Ltr, Rtl }
public enum WindowManagerFlags { KeepScreenOn = 128 }
/// <summary>
/// Flags are ignored in this stub, unlike Android, which applies them to the window.
/// </summary>
public class Window { public View DecorView { get; } = new ViewGroup(); public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) { } }
public interface IMenu { IMenuItem FindItem(int id); }
public interface IMenuItem { int ItemId { get; } View ActionView { get; } }
record MenuItem(int ItemId, View ActionView) : IMenuItem;
class Menu : List<IMenuItem>, IMenu { public IMenuItem FindItem(int id) => Find(i => i.ItemId == id); }

public class View
{
  public interface IOnClickListener { }
  public event EventHandler Click; public bool PerformClick() { Click?.Invoke(this, EventArgs.Empty); return true; }
  public Context Context { get; internal set; }
  public int Id;
  public object Tag;
  public LayoutDirection LayoutDirection;
  public void SetPadding(int left, int top, int right, int bottom) { }
  public T FindViewById<T>(int id) where T : View => (T)Find(id);
  internal virtual View Find(int id) => Id == id ? this : null;
}

public class ViewGroup : View
{
  internal List<View> Children = new();
  public int ChildCount => Children.Count;
  public View GetChildAt(int index) => Children[index];
  public void AddView(View child) => Children.Add(child);
  internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
}

public class MenuInflater(Context context)
{
  public void Inflate(int menuRes, IMenu menu)
  {
    foreach (var item in Device.Xml("menu", menuRes).Elements())
      ((Menu)menu).Add(new MenuItem(Device.Id(Device.At(item, "id")), Device.At(item, "actionViewClass") is string view ? Device.Build(context, new(view)) : null));
  }
}

public class LayoutInflater(Context context)
{
  public static LayoutInflater From(Context context) => new(context);
  /// <summary>
  /// Root and attachToRoot are ignored in this stub, so the view is never attached, unlike Android,
  /// which adds it to a non-null root when attachToRoot is true.
  /// </summary>
  public View Inflate(int resource, ViewGroup root, bool attachToRoot = false) => Device.Build(context, Device.Xml("layout", resource));
}
}

namespace Android.Widget
{
public class LinearLayout : ViewGroup { }
public class TextView : View { public string Text; }
public interface IFilterable { Filter Filter { get; } }

public class ImageView : View
{
  public ImageView() { } public ImageView(Context context) => Context = context;
  public enum ScaleType { FitXy } public void SetScaleType(ScaleType scaleType) { }
  public string Picture;
}

public abstract class Filter
{
  protected class FilterResults { }
  protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
  protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);
  public void InvokeFilter(string constraint) { var text = new Java.Lang.String(constraint); PublishResults(text, PerformFiltering(text)); }
}
}

namespace Android.Util
{
public static class Log
{
  public static int Debug(string tag, string format, params object[] args) => Error(tag, string.Format(format, args));
  public static int Error(string tag, string msg) { Console.WriteLine(tag + ": " + msg); return 0; }
}
}

namespace AndroidX.Core.View { public static class GravityCompat { public const int Start = 8388611; } }

namespace AndroidX.DrawerLayout.Widget
{
public class DrawerLayout : ViewGroup
{
  public interface IDrawerListener { }
  public void AddDrawerListener(IDrawerListener listener) { }
  /// <summary>
  /// Listeners are dropped and opening or closing raises no drawer events in this stub, unlike
  /// AndroidX, which notifies added listeners.
  /// </summary>
  bool open; public bool IsDrawerOpen(int gravity) => open; public void OpenDrawer(int gravity) => open = true; public void CloseDrawer(int gravity) => open = false;
}
}

namespace AndroidX.AppCompat.Widget
{
public class Toolbar : ViewGroup { }
public class SearchView : View
{
  public class QueryTextChangeEventArgs(string newText) : EventArgs { public string NewText => newText; }
  public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;
  public string QueryHint;
  /// <summary>
  /// Submit is ignored in this stub, unlike AndroidX, which also submits the query when it is true.
  /// </summary>
  public void SetQuery(string query, bool submit) => QueryTextChange?.Invoke(this, new(query));
}
}

namespace AndroidX.AppCompat.App
{
using AndroidX.AppCompat.Widget;
using AndroidX.DrawerLayout.Widget;

public class AppCompatActivity : Activity { public void SetSupportActionBar(Toolbar toolbar) { } }
public class ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
  : DrawerLayout.IDrawerListener { public void SyncState() { } }
}

namespace AndroidX.RecyclerView.Widget
{
public class RecyclerView : ViewGroup
{
  Adapter adapter;
  public void SetLayoutManager(LayoutManager layout) { }
  public void SetAdapter(Adapter adapter) { this.adapter = adapter; adapter.Owner = this; Bind(); }

  internal void Bind()
  {
    Children.Clear();
    // Every item gets its own holder and is bound at once, with view type 0, unlike RecyclerView,
    // which binds only visible rows and recycles holders.
    for (int i = 0; i < adapter.ItemCount; i++)
    {
      var holder = adapter.OnCreateViewHolder(this, 0);
      adapter.OnBindViewHolder(holder, holder.LayoutPosition = i);
      AddView(holder.ItemView);
    }
  }

  public abstract class LayoutManager { }
  public abstract class ViewHolder(View itemView) { public View ItemView => itemView; public int LayoutPosition { get; internal set; } }

  public abstract class Adapter
  {
    internal RecyclerView Owner;
    public abstract int ItemCount { get; }
    public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
    public abstract void OnBindViewHolder(ViewHolder holder, int position);
    public void NotifyDataSetChanged() => Owner?.Bind();
  }
}

public class GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : RecyclerView.LayoutManager { public const int Vertical = 1; }
}

namespace Google.Android.Material.Navigation
{
public class NavigationView : ViewGroup
{
  public interface IOnNavigationItemSelectedListener { bool OnNavigationItemSelected(IMenuItem item); }
  IOnNavigationItemSelectedListener listener;
  public IMenu Menu { get; } = new Menu();
  public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;
  public bool Choose(int id) => listener.OnNavigationItemSelected(Menu.FindItem(id));
}
}

namespace Google.Android.Material.Snackbar
{
public class Snackbar
{
  public const int LengthLong = 0; public static Snackbar Make(View view, string text, int duration) => new();
  public Snackbar SetAction(string text, View.IOnClickListener listener) => this; public void Show() { }
}
}

namespace Com.Syncfusion.Rotator
{
public class SfRotatorItem(Context context) { public View Content; }
public class SfRotator : ViewGroup
{
  public SfRotator(Context context) => Context = context;
  public List<SfRotatorItem> DataSource { set => value.ForEach(item => AddView(item.Content)); }
  public int SelectedIndex, NavigationDelay;
  public bool EnableAutoPlay;
}
}

namespace Syncfusion.Licensing
{
public static class SyncfusionLicenseProvider { public static void RegisterLicense(string licenseKey) => Android.Util.Log.Error("Syncfusion", "licence key refused"); }
}

namespace Firebase.Iid
{
public class FirebaseInstanceId
{
  public static FirebaseInstanceId Instance { get; } = new(); public string Token { get; private set; } public void DeleteInstanceId() => Token = null;
  public string GetToken(string authorizedEntity, string scope) => Token = Guid.NewGuid().ToString("N");
}
}

namespace Android.Gms.Ads
{
public class AdRequest { public class Builder { public AdRequest Build() => new(); } }
public class AdView : View { public AdRequest LoadedRequest; public void LoadAd(AdRequest request) => LoadedRequest = request; }
}

namespace Square.Picasso
{
public class Picasso { public static Picasso Get() => new(); public RequestCreator Load(string path) => new(path); }
public class RequestCreator(string path)
{
  public RequestCreator Placeholder(int placeholderResId) => this; public RequestCreator Error(int errorResId) => this; public RequestCreator Fit() => this;
  /// <summary>
  /// The path is recorded right away and the placeholder, error and fit settings are ignored,
  /// unlike Picasso, which loads the image asynchronously.
  /// </summary>
  public void Into(ImageView target) => target.Picture = path;
}
}

namespace Xamarin.Essentials
{
public static class Platform
{
  public static void Init(Activity activity, Android.OS.Bundle bundle) { }
  public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
}
}
