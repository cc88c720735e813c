/// <summary>
/// The player's settings and what the purchases have unlocked.
/// </summary>
public static class UserPrefs
{
    public static bool isSound = true;
    public static bool isPurchaseRestoredTextures;
    public static bool isPurchaseRestoredFamily;
    public static bool isIgnoreAds;
    public static bool isTexturesUnlocked;
    public static bool isFamilyUnlocked;

    public static void UnlockAllTextures()
    {
        isTexturesUnlocked = true;
    }

    public static void UnlockFamily()
    {
        isFamilyUnlocked = true;
    }
}
