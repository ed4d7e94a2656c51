// The scene in code: creates the objects that the game's Unity scene file would hold, adds the scripts
// and wires their public fields. Art and sounds are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object with new GameObject and keeps a name lookup; the static Build creates one,
/// fills it, then lets the engine finish building.
/// </summary>
public class Scene
{
    /// <summary>The screens that `show` lists when they are active.</summary>
    public static readonly string[] Screens = { "Title", "Thumb", "Buttons", "TopButtons", "Game", "Lifebar", "Warning",
        "Perfect", "GameOver", "Bonus", "Continue", "Shop", "Interstitial", "PopUp" };

    /// <summary>
    /// Holds only the first object made under each name. The ten "Hexagon" objects, the four
    /// explosion "Part"s and each theme's "Unlocked", "Locked" and "Swatch" children share names,
    /// so only the first of each is reachable here.
    /// </summary>
    readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    /// <summary>The first object built under this name, active or not.</summary>
    public GameObject this[string name] { get { return named[name]; } }

    /// <summary>Builds the scene, then ends the building: Awake and OnEnable go out.</summary>
    public static Scene Build()
    {
        var scene = new Scene();
        // Create wires every public field before EndBuild, so the references are in place by the
        // time Awake and OnEnable go out.
        scene.Create();
        Engine.EndBuild();
        return scene;
    }

    /// <summary>
    /// Components handed in go to the GameObject constructor, and callers add the rest afterwards.
    /// With the defaults the object is active, untagged, on layer 0 and at the scene root.
    /// </summary>
    GameObject Make(string name, GameObject parent = null, bool active = true, int layer = 0, string tag = "Untagged",
        params System.Type[] components)
    {
        var obj = new GameObject(name, components);
        obj.layer = layer;
        obj.tag = tag;
        obj.SetActive(active);
        if (parent != null) obj.transform.parent = parent.transform;
        // A repeated name leaves the earlier entry in place, so the first object built under a
        // name wins.
        if (!named.ContainsKey(name)) named[name] = obj;
        return obj;
    }

    /// <summary>A text object: Renderer, TextMesh and UI Text on a RectTransform.</summary>
    GameObject MakeText(string name, GameObject parent, int layer = 0)
    {
        // RectTransform goes to the constructor because Text.rectTransform reads the object's
        // transform as a RectTransform.
        var text = Make(name, parent, true, layer, "Untagged", typeof(RectTransform));
        text.AddComponent<Renderer>();
        text.AddComponent<TextMesh>();
        text.AddComponent<Text>();
        return text;
    }

    /// <summary>Something a player taps: it needs a collider, as OnMouseDown does.</summary>
    GameObject MakeButton(string name, GameObject parent, bool sound = true)
    {
        // The collider is what Program's tap command looks for: an object without an enabled
        // Collider answers "nothing to tap". CircleCollider2D counts because it is a Collider
        // subclass here.
        var obj = Make(name, parent);
        obj.AddComponent<CircleCollider2D>();
        obj.AddComponent<ButtonScript>();
        // Only buttons built with sound on get a ButtonSoundScript; the run's ContinueButton is
        // made without one.
        if (sound) obj.AddComponent<ButtonSoundScript>().oldSize = new Vector3(1, 1, 1);
        return obj;
    }

    /// <summary>
    /// Pairs a Renderer with a SetColorScript. Every call here passes a layer from 8 to 11, the
    /// same numbers the pink player (8), the blue player (9) and the hexagons (11) carry.
    /// </summary>
    GameObject MakeColored(string name, GameObject parent, int layer, bool active = true, string tag = "Untagged")
    {
        var obj = Make(name, parent, active, layer, tag);
        obj.AddComponent<Renderer>();
        obj.AddComponent<SetColorScript>();
        return obj;
    }

    static AudioClip Clip(string name, float length)
    {
        // A clip carries only a name and a length. AudioSource.isPlaying compares elapsed
        // Time.time with that length, so the 0.2-second click stops counting as playing 0.2
        // seconds after it starts.
        return new AudioClip { name = name, length = length };
    }

    /// <summary>A sound source; one with a clip plays it when it is enabled.</summary>
    AudioSource Sound(string name, GameObject parent, AudioClip clip = null, bool loop = false)
    {
        var source = Make(name, parent).AddComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        // Only a source given a clip starts when it is enabled. Of those made below, ButtonSound
        // and the looping Base do, so both are sounding right after Build. SFX, Ingame, BassnDrum
        // and WahWah stay silent until a script gives them something to play.
        source.playOnAwake = clip != null;
        return source;
    }

