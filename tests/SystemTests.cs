/*
 * Checks sound, the store, quality, HUD effects and timed removal by building a Level, adding
 * components to new GameObjects and advancing time with Host.Frame or Host.Run before reading the
 * resulting state. Play supplies shared helpers, such as reading a SoundManagerNew's AudioSource
 * by field name or firing a trigger entry. Level makes hidden or parented objects. Static state is
 * changed inside tests: UserPrefs flags are cleared before the purchase steps,
 * SystemInfo.systemMemorySize is set back to 4096 after each quality component is created, and
 * Console output is captured and then restored.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Sound, the in-app purchase, quality, the HUD effects and timed removal.</summary>
public class SystemTests
{
    /// <summary>
    /// The flag given to Play.SoundManager picks the looping track that starts: true gives
    /// mainMenuMusic, false gives gameplayMusic.
    /// </summary>
    [Theory]
    [InlineData(true, "mainMenuMusic")]
    [InlineData(false, "gameplayMusic")]
    public void SoundManagerStartsTheMusicByDualAudio(bool isDualAudio, string music)
    {
        new Level();
        AudioSource bgm = Play.Source(Play.SoundManager(isDualAudio), "bgmAudioSource");
        Assert.Equal(music, bgm.clip.name);
        Assert.True(bgm.loop && bgm.isPlaying);
    }

    [Fact]
    public void SoundManagerPlaysEachKindOfSoundOnItsSourceAndMutes()
    {
        new Level();
        SoundManagerNew sound = Play.SoundManager();
        // Each sound kind lands on its own source. One-shots go to sfx, the looping tracks go to
        // bgm, and the environment loops go to env, so every assert below reads one particular
        // source.
        AudioSource sfx = Play.Source(sound, "sfxAudioSource"), bgm = Play.Source(sound, "bgmAudioSource"), env = Play.Source(sound, "envAudioSource");
        sound.SetStateBasedBGM(GameManager.SoundState.MENUSOUND);
        Assert.Equal("mainMenuMusic", bgm.clip.name);
        sound.SetStateBasedBGM(GameManager.SoundState.GAMEPLAYSOUND);
        Assert.Equal("gameplayMusic", bgm.clip.name);
        // Passing BGM.NONE is expected to stop the bgm source rather than start a clip.
        sound.PlayBGMSound(SoundManagerNew.BGM.NONE);
        Assert.False(bgm.isPlaying);

        sound.PlayPlayerSound(SoundManagerNew.PlayerSound.PLAYER_JUMP);
        Assert.Equal("playerJump", sfx.lastOneShot.name);
        sound.PlayGameSound(SoundManagerNew.GameSound.LEVEL_SUCCESS);
        Assert.Equal("levelSuccess", sfx.lastOneShot.name);
        // After NONE the last one-shot is expected to be null, not the levelSuccess clip left by
        // the previous call.
        sound.PlayNPCSound(SoundManagerNew.NPCSound.NONE);
        Assert.Null(sfx.lastOneShot);
        // PlaySound takes a GameManager.SoundState and still plays through the sfx source.
        sound.PlaySound(GameManager.SoundState.BABYCRYINGSOUND);
        Assert.Equal("babyCrying", sfx.lastOneShot.name);
        sound.PlayEnvironmentSound(SoundManagerNew.EnvironmentSound.RAIN_MODE);
        Assert.True(env.clip.name == "RainMode" && env.loop && env.isPlaying);

        sound.MuteAudio();
        Assert.True(sfx.mute && env.mute && bgm.mute);
        // UnMuteSFX unmutes env together with sfx but leaves bgm muted until UnMuteBGM.
        sound.UnMuteSFX();
        Assert.False(sfx.mute || env.mute);
        Assert.True(bgm.mute);
        sound.UnMuteBGM();
        Assert.False(bgm.mute);

        // The scene is loaded again: its own manager leaves, and only the one kept stays.
        Assert.False(Play.SoundManager());
        Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundManagerNew>());
    }

    [Fact]
    public void PurchaseIsRefusedUnpaidAndOnlyTheHandlersUnlock()
    {
        new Level();
        // Clears the saved flags first, so that the unlock asserts below start from false whatever
        // earlier tests saved.
        UserPrefs.isPurchaseRestoredTextures = UserPrefs.isPurchaseRestoredFamily = UserPrefs.isIgnoreAds = false;
        UserPrefs.isTexturesUnlocked = UserPrefs.isFamilyUnlocked = false;
        StoreManagerAndroid store = new GameObject("Store").AddComponent<StoreManagerAndroid>();
        GameObject textureLock = Level.Child("Lock", new GameObject("Textures"));
        textureLock.transform.parent.gameObject.AddComponent<TextureSelectionMenu>().locks = new[] { textureLock };
        GameObject familyLock = Level.Child("Lock", new GameObject("Family"));
        familyLock.transform.parent.gameObject.AddComponent<FamilySelectionMenu>().locks = new[] { familyLock };
        const string textures = "com.bralaria.virtualmom.happyfamily.unlockall", family = "com.bralaria.virtualmom.happyfamily.unlockfamily";
        // Console output goes into a StringWriter so the store's messages can be checked with
        // Contains.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            // Only running a frame, with no purchase attempted, already logs that billing is not
            // available.
            Host.Frame();
            Assert.Contains("billing is not available", log.ToString());
            store.PurchaseProduct(textures);
            Assert.Contains("Billing is not supported or Query inventory failed.", log.ToString());
            // Even with billing marked available, PurchaseProduct alone unlocks nothing. Only the
            // ProductPurchased handlers set the flags.
            store.billingSupported = store.queryInventorySucceeded = true;
            store.PurchaseProduct(textures);
            Assert.False(UserPrefs.isTexturesUnlocked || UserPrefs.isIgnoreAds);
            // Consuming before any purchase handler has run logs that there is nothing to consume.
            store.ConsumeProduct(textures);
            Assert.Contains("There is nothing to consume.", log.ToString());

            // The textures handler sets three flags, hides only the texture lock, spawns the
            // success popup and logs an analytics event plus a line holding the product id,
            // receipt and transaction.
            store.ProductPurchasedTextures("receipt", "transaction");
            Assert.True(UserPrefs.isPurchaseRestoredTextures && UserPrefs.isIgnoreAds && UserPrefs.isTexturesUnlocked);
            Assert.False(textureLock.activeSelf);
            Assert.True(familyLock.activeSelf);
            Assert.NotNull(GameObject.Find("SucessfullyUnlocked(Clone)"));
            Assert.Contains("InAppPurchase:Success:Textures", log.ToString());
            Assert.Contains("99 Textures " + textures + " receipt transaction", log.ToString());
            // Family has not been bought yet, so consuming it must not log a consumption, while
            // the bought textures product does.
            store.ConsumeProduct(family);
            Assert.DoesNotContain("consumed " + family, log.ToString());
            store.ConsumeProduct(textures);
            Assert.Contains("consumed " + textures, log.ToString());

            store.ProductPurchasedFamily("receipt", "transaction");
            Assert.True(UserPrefs.isPurchaseRestoredFamily && UserPrefs.isFamilyUnlocked);
            Assert.False(familyLock.activeSelf);
            Assert.Contains("InAppPurchase:Success:Family", log.ToString());
            store.ConsumeProduct(family);
            Assert.Contains("consumed " + family, log.ToString());
        }
        finally
        {
            // Restores the real console even when an assert throws, so later tests do not write
            // into this StringWriter.
            Console.SetOut(console);
        }
    }

    /// <summary>
    /// With 1024 MB the level falls to 0. With 2048 MB the level 5 set just before stays.
    /// </summary>
    [Theory]
    [InlineData(1024, 0)]
    [InlineData(2048, 5)]
    public void QualityDropsToFastestOnALowMemoryDevice(int memory, int level)
    {
        new Level();
        SystemInfo.systemMemorySize = memory;
        QualitySettings.SetQualityLevel(5);
        new GameObject("Quality").AddComponent<Quality>();
        // Memory is reset before the assert, so the level must already be chosen when the
        // component is added.
        SystemInfo.systemMemorySize = 4096;
        Assert.Equal(level, QualitySettings.GetQualityLevel());
    }

    /// <summary>
    /// Below 1200 MB the flagged groups are hidden and gameplay cameras get a far clip of 50. For
    /// example, 1000 MB with isMainMenu false hides the trees but keeps the menu clouds. At 2000 MB
    /// nothing changes and the far clip stays 1000.
    /// </summary>
    [Theory]
    [InlineData(1000, true, true)]
    [InlineData(1000, false, true)]
    [InlineData(2000, true, true)]
    public void ProjectQualityCheckHidesTheFlaggedObjectsUnder1200MB(int memory, bool isMainMenu, bool isGamePlay)
    {
        new Level();
        SystemInfo.systemMemorySize = memory;
        // The holder starts hidden so all fields are filled before SetActive(true) lets the
        // component act.
        GameObject holder = Level.Hidden("QualityCheck");
        ProjectQualityCheck check = holder.AddComponent<ProjectQualityCheck>();
        check.isMainMenu = isMainMenu;
        check.isGamePlay = isGamePlay;
        check.mainMenuObjects = new[] { new GameObject("MenuClouds") };
        check.gamePlayObjects = new[] { new GameObject("Trees") };
        check.gamePlayCameras = new[] { new GameObject("Camera").AddComponent<Camera>() };
        holder.SetActive(true);
        SystemInfo.systemMemorySize = 4096;
        bool low = memory < 1200;
        Assert.Equal(!(low && isMainMenu), check.mainMenuObjects[0].activeSelf);
        Assert.Equal(!(low && isGamePlay), check.gamePlayObjects[0].activeSelf);
        Assert.Equal(low && isGamePlay ? 50f : 1000f, check.gamePlayCameras[0].farClipPlane);
    }

    [Fact]
    public void HudEffectsFadeSwitchColorFillAndStepTheArrows()
    {
        new Level();
        Image faded = new GameObject("Hint").AddComponent<Image>();
        faded.gameObject.AddComponent<ImageFader>().img = faded;
        // ImageFader shows the image at full alpha, fades it to 0 by 1.1 s and brings it back to 1
        // one second later.
        Host.Frame();
        Assert.Equal(1f, faded.canvasRenderer.GetAlpha());
        Host.Run(1.1f);
        Assert.Equal(0f, faded.canvasRenderer.GetAlpha());
        Host.Run(1f);
        Assert.Equal(1f, faded.canvasRenderer.GetAlpha());

        Image pulse = new GameObject("Pulse").AddComponent<Image>();
        SwitchColor switchColor = pulse.gameObject.AddComponent<SwitchColor>();
        switchColor.image = pulse;
        switchColor.intialColor = new Color(0f, 0f, 1f);
        switchColor.targetColor = new Color(1f, 0f, 0f);
        pulse.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Host.Frame();
        // At scale 0.5 the renderer takes targetColor (red).
        Assert.Equal(1f, pulse.canvasRenderer.GetColor().r);
        // A hand-set white survives a frame at the same scale, so the color is written only when
        // the scale changes side. At 0.2 it goes back to intialColor.
        pulse.canvasRenderer.SetColor(Color.white);
        Host.Frame();
        Assert.Equal(Color.white, pulse.canvasRenderer.GetColor());
        pulse.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
        Host.Frame();
        Assert.Equal(new Color(0f, 0f, 1f), pulse.canvasRenderer.GetColor());

        GameObject bar = new GameObject("HealthBar");
        Image fill = bar.AddComponent<Image>();
        PlayerHealthBarController health = bar.AddComponent<PlayerHealthBarController>();
        // The first frame lets the controller find the Image on its own object, and setHealth then
        // writes fillAmount directly.
        Host.Frame();
        health.setHealth(0.4f);
        Assert.Equal(0.4f, fill.fillAmount);

        ArrowsController arrows = new GameObject("Arrows").AddComponent<ArrowsController>();
        arrows.Arrows = new[] { new GameObject("Arrow0"), Level.Hidden("Arrow1") };
        // Each call hides the current arrow and shows the next one. Calls past the last arrow stop
        // with current at the count, 2 here.
        arrows.ActivateNextArrows();
        Assert.False(arrows.Arrows[0].activeSelf);
        Assert.True(arrows.Arrows[1].activeSelf);
        arrows.ActivateNextArrows();
        arrows.ActivateNextArrows();
        Assert.False(arrows.Arrows[1].activeSelf);
        Assert.Equal(2, arrows.current);
        // An empty array with current 0 must be handled without an exception.
        arrows.Arrows = new GameObject[0];
        arrows.current = 0;
        arrows.ActivateNextArrows();
    }

    [Fact]
    public void EffectsRemoveThemselvesAfterTimeOrOnThePlayer()
    {
        Level level = new Level();
        GameObject destroyed = new GameObject("Splash");
        destroyed.AddComponent<SelfDestroy>();
        GameObject deactivated = new GameObject("Sparkle");
        deactivated.AddComponent<SelfDeactivator>();
        // Both timers end between 0.9 and 1.1 s: SelfDestroy destroys its object, and
        // SelfDeactivator only hides it.
        Host.Run(0.9f);
        // The Unity object converts to false once destroyed, so this also checks that Splash still
        // exists.
        Assert.True(destroyed && deactivated.activeSelf);
        Host.Run(0.2f);
        Assert.False(destroyed);
        Assert.False(deactivated.activeSelf);
        // Reactivating restarts the deactivation timer, and the object is hidden again 1.1 s
        // later.
        deactivated.SetActive(true);
        Host.Run(1.1f);
        Assert.False(deactivated.activeSelf);

        GameObject effect = new GameObject("Coin");
        effect.AddComponent<OnCollisionEffectDestroy>();
        GameObject npc = new GameObject("Npc") { tag = "NPC" };
        npc.AddComponent<BoxCollider>();
        // An entry by an NPC-tagged collider leaves the effect alone. Only the player's entry
        // destroys it.
        Play.Enter(effect, npc);
        Assert.True(effect);
        Play.Enter(effect, level.player);
        Assert.False(effect);
    }
}
