/*
 * Runs the title, login, registered-score, title-ranking and stone scenes against Kii cloud
 * storage. Each test sets static game state — the run time, rate, once flag, PlayerPrefs bests and
 * users or scores on the server. Scene creates the script under test next to a disabled loading
 * texture. Login and Press click labelled buttons and type into input fields by index, advancing
 * frames after each click. Assertions read the shown strings, opened URLs, server buckets and the
 * loaded level name.
 */
using System;
using System.Linq;
using System.Web;
using KiiCorp.Cloud.Storage;
using UnityEngine;
using Xunit;

public class RankingTests : GameTest
{
    /// <summary>
    /// Message expected when the same run's time is sent to the ranking a second time.
    /// </summary>
    const string Same = "It is not possible to continuously send the same time";
    GUITexture load;

    /// <summary>
    /// Every test starts with these keys; the invalid-key theory initializes again with its own
    /// values.
    /// </summary>
    public RankingTests() => Kii.Initialize("appId", "appKey");

    T Scene<T>() where T : Component
    {
        // The loading texture starts disabled, so its enabled flag shows whether the scene began
        // loading a level.
        load = Obj("remains_loadGamen", "Untagged", typeof(GUITexture)).guiTexture;
        load.enabled = false;
        return Obj(typeof(T).Name, "Untagged", typeof(T)).GetComponent<T>();
    }

    static void User(string n, string p) => KiiUser.BuilderWithName(n).Build().Register(p, (u, e) => { });

    static void Save(KiiBucket b, string score, string name = null)
    {
        var o = b.NewKiiObject();
        o["score"] = score;
        // The name defaults to the current user's name.
        o["username"] = name ?? KiiUser.CurrentUser.Username;
        o.Save((s, e) => { });
    }

    // 25 times saved from the slowest down; rank r is "0,rr,00" by player pr
    static void Scores()
    {
        User("host", "hostpw");
        // Saving slowest first, e.g. r = 7 gives "0,07,00" for p7, means the rows come out fastest
        // first only if the ranking orders by score.
        for (int r = 25; r > 0; r--) Save(Kii.Bucket("scores"), $"0,{r:00},00", "p" + r);
    }

    /// <summary>
    /// Keeps shown strings that start with a digit and collapses any run of spaces to one, so
    /// padding in the ranking layout doesn't affect the comparison.
    /// </summary>
    static string[] Rows() => Engine.Shown.Where(s => s?.Length > 0 && char.IsDigit(s[0]))
        .Select(s => string.Join(" ", s.Split(' ', StringSplitOptions.RemoveEmptyEntries))).ToArray();

    /// <summary>
    /// Page(21, 25) yields the five rows "21. 0,21,00 p21" through "25. 0,25,00 p25".
    /// </summary>
    static string[] Page(int a, int b) => Enumerable.Range(a, b - a + 1).Select(r => $"{r}. 0,{r:00},00 p{r}").ToArray();

    KiiCloudLogin Login(string time = "1,05,43", float rate = 56)
    {
        // Static run results that the login scene reads when it shows times and rates and updates
        // the bests.
        KiiCloudLogin.KiiGameCurrentTime = time;
        TasseirituKeisan.tasseido = rate;
        var c = Scene<KiiCloudLogin>();
        Engine.Frame();
        Engine.Click("OK!");
        Engine.Frame();
        return c;
    }

    static void Press(string button, string name = null, string pw = null)
    {
        // Field 0 takes the user name and field 1 the password.
        if (name != null) Engine.Type(0, name);
        if (pw != null) Engine.Type(1, pw);
        Engine.Click(button);
        Engine.Frame();
        Engine.Frame();
    }

    static bool Shows(string end) => Engine.Shown.Any(s => s?.EndsWith(end) == true);

    static void NoErrors() => Assert.DoesNotContain(Engine.Logs, l => l.StartsWith("Error:"));