    void Create()
    {
        // SetDefault comes first, so the defaults are written before any other script reads them;
        // the scene manager next, so it sets up the screens before their own creation-order turn.
        Make("SetDefault").AddComponent<SetDefault>();
        // Later sections reuse objects made earlier (scenes, analytics, unityAd, players, game),
        // so a section can only move to a place where everything it references is already built.
        var scenes = Make("Scenes");
        var sceneManager = scenes.AddComponent<SceneManagerScript>();

        var analytics = Make("GoogleAnalytics").AddComponent<GoogleAnalyticsV4>();
        var iap = Make("IAP").AddComponent<Sdkbox.IAP>();
        var unityAd = Make("UnityAd");
        unityAd.AddComponent<UnityAdInterstitial>();
        var supersonic = Make("SupersonicEvents");
        supersonic.AddComponent<SupersonicEvents>();
        // VideoScript shares this object with SupersonicEvents. It subscribes to the static reward
        // event in OnEnable, and SupersonicEvents raises that event from Update after a video has
        // been shown. The scene manager gets this object as adObj.
        supersonic.AddComponent<VideoScript>();
        Make("Achievments").AddComponent<AchievmentScript>();
        var notifier = Make("Notifier");
        notifier.AddComponent<PushNotifierScript>();
        Sound("ButtonSound", null, Clip("click", 0.2f));

        // The two vehicles; pink starts on the right, as TouchControls puts it while not left.
        var players = Make("Players");
        // Pink is PlayerA on layer 8 at x = 2, and blue is PlayerB on layer 9 at x = -2. The title
        // cube (layer 8, "cubePink") and the explosion parts (layers 8 and 9) use the same
        // pairing.
        var playerA = Make("PlayerA", players, true, 8, "playerPink");
        playerA.transform.localPosition = new Vector3(2, 0, 0);
        playerA.AddComponent<Collider>();
        var playerB = Make("PlayerB", players, true, 9, "playerBlue");
        playerB.transform.localPosition = new Vector3(-2, 0, 0);
        playerB.AddComponent<Collider>();
        // TouchControls sits on the parent, so its climb moves both vehicles together, while a
        // cross only swaps their local x between 2 and -2.
        var touch = players.AddComponent<TouchControls>();

        // Screens.
        var title = Make("Title");
        var titlePic = Make("TitlePic", title);
        titlePic.AddComponent<SmoothMovement>().target = new Vector3(0, 5, 0);
        var cube = Make("Cube", title, true, 8, "cubePink");
        cube.AddComponent<RotationScript>().speed = 90;
        // Game starts inactive, as do GameOver, Continue, Shop and Interstitial. While Game is
        // off, TouchControls neither climbs nor refills fuel, so a cross on the title only swaps
        // the vehicles.
        var game = Make("Game", null, false);
        var gameOver = Make("GameOver", null, false);
        var contin = Make("Continue", null, false);
        var shop = Make("Shop", null, false);
        var buttons = Make("Buttons");
        var topButtons = Make("TopButtons");
        var interstitial = Make("Interstitial", null, false);
        var lifebar = Make("Lifebar");
        var fuel = Make("Fuel");

        // The fuel bar: the first particle system is the one the scripts drain and fill.
        var bar = Make("Bar", lifebar).AddComponent<ParticleSystem>();
        // 0.3 is the starting fuel. Each cross during a run adds the stored lifeGain, and
        // TouchControls.A11check awards A11 only at 0.18 or below, so a fresh bar sits above that
        // mark.
        bar.startLifetime = 0.3f;
        var bar2 = Make("Bar2", lifebar).AddComponent<ParticleSystem>();
        var lifeBarScript = lifebar.AddComponent<LifeBarScript>();
        lifeBarScript.warning = MakeColored("Warning", lifebar, 11, false, "warning");
        lifeBarScript.Perfect = MakeColored("Perfect", lifebar, 9, false);
        // This same Bar system goes to LifeBarScript, to SFXScript below and, through
        // GetComponentInChildren, to TouchControls, so all of them read and change one fuel value.
        lifeBarScript.lifebar = bar;
        lifeBarScript.lifebar2 = bar2;
        lifeBarScript.game = game;
        lifeBarScript.gameover = gameOver;
        lifeBarScript.contin = contin;

        // Music and sound effects.
        var music = Make("Music");
        var sfx = music.AddComponent<SFXScript>();
        sfx.SFX = Sound("SFX", music);
        // Base is the only music source given a clip: 120 seconds and looped, so isPlaying stays
        // true and its time wraps every 120 seconds.
        sfx.SoundBase = Sound("Base", music, Clip("base", 120), true);
        sfx.SoundIngame = Sound("Ingame", music);
        sfx.SoundBassnDrum = Sound("BassnDrum", music);
        sfx.SoundWahWah = Sound("WahWah", music);
        sfx.lowFuelWarning = Clip("lowFuelWarning", 0.5f);
        sfx.hexaDeath = Clip("hexaDeath", 1);
        sfx.fuelDeath = Clip("fuelDeath", 1);
        sfx.InGame = new[] { Clip("ingame1", 8), Clip("ingame2", 8), Clip("ingame3", 8) };
        sfx.BassDrum = new[] { Clip("bassDrum1", 8), Clip("bassDrum2", 8), Clip("bassDrum3", 8) };
        sfx.Wabwah = Clip("wahwah", 8);
        sfx.lifebar = bar;
        sfx.game = game;

        // Prefabs: the coin, the death explosion and the Perfect ring.
        var coin = Make("Coin", null, false);
        // The radius is 2.5, five times the collider default of 0.5.
        coin.AddComponent<Collider>().radius = 2.5f;
        coin.AddComponent<PCurrencyScript>().PCtext = MakeColored("CoinText", coin, 9);
        var explosion = Make("Explosion", null, false);
        explosion.AddComponent<SpriteRenderer>();
        explosion.AddComponent<ExplosionScript>();
        for (int i = 0; i < 4; i++)
        {
            // 8 + i % 2 gives layers 8, 9, 8, 9 for the four parts, two on each vehicle's layer.
            // Each part keeps a reference to itself and to Players.
            var part = Make("Part", explosion, true, 8 + i % 2);
            part.AddComponent<SpriteRenderer>();
            var parts = part.AddComponent<ExplosionParts>();
            parts.myPart = part;
            parts.Player = players;
        }
        var ring = Make("PerfectRing", null, false, 0, "Perfect");
        ring.AddComponent<SpriteRenderer>();
        ring.AddComponent<ExplosionScript>();
        // TouchControls is wired only here, after the explosion and ring exist. FixedUpdate
        // multiplies speed by Time.deltaTime, so a speed of 10 means Players climbs 10 units per
        // second while Game is active.
        touch.PlayerA = playerA;
        touch.PlayerB = playerB;
        touch.Game = game;
        touch.lifeBar = lifebar;
        touch.Music = music;
        touch.explosion = explosion;
        touch.perfectRing = ring;
        touch.speed = 10;

        // The run.
        var engine = game.AddComponent<GameEnginePart2>();
        engine.googleAnalytics = analytics;
        engine.scoreText = MakeText("Score", game, 8).GetComponent<Text>();
        engine.player = players;
        engine.currency = coin;
        engine.continButton = MakeButton("ContinueButton", game, false);
        engine.continText = MakeText("ContinueText", game, 9).GetComponent<Text>();
        // Ten hexagons, all named "Hexagon", inactive, at the scene root on layer 11.
        // engine.hexagons is the only place that holds all ten, since the name lookup keeps just
        // the first.
        engine.hexagons = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            var hexagon = Make("Hexagon", null, false, 11);
            hexagon.AddComponent<Renderer>();
            hexagon.AddComponent<Collider>();
            var border = hexagon.AddComponent<BorderScript>();
            border.speed = 90;
            border.player = players;
            border.Engine = game;
            border.Continue = contin;
            border.Lifebar = lifebar;
            engine.hexagons[i] = hexagon;
        }

