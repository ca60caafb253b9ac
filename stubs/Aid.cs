// Stand-in for the Aid ad SDK's dialog (an ad service, not rebuilt here): showing the ad dialog
// is logged and counted.
public static class Aid
{
    /// <summary>How often the ad dialog was shown.</summary>
    public static int shownCount;

    public static void showDialog()
    {
        shownCount++;
        UnityEngine.Debug.Log("Aid: ad dialog shown");
    }
}
