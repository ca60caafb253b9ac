/*
 * Times the play session, shows it on a GUIText and copies the text to
 * KiiCloudLogin.KiiGameCurrentTime every frame. The static GameTimeStopWatchFlag acts as a
 * one-shot toggle request. Start raises it so the first Update starts timing, any later raise
 * pauses or resumes, and ChangeState clears it again.
 */
using UnityEngine;
using System;

public class Stopwatch : MonoBehaviour {

	public GUIText timeText;
    private string TimeText1;
	
	// 内部変数
	private enum StopwatchState
	{
		Zero = 0,
		Play,
		Pause,
	}
	private StopwatchState state;				 // 計測状態
	private TimeSpan lastStopTimeSpan = TimeSpan.Zero;	 // 前回停止時のタイム
	private DateTime startDateTime;		 // 最初に始めたタイム

    public static bool GameTimeStopWatchFlag = true;
	
	// Use this for initialization
	void Start () {
        GameTimeStopWatchFlag = true;        
	}
	
	// Update is called once per frame
	void Update () {

        if (GameTimeStopWatchFlag)
        {
            ChangeState();
        }

	    // Timer更新
	    UpdateTime();
	}
	
	// 状態更新
	private void ChangeState()
	{
		if ( state == StopwatchState.Play ){
			System.TimeSpan workTimespan = DateTime.UtcNow - startDateTime;
			// Pausing adds the running span to lastStopTimeSpan, so a resumed run adds on instead
			// of restarting from zero.
			lastStopTimeSpan += workTimespan;
		    state = StopwatchState.Pause;
           
            GameTimeStopWatchFlag = false;
		} else {
			startDateTime = DateTime.UtcNow;
			state = StopwatchState.Play;
            
            GameTimeStopWatchFlag = false;
		}
	}

	// 現在時刻から動作中のタイマを更新して表示する
	private void UpdateTime()
	{
        timeText.pixelOffset = new Vector2(Screen.width / 3.41f, Screen.height / 2.05f);
        
		TimeSpan workTimeSpan;
		if ( state == StopwatchState.Play ){
		    workTimeSpan = (DateTime.UtcNow - startDateTime) + lastStopTimeSpan;
		} 
		else {
			workTimeSpan = lastStopTimeSpan;
		}

		//タイムの表示
		if( timeText != null ){
			string displayTime = ConvertTimeSpanToString( workTimeSpan );
	        // The formatted string uses commas between fields, and only the displayed copy swaps
	        // them for dots.
	        timeText.text = displayTime.Replace(",", "."); 
            KiiCloudLogin.KiiGameCurrentTime = ConvertTimeSpanToString( workTimeSpan );
		}
	}
	
	// TimeSpanからStringへの変換
	static public String ConvertTimeSpanToString( TimeSpan ts )
	{
		// 日付使っていたら特別表示パターン
		if( ts.Hours > 0 || ts.Days > 0 ){
			// Example: 1 day 2 h 3 min 4.5 s gives "26,03,04,50". The hundredths are the first two
			// of three millisecond digits, so they are truncated, not rounded. Under an hour, 1
			// min 5.437 s gives "1,05,43".
			return string.Format(
					"{0},{1:D2},{2:D2},{3}",
					(ts.Days*24)+ ts.Hours,
					ts.Minutes,
					ts.Seconds,
					ts.Milliseconds.ToString("000").Substring(0,2) );
		} else {
			//　通常度
			return string.Format(
					"{0},{1:D2},{2}",
					ts.Minutes,
					ts.Seconds,
					ts.Milliseconds.ToString("000").Substring(0,2) );
			}
		}
}