    [Fact]
    public void TitleOkShowsLoadingAndLoadsLoginFiveSecondsLaterOtherButtonShowsAd()
    {
        Scene<RankSystemTitle>();
        Engine.Frame();
        // The ad is shown once at start and again for each press of the other button.
        Assert.Equal(1, Aid.shownCount);
        Assert.DoesNotContain("Get API Keys", Engine.Shown);
        Press("他のアプリを見る！");
        Assert.Equal(2, Aid.shownCount);
        Press("ok");
        Assert.True(load.enabled);
        // Pressing ok shows the loading texture and removes every shown string. The login level
        // then loads between 4.9 s and 5.1 s later.
        Assert.Empty(Engine.Shown);
        Engine.Run(4.9f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("remains_rankSystemLogin", Application.loadedLevelName);
        NoErrors();
    }

    [Theory]
    [InlineData(null, null)]
    [InlineData("__KII_APP_ID__", "appKey")]
    [InlineData("appId", "__KII_APP_KEY__")]
    public void TitleWithoutValidKeysWarnsAndOpensDeveloperSite(string id, string key)
    {
        Kii.Initialize(id, key);
        Scene<RankSystemTitle>();
        Engine.Frame();
        // Null keys or either placeholder key bring up the warning instead of the ok button, and
        // no level loads within 5.5 s.
        Assert.Contains("Invalid API keys. See Assets/Readme.txt", Engine.Shown);
        Assert.DoesNotContain("ok", Engine.Shown);
        Press("Get API Keys");
        Assert.Equal(new[] { "http://developer.kii.com" }, Engine.OpenedUrls);
        Engine.Run(5.5f);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void LoginScreenShowsTimesAndTitleAndLogsIn()
    {
        User("kenji", "secret");
        PlayerPrefs.SetString("HighScore", "1,02,00");
        Login();
        // The current time and the stored best appear side by side, with the commas turned into
        // dots.
        Assert.True(Shows(" 1.05.43                 1.02.00"));
        Assert.True(Shows(" 探検家"));
        Assert.True(Shows(" 56%                          56%"));
        Press("login", "kenji", "secret");
        Assert.Equal("remains_rankSystemRegistered", Application.loadedLevelName);
        NoErrors();
    }

    [Theory]
    [InlineData("", "secret", "Username/password can't be empty")]
    [InlineData("abc", "secret", "Password is too short or user name")]
    [InlineData("abcd", "secre", "Password is too short or user name")]
    [InlineData("ab1d", "secret", "Please enter only alphabet in the user name")]
    [InlineData("abcd", "secre7", "Please enter only alphabet in the user name")]
    public void RegisterRefusesBadNameOrPassword(string name, string pw, string message)
    {
        Login();
        Press("Register", name, pw);
        Assert.Contains(message, Engine.Shown);
        Assert.Null(KiiUser.CurrentUser);
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void RegisterTakenNameFailsThenNewNameRegistersAndMovesOn()
    {
        User("taken", "secret");
        Login();
        Press("Register", "taken", "another");
        // Screen is checked here rather than Engine.Shown.
        Assert.Contains("登録失敗 : KiiCorp.Cloud.Storage.CloudException: USER_ALREADY_EXISTS", Screen);
        Assert.Equal("", Application.loadedLevelName);
        Press("Register", "newbie", "secret");
        Assert.Equal("newbie", KiiUser.CurrentUser.Username);
        Assert.Equal("remains_rankSystemRegistered", Application.loadedLevelName);
    }

    [Fact]
    public void LoginWithWrongPasswordShowsFailureAndStays()
    {
        User("kenji", "secret");
        Login();
        Press("login", "kenji", "wrongpw");
        Assert.Contains("ログイン失敗 : KiiCorp.Cloud.Storage.CloudException: invalid_grant", Screen);
        Assert.False(load.enabled);
        Engine.Frame();
        Assert.Equal("", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(null, 0, "1,05,43", 33, "1,05,43", 33)]
    [InlineData("1,02,00", 56, "1,05,43", 78, "1,02,00", 78)]
    [InlineData("1,10,00", 78, "1,05,43", 56, "1,05,43", 78)]
    public void BestTimeKeepsLowerAndBestRateKeepsHigher(string best, int bestRate, string time, int rate, string newBest, int newRate)
    {
        if (best != null)
        {
            PlayerPrefs.SetString("HighScore", best);
            PlayerPrefs.SetInt("HighTakaraTasseido", bestRate);
        }
        Login(time, rate);
        Assert.Equal(newBest, PlayerPrefs.GetString("HighScore"));
        Assert.Equal(newRate, PlayerPrefs.GetInt("HighTakaraTasseido"));
        Assert.True(Shows(time.Replace(",", ".") + "                 " + newBest.Replace(",", ".")));
        Assert.True(Shows($" {rate}%                          {newRate}%"));
    }

    [Fact]
    public void LoginScreenPagesTheRanking()
    {
        Scores();
        Login();
        Assert.Equal(Page(1, 20), Rows());
        // The ranking shows 20 rows per page; going back from page one stays there, and the next
        // page holds 21–25.
        Press("<<<");
        Assert.Equal(Page(1, 20), Rows());
        Press(">>>");
        Assert.Equal(Page(21, 25), Rows());
    }

    [Fact]
    public void TitleButtonDestroysKeptObjectsClearsSkullsAndLoadsTitle()
    {
        var kept = new[] { "GameTimeText", "globalHensuu1AndEndGame", "ItemTasseido" }.Select(n => Obj(n)).ToList();
        kept.ForEach(UnityEngine.Object.DontDestroyOnLoad);
        var flags = typeof(globalHensuu1).GetFields().Where(f => f.Name.StartsWith("takara")).ToList();
        flags.ForEach(f => f.SetValue(null, true));
        KiiCloudLogin.KiiCloudLoginScore_ikkaidake = false;
        Login();
        Press("Title");
        Assert.Equal("remains_title3d", Application.loadedLevelName);
        Assert.True(load.enabled);
        Assert.All(kept, g => Assert.False(g));
        // Exactly nine static fields start with "takara", and each one is reset to false.
        Assert.Equal(9, flags.Count);
        Assert.All(flags, f => Assert.False((bool)f.GetValue(null)));
        Assert.True(KiiCloudLogin.KiiCloudLoginScore_ikkaidake);
    }

    void Run(string time)
    {
        KiiCloudLogin.KiiCloudLoginScore_ikkaidake = true; // a new run: the title button clears the once flag
        Login(time);
        Press("login", "kenji", "secret");
        Scene<RankSystemRegistered>();
        Engine.Frame();
        Assert.Contains("<size=35>ok! Send Score!</size>", Engine.Shown);
        Press("OK");
    }

    [Fact]
    public void RegisteredOkSendsHighScoreAndTimeThenReturnsToLogin()
    {
        User("kenji", "secret");
        Run("2,00,05");
        // "2,00,05" is sent as "02.00.05": commas become dots and the hours are padded to two
        // digits.
        var sent = Assert.Single(KiiServer.Objects("scores"));
        Assert.Equal(("02.00.05", "kenji"), (sent.GetString("score"), sent.GetString("username")));
        Assert.Equal(new[] { "02.00.05" }, KiiServer.Objects("user/kenji/highscore").Select(o => o.GetString("score")));
        Assert.True(load.enabled);
        Assert.Equal("remains_rankSystemLogin", Application.loadedLevelName);
        Run("12,40,05");
        // The slower second run still goes into the ranking, but the stored high score keeps
        // 02.00.05.
        Assert.Equal(new[] { "02.00.05" }, KiiServer.Objects("user/kenji/highscore").Select(o => o.GetString("score")).Distinct());
        Login();
        Assert.Equal(new[] { "1. 02.00.05 kenji", "2. 12.40.05 kenji" }, Rows());
        NoErrors();
    }

    [Fact]
    public void AfterOkWithoutUserNothingIsSentAndLoginRefusesSameTime()
    {
        // Display time matching the "1,05,43" that Login sets below, so the later sends count as
        // the same time.
        KiiCloudLogin.hyouziyouKiiGameCurrentTime = "1.05.43";
        Scene<RankSystemRegistered>();
        Engine.Frame();
        Press("OK");
        Assert.Empty(KiiServer.Objects("scores"));
        User("kenji", "secret");
        Login();
        Press("login", "kenji", "secret");
        // Both login and register are refused with the same-time message, and no score reaches the
        // bucket.
        Assert.Contains(Same, Engine.Shown);
        Press("Register", "newbie", "secret");
        Assert.Contains(Same, Engine.Shown);
        Engine.Frame();
        Assert.Equal("remains_rankSystemLogin", Application.loadedLevelName);
        Assert.Empty(KiiServer.Objects("scores"));
    }

    [Fact]
    public void TweetOpensPostWithEscapedTitle()
    {
        KiiCloudLogin.YouSyogou = "         探検家";
        Scene<RankSystemRegistered>();
        Engine.Frame();
        Press("スコアをツイート！");
        var url = Assert.Single(Engine.OpenedUrls);
        Assert.StartsWith("http://twitter.com/intent/tweet?text=", url);
        // The text is URL-escaped; the title with its leading spaces survives decoding.
        Assert.DoesNotContain(" ", url);
        Assert.Contains("称号:         探検家  #", HttpUtility.UrlDecode(url));
        Assert.Equal("", Application.loadedLevelName);
    }

    [Fact]
    public void TitleRankingShowsSavedBestPagesAndReturns()
    {
        Scores();
        PlayerPrefs.SetString("HighScore", "1,02,00");
        PlayerPrefs.SetInt("HighTakaraTasseido", 78);
        var keep = Obj("GameTimeText");
        UnityEngine.Object.DontDestroyOnLoad(keep);
        Scene<TitleKaraRanking>();
        Engine.Frame();
        Assert.True(Shows(" 1.02.00"));
        Assert.True(Shows(" 78%"));
        Assert.Equal(Page(1, 20), Rows());
        Press(">>>");
        Assert.Equal(Page(21, 25), Rows());
        Press("タイトルに戻る");
        Assert.Equal("remains_title3d", Application.loadedLevelName);
        Assert.True(load.enabled);
        // Returning to the title destroys the kept GameTimeText object.
        Assert.False(keep);
        NoErrors();
    }

    (TextMesh top, TextMesh title) Stone()
    {
        var s = Obj("sekiban").AddComponent<sekibanKiiCloudTopUser>();
        s.sekibanTopUserText = Obj("top").AddComponent<TextMesh>();
        s.SekibanEigokaNhongo = Obj("title").AddComponent<TextMesh>();
        // Both texts start as "-" so an unchanged text shows that nothing was written.
        s.sekibanTopUserText.text = s.SekibanEigokaNhongo.text = "-";
        Engine.Frame();
        return (s.sekibanTopUserText, s.SekibanEigokaNhongo);
    }

    [Fact]
    public void StoneShowsBestTimesPlayerOnline()
    {
        Scores();
        var (top, title) = Stone();
        // p1 owns the fastest saved time, 0,01,00.
        Assert.Equal("p1", top.text);
        Assert.Equal("GREAT EXPLORER", title.text);
        NoErrors();
    }

    [Fact]
    public void StoneOfflineInJapaneseAsksNothing()
    {
        Scores();
        Engine.SetLanguage(SystemLanguage.Japanese);
        Engine.SetReachability(NetworkReachability.NotReachable);
        var (top, title) = Stone();
        // In Japanese with no network, both texts keep their "-" and no query success is logged.
        Assert.Equal(("-", "-"), (top.text, title.text));
        Assert.DoesNotContain("Query succeeded", Engine.Logs);
    }
}