        var camera = Make("Camera");
        // The camera starts at y = 33, z = -10. CameraMovement2 gets each screen object it works
        // with.
        camera.transform.localPosition = new Vector3(0, 33, -10);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraMovement2>();
        follow.title = title;
        follow.gameOver = gameOver;
        follow.game = game;
        follow.shop = shop;
        follow.inter = interstitial;

        // The title tutorial: the finger to tap, then arrows that ask for crosses.
        var thumb = Make("Thumb");
        thumb.AddComponent<CircleCollider2D>();
        // FingerStartScript gets the objects it switches between title and run. It reads
        // TouchControls.crossed from the Players object handed to it here.
        var finger = thumb.AddComponent<FingerStartScript>();
        finger.googleAnalytics = analytics;
        finger.ArrowLeft = MakeColored("ArrowLeft", thumb, 9, false);
        finger.ArrowRight = MakeColored("ArrowRight", thumb, 9, false);
        finger.Buttons = buttons;
        finger.Players = players;
        finger.Hold = Make("Hold", thumb);
        finger.Title = title;
        finger.titlePic = titlePic;
        finger.lifeBar = lifebar;
        finger.TopButtons = topButtons;
        finger.gameOver = gameOver;
        finger.fuel = fuel;
        finger.fingerText = MakeText("FingerText", thumb, 9).GetComponent<Text>();

