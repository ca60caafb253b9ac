/*
 * Shows a username from the Kii Cloud "scores" bucket on a TextMesh, and switches the heading to
 * English when the system language is not Japanese. The query runs once from Start, and only when
 * the device reports carrier or local network reachability. It sorts by score in ascending order
 * with a limit of one, so the user with the lowest score is the one shown.
 */
using UnityEngine;
using KiiCorp.Cloud.Storage;

public class sekibanKiiCloudTopUser : MonoBehaviour {

	public TextMesh sekibanTopUserText;
	public TextMesh SekibanEigokaNhongo;

	KiiBucket bucket = Kii.Bucket("scores");
	KiiQuery query = new KiiQuery();
	bool sekibaTopUserSyutoku = true;
	bool sekibaTopUserSyutoku_ikkaidake = true;

	// Use this for initialization
	void Start () {
		if(Application.systemLanguage.ToString() == "Japanese")
		{

		}else
		{
			SekibanEigokaNhongo.text = "GREAT EXPLORER";
		}

		Debug.Log (Application.internetReachability);
		//ネットに接続している時
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork){
			Debug.Log ("Online");

			//ソート
			query.SortByAsc("score");
			
			//リミットを１件
			query.Limit = 1;
			
			bucket.Query(query, delegate(KiiQueryResult<KiiObject> list, System.Exception e)
			            
			            {
				
				// On failure, or when offline, the text keeps its scene value.
				if (e != null) {
					Debug.LogError("Failed to query " + e);
					return;
				}
				Debug.Log("Query succeeded");
				
				Debug.Log(list);
				// With a limit of one this assigns at most once; an empty result leaves the text
				// unchanged.
				foreach (KiiObject obj in list) {
					sekibanTopUserText.text = obj.GetString("username");
				}
			});
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
