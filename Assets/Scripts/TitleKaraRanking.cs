/*
 * Builds the results screen. Every frame, Update reads the saved best time and best gold-skull
 * rate from PlayerPrefs. Once, it queries the Kii Cloud "scores" bucket for the 100 lowest scores
 * and splits the rows into five page arrays. OnGUI draws the chosen page next to the player's best
 * time, title and rate, pages with <<< and >>>, and returns to the title scene. Start must run
 * first: it picks the language, arms the query and finds the objects that the return button
 * destroys. The query callback and OnGUI share only the page arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using KiiCorp.Cloud.Storage;

public class TitleKaraRanking : MonoBehaviour {

	/// <summary>
	/// While true, OnGUI disables every control it draws.
	/// </summary>
	bool OnCallback = false;
	private string User_str;
	private string score_str;
	private bool getScoreFlag = false;

	/// <summary>
	/// Every ranking row shown here comes from the score and username fields of this bucket's
	/// objects.
	/// </summary>
	private KiiBucket bucket = Kii.Bucket("scores");
	/// <summary>
	/// Reused query object; Update configures and sends it once.
	/// </summary>
	private KiiQuery query = new KiiQuery();
	/// <summary>
	/// Row text for page 1, ranks 1 to 20; the matching array is the copy OnGUI draws.
	/// </summary>
	private List<string> User_list = new List<string>();//ランキング回数
	private string[] User_hairetu = new string[10];//ランキング回数
	/// <summary>
	/// Pages 2 to 5 hold ranks 21 to 40, 41 to 60, 61 to 80 and 81 to 100 in the same list and
	/// array pairs.
	/// </summary>
	private List<string> User_list2 = new List<string>();//ランキング回数
	private string[] User_hairetu2 = new string[10];//ランキング回数
	private List<string> User_list3 = new List<string>();//ランキング回数
	private string[] User_hairetu3 = new string[10];//ランキング回数
	private List<string> User_list4 = new List<string>();//ランキング回数
	private string[] User_hairetu4 = new string[10];//ランキング回数
	private List<string> User_list5 = new List<string>();//ランキング回数
	private string[] User_hairetu5 = new string[10];//ランキング回数
	/// <summary>
	/// Single header row drawn above every page; its spacing lines up with the padding in the row
	/// strings.
	/// </summary>
	private string[] strHairetu = new string[]{"Rank            Time            Username"};
	/// <summary>
	/// Cleared right after the query is sent, so Update sends it only once per component, whether
	/// it succeeds or fails.
	/// </summary>
	private bool getScoreIkkaidake = true;
	
	//3Dtextの変数================
		private string stateText = "ユーザー名とパスワードには\n半角文字しか使えません";
	
	public GUIStyle MyStyle;
	public GUIStyle MyStyle2;
	public GUIStyle MyStyle3;
	public GUIStyle FormStyle;
	public GUIStyle ButtonStyle;

	private bool KiiCloudLoginScore_ikkaidake = true;//一回だけ呼ぶ用
	
	private GameObject GameTimeText_GO;
	private GameObject globalHensuu1AndEndGame_GO;
	private GameObject ItemTasseido_GO;

	private string KiiGameCurrentTime;

	private string hyouziyouLoadHighScore;
	private float prefsLoadHighScore;
	private string LoadHighScore;
	private float HighTakaraTasseido;

	/// <summary>
	/// Index of the ranking page shown, kept in 0..4 by the page buttons.
	/// </summary>
	private int rankListSwitch = 0;


	int intScreenWidth = Screen.width/2;
	int intScreenHeight = Screen.height/2;

	private GameObject loadGamenGUI;//ロード画面をだす用

	/// <summary>
	/// When false, OnGUI draws nothing; the return button sets it false.
	/// </summary>
	private bool GUIHyouzi;//GUIの表示BoolFlag

	//GUI Window table========================================
	bool nihongoFlag = false;
	/// <summary>
	/// After Start exactly one of nihongoFlag and eigoFlag is true, and each piece of
	/// language-specific text is guarded by its flag.
	/// </summary>
	bool eigoFlag = false;
	private Rect windowRect ;
	private Vector2 scrollPosition;
	
	public GUISkin mySkin;
	
	public float x;
	public float y;
	
	private string YouSyogou;
	private bool RegisterButtonFlag;
	void Start () {


	
		// Any system language other than Japanese falls back to English.
		if (Application.systemLanguage.ToString() == "Japanese") {
		
			nihongoFlag = true;
			eigoFlag = false;
		 
		
		} else {
		
			eigoFlag = true;
			nihongoFlag = false;
		
		}
		
		// Being offline only changes stateText; the cloud query below is still attempted.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
		//もしもインターネット圏外なら
		
			if (nihongoFlag) {
			
				stateText = "インターネットに\n接続されていません";
			
			}
		
			if (eigoFlag) {
			
				stateText = "Internet\n Offline";
			
			}
		}
		
		// Arms the one-time cloud query; with getScoreIkkaidake already true, the next Update
		// sends it.
		getScoreFlag = true;
		
		// Kept only so the return button can destroy these objects before the title scene loads.
		GameTimeText_GO   = GameObject.Find("GameTimeText");
		globalHensuu1AndEndGame_GO = GameObject.Find("globalHensuu1AndEndGame");
		ItemTasseido_GO = GameObject.Find ("ItemTasseido");
		
		
		loadGamenGUI = GameObject.Find("remains_loadGamen");
		
		GUIHyouzi = true;
		
	}
	
	
	void Update () {
	
	
		//処理いわく、アプリをメモリから終了しても、セーブした情報が消えないように、
		//常時プレイヤープリファレンスを読み取りに行くで。
		//つまり、第2回以上の起動でのみ有効という事やな。
		if (PlayerPrefs.HasKey("HighScore")) {
		
			// Read every frame, so a newly saved value shows without reloading; without the key
			// the display string stays null.
			LoadHighScore = PlayerPrefs.GetString("HighScore");//リソースからロードした数字を参照する
			
			// Commas become dots for display, e.g. a stored "12,34" shows as "12.34".
			hyouziyouLoadHighScore = LoadHighScore.Replace(",", ".");
			
			
		}
		
		if (PlayerPrefs.HasKey("HighTakaraTasseido")) {
			
			// Stored as an int and widened to float, so it prints without decimals, e.g. 78 shows
			// as 78%.
			HighTakaraTasseido = PlayerPrefs.GetInt("HighTakaraTasseido");
			
		}
		
		
		//score_strに現在変更しているTimeが入っている。
		//ここでは、スコアをキーから呼び出して、リストに入れている段階のはず。
		if (getScoreFlag&&getScoreIkkaidake) {
			
			// Ascending order makes the smallest score rank 1; at most 100 objects return, exactly
			// enough for five 20-row pages.
			query.SortByAsc("score");//昇順、小さい順
			query.Limit = 100;
			// The callback runs later; until then OnGUI draws the initial page arrays.
			bucket.Query(query, delegate(KiiQueryResult<KiiObject> list, Exception e) {
				
				// On failure nothing is added, and because getScoreIkkaidake is already false the
				// query is not sent again.
				if (e != null){
					Debug.LogError("Failed to query " + e.ToString());
				} else {
					Debug.Log("Query succeeded");
					
					
					int rank=0;
					Debug.Log(list);
					foreach(KiiObject obj in list) {
						
						//ランキングをクエリしたー
						
						string score = obj.GetString("score");
						string username = obj.GetString("username");
						
						rank = rank + 1;
						
						// Ranks 1 to 9 get two more spaces after the dot than two-digit ranks, so
						// the time column lines up; both groups go to page 1.
						if (rank < 10) {
							User_list.Add(rank + ".                " + score + "                " + username );
						
						
						}
						
						// Each range test admits its lower bound through the == term, e.g. ranks 10
						// and 20 both land on page 1 and rank 21 starts page 2.
						if ((rank > 10 && rank < 21) || rank == 10) {
							User_list.Add (rank + ".              " + score + "                " + username );
						
						
						}
						
						
						if ((rank > 21 && rank < 41) || rank == 21) {
							User_list2.Add (rank + ".              " + score + "                " + username );
						}
						
						if ((rank > 41 && rank < 61) || rank == 41) {
							User_list3.Add (rank + ".              " + score + "                " + username );
						}
						
						if ((rank > 61 && rank < 81) || rank == 61) {
							User_list4.Add (rank + ".              " + score + "                " + username );
						}
						
						if ((rank > 81 && rank < 101) || rank == 81) {
							User_list5.Add (rank + ".              " + score + "                " + username );
						}
						
						// The arrays are rebuilt after every object, so OnGUI, which reads only
						// the arrays, sees a full copy of the rows added so far.
						User_hairetu = User_list.ToArray();
						User_hairetu2 = User_list2.ToArray();
						User_hairetu3 = User_list3.ToArray();
						User_hairetu4 = User_list4.ToArray();
						User_hairetu5 = User_list5.ToArray();
						
					}
					
					
				}
				
				return;
			});
			
			getScoreIkkaidake = false;
		}
		
		
	}
	 
	void OnGUI () {
		
		//下層階ユーザーリスト
		if (OnCallback) {
			GUI.enabled = false;
		} else {
			GUI.enabled = true;
		}
		
		// The title is chosen by exact float equality with TasseirituKeisan.tasseido. Any other
		// value keeps the previous title, which starts as null; e.g. 56 selects 探検家.
		if (TasseirituKeisan.tasseido == 0f) {
			YouSyogou = "         へっぽこ";
		}
		
		if (TasseirituKeisan.tasseido == 11f) {
			YouSyogou = "          一般人";
		}
		
		if (TasseirituKeisan.tasseido == 22f) {
			YouSyogou = "     探検家見習い";
		}
		
		if (TasseirituKeisan.tasseido == 33f) {
			YouSyogou = "           新人";
		}
		
		if (TasseirituKeisan.tasseido == 44f) {
			YouSyogou = "     やっと探検家";
		}
		
		if (TasseirituKeisan.tasseido == 56f) {
			YouSyogou = "         探検家";
		}
		
		if (TasseirituKeisan.tasseido == 67f) {
			YouSyogou = "        中堅探検家";
		}
		
		if (TasseirituKeisan.tasseido == 78f) {
			YouSyogou = "     ベテラン探検家";
		}
		
		if (TasseirituKeisan.tasseido == 89f) {
			YouSyogou = "　 偉大な探検家";
		}
		
		if (TasseirituKeisan.tasseido == 100f) {
			YouSyogou = "トレジャーハンター";
		}
		
		
		//一番外側*****************************************************ここから
		if (GUIHyouzi) {
			
			// One full-screen area holds nested areas placed by fractions of Screen.width and
			// Screen.height, so the layout scales with resolution.
			GUILayout.BeginHorizontal();
			
				GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));


					//ランキング表示******************ここから
					GUILayout.BeginArea(new Rect(Screen.width /11.1f, Screen.height /417.31f, Screen.width /2.72f, Screen.height));
					
						// Only the page matching rankListSwitch is drawn. Selection index 0 is
						// passed and the result is ignored, so the grids only display rows.
						if (rankListSwitch == 0) {
							GUILayout.FlexibleSpace();
							GUILayout.SelectionGrid (0, strHairetu, 1, MyStyle3, GUILayout.MinHeight(30));
							GUILayout.SelectionGrid (0, User_hairetu, 1, MyStyle2, GUILayout.MinHeight((Screen.height / 1.22f)));
							GUILayout.FlexibleSpace();
						}
						//==================================================================
						if (rankListSwitch == 1) {
							GUILayout.FlexibleSpace();
							GUILayout.SelectionGrid (0, strHairetu, 1, MyStyle3, GUILayout.MinHeight(30));
							GUILayout.SelectionGrid (0, User_hairetu2, 1, MyStyle2, GUILayout.MinHeight((Screen.height / 1.22f)));
							GUILayout.FlexibleSpace();
						}
						//==================================================================
						if (rankListSwitch == 2) {
							GUILayout.FlexibleSpace();
							GUILayout.SelectionGrid (0, strHairetu, 1, MyStyle3, GUILayout.MinHeight(30));
							GUILayout.SelectionGrid (0, User_hairetu3, 1, MyStyle2, GUILayout.MinHeight((Screen.height / 1.22f)));
							GUILayout.FlexibleSpace();
						}
						//==================================================================
						if (rankListSwitch == 3) {
							GUILayout.FlexibleSpace();
							GUILayout.SelectionGrid (0, strHairetu, 1, MyStyle3, GUILayout.MinHeight(30));	
							GUILayout.SelectionGrid (0, User_hairetu4, 1, MyStyle2, GUILayout.MinHeight((Screen.height / 1.22f)));
							GUILayout.FlexibleSpace();
						}
						//==================================================================
						if (rankListSwitch == 4) {
							GUILayout.FlexibleSpace();
							GUILayout.SelectionGrid (0, strHairetu, 1, MyStyle3, GUILayout.MinHeight(30));
							GUILayout.SelectionGrid (0, User_hairetu5, 1, MyStyle2, GUILayout.MinHeight((Screen.height / 1.22f)));
							GUILayout.FlexibleSpace();
						}

					GUILayout.EndArea();
					//ランキング表示******************ここまで
					
					//リザルト表示******************ここから
					GUILayout.BeginArea(new Rect(Screen.width /2.05f, Screen.width /37.11f, Screen.width /2.15f, Screen.height /1.9f));
		
						GUILayout.FlexibleSpace();
			
						if (nihongoFlag) {
			
							// These buttons act as labels; their click results are ignored.
							GUILayout.Button("あなたのタイム　　                                  最高タイム",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
						}
						
						if (eigoFlag) {
			
							GUILayout.Button("Your Time　　                                  Best Time",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
			
						}
			
						GUILayout.Button("      　　                                                                      " + hyouziyouLoadHighScore,MyStyle2, GUILayout.MinHeight(Screen.height /22.85f));
			
						GUILayout.FlexibleSpace();
			
						if (nihongoFlag) {
			
							GUILayout.Button("あなたの称号                                                   称号",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
			
						}
			
						if (eigoFlag) {
			
							GUILayout.Button("Your Title                                                   Title",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
			
						}
			
						GUILayout.Button("            　　                                          " + YouSyogou,MyStyle2, GUILayout.MinHeight(Screen.height /22.85f));
			
						GUILayout.FlexibleSpace();
						
						if (nihongoFlag) {
			
							GUILayout.Button("金の骸骨の取得率                                      最高取得率",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
			
						}
						
						if (eigoFlag) {
						
							GUILayout.Button("Gold skull acquisition rate                             Best acquisition rate",MyStyle3, GUILayout.MinHeight(Screen.height /14.91f));
			
						}
			
						// Shows the best rate saved in PlayerPrefs, not this run's value.
						GUILayout.Button("            　　                                                        " + HighTakaraTasseido + "%",MyStyle2, GUILayout.MinHeight(Screen.height /22.85f));
			
						GUILayout.FlexibleSpace();
				
						//ランキングリスト切り替え文章******************ここから
						if (nihongoFlag) {
						
							GUILayout.Label("ランクリスト切り替え",MyStyle, GUILayout.MinHeight(Screen.height /14.91f));
						}
						
						if (eigoFlag) {
						
							GUILayout.Label("Ranking List Change",MyStyle, GUILayout.MinHeight(Screen.height /14.91f));
						}
						//ランキングリスト切り替え文章******************ここまで
				
						//上へボタン下へボタン*****ここから
						GUILayout.BeginArea(new Rect(Screen.width /4.56f, Screen.height /2.58f, Screen.width /4.05f, Screen.height ));
							// This area sits inside the result area, so its Rect is relative to
							// that area.
							GUILayout.BeginHorizontal();
		
								if (GUILayout.Button("<<<", ButtonStyle, GUILayout.MinHeight(Screen.height /14.91f))) {
									// Both buttons clamp the page, so <<< on page 0 or >>> on page
									// 4 does nothing.
									if (rankListSwitch>0) {

										rankListSwitch--;
		
									}
								}
				
								if (GUILayout.Button(">>>", ButtonStyle, GUILayout.MinHeight(Screen.height /14.91f))) {
									
									if (rankListSwitch<4) {
									
										rankListSwitch++;
									
									}
								}
		
							GUILayout.EndHorizontal();
						GUILayout.EndArea();
						//上へボタン下へボタン*****ここまで
				
						GUILayout.FlexibleSpace();

						if (nihongoFlag) {
							GUILayout.Button ("このランキングリストは100位まで表示できます", MyStyle, GUILayout.MinHeight(Screen.height / 21.9f));
						}
		
						if (eigoFlag) {
							GUILayout.Button ("You can participate in the rankings when user registration!", MyStyle, GUILayout.MinHeight(Screen.height / 21.9f));
						}
					 
						GUILayout.FlexibleSpace();	
					GUILayout.EndArea();
					//リザルト表示******************ここまで


			    
					GUILayout.BeginArea(new Rect(Screen.width /2.05f, Screen.height /2.48f, Screen.width /4.03f, Screen.height /1.42f));
						GUILayout.FlexibleSpace();
						GUILayout.FlexibleSpace();
					GUILayout.EndArea();

					GUILayout.BeginArea(new Rect(Screen.width /2.05f, Screen.height /1.73f, Screen.width /2.15f, Screen.height /2.53f));

						// Steps in order: destroy the three objects found in Start, stop drawing
						// this GUI, show the loading texture, then load the title scene.
						if (GUILayout.Button("タイトルに戻る",ButtonStyle, GUILayout.MinHeight(Screen.height /7f))) {
							
							Aid.showDialog();
							
							Destroy(GameTimeText_GO);
							Destroy(globalHensuu1AndEndGame_GO);
							Destroy(ItemTasseido_GO);
							
							GUIHyouzi = false;//リザルトのGUIを消す用のBool
							
							//ロード画面の表示
							loadGamenGUI.guiTexture.enabled = true;
					
							Application.LoadLevel("remains_title3d");
						
						}
					
					GUILayout.FlexibleSpace();
						
						//広告エリア
						if (GUILayout.Button("広告エリア",ButtonStyle, GUILayout.MinHeight(Screen.height /4.71f))) {
							// The ad-area button only calls Aid.showDialog.
							Aid.showDialog();
						}

					GUILayout.FlexibleSpace();
				
					GUILayout.EndArea();

				GUILayout.EndArea();
				//一番外側*****************************************************ここまで
			
			GUILayout.EndHorizontal();//横エリアはここでおわりやで！
		
		}
	}
	
	
	
	
}
