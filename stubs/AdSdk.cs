// Stand-in for the ad SDK: Show only logs the placement; no ad is shown and nothing is sold.
public class GBNHZshow
{
    public static readonly GBNHZshow Instance = new GBNHZshow();
    public void Show(string placement) => UnityEngine.Debug.Log("Ad: " + placement);
}
