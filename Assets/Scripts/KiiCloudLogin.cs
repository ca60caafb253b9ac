/*
 * Runs the ranking screen. It keeps the local best time and best treasure rate in PlayerPrefs,
 * fetches the top 100 entries from the Kii Cloud "scores" bucket once, and draws the ranking
 * pages, the player's results and a username/password form with OnGUI. Login and Register start
 * asynchronous Kii requests whose callbacks set user and stateText; OnGUI watches user and loads
 * remains_rankSystemRegistered once it is set, where RankSystemRegistered sends the score and
 * clears KiiCloudLoginScore_ikkaidake. While that static flag is false, further sends are refused
 * until the Title button sets it back. KiiGameCurrentTime must hold a time string before this
 * scene's first Update, because Update reads it every frame.
 */
using UnityEngine;
using KiiCorp.Cloud.Storage;
using System.Collections.Generic;
using System;

using System.Text.RegularExpressions;

public class KiiCloudLogin : MonoBehaviour
{
   /// <summary>
   /// Set by the login or register callback on success. OnGUI treats a non-null value as the signal
   /// to leave for remains_rankSystemRegistered.
   /// </summary>
   KiiUser user;
   /// <summary>
   /// Play time as a string, set outside this class. Update parses it as a float and compares it
   /// with the stored best time.
   /// </summary>
   public static string KiiGameCurrentTime;
   /// <summary>
   /// True while a login or register request is pending, and OnGUI disables every control
   /// meanwhile. It is cleared only by a failed callback or by the user check in OnGUI.
   /// </summary>
   bool OnCallback = false;

   //ユーザー情報更新用
   string username = string.Empty;
   string password = string.Empty;
    
   /// <summary>
   /// Cloud bucket of submitted scores. The query callback reads the "score" and "username" strings
   /// of each object in it.
   /// </summary>
   KiiBucket bucket = Kii.Bucket("scores");

   KiiQuery query = new KiiQuery();

   //rankResult用
    List<string> User_list = new List<string>();

    /// <summary>
    /// Each of the five arrays holds one page of the ranking. The query callback rebuilds it from
    /// the matching list, and OnGUI draws the one chosen by rankListSwitch.
    /// </summary>
    string[] User_hairetu = new string[10];

    List<string> User_list2 = new List<string>();

    string[] User_hairetu2 = new string[10];

    List<string> User_list3 = new List<string>();

    string[] User_hairetu3 = new string[10];

    List<string> User_list4 = new List<string>();

    string[] User_hairetu4 = new string[10];

    List<string> User_list5 = new List<string>();

    string[] User_hairetu5 = new string[10];

    //スコア情報更新用
    string User_str;
    string score_str;
    
    bool getScoreFlag;
    /// <summary>
    /// Cleared right after the query is sent, so the ranking is requested only once per lifetime of
    /// this component, whether or not the request succeeds.
    /// </summary>
    bool getScoreIkkaidake = true;

    /// <summary>
    /// Single-row header drawn above whichever page is selected.
    /// </summary>
    string[] strHairetu = {"Rank            Time            Username"};

    //ログイン成功と同時にランキングを取得し更新する
    public static bool KiiCloudLoginScore_ikkaidake = true;
    /// <summary>
    /// Inspector styles. MyStyle3 is used for headers and the status text, MyStyle2 for ranking
    /// rows and values, FormStyle for the input fields and ButtonStyle for the real buttons.
    /// </summary>
    public GUIStyle MyStyle;
    public GUIStyle MyStyle2;
    public GUIStyle MyStyle3;
    public GUIStyle FormStyle;
    public GUIStyle ButtonStyle;
    /// <summary>
    /// Display copy of KiiGameCurrentTime with commas replaced by periods. RankSystemRegistered
    /// sends this string as the score.
    /// </summary>
    public static string hyouziyouKiiGameCurrentTime;

    GameObject GameTimeText_GO;
    GameObject globalHensuu1AndEndGame_GO;
    GameObject ItemTasseido_GO;

    string stateText = "ユーザー名とパスワードには\n半角文字しか使えません";