        // The buttons under the title and game-over screens.
        var shopButton = MakeButton("ShopButton", buttons);
        var achievButton = MakeButton("AchievementsButton", buttons);
        var leaderButton = MakeButton("LeaderboardButton", buttons);
        // GPlay holds the achievements and leaderboard buttons, and the game-over script also gets
        // its GameObject.
        var gplay = Make("GPlay", buttons).AddComponent<GPlayScript>();
        gplay.achiev = achievButton;
        gplay.leadb = leaderButton;
        var gift = Make("Gift", buttons);
        // Present is the tappable gift: a button with its own sprite, colour script and Animator,
        // placed under the Gift object that carries PresentScript.
        var present = MakeButton("Present", gift);
        present.AddComponent<SpriteRenderer>();
        present.AddComponent<SetColorScript>();
        present.AddComponent<Animator>();
        var presentScript = gift.AddComponent<PresentScript>();
        presentScript.Interstitial = unityAd;
        presentScript.timer = MakeText("GiftTimer", gift, 9).GetComponent<Text>();
        presentScript.spriteDefault = new Sprite { name = "gift" };
        presentScript.present = present;
        presentScript.notifier = notifier;
        presentScript.googleAnalytics = analytics;
        // PopUp starts inactive with PopUpPanel inside it, and the Premium button's PremiumPopUp
        // is handed it as popup.
        var popUp = Make("PopUp", null, false);
        popUp.AddComponent<CircleCollider2D>();
        popUp.AddComponent<PurchaseScript>().popUp = Make("PopUpPanel", popUp);
        var premium = Make("Premium", buttons);
        premium.AddComponent<CircleCollider2D>();
        premium.AddComponent<PremiumPopUp>().popup = popUp;

        var homeButton = MakeButton("HomeButton", topButtons);
        var mute = Make("Mute", topButtons);
        mute.AddComponent<CircleCollider2D>();
        var muteScript = mute.AddComponent<MuteScript>();
        // Both mute states are built as siblings, Muted inactive and Unmuted active, so the
        // unmuted one shows first.
        muteScript.mute = Make("Muted", topButtons, false);
        muteScript.unMute = Make("Unmuted", topButtons);
        muteScript.GameOver = gameOver;

        // Game over, with the bonus panel that counts up the coins of the run.
        var over = gameOver.AddComponent<GameOverScript>();
        over.googleAnalytics = analytics;
        over.Interstitial = unityAd;
        over.GPlay = gplay.gameObject;
        over.Buttons = buttons;
        over.scoreText = MakeText("FinalScore", gameOver, 8).GetComponent<Text>();
        over.currencyCount = MakeText("CurrencyCount", gameOver, 9).GetComponent<Text>();
        over.highscoreText = MakeText("Highscore", gameOver, 11).GetComponent<Text>();
        over.currencyText = MakeText("CurrencyLabel", gameOver, 8).GetComponent<Text>();
        // Bonus starts inactive under GameOver. Its script writes into the same CurrencyCount text
        // that the game-over script uses, since trapez.currency is that text's GameObject.
        var bonus = Make("Bonus", gameOver, false);
        var trapez = bonus.AddComponent<CurrencyTrapezScript>();
        trapez.pcross = MakeText("BonusCount", bonus, 9).GetComponent<Text>();
        trapez.tex1 = MakeColored("BonusLabel", bonus, 8);
        trapez.tex2 = MakeColored("BonusIcon", bonus, 9);
        trapez.currency = over.currencyCount.gameObject;
        over.currAdd = bonus;

        // Continue: a countdown, or a rewarded video.
        var continueScript = contin.AddComponent<ContinueScript>();
        continueScript.cont = MakeText("ContinueLabel", contin, 11).GetComponent<Text>();
        continueScript.contCount = MakeText("Countdown", contin, 11).GetComponent<Text>();
        continueScript.scoreText = MakeText("ContinueScore", contin, 8).GetComponent<Text>();
        var video = Make("Video", contin);
        video.AddComponent<CircleCollider2D>();
        // Video is the rewarded-video choice under Continue, and it gets the Scenes object, which
        // carries the scene manager.
        var fireVideo = video.AddComponent<FireVideoScript>();
        fireVideo.Scenes = scenes;
        fireVideo.googleAnalytics = analytics;

