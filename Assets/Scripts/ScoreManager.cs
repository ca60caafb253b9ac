/*
 * Sends and loads the ranking scores through Kii Cloud for the logged-in user. sendScore puts this
 * run's time, with the user's name, into the app bucket "scores" that the ranking screens read.
 * The user's high score lives in the user's own bucket "highscore"; getHighScore caches the better
 * of the stored one and this run's time, and sendHighScore stores a non-null score there. With no
 * logged-in user nothing is sent. Times are stored as text that sorts as the time does.
 */
using System;
using UnityEngine;
using KiiCorp.Cloud.Storage;

public class ScoreManager {

	private static string cachedHighScore;

	public static void clearLocalScore()
	{
		cachedHighScore = null;
	}

	public static string getCachedHighScore()
	{
		return cachedHighScore;
	}

	public static void getHighScore()
	{
		KiiUser user = KiiUser.CurrentUser;
		if (user == null) return;
		cachedHighScore = toRankingTime(KiiCloudLogin.hyouziyouKiiGameCurrentTime);
		KiiQuery query = new KiiQuery();
		query.SortByAsc("score");
		query.Limit = 1;
		user.Bucket("highscore").Query(query, (KiiQueryResult<KiiObject> list, Exception e) => {
			if (e != null) {
				Debug.LogError("Failed to get the high score " + e.ToString());
				return;
			}
			foreach (KiiObject obj in list) {
				string stored = toRankingTime(obj.GetString("score"));
				if (cachedHighScore == null || string.CompareOrdinal(stored, cachedHighScore) < 0) cachedHighScore = stored;
			}
		});
	}

	public static void sendHighScore(string score)
	{
		KiiUser user = KiiUser.CurrentUser;
		if (user == null || score == null) return;
		save(user.Bucket("highscore"), score, user.Username);
	}

	public static void sendScore(string score)
	{
		KiiUser user = KiiUser.CurrentUser;
		if (user == null) return;
		save(Kii.Bucket("scores"), score, user.Username);
	}

	private static void save(KiiBucket bucket, string score, string username)
	{
		KiiObject obj = bucket.NewKiiObject();
		obj["score"] = toRankingTime(score);
		obj["username"] = username;
		obj.Save((KiiObject saved, Exception e) => {
			if (e != null) {
				Debug.LogError("Failed to save the score " + e.ToString());
				return;
			}
			Debug.Log("Score saved: " + score);
		});
	}

	// "4.05.43" -> "04.05.43", "1.02.03.45" -> "62.03.45": minutes as two digits, hours folded in.
	private static string toRankingTime(string time)
	{
		if (time == null) return null;
		string[] fields = time.Replace(",", ".").Split('.');
		int minutes = int.Parse(fields[fields.Length - 3]) + (fields.Length > 3 ? int.Parse(fields[0]) * 60 : 0);
		return minutes.ToString("00") + "." + fields[fields.Length - 2] + "." + fields[fields.Length - 1];
	}
}