    //ハイスコア
    private string hyouziyouLoadHighScore;
    /// <summary>
    /// Float copies of the current and stored best times, used only for the comparison in Update.
    /// </summary>
    private float prefsKiiGameCurrentTime;
    private float prefsLoadHighScore;
    private string LoadHighScore;

    //宝収集率
    private float HighTakaraTasseido;
    /// <summary>
    /// Title text for the treasure rate. It is set in OnGUI and read by RankSystemRegistered for
    /// the social post.
    /// </summary>
    public static string YouSyogou;

    /// <summary>
    /// Selected ranking page, kept between 0 and 4 by the arrow buttons. Page 0 shows ranks 1 to 20
    /// and page 4 shows ranks 81 to 100.
    /// </summary>
    private int rankListSwitch = 0;

    GameObject loadGamenGUI;
    /// <summary>
    /// Cleared when a scene change starts, so nothing is drawn or pressed while the next scene
    /// loads.
    /// </summary>
    bool GUIHyouzi;

    //登録失敗時の処理
    bool register_errorFlag;
    string register_text;

    /// <summary>
    /// Set by a successful registration. A later Register press then goes straight to the next
    /// scene instead of registering again.
    /// </summary>
    bool registerLoadScene = false;

    /// <summary>
    /// Start makes exactly one of these true, and every bilingual text picks its version from them.
    /// </summary>
    bool nihongoFlag;
    bool eigoFlag;

    //説明ウィンドウ
    bool rankingSetumeiWindow;
    Rect windowRect;
    /// <summary>
    /// Half the screen size, read when the component is created. It sizes the explanation window
    /// and its scroll area.
    /// </summary>
    private int intScreenWidth = Screen.width /2;
    private int intScreenHeight = Screen.height / 2;
    /// <summary>
    /// Static, so once OK is pressed the explanation stays hidden for the rest of the run, even
    /// when this scene is loaded again.
    /// </summary>
    static bool rankingSetumei_ikkaidake = true;
    private Vector2 scrollPosition;
    public GUISkin mySkin;
    bool RegisterButtonFlag;
    public float x;
    public float y;

    void Start()
    {
        // Reopened on every load, but OnGUI also requires rankingSetumei_ikkaidake before drawing
        // the window.
        rankingSetumeiWindow = true;
        //日本語と英語の自動切り替え
        if(Application.systemLanguage.ToString() == "Japanese")
        {
            nihongoFlag = true;
            eigoFlag = false;
        }else{
            eigoFlag = true;
            nihongoFlag = false;
        }
        // Only the message changes here; the login and Register buttons check reachability again
        // when pressed.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            if(nihongoFlag)
            {
            stateText = "インターネットに\n接続されていません";
            }
            if(eigoFlag)
            {
            stateText = "Internet\n Offline";
            }
        }
        // Together with getScoreIkkaidake, this lets the first Update send the ranking query.
        getScoreFlag = true;

       // Found by name so the Title button can destroy them before returning to the title scene.
       GameTimeText_GO = GameObject.Find("GameTimeText");
       globalHensuu1AndEndGame_GO = GameObject.Find("globalHensuu1AndEndGame");
       ItemTasseido_GO = GameObject.Find("ItemTasseido");

