// Stand-in for the ad-banner plug-in: no banner is drawn; Shown tells whether it would be visible.
public static class admobPluginhoziOSAndroidScript
{
    public static bool Shown { get; private set; } = true;

    public static void adMobHide()
    {
        Shown = false;
    }

    public static void adMobShow()
    {
        Shown = true;
    }
}