        // The shop: three pages of themes; the first holds "16", "1" and "2".
        var shopScreen = shop.AddComponent<ShopScreenScript>();
        shopScreen.googleAnalytics = analytics;
        shopScreen.currencyText = MakeText("ShopCurrency", shop, 9).GetComponent<Text>();
        shopScreen.Interstitial = unityAd;
        MakeText("Price", shop, 9).AddComponent<PriceTextScript>();
        var pages = Make("Pages", shop);
        var pageScript = pages.AddComponent<PageScript>();
        pageScript.pageS1 = MakeColored("PageDot1", shop, 9);
        pageScript.pageS2 = MakeColored("PageDot2", shop, 9);
        pageScript.pageS3 = MakeColored("PageDot3", shop, 9);
        pageScript.page1 = Make("Page1", pages);
        pageScript.page2 = Make("Page2", pages, false);
        pageScript.page3 = Make("Page3", pages, false);
        var selected = Make("Selected", pageScript.page1);
        // Each key becomes a theme button's name on page one, and its twelve integers go unchanged
        // into that button's ShopButtonScript.values.
        var themes = new Dictionary<string, int[]>
        {
            { "16", new[] { 255, 4, 166, 23, 252, 254, 0, 0, 0, 126, 126, 126 } },
            { "1", new[] { 255, 140, 0, 0, 200, 120, 20, 20, 40, 200, 200, 200 } },
            { "2", new[] { 250, 250, 250, 250, 60, 60, 30, 0, 30, 90, 90, 160 } },
        };
        foreach (var theme in themes)
        {
            var themeButton = Make(theme.Key, pageScript.page1);
            themeButton.AddComponent<CircleCollider2D>();
            var shopButtonScript = themeButton.AddComponent<ShopButtonScript>();
            shopButtonScript.googleAnalytics = analytics;
            shopButtonScript.values = theme.Value;
            shopButtonScript.unlocked = Make("Unlocked", themeButton);
            shopButtonScript.locked = Make("Locked", themeButton);
            // All three theme buttons share the one Selected object under page one.
            shopButtonScript.selected = selected;
            // Layers 8 to 11 inclusive give four swatches per theme button, each pointing back to
            // its button as Master.
            for (int layer = 8; layer <= 11; layer++)
            {
                var swatch = Make("Swatch", themeButton, true, layer);
                swatch.AddComponent<Renderer>();
                swatch.AddComponent<SetShopButtonColor>().Master = themeButton;
            }
        }

        // The promo panel between games, with its cross-promo links and the purchase offer.
        interstitial.transform.localPosition = new Vector3(0, 200, 20);
        interstitial.AddComponent<CircleCollider2D>();
        var promo = interstitial.AddComponent<InterstitalScript>();
        promo.move = -400;
        promo.Game = game;
        promo.GameOver = gameOver;
        foreach (var link in new[] { "Shirt", "DiceDuel", "Kniffel" })
        {
            // The three link buttons start inactive. Their names appear nowhere earlier, so the
            // lookups just below return these very objects.
            var linkButton = Make(link, interstitial, false);
            linkButton.AddComponent<CircleCollider2D>();
            linkButton.AddComponent<AppScript>().googleAnalytics = analytics;
        }
        promo.Shirt = named["Shirt"];
        promo.DiceDuel = named["DiceDuel"];
        promo.Kniffel = named["Kniffel"];
        promo.Purchase = Make("Purchase", interstitial, false);

        // Ad-free: the store's restored products go to AdFreeScript.Adfree.
        var adFree = Make("AdFree");
        adFree.AddComponent<PurchaseHandler>();
        var adFreeScript = adFree.AddComponent<AdFreeScript>();
        adFreeScript.SceneManager = scenes;
        adFreeScript.UnityAd = unityAd;
        adFreeScript.Premium = premium;
        // The lambda ignores the product id, so any product that restore() reports turns ad-free
        // on.
        iap.onRestored = product => adFreeScript.Adfree();

        // The scene manager, made second, is wired last; all of its fields are set before Build
        // calls EndBuild.
        sceneManager.pressedThumb = thumb;
        sceneManager.pressedShop = shopButton;
        sceneManager.pressedHome = homeButton;
        sceneManager.Title = title;
        sceneManager.Game = game;
        sceneManager.GameOver = gameOver;
        sceneManager.Continue = contin;
        sceneManager.Shop = shop;
        sceneManager.Buttons = buttons;
        sceneManager.TopButtons = topButtons;
        sceneManager.Interstitial = interstitial;
        sceneManager.Lifebar = lifebar;
        sceneManager.adObj = supersonic;
        sceneManager.googleAnalytics = analytics;
    }
}