       // Its GUI texture is the loading image switched on before each scene change from this
       // screen, so the object must exist in the scene.
       loadGamenGUI = GameObject.Find("remains_loadGamen"); //ロード画面のGUI要素取得
       GUIHyouzi = true; //ログイン画面のGUI要素
       registerLoadScene = false;
    }

    void Update()
    {

    // When no best time is stored yet, the current time is saved as the best, so the block below
    // always finds the key.
    if(!PlayerPrefs.HasKey("HighScore"))
    {
        PlayerPrefs.SetString ("HighScore", KiiGameCurrentTime);  //ハイスコアテーブルを作る
        PlayerPrefs.Save();
        Debug.Log("NullHighScore");
    }

    if(PlayerPrefs.HasKey("HighScore"))      //テーブルを作った後でないとこの記述はエラーを吐く
    {
        LoadHighScore = PlayerPrefs.GetString("HighScore");
        // Times are compared as numbers, and a smaller value is faster. Example: a current 83.5
        // against a stored 91.2 gives 83.5 < 91.2, so 83.5 is saved as the new best.
        prefsKiiGameCurrentTime = Convert.ToSingle(KiiGameCurrentTime);
        prefsLoadHighScore = Convert.ToSingle(LoadHighScore);

        if(prefsKiiGameCurrentTime < prefsLoadHighScore)          //現在のゲームタイムがユーザープレフシスに保存されているハイスコア値より小さい場合
        {
            PlayerPrefs.SetString("HighScore", KiiGameCurrentTime);          //ユーザープレフにデータ保存
            PlayerPrefs.Save();                              
            Debug.Log("setHighScore");                               
        }
    }

    //宝の取得率を保存
    int prefsTasseido = Convert.ToInt32(TasseirituKeisan.tasseido);
    // Same pattern for the treasure rate, except that higher is better and the value is stored as
    // an int. Example: a current 67 against a stored 44 replaces the stored value with 67.
    if(!PlayerPrefs.HasKey("HighTakaraTasseido"))
    {
        PlayerPrefs.SetInt("HighTakaraTasseido", prefsTasseido);
        PlayerPrefs.Save();
        Debug.Log("NullHighTakaraTasseido");
    }

    if(PlayerPrefs.HasKey("HighTakaraTasseido"))
    {
        HighTakaraTasseido = PlayerPrefs.GetInt("HighTakaraTasseido");
        if(TasseirituKeisan.tasseido > HighTakaraTasseido)
        {
            PlayerPrefs.SetInt("HighTakaraTasseido", prefsTasseido);
            PlayerPrefs.Save();
            Debug.Log("HighTakaraTasseido");
        }
    }
        // Commas become periods, so the shown and sent time strings use a period whatever decimal
        // separator the locale produced.
        hyouziyouKiiGameCurrentTime = KiiGameCurrentTime.Replace(",",".");
        hyouziyouLoadHighScore = LoadHighScore.Replace(",",".");
        


        // Both flags are true only on the first Update after Start, so the query below is sent
        // once.
        if(getScoreFlag && getScoreIkkaidake)
        {
            // Ascending order puts the smallest score first as rank 1, and the limit of 100 fills
            // exactly five pages of 20.
            query.SortByAsc("score");
            query.Limit = 100;
            

            // The callback runs later. Until it arrives, the page arrays keep their initial
            // contents.
            bucket.Query(query, (KiiQueryResult<KiiObject> list, Exception e) => {
            if (e != null) 
                    { 
                            // error
                            Debug.LogError("Failed to query " + e.ToString());
                        
                        } 
                    else {
                            // succeeded
                            Debug.Log("Query succeeded");

                            // Rank counter: the nth object in the sorted result gets rank n.
                            int listNumber = 0; 

                            Debug.Log(list);

                            //クエリで取得した全てのオブジェクトを取得
                            foreach (KiiObject item in list)
                            {
                                string score; 
                                string username;

                                score = item.GetString("score");
                                username = item.GetString("username");

                                listNumber++;

                                    // Ranks are split into pages of 20. Ranks 1 to 20 go to
                                    // User_list, 21 to 40 to User_list2, and so on up to 81 to 100
                                    // in User_list5. Ranks 1 to 9 get two extra spaces so their
                                    // columns line up with two-digit ranks.
                                    if(listNumber<10)
                                    {
                                        User_list.Add(listNumber + ".                " + score + "                " + username);
                                    }
                                    if(listNumber>10 && listNumber<21 || listNumber == 10)
                                    {
                                        User_list.Add(listNumber + ".              " + score + "                " + username);
                                    }
                                    if(listNumber>21 && listNumber<41 || listNumber == 21)
                                    {
                                        User_list2.Add(listNumber + ".              " + score + "                " + username);
                                    }
                                    if(listNumber>41 && listNumber<61 || listNumber == 41)
                                    {
                                        User_list3.Add(listNumber + ".              " + score + "                " + username);
                                    }
                                    if(listNumber>61 && listNumber<81 || listNumber == 61)
                                    {
                                        User_list4.Add(listNumber + ".              " + score + "                " + username);
                                    }
                                    if(listNumber>81 && listNumber<101 || listNumber == 81)
                                    {
                                        User_list5.Add(listNumber + ".              " + score + "                " + username);
                                    }
                                // All five arrays are rebuilt after every object, so after the
                                // last one they hold the complete pages.
                                User_hairetu = User_list.ToArray();

                                User_hairetu2 = User_list2.ToArray();

                                User_hairetu3 = User_list3.ToArray();

                                User_hairetu4 = User_list4.ToArray();

                                User_hairetu5 = User_list5.ToArray();

                        }
                
                    }
 
            }
            );

            getScoreIkkaidake = false;   //一回だけスコアとユーザー情報を取得する場合はこの記述を入れる

        }
    }

