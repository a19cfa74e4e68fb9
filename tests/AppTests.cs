/*
 * Runs the app end to end through a Device harness. Each test launches the home screen with
 * connectivity set by Online, acts on views in the top activity, and checks what is shown or which
 * intent left the app. A card is compared by joining its title and image, so one match checks
 * both.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using IslamicCartoon;
using Xunit;
using static AndroidX.Core.View.GravityCompat;
using static Device;
using static IslamicCartoon.Resource.Id;

public class AppTests
{
  static readonly Cartoon[] Album = new CartoonAlbum().listCartoons.ToArray();
  /// <summary>
  /// OfflineStartCloses reads a null result as the home screen having closed itself at start.
  /// </summary>
  static MainActivity Home(bool online = true) { Online = online; return (MainActivity)Launch(); }
  static T Find<T>(int id) where T : View => Top.FindViewById<T>(id);
  static ViewGroup Grid => Find<ViewGroup>(recyclerView1);
  static ViewGroup Banner => (ViewGroup)Find<ViewGroup>(linearLayout1).GetChildAt(0);
  static DrawerLayout Drawer => Find<DrawerLayout>(drawer_layout);
  static string Shown(View card) => card.FindViewById<TextView>(textView).Text + card.FindViewById<ImageView>(imageView).Picture;
  /// <summary>
  /// Null unless the top activity is the single-cartoon screen, which lets a test assert that a tap
  /// opened nothing.
  /// </summary>
  static string Opened => Top is SectionsActivity ? Shown(Top.Window.DecorView) : null;
  static string Of(int i) => Album[i].CartoonKey + Album[i].CartoonImageURL;

  [Fact]
  public void StartShowsHomeScreen()
  {
    Home();
    for (int i = 0; i < Album.Length; i++) Assert.Equal(Of(i), Shown(Grid.GetChildAt(i)));
    // The banner's last child should show the image of the fifth cartoon, Album[4].
    Assert.Equal(Album[4].CartoonImageURL, ((ImageView)Banner.GetChildAt(Banner.ChildCount - 1)).Picture);
    Assert.NotNull(Find<AndroidX.AppCompat.Widget.Toolbar>(toolbar));
    Assert.NotNull(Find<Android.Gms.Ads.AdView>(adView).LoadedRequest);
    Assert.True(System.Threading.SpinWait.SpinUntil(() => Firebase.Iid.FirebaseInstanceId.Instance.Token != null, 5000));
  }

  [Fact]
  public void OfflineStartCloses() => Assert.Null(Home(false));

  [Fact]
  public void GridTapOpensCartoonOnline()
  {
    Home();
    // The same card is tapped offline and then online, and only the second tap should open it.
    Online = false;
    Grid.GetChildAt(2).PerformClick();
    Assert.Null(Opened);
    Online = true;
    Grid.GetChildAt(2).PerformClick();
    Assert.Equal(Of(2), Opened);
  }

  [Fact]
  public void BannerTapOpensCartoon()
  {
    Home();
    Banner.GetChildAt(3).PerformClick();
    Assert.Equal(Of(3), Opened);
  }

  [Fact]
  public void SearchNarrowsGrid()
  {
    var search = (AndroidX.AppCompat.Widget.SearchView)Home().OptionsMenu.FindItem(action_search).ActionView;
    // With the sixth title as the query, the first grid child must open Album[5]. Clearing the
    // query then matches every title and brings back all the cards.
    search.SetQuery(Album[5].CartoonKey, false);
    Grid.GetChildAt(0).PerformClick();
    Assert.Equal(Of(5), Opened);
    Top.OnBackPressed();
    search.SetQuery("", false);
    Assert.Equal(Album.Length, Grid.ChildCount);
  }

  [Theory]
  [InlineData(nav_Rate, "https://play.google.com/store/apps/details?id=com.islamiccartoon")]
  [InlineData(nav_Myapp, "https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_ID")]
  [InlineData(nav_Contac, "mailto:YOUR_EMAIL_ADDRESS")]
  public void DrawerItemOpensItsPageAndCloses(int item, string page)
  {
    Home();
    Drawer.OpenDrawer(Start);
    Find<Google.Android.Material.Navigation.NavigationView>(nav_view).Choose(item);
    // Outside[^1] is the last intent sent out of the app, and its data URI must be the page for
    // the chosen drawer item.
    Assert.Equal(page, Outside[^1].Data.ToString());
    Assert.False(Drawer.IsDrawerOpen(Start));
  }

  [Fact]
  public void BackClosesDrawerThenLeaves()
  {
    Home();
    Drawer.OpenDrawer(Start);
    Top.OnBackPressed();
    Assert.False(Drawer.IsDrawerOpen(Start));
    // The first back press only closes the drawer, and the second leaves, emptying the task.
    Top.OnBackPressed();
    Assert.Empty(Task);
  }

  [Fact]
  public void CrashIsReported()
  {
    var log = new System.IO.StringWriter();
    Console.SetOut(log);
    Home().CurrentDomain_UnhandledException(null, new UnhandledExceptionEventArgs(new Exception(), false));
    Assert.Contains("Crash Report: ", log.ToString());
  }
}
