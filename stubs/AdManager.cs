// Stand-in for the ad service: no ad is fetched or shown; it prints that one was and counts them.
public class AdManager
{
    public static AdManager manager = new AdManager();

    public int shown;

    public void ShowBannerVideoBtAd()
    {
        shown++;
        System.Console.WriteLine("ad shown");
    }
}