//**************************************************************************
//説明ウィンドウ
//**************************************************************************
    void WindowFunction(int windowID)
    {
        //中に入れるGUIをこの辺りに記入
        GUILayout.FlexibleSpace();
        // The area and the scroll view share the window's size, so a long explanation scrolls
        // inside the window.
        GUILayout.BeginArea (new Rect (0, 0, intScreenWidth, intScreenHeight));
        scrollPosition = GUILayout.BeginScrollView(scrollPosition,GUILayout.Width(intScreenWidth), GUILayout.Height(intScreenHeight));
        GUILayout.Space(30);
        GUILayout.FlexibleSpace();

        GUILayout.Label("このランキングでは、今回のあなたの脱出タイムと\n他のプレイヤーの脱出タイムを競うことができます！\nそして、一位になったプレイヤーの名前は、\n最後のマップの石碑に刻まれます！\n\nユーザー名（4文字以上）とパスワード（6文字以上）\nを決めてください\n文字はアルファベットしか使えません\n Registerボタンを押すと登録できます",MyStyle2);
        GUILayout.FlexibleSpace();

        // Clears both flags and shows the main screen. The static flag keeps the window closed on
        // later loads of this scene.
        if(GUILayout.Button("OK!"))
        {
        rankingSetumeiWindow = false;
        rankingSetumei_ikkaidake = false;
        GUIHyouzi = true;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndScrollView();
        GUILayout.EndArea();
        GUILayout.FlexibleSpace();
    }



//**************************************************************************
//GUI
//**************************************************************************
    void OnGUI()
    {
        // While a request is pending, every control drawn below is disabled, so login or Register
        // can't be pressed twice.
        if (OnCallback)
        {
            GUI.enabled = false;
        }
        else
        {
            GUI.enabled = true;
        }
        // Rebuilt on every GUI pass, so the window keeps this position and size relative to the
        // current screen.
        windowRect = new Rect (Screen.width / 4.25f, Screen.height / 3.25f, intScreenWidth, intScreenHeight);     

        if(rankingSetumeiWindow && rankingSetumei_ikkaidake)
        {
            windowRect = GUI.Window(0, windowRect, WindowFunction, string.Empty, MyStyle3);          
        }


        // Only these exact rates set a title. Any other value leaves YouSyogou as it was.
        if(TasseirituKeisan.tasseido == 0)
        {
            YouSyogou = "         へっぽこ";
        }
        if(TasseirituKeisan.tasseido == 11)
        {
            YouSyogou = "          一般人";
        }
        if(TasseirituKeisan.tasseido == 22)
        {
            YouSyogou = "     探検家見習い";
        }
        if(TasseirituKeisan.tasseido == 33)
        {
            YouSyogou = "           新人";
        }
       
        if(TasseirituKeisan.tasseido == 44)
        {
            YouSyogou = "     やっと探検家";
        }
        if(TasseirituKeisan.tasseido == 56)
        {
            YouSyogou = "         探検家";
        }
        if(TasseirituKeisan.tasseido == 67)
        {
            YouSyogou = "        中堅探検家";
        }
        if(TasseirituKeisan.tasseido == 78)
        {
            YouSyogou = "     ベテラン探検家";
        }
        if(TasseirituKeisan.tasseido == 89)
        {
            YouSyogou = "　 偉大な探検家";
        }
        if(TasseirituKeisan.tasseido == 100)
        {
            YouSyogou = "トレジャーハンター";
        }

        if(GUIHyouzi)
        {
        GUILayout.BeginHorizontal();

            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
                // Left area: the header row plus the page chosen by rankListSwitch.
                GUILayout.BeginArea(new Rect(Screen.width / 11.10f, Screen.height / 417.31f, Screen.width / 2.72f, Screen.height)); //ランキングリスト
                    if(rankListSwitch == 0)
                    {
                        GUILayout.FlexibleSpace();
                        GUILayout.SelectionGrid (0, strHairetu, 1,MyStyle3,GUILayout.MinHeight (30));
                        GUILayout.SelectionGrid (0, User_hairetu ,1,MyStyle2,GUILayout.MinHeight (Screen.height / 1.22f));
                        GUILayout.FlexibleSpace();
                    }
                    if(rankListSwitch == 1)
                    {
                        GUILayout.FlexibleSpace();
                        GUILayout.SelectionGrid (0, strHairetu, 1,MyStyle3,GUILayout.MinHeight (30));
                        GUILayout.SelectionGrid (0, User_hairetu2 ,1,MyStyle2,GUILayout.MinHeight (Screen.height / 1.22f));
                        GUILayout.FlexibleSpace();
                    }
                    if(rankListSwitch == 2)
                    {
                        GUILayout.FlexibleSpace();
                        GUILayout.SelectionGrid (0, strHairetu, 1,MyStyle3,GUILayout.MinHeight (30));
                        GUILayout.SelectionGrid (0, User_hairetu3 ,1,MyStyle2,GUILayout.MinHeight (Screen.height / 1.22f));
                        GUILayout.FlexibleSpace();
                    }
                    if(rankListSwitch == 3)
                    {
                        GUILayout.FlexibleSpace();
                        GUILayout.SelectionGrid (0, strHairetu, 1,MyStyle3,GUILayout.MinHeight (30));
                        GUILayout.SelectionGrid (0, User_hairetu4 ,1,MyStyle2,GUILayout.MinHeight (Screen.height / 1.22f));
                        GUILayout.FlexibleSpace();
                    }
                    if(rankListSwitch == 4)
                    {
                        GUILayout.FlexibleSpace();
                        GUILayout.SelectionGrid (0, strHairetu, 1,MyStyle3,GUILayout.MinHeight (30));
                        GUILayout.SelectionGrid (0, User_hairetu5 ,1,MyStyle2,GUILayout.MinHeight (Screen.height / 1.22f));
                        GUILayout.FlexibleSpace();
                    }
                GUILayout.EndArea();
                // Right-hand column showing current and best time, title, current and best
                // treasure rate, the page arrows and a hint. Buttons here act only as styled
                // labels, and their results are ignored.
                GUILayout.BeginArea(new Rect(Screen.width / 2.05f, Screen.width / 37.11f, Screen.width / 2.15f, Screen.height / 1.9f));
                
                GUILayout.FlexibleSpace();
                if(nihongoFlag)
                {
                    GUILayout.Button("あなたのタイム　　          今回のタイム           最高タイム",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                if(eigoFlag)
                {
                    GUILayout.Button("Your Time　　          Current Time           Best Time",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                // Current and best time come from the display strings built in Update.
                GUILayout.Button("      　　                          " + hyouziyouKiiGameCurrentTime + "                 " + hyouziyouLoadHighScore,MyStyle2,GUILayout.MinHeight (Screen.height / 22.85f)); //タイムランキング部分
                GUILayout.FlexibleSpace();

                if(nihongoFlag)
                {
                    GUILayout.Button("あなたの称号                                                   称号",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                if(eigoFlag)
                {
                    GUILayout.Button("Your Title                                                   Title",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                GUILayout.Button("            　　                                          " + YouSyogou,MyStyle2,GUILayout.MinHeight (Screen.height / 22.85f));
                GUILayout.FlexibleSpace();

                 if(nihongoFlag)
                {
                    GUILayout.Button("金の骸骨の取得率             今回の取得率            最高取得率",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));//獲得率
                }
                if(eigoFlag)
                {
                    GUILayout.Button("Gold skull acquisition rate    acquisition rate            Best acquisition rate",MyStyle3,GUILayout.MinHeight (Screen.height / 14.91f));//獲得率
                }
               
                // Shows the live rate next to the stored best, which Update has already raised if
                // the live rate is higher.
                GUILayout.Button("            　　                          " + TasseirituKeisan.tasseido +"%                          " + HighTakaraTasseido + "%",MyStyle2,GUILayout.MinHeight (Screen.height / 22.85f)); //宝獲得率ランキング部分
                GUILayout.FlexibleSpace();
                
                if(nihongoFlag)
                {
                    GUILayout.Label ("ランクリスト切り替え",MyStyle,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                if(eigoFlag)
                {
                    GUILayout.Label ("Ranking List Change",MyStyle,GUILayout.MinHeight (Screen.height / 14.91f));
                }
                // Nested area, so its rectangle is relative to the enclosing right-hand column.
                GUILayout.BeginArea(new Rect(Screen.width / 4.56f, Screen.height / 2.58f, Screen.width / 4.05f, Screen.height));
                GUILayout.BeginHorizontal();
                    // The arrows step rankListSwitch within 0 to 4, and presses past either end do
                    // nothing.
                    if (GUILayout.Button("<<<",ButtonStyle,GUILayout.MinHeight (Screen.height / 14.91f)))
                    {
                        if(rankListSwitch > 0)
                        {
                            rankListSwitch--;
                        }
                    }
                    if(GUILayout.Button(">>>",ButtonStyle,GUILayout.MinHeight (Screen.height / 14.91f)))
                    {
                        if(rankListSwitch < 4)
                        {
                            rankListSwitch++;
                        }
                    }
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
               
            GUILayout.FlexibleSpace();
                
                if(nihongoFlag)
                {
                    GUILayout.Button("ユーザー登録するとランキングに参加できます！", MyStyle, GUILayout.MinHeight(Screen.height / 21.9f));
                }
                if(eigoFlag)
                {
                    GUILayout.Button("You can participate in the rankings when user registration!", MyStyle, GUILayout.MinHeight(Screen.height / 21.9f));
                }
                GUILayout.FlexibleSpace();

            GUILayout.EndArea();

                // Form area holding the status message and the username and password fields.
                GUILayout.BeginArea(new Rect(Screen.width / 2.05f, Screen.height / 2.48f, Screen.width / 4.03f, Screen.height / 1.42f));
                       
                   
                    GUILayout.FlexibleSpace();

                    
                    // stateText carries every status and error message, including the texts set by
                    // the Kii callbacks.
                    GUILayout.Label(stateText,MyStyle3,GUILayout.MinHeight(Screen.height / 8.06f));

                    if(nihongoFlag)
                    {
                        GUILayout.Label("ユーザー名        4文字以上",MyStyle3,GUILayout.MinHeight(Screen.height / 14.43f));
                    }
                    if(eigoFlag)
                    {
                        GUILayout.Label("Username  4 or more characters",MyStyle3,GUILayout.MinHeight(Screen.height / 14.43f));
                    }
                   
                    // Both fields cap input at 8 characters. Together with the Register checks, a
                    // username has 4 to 8 letters and a password 6 to 8.
                    username = GUILayout.TextField(username,8,FormStyle,GUILayout.MinHeight (Screen.height / 18.53f));//半角英数設定必須

                    

                    if(nihongoFlag)
                    {
                        GUILayout.Label("パスワード        6文字以上",MyStyle3,GUILayout.MinHeight(Screen.height / 14.43f));
                    }
                    if(eigoFlag)
                    {
                        GUILayout.Label("Password  6 or more characters",MyStyle3,GUILayout.MinHeight(Screen.height / 14.43f));
                    }
                   
                    password = GUILayout.PasswordField(password, '*',8,FormStyle,GUILayout.MinHeight (Screen.height / 18.53f));//半角英数設定必須

                    GUILayout.FlexibleSpace();
                GUILayout.EndArea();

                // Button column: login, Register and Title.
                GUILayout.BeginArea(new Rect(Screen.width / 1.34f, Screen.height / 1.81f, Screen.width / 4.81f, Screen.height / 2.42f));
                    GUILayout.FlexibleSpace();
          

                    // Login checks only that both fields are filled and the device is online. The
                    // length and letter rules apply only to Register.
                    if (GUILayout.Button("login",ButtonStyle,GUILayout.MinHeight (Screen.height / 8.72f)))
                    {
                        if (username.Length == 0 || password.Length == 0)
                        {
                            if(nihongoFlag)
                            {
                                stateText = "ユーザー名かパスワードが\n入力されていません";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Username/password can\'t be empty";//\\は特殊記号なのでこの２つをくっつけて単一文字にしてカッコの終了記号でないことを明示的にしている
                            }
                            Debug.Log("Username/password can't be empty");
                        }
                        else if(Application.internetReachability == NetworkReachability.NotReachable)
                        {
                            if(nihongoFlag)
                            {
                            stateText = "インターネットに\n接続されていません";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Internet Offline";
                            }
                        }
                        else if(KiiCloudLoginScore_ikkaidake)
                        {
                            // Reached only while the static send flag is true, that is, before a
                            // score has been sent in this round.
                            Aid.showDialog();
                            ScoreManager.clearLocalScore();
                            // Returns at once; the result arrives in the callback inside login().
                            login();
                            Debug.Log("login");
                        }
                        else
                        {
                            if(nihongoFlag)
                            {
                            stateText = "同じタイムを連続して\n送信することはできません";
                            }
                            if(eigoFlag)
                            {
                                stateText = "It is not possible to continuously send the same time";
                            }
                        }
                    }
                    GUILayout.FlexibleSpace();

                    // The checks run in order and stop at the first failure: empty fields,
                    // too-short fields, a username or password with anything but ASCII letters, an
                    // already completed registration, then connectivity and the send flag.
                    // Example: username "abc" with password "secret" fails the length test, since
                    // 3 < 4.
                    if (GUILayout.Button("Register",ButtonStyle,GUILayout.MinHeight (Screen.height / 8.72f)))
                    {
                        if (username.Length == 0 || password.Length == 0)
                        {
                            if(nihongoFlag)
                            {
                                stateText = "ユーザー名かパスワードが\n入力されていません";
                                Debug.Log("ユーザー名かパスワードが入力されていません");
                            }
                            if(eigoFlag)
                            {
                                stateText = "Username/password can\'t be empty";//\\は特殊記号なのでこの２つをくっつけて単一文字にしてカッコの終了記号でないことを明示的にしている
                                Debug.Log("Username/password can\'t be empty");
                            }
                        }
                        else if(username.Length < 4 || password.Length < 6)
                        {
                            if(nihongoFlag)
                            {
                            stateText = "ユーザー名かパスワードが\n短すぎます";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Password is too short or user name";
                            }  
                        }
                        else if (!Regex.IsMatch(username, "^[a-zA-Z]+$"))
                        {
                            if(nihongoFlag)
                            {
                            stateText = "ユーザー名には\n半角アルファベットのみ入力してください";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Please enter only alphabet in the user name";
                            }
                        }

                        else if (!Regex.IsMatch(password, "^[a-zA-Z]+$"))
                        {
                            if(nihongoFlag)
                            {
                            stateText = "ユーザー名には\n半角アルファベットのみ入力してください";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Please enter only alphabet in the user name";
                            }
                        }
                        else if(registerLoadScene)
                        {
                            // A registration that already succeeded goes to the next scene without
                            // contacting the server again.
                            GUIHyouzi = false;
                            loadGamenGUI.guiTexture.enabled = true;
                            register_errorFlag = false;
                            Application.LoadLevel ("remains_rankSystemRegistered");
                        }
                        else if(Application.internetReachability == NetworkReachability.NotReachable)
                        {
                            if(nihongoFlag)
                            {
                            stateText = "インターネットに\n接続されていません";
                            }
                            if(eigoFlag)
                            {
                                stateText = "Internet Offline";
                            }
                        }
                        else if(KiiCloudLoginScore_ikkaidake)
                        {
                            Aid.showDialog();
                            ScoreManager.clearLocalScore();
                            // Returns at once; the result arrives in the callback inside
                            // register().
                            register();
                            Debug.Log("fuck");
                        }
                        else
                        {
                            if(nihongoFlag)
                            {
                            stateText = "同じタイムを連続して\n送信することはできません";
                            }
                            if(eigoFlag)
                            {
                                stateText = "It is not possible to continuously send the same time";
                            }
                        }
                    }
                    // Checked on every GUI pass. Once either callback sets user, the next pass
                    // re-enables the controls, calls ScoreManager.getHighScore and loads the
                    // results scene.
                    if(user != null) //ログインが成功したら
                    {
                        OnCallback = false;
                        ScoreManager.getHighScore();//ハイスコア取得
                        
                        Application.LoadLevel ("remains_rankSystemRegistered");
                    }
                    GUILayout.FlexibleSpace();

                    // Ends the round. It reopens score sending for the next play, clears the
                    // treasure flags and destroys the three objects found in Start, then loads the
                    // title scene.
                    if (GUILayout.Button("Title",ButtonStyle,GUILayout.MinHeight (Screen.height / 8.72f)))
                    {
                        Aid.showDialog();
                        KiiCloudLoginScore_ikkaidake = true;
                        takaraSyokika();
                        Destroy(GameTimeText_GO);
                        Destroy(globalHensuu1AndEndGame_GO);
                        Destroy(ItemTasseido_GO);
                        GUIHyouzi = false;
                        loadGamenGUI.guiTexture.enabled = true;
                        Application.LoadLevel ("remains_title3d");
                    }
                    GUILayout.FlexibleSpace();
                GUILayout.EndArea();
            GUILayout.EndArea();

        GUILayout.EndHorizontal();
        }
    }

    
    /// <summary>
    /// Starts an asynchronous login. user is cleared first, so only this request's success can
    /// trigger the scene change in OnGUI.
    /// </summary>
    private void login()
    {
        user = null;
        OnCallback = true;

        KiiUser.LogIn(username, password, (KiiUser user2, Exception e) =>
        {
            // On success OnCallback stays true, so the controls stay disabled until OnGUI sees
            // user and leaves the scene.
            if (e == null)
            {
                stateText = "Login completed";
                Debug.Log("Login completed");
                this.user = user2;
            }
            else
            {
                // On failure the controls are re-enabled and the exception text is shown to the
                // player.
                this.user = null;
                OnCallback = false;
                stateText = "ログイン失敗 : " + e.ToString();
                Debug.Log("Login failed : " + e.ToString());
            }
        });
    }
    
    /// <summary>
    /// Same flow as login(), but creates a new account from the entered name and password.
    /// </summary>
    private void register()
    {
        user = null;
        OnCallback = true;

        KiiUser newUser = KiiUser.BuilderWithName(username).Build();
        newUser.Register(password, (KiiUser user2, Exception e) =>
             {
                 if (e == null)
                 {
                     this.user = user2;
                     // Also marks the registration as done, so pressing Register again loads the
                     // next scene.
                     registerLoadScene = true;
                     stateText = "Register completed";
                     Debug.Log("Register completed");
                 }
                 else
                 {
                     this.user = null;
                     OnCallback = false;
                     stateText = "登録失敗 : " + e.ToString();
                     Debug.Log("Register failed : " + e.ToString());
                     Debug.Log("e" + e.ToString());
                     // A failed registration leaves the Register button able to try again.
                     registerLoadScene = false;
                 }
             });
    }
//**************************************************************************
//宝獲得用フラグの初期化
//**************************************************************************
    void takaraSyokika()
    {
       // Clears all nine treasure flags, so the next round starts with no treasure collected.
       globalHensuu1.takara1syutokuFlag = false;                   
       globalHensuu1.takara2syutokuFlag = false;              
       globalHensuu1.takara3syutokuFlag = false;               
       globalHensuu1.takara4syutokuFlag = false;            
       globalHensuu1.takara5syutokuFlag = false;                
       globalHensuu1.takara6syutokuFlag = false;             
       globalHensuu1.takara7syutokuFlag = false;                 
       globalHensuu1.takara8syutokuFlag = false;                
       globalHensuu1.takara9syutokuFlag = false; 
    }
}
