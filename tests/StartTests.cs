using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Billing;
using Com.LuisPedroFonseca.ProCamera2D;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the OS pick a free port; started once per run and shared by all tests.
    /// </summary>
    static readonly Lazy<string> Server = new Lazy<string>(() => MoreGamesServerApp.Start("http://127.0.0.1:0").Urls.First());

    const string Turnip = "com.example.turnip.tycoon";

    public void Dispose()
    {
        // Clears the proxy so later tests do not inherit it.
        Environment.SetEnvironmentVariable("http_proxy", null);
    }

    static void Proxy(bool up)
    {
        // Down points at port 1 on loopback, so every request through the proxy fails.
        Environment.SetEnvironmentVariable("http_proxy", up ? Server.Value : "http://127.0.0.1:1");
    }

    static byte[] Icon(AppInfoItem item)
    {
        return ((Texture2D)TestKit.Field<RawImage>(item, "Icon").texture).bytes;
    }

    static AppInfoItem Item(GameObject parent)
    {
        GameObject go = Scenes.Child(parent, "App");
        AppInfoItem item = go.AddComponent<AppInfoItem>();
        Host.Set(item, "Icon", Scenes.Ui<RawImage>(go, "Icon"));
        item.Name = Scenes.Ui<Text>(go, "Name");
        return item;
    }

    static void Drain(IEnumerator e)
    {
        while (e.MoveNext())
        {
        }
    }

    static List<string> Send(MethodInfo m)
    {
        Host.Log.Clear();
        // Ints get 3, floats 2f and anything else "x"; the log is cleared first, so the returned
        // lines come from this call alone.
        m.Invoke(null, Array.ConvertAll(m.GetParameters(), p => p.ParameterType == typeof(int) ? 3 : p.ParameterType == typeof(float) ? 2f : (object)"x"));
        return new List<string>(Host.Log);
    }

    [Fact]
    public void First_start_initialises_services_once_and_caches_the_ads()
    {
        Host.Reset();
        Proxy(true);
        Scenes.BuildFirst();
        Host.Step();

        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(33, DataManager.InstallVersion);
        foreach (string line in new[] { "[FB] Init", "[FB] ActivateApp", "[AppsFlyer] setAppsFlyerKey " + RocketConfig.Appflyer_Dev_Key,
            "[AppsFlyer] setAppID com.example.battle.royal", "[AppsFlyer] init " + RocketConfig.Appflyer_Dev_Key, "[Firebase] app_open" })
            Assert.Contains(line, Host.Log);
        Assert.Equal(5, DataManager.GetCachedAds().Count);

        int lines = Host.Log.Count;
        // A second Init adds no log lines, so the services start only once.
        Context.Init();
        Assert.Equal(lines, Host.Log.Count);
    }

    [Fact]
    public void Analytics_sends_only_with_install_version_33()
    {
        Host.Reset();
        SceneManager.LoadScene("Gem Shop");
        DataManager.InstallVersion = 33;
        MethodInfo[] calls = typeof(Analytics).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
        string[] firebaseOnly = { "LogAppOpen", "LogSceneName", "SetCurrentLevel" };
        foreach (MethodInfo m in calls)
        {
            List<string> sent = Send(m);
            // Before FB.Init every call goes to Firebase and none to FB.
            Assert.True(sent.Exists(l => l.StartsWith("[Firebase]")) && !sent.Exists(l => l.StartsWith("[FB]")), m.Name);
        }

        FB.Init(null);
        foreach (MethodInfo m in calls)
            Assert.True(Send(m).Exists(l => l.StartsWith("[FB]")) != firebaseOnly.Contains(m.Name), m.Name);
        Analytics.LogPurchase(2f, "USD", "gem_pack_big");
        // The screen value comes from the loaded "Gem Shop" scene.
        Assert.Contains("[AppsFlyer] trackRichEvent af_purchase af_content_id=gem_pack_big af_quantity=1 af_price=2 af_currency=USD af_revenue=2 screen=gemshop", Host.Log);
        Analytics.LogClickCrossPromotion(Turnip);
        Assert.Contains("[Firebase] mobile_click_cross_promotion package_name=" + Turnip, Host.Log);

        DataManager.InstallVersion = 32;
        foreach (MethodInfo m in calls)
            Assert.True(Send(m).Count == (m.Name == "SetCurrentLevel" ? 1 : 0), m.Name);
    }

    [Fact]
    public void Leaderboard_signs_in_first_and_shows_nothing_when_sign_in_fails()
    {
        Host.Reset();
        Context.ShowLeaderBoard();
        Host.SignInSucceeds = true;
        Context.ShowLeaderBoard();
        Context.ShowLeaderBoard();
        // A failed sign-in shows nothing; once signed in, later calls show the board without
        // authenticating again.
        Assert.Equal(new[] { "[Social] Authenticate failed", "[Social] Authenticate succeeded", "[Social] ShowLeaderboardUI", "[Social] ShowLeaderboardUI" },
            Host.Log.Where(l => l.StartsWith("[Social]")));
    }

    [Fact]
    public void LoadLevelAsyn_loads_the_trimmed_scene()
    {
        Host.Reset();
        Context.LoadLevelAsyn(" Lobby ");
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadJSON_caches_the_server_list_and_keeps_it_when_the_server_is_down()
    {
        Host.Reset();
        Proxy(true);
        Drain(MoreGameContext.LoadJSON());
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, DataManager.GetCachedAds().Select(a => a.Id));

        Proxy(false);
        // With the server unreachable the five cached entries are kept.
        Drain(MoreGameContext.LoadJSON());
        Assert.Equal(5, DataManager.GetCachedAds().Count);
    }

    static IEnumerable<string> ShowPanel(string json)
    {
        DataManager.SetCachedAds(json);
        GameObject root = Scenes.Child(null, "MoreGames");
        // Kept inactive while fields are wired so the panel starts with its slots set when the
        // object is activated.
        root.SetActive(false);
        AppInfoItem[] slots = { Item(root), Item(root), Item(root) };
        Host.Set(root.AddComponent<MoreGamePanel>(), "listGames", slots);
        root.SetActive(true);
        Host.Run(0.05f);
        // Sorted so the assertion does not depend on slot order.
        return slots.Where(s => s.gameObject.activeSelf).Select(s => s.Name.text).OrderBy(n => n).ToList();
    }

    [Fact]
    public void MoreGamePanel_shows_each_promoted_game_once_and_hides_spare_slots()
    {
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "moregames", "apps.json"));
        Host.Reset();
        Proxy(true);
        Assert.Equal(new[] { "Cloud Courier", "Lantern Hopper", "Turnip Tycoon" }, ShowPanel(json));

        Host.Reset();
        // A game marked Removed and one already installed are both skipped; the edited id list
        // adds id 1.
        PlayerPrefs.SetInt("APP_STATE_com.example.lantern.hopper", (int)AppInstallSate.Removed);
        Host.InstalledPackages.Add("com.example.cloud.courier");
        Assert.Equal(new[] { "Turnip Tycoon" }, ShowPanel(json.Replace("\"2,3,4\"", "\"1,2,3,4\"")));
    }

    [Fact]
    public void AppInfoItem_loads_and_caches_its_icon_hides_on_failure_and_opens_its_store_page()
    {
        Host.Reset();
        Proxy(true);
        DataManager.InstallVersion = 33;
        var info = new AppInfo { Name = "Turnip Tycoon", PackageName = Turnip, IconURL = "http://moregames.example:8080/icons/turnip_tycoon.png", URL = "https://store.example/turnip" };
        // Icon cache file is the Base64 of the UTF-8 URL with '/' turned into '_', since '/'
        // cannot appear in a file name.
        string cache = Path.Combine(Application.persistentDataPath, Convert.ToBase64String(Encoding.UTF8.GetBytes(info.IconURL)).Replace('/', '_'));
        byte[] png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "moregames", "icons", "turnip_tycoon.png"));

        AppInfoItem web = Item(null);
        web.LoadInfo(info);
        // The name stays hidden until the icon has loaded.
        Assert.False(web.Name.gameObject.activeSelf);
        Host.Step();
        Assert.True(web.Name.gameObject.activeSelf);
        Assert.Equal(png, Icon(web));
        Assert.Equal(png, File.ReadAllBytes(cache));

        web.OnOpenButtonClick();
        Assert.Contains("[Application] OpenURL https://store.example/turnip", Host.Log);
        Assert.Contains("[Firebase] mobile_click_cross_promotion package_name=" + Turnip, Host.Log);

        AppInfoItem bad = Item(null);
        bad.LoadInfo(new AppInfo { Name = "Gone", IconURL = "http://moregames.example:8080/icons/gone.png" });
        Host.Step();
        // An icon that fails to load hides the whole item.
        Assert.False(bad.gameObject.activeSelf);

        Proxy(false);
        // Offline, the cached bytes are used as they are, even these three that form no image.
        File.WriteAllBytes(cache, new byte[] { 1, 2, 3 });
        AppInfoItem cached = Item(null);
        cached.LoadInfo(info);
        Host.Step();
        Assert.True(cached.gameObject.activeSelf);
        Assert.Equal(new byte[] { 1, 2, 3 }, Icon(cached));
    }

    [Fact]
    public void GemItem_shows_the_offer_and_grants_it_only_when_paid()
    {
        ProfileUserController profile = TestKit.Profile();
        InAppShop shop = Scenes.BuildShop();
        GameObject go = Scenes.Child(null, "GemItem");
        // Inactive while Scenes.Add sets the private fields, so the component sees them once
        // active.
        go.SetActive(false);
        Image preview = Scenes.Ui<Image>(go, "Preview");
        Text description = Scenes.Ui<Text>(go, "Description");
        Text price = Scenes.Ui<Text>(go, "Price");
        Button buy = Scenes.Ui<Button>(go, "Buy");
        GameObject hot = Scenes.Child(go, "Hot", false);
        GemItem item = Scenes.Add<GemItem>(go, "_PreviewImg", preview, "DescriptionText", description, "PriceText", price, "BuyBtn", buy, "hotObject", hot);
        go.SetActive(true);

        GemData offer = TestKit.Field<List<GemData>>(shop, "listGemData")[1];
        offer.index = (GemIndex)2;
        item.Initer(offer);
        Assert.Equal("gem_2", preview.sprite.name);
        Assert.Equal("$4.99", price.text);
        Assert.Equal("600 gems", description.text);
        Assert.True(hot.activeSelf);
        // A store price replaces the default text as given, with no reformatting.
        item.setOnlinePrice("4,99 EUR");
        Assert.Equal("4,99 EUR", price.text);

        int gem = profile.gem, stamina = profile.stamina;
        buy.onClick.Invoke();
        // An unpaid purchase leaves gem and stamina unchanged; a paid one adds 600 gems and 60
        // stamina.
        Assert.Contains("[Billing] Purchase gem_pack_big paid=false", Host.Log);
        Assert.Equal(gem, profile.gem);
        Assert.Equal(stamina, profile.stamina);

        BillingStore.AnswerPaidForTest(true);
        buy.onClick.Invoke();
        Assert.Equal(gem + 600, profile.gem);
        Assert.Equal(stamina + 60, profile.stamina);
    }

    [Fact]
    public void Camera_moves_only_when_every_touch_is_off_the_UI_and_high_enough()
    {
        Host.Reset();
        new GameObject("MainCamera", typeof(Camera), typeof(ProCamera2D), typeof(CameraController));
        // With a 1000 px screen the limit lies between y 299 and y 300.
        Host.Screen = new Vector2(1000, 1000);
        Host.Touches.Add(new Touch { fingerId = 0, position = new Vector2(500, 300) });
        Host.Touches.Add(new Touch { fingerId = 1, position = new Vector2(100, 900) });
        Func<bool> moved = () =>
        {
            Host.Log.Clear();
            Host.Step();
            return Host.Log.Exists(l => l.StartsWith("[ProCamera2D] Move"));
        };
        Assert.True(moved());

        // One touch over the UI blocks the move even though another touch is clear.
        Host.PointersOverUI.Add(1);
        Assert.False(moved());

        Host.PointersOverUI.Clear();
        Host.Touches[0] = new Touch { fingerId = 0, position = new Vector2(500, 299) };
        Assert.False(moved());
    }
}
