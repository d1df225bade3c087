// The scenes the game names or implies, built in code as the editor would have laid them out,
// with blank placeholder sprites and clips.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Register ties each scene name to one of the builders below; Engine.Load runs a builder while
/// Engine.building is true and wakes the created objects only afterwards, so the fields set in a
/// builder are all in place before any Awake, OnEnable or Start of that scene, whatever order the
/// lines run in.
/// </summary>
public static class Scenes
{
    // Where the title's cross-promotion manager asks: the promotion server stand-in on this machine.
    public static string PromoUrl = "http://127.0.0.1:8095/get_url";

    /// <summary>
    /// One mixer for every build, so the title's GameManager and the play scene's PauseMenu hold
    /// the same AudioMixer object, and values set on it stay across scene loads.
    /// </summary>
    static readonly AudioMixer Mixer = new AudioMixer { name = "Mixer" };
    /// <summary>
    /// Sprites for doll numbers 0 to 90. The same Sprite objects are used by the play scene's doll
    /// prefabs, the special clear result and the room scene, so index n is one object everywhere.
    /// Normal play takes 0-73, the special stage 74-90, and the room and insertname skip index 0.
    /// </summary>
    static readonly Sprite[] DollSprites = Enumerable.Range(0, 91).Select(n => Blank("doll" + n)).ToArray();

    /// <summary>
    /// Each name is one that LoadScene takes; play and special share one builder that differs only
    /// by its flag. Registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("title", TitleScene);
        SceneManager.Register("play", () => PlayScene(false));
        SceneManager.Register("special", () => PlayScene(true));
        SceneManager.Register("theme", ThemeScene);
        SceneManager.Register("room", RoomScene);
    }

    /// <summary>
    /// Each call makes a new Sprite, so two pictures with the same name still hold different
    /// objects; only DollSprites are shared.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The parent is set before the position, so x and y are local to the parent. Activation is set
    /// last, after the object is in place.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets its own object named after it, and that name is what Engine.Find and the
    /// tap and screen commands go by.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component =>
        Obj(name, parent, x, y, active).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Make<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// alpha goes into the Image colour, so glass at 0.3 and label backs at 0.6 start see-through;
    /// Program.Screen filters by colour alpha only for Text, not Image.
    /// </summary>
    static Image Picture(string name, GameObject parent, float alpha = 1)
    {
        var image = Make<Image>(name, parent);
        image.sprite = Blank(name);
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static SpriteRenderer Renderer(string name, GameObject parent, float x = 0, float y = 0)
    {
        var renderer = Make<SpriteRenderer>(name, parent, x, y);
        renderer.sprite = Blank(name);
        return renderer;
    }

    // A button: an image and a Button, with the script its On Click calls.
    static T Tappable<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        var image = Picture(name, parent);
        image.gameObject.AddComponent<Button>();
        image.gameObject.SetActive(active);
        return image.gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Every scene-changing button is made here with the same punch settings, click clip and
    /// volume. scene must be a name given to Register, since Engine.Load looks up its builder by
    /// that key.
    /// </summary>
    static LoadScene Loader(string name, GameObject parent, string scene)
    {
        var loader = Tappable<LoadScene>(name, parent);
        loader.SceneName = scene;
        loader.isPunch = true;
        loader.PunchScale = Vector3.one * 0.2f;
        loader.t = 0.5f;
        loader.audiosource = loader.gameObject.AddComponent<AudioSource>();
        loader.sound = Clip("click");
        loader.vol = 1;
        return loader;
    }

    /// <summary>
    /// Twelve skins whose colour moves with the index: i=0 gives (0, 1, 0.5), i=11 gives (1, 0,
    /// 0.5), i=5 about (0.45, 0.55, 0.5). Every colour field of a skin is that one colour, except
    /// GlassColor, which keeps the rgb at alpha 0.3; sprites are named by index.
    /// </summary>
    static Skins[] SkinList() => Enumerable.Range(0, 12).Select(i =>
    {
        var c = new Color(i / 11f, 1 - i / 11f, 0.5f);
        return new Skins
        {
            LabelColor = c, NumberColor = c, LabelColor2 = c, PointColor = c, PauseColor = c, GlassColor = new Color(c.r, c.g, c.b, 0.3f),
            InCaseColor = c, HoleColor1 = c, HoleColor2 = c, GearColor = c, HoleRoundColor = c, LineColor = c,
            MachineImage = Blank("machine" + i), clawbody = Blank("clawbody" + i), clawarm = Blank("clawarm" + i), clawhand = Blank("clawhand" + i),
        };
    }).ToArray();

    /// <summary>
    /// The title builder wires the coin, shop, promotion and logo scripts to each other's objects;
    /// the logo script is handed pictures, labels and buttons made further up, so those must be
    /// built first.
    /// </summary>
    static void TitleScene()
    {
        // GameManager is a scene root, outside the Canvas, and receives the shared mixer and the
        // twelve skins.
        var manager = Make<GameManager>("GameManager");
        manager.Mixer = Mixer;
        manager.SkinList = SkinList();
        var canvas = Obj("Canvas");

        var skin = Make<TitleSkin>("TitleSkin", canvas);
        skin.Machine = Picture("Machine", skin.gameObject);
        skin.Back = Picture("Back", skin.gameObject);
        skin.hole1 = Picture("hole1", skin.gameObject);
        skin.hole2 = Picture("hole2", skin.gameObject);
        skin.round = Picture("round", skin.gameObject);
        skin.glass = Picture("glass", skin.gameObject, 0.3f);
        skin.G1 = Picture("G1", skin.gameObject);
        skin.G2 = Picture("G2", skin.gameObject);
        skin.G3 = Picture("G3", skin.gameObject);
        skin.Logo = Picture("Logo", skin.gameObject);
        var kick = Tappable<Kick>("Kick", canvas);

        var coin = Tappable<PlaywithCoin>("PlaywithCoin", canvas);
        // playbtn is the Button that Tappable put on the same object.
        coin.playbtn = coin.GetComponent<Button>();
        coin.audios = coin.gameObject.AddComponent<AudioSource>();
        coin.insert = Clip("insert");
        coin.nocoin = Clip("nocoin");
        coin.coinGenT = 10;
        coin.coinLabel = Label("coinLabel", canvas);
        coin.coinTimeLabel = Label("coinTimeLabel", canvas);
        coin.BackPanel = Picture("BackPanel", canvas).gameObject;
        // BackPanel starts at scale zero, while it is still active.
        coin.BackPanel.transform.localScale = Vector3.zero;
        coin.menupanel = Obj("menupanel", canvas);
        coin.cloud = Picture("cloud", canvas).gameObject;
        // rateus and likeus are also given to rateorlike as target1 and target2, so both scripts
        // hold the same two objects.
        coin.rateus = Tappable<OpenURL>("rateus", canvas).gameObject;
        coin.rateus.GetComponent<OpenURL>().urlForAndroid = "market://details?id=com.example.clawgame";
        coin.likeus = Tappable<OpenURL>("likeus", canvas).gameObject;
        coin.likeus.GetComponent<OpenURL>().urlForAndroid = "https://www.example.com/clawgame";
        // touchre is an empty object that starts inactive.
        coin.touchre = Obj("touchre", canvas, active: false);
        coin.coingone = Picture("coingone", canvas).gameObject;
        // coingone is built active and switched off afterwards, so it starts inactive.
        coin.coingone.SetActive(false);

        var rate = Make<rateorlike>("rateorlike", canvas);
        rate.target1 = coin.rateus;
        rate.target2 = coin.likeus;

        var score = Make<ScoreLabel>("ScoreLabel", canvas);
        // The Text sits on the ScoreLabel object itself, so the screen command lists it under that
        // name.
        score.Label = score.gameObject.AddComponent<Text>();
        Make<Text>("getDollCol", canvas).gameObject.AddComponent<getDollCol>();

        // Images of the title's buttons in a fixed order: PlaywithCoin, ThemeButton, RoomButton,
        // SpecialButton, then VideoAds; the list goes to logo.btns, and Quit is not in it.
        var buttons = new List<Image> { coin.GetComponent<Image>() };
        foreach (var (name, scene) in new[] { ("ThemeButton", "theme"), ("RoomButton", "room"), ("SpecialButton", "special") })
            buttons.Add(Loader(name, canvas, scene).GetComponent<Image>());
        Tappable<Quit>("Quit", canvas);

        var video = Tappable<VideoAds>("VideoAds", canvas);
        // A video reward on the title calls coin.coinAdd.
        video.onReward.AddListener(coin.coinAdd);
        buttons.Add(video.GetComponent<Image>());

        var shop = Make<IapBuy>("IapBuy", canvas);
        // The no-ads button has no script of its own, so tapping NoAdsButton with a method name
        // reaches IapBuy on its parent through Program.Tap's walk up the parents.
        shop.noadsbuy = Picture("NoAdsButton", shop.gameObject).gameObject.AddComponent<Button>();
        shop.loading = Obj("loading", shop.gameObject, active: false);
        shop.restorebtn = Picture("restore", shop.gameObject).gameObject;
        // Five price labels in this order, so index 0 is noAds and index 4 is Coin100.
        foreach (var product in new[] { "noAds", "Coin10", "Coin20", "Coin50", "Coin100" })
            shop.prices.Add(Label("price_" + product, shop.gameObject));

        var promo = Make<CrossMarketingManager>("CrossMarketingManager", canvas);
        // PromoUrl is read when the title is built, so a change to it takes effect at the next
        // title load.
        promo.GET_DATA_URL = PromoUrl;
        promo.requestValue = 1;
        // crossCanvas starts 800 units below the Canvas origin.
        promo.crossCanvas = Obj("crossCanvas", canvas, 0, -800);
        promo.img = Make<RawImage>("promoImage", promo.crossCanvas);
        promo.buttonX = Picture("promoX", promo.crossCanvas).gameObject;
        promo.buttonCheck = Picture("promoCheck", promo.crossCanvas).gameObject;
        // A straight curve from (0, 0) to (1, 1).
        promo.animCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

        var logo = Make<logoAni>("logoAni", canvas);
        logo.gameObject.AddComponent<AudioSource>();
        // Four letters, each with a shadow picture and a pop clip at the same list index.
        for (int i = 0; i < 4; i++)
        {
            logo.obj.Add(Picture("letter" + i, logo.gameObject));
            logo.obj2.Add(Picture("letterShadow" + i, logo.gameObject));
            logo.sounds.Add(Clip("pop" + i));
        }
        // fade1 holds the cloud and the skin's logo; fade2 the two coin labels and the score
        // label.
        logo.fade1.AddRange(new[] { coin.cloud.GetComponent<Image>(), skin.Logo });
        logo.fade2.AddRange(new[] { coin.coinLabel, coin.coinTimeLabel, score.Label });
        logo.btns.AddRange(buttons);
        logo.g1 = skin.G1;
        logo.g2 = skin.G2;
        logo.rotateT1 = 30;
        logo.rotateT2 = 45;
        // The background music source gets an object of its own under the Canvas.
        logo.bgm = Make<AudioSource>("BGM", canvas);
        logo.shield = Obj("shield", canvas);
        // The coin script keeps a reference back to the logo script.
        coin.LA = logo;
    }

    // "play", or with isSpecial the special stage.
    static void PlayScene(bool special)
    {
        // Player is a scene root; the special stage changes the dolls given to the generator, the
        // ready panel and the clear panel.
        var player = Make<PlayerScript>("Player");
        player.gameObject.AddComponent<AudioSource>();
        player.isSpecial = special;
        player.RotateEase = iTween.EaseType.easeInOutSine;
        player.ClawEase = iTween.EaseType.linear;
        player.ClawRotateT = 1.5f;
        player.ClawRotationStart = new Vector3(0, 0, 40);
        player.ClawSpeed = 6;
        player.ClawShootDis = 8;
        player.ClawAnchor = Obj("ClawAnchor", player.gameObject, 0, -3);
        // The anchor starts turned the opposite way to ClawRotationStart: (0, 0, -40) against (0,
        // 0, 40).
        player.ClawAnchor.transform.localEulerAngles = -player.ClawRotationStart;
        var gears = new List<SpriteRenderer>();
        // Three gears at x = 2i - 4: i=1 gives -2, i=2 gives 0, i=3 gives 2, all at y -4; the same
        // list goes to the machine skin's Gear.
        for (int i = 1; i <= 3; i++) gears.Add(Renderer("Gear" + i, player.gameObject, 2 * i - 4, -4));
        player.Gear1 = gears[0].gameObject;
        player.Gear2 = gears[1].gameObject;
        player.Gear3 = gears[2].gameObject;

        // The claw hangs 2 below the anchor, so turning the anchor swings it. Its Collider2D makes
        // contact with other active colliders, and the doll prefabs under the inactive root are
        // not among them.
        var claw = Make<Claw>("Claw", player.ClawAnchor, 0, -2);
        player.Claw = claw.gameObject;
        claw.gameObject.AddComponent<Animator>();
        claw.gameObject.AddComponent<Collider2D>();
        claw.audiosource = claw.gameObject.AddComponent<AudioSource>();
        claw.audiosource2 = claw.gameObject.AddComponent<AudioSource>();
        claw.audiosource0 = claw.gameObject.AddComponent<AudioSource>();
        claw.sound = Clip("catch");
        claw.sound2 = Clip("drop");
        claw.vol = 1;
        claw.R = 90;
        // Claw part renderers in the order body, arm1, arm2, hand1, hand2; this list becomes
        // skin.claws.
        var claws = new[] { "clawbody", "clawarm1", "clawarm2", "clawhand1", "clawhand2" }.Select(n => Renderer(n, claw.gameObject)).ToList();
        // The guide line is a child of the anchor, 3 above it, and turns with the claw.
        var line = Renderer("GuideLine", player.ClawAnchor, 0, 3);
        player.GuideLine = line.gameObject;

        // Prefabs are kept under an inactive root, so they get no calls.
        var prefabs = Obj("Prefabs", active: false);
        // Doll prefabs 0 to 90, each showing DollSprites at its own number.
        var dolls = Enumerable.Range(0, 91).Select(n => MakeDoll(n, prefabs)).ToList();
        var dummy = Renderer("dummy", prefabs);
        dummy.gameObject.tag = "dummy";
        dummy.gameObject.AddComponent<Rigidbody2D>();
        dummy.gameObject.AddComponent<Collider2D>();
        // insertname gets prefabs 1 to 90, leaving out doll 0.
        Make<insertname>("insertname").dols.AddRange(dolls.Skip(1));
        var generator = Make<Generator>("Generator");
        // The generator's range runs from (-3, -1) to (3, 4), local to the generator at the
        // origin.
        generator.PosMin = Obj("PosMin", generator.gameObject, -3, -1).transform;
        generator.PosMax = Obj("PosMax", generator.gameObject, 3, 4).transform;
        generator.dummyN = 5;
        generator.dummy = dummy.gameObject;
        // Normal play gets 74 prefabs, 0 to 73, which include doll 0; the special stage gets the
        // 17 from 74 to 90.
        generator.dolls.AddRange((special ? dolls.Skip(74) : dolls.Take(74)).Select(d => d.gameObject));

        var item = Make<items>("item", null, 2, 2);
        // image and sprite are the same SpriteRenderer.
        item.image = item.sprite = item.gameObject.AddComponent<SpriteRenderer>();
        item.random = Blank("itemRandom");
        item.power = Blank("itemPower");
        item.moreTime = Blank("itemMoreTime");
        item.guide = Blank("itemGuide");
        item.deadTime = 10;

        var canvas = Obj("Canvas");
        player.star = Renderer("star", canvas, 0, 5).gameObject;
        // Caption labels TIME, GOAL, STAGE, SCORE in that order; ScoreText is the SCORE caption at
        // index 3, not the Points number label.
        var captions = new[] { "TIME", "GOAL", "STAGE", "SCORE" }.Select(t => Label(t + "Caption", canvas, t)).ToList();
        player.ScoreText = captions[3];
        player.Times = Label("Times", canvas);
        player.Goals = Label("Goals", canvas);
        player.StageLabel = Label("StageLabel", canvas);
        player.Points = Label("Points", canvas);
        player.moneyLabel = Label("moneyLabel", canvas);
        // Only getLabel gets a background picture.
        player.getLabel = Effect("getLabel", canvas, true);
        player.pointadd = Effect("pointadd", canvas, false);
        player.moneyadd = Effect("moneyadd", canvas, false);

        // In the special stage the player's readypanel is the intro text object, which shows three
        // words, each with the same clip.
        if (special)
        {
            var intro = Make<TextTween>("intro", canvas);
            intro.Label = intro.gameObject.AddComponent<Text>();
            intro.PunchScale = Vector3.one * 0.3f;
            intro.t = 0.8f;
            intro.OffTarget = intro.gameObject;
            intro.audiosource = intro.gameObject.AddComponent<AudioSource>();
            intro.Words = new[] { "SPECIAL", "STAGE", "ONE DROP!" }.Select(w => new Textinfo { contents = w, sound = Clip("word") }).ToArray();
            player.readypanel = intro.gameObject;
        }
        else
        {
            var ready = Make<readypanel>("readypanel", canvas);
            // n1 shows 3 and n3 shows 1, so n1 to n4 run in countdown order, ending with GO!.
            ready.n1 = Label("count3", ready.gameObject, "3").gameObject;
            ready.n2 = Label("count2", ready.gameObject, "2").gameObject;
            ready.n3 = Label("count1", ready.gameObject, "1").gameObject;
            ready.n4 = Label("countGo", ready.gameObject, "GO!").gameObject;
            ready.PunchScale = Vector3.one * 0.5f;
            ready.audiosource = ready.gameObject.AddComponent<AudioSource>();
            ready.sound = Clip("count");
            ready.sound2 = Clip("go");
            ready.OffTarget = ready.gameObject;
            player.readypanel = ready.gameObject;
        }

        // The chance panel starts inactive, so its VideoAds button can't be tapped until the panel
        // is shown.
        player.chancepanel = Obj("chancepanel", canvas, active: false);
        Label("chanceLabel", player.chancepanel, "Watch a video for 20 more seconds?");
        var video = Tappable<VideoAds>("VideoAds", player.chancepanel);
        // A reward calls player.chance first, then player.onSound.
        video.onReward.AddListener(player.chance);
        video.onReward.AddListener(player.onSound);

        var over = Make<Overmenu>("overpanel", canvas, active: false);
        player.overpanel = over.gameObject;
        over.ScoreLabel = Label("overScore", over.gameObject);
        over.BestScoreLabel = Label("overBest", over.gameObject);
        over.share = over.gameObject.AddComponent<UniShare>();
        // PunchPosition sits on the over panel and moves the title picture, with the shade picture
        // as img.
        var fall = over.gameObject.AddComponent<PunchPosition>();
        fall.Target = Picture("overTitle", over.gameObject).gameObject;
        fall.img = Picture("overTitleShade", over.gameObject);
        fall.yy = 1;
        fall.t = 1;
        // The tap command runs onClick before the method it names, so player.Reset runs before the
        // tapped method on the LoadScene script.
        Loader("OverToTitle", over.gameObject, "title").GetComponent<Button>().onClick.AddListener(player.Reset);

        // clearpanel starts inactive; its contents depend on the stage kind.
        var clear = Obj("clearpanel", canvas, active: false);
        player.clearpanel = clear;
        var punch = clear.AddComponent<PunchTween>();
        punch.Target = Picture("clearTitle", clear).gameObject;
        punch.PunchScale = Vector3.one * 0.3f;
        punch.t = 1;
        if (special)
        {
            var result = clear.AddComponent<SpDollResult>();
            result.dollimg = Picture("spDollImage", clear);
            result.dollname = Label("spDollName", clear);
            // spdolls are DollSprites 74 to 90, the same sprites the special prefabs show.
            player.spdolls.AddRange(DollSprites.Skip(74));
            Loader("ClearToTitle", clear, "title");
        }
        else
        {
            var success = clear.AddComponent<sucesspanel>();
            success.myscore = Label("clearScore", clear);
            success.goal = Label("clearGoal", clear);
            success.candy = Label("clearCandy", clear);
            // The review prompt is its own Target, and ReviewPanel and StartOff are both pointed
            // at that same object.
            var review = Tappable<AskReview>("reviewprompt", clear);
            review.AndReviewURL = "market://details?id=com.example.clawgame";
            review.IOSReviewURL = "itms-apps://itunes.example.com/app/clawgame";
            review.Target = review.gameObject;
            clear.AddComponent<ReviewPanel>().Target = review.gameObject;
            Make<StartOff>("StartOff", canvas).Target = review.gameObject;
            // The normal clear panel's next button loads play again; the special one only goes
            // back to the title.
            Loader("NextStage", clear, "play");
        }

        // The shop starts inactive and is linked to this scene's generator.
        var shop = Make<shopPanel>("ShopPanel", canvas, active: false);
        player.ShopPanel = shop.gameObject;
        // Each shop label is a child of the shop object.
        Text ShopLabel(string name) => Label(name, shop.gameObject);
        shop.powerLabel0 = ShopLabel("powerLv");
        shop.timeUpLabel0 = ShopLabel("timeLv");
        shop.dollUpLabel0 = ShopLabel("dollLv");
        shop.powerLabel = ShopLabel("powerPrice");
        shop.timeUpLabel = ShopLabel("timePrice");
        shop.dollUpLabel = ShopLabel("dollPrice");
        shop.buyTimeLabel = ShopLabel("buyTimePrice");
        shop.buyLineLabel = ShopLabel("buyLinePrice");
        shop.moneyLabel = ShopLabel("shopMoney");
        shop.moneyLabel2 = ShopLabel("shopMoney2");
        shop.Gener = generator;
        shop.buyTimebtn = Picture("buyTime", shop.gameObject).gameObject.AddComponent<Button>();
        shop.buyLinebtn = Picture("buyLine", shop.gameObject).gameObject.AddComponent<Button>();
        shop.audios = shop.gameObject.AddComponent<AudioSource>();
        shop.sound = Clip("buy");

        // The pause menu shares the mixer held by the title's GameManager.
        var pause = Make<PauseMenu>("PauseMenu", canvas, active: false);
        pause.Mixer = Mixer;
        pause.fx = Make<Toggle>("fxToggle", pause.gameObject);
        pause.bgm = Make<Toggle>("bgmToggle", pause.gameObject);
        pause.fx1 = Picture("fxOn", pause.gameObject).gameObject;
        pause.fx2 = Picture("fxOff", pause.gameObject).gameObject;
        pause.bgm1 = Picture("bgmOn", pause.gameObject).gameObject;
        pause.bgm2 = Picture("bgmOff", pause.gameObject).gameObject;

        // The skin's lists hold objects built above, each list in the order it was filled: Number
        // follows TIME, GOAL, STAGE, SCORE, matching Label1.
        var skin = Make<MachineSkin>("MachineSkin", canvas);
        player.skin = skin;
        skin.p1 = Obj("machineBody", canvas);
        // The machine body is a child of the Canvas, apart from the player's objects.
        skin.yy = 10;
        skin.machine = Picture("machineImage", skin.p1);
        skin.Glass.Add(Picture("glass", skin.p1, 0.3f));
        skin.InCase.Add(Renderer("inCase", skin.p1));
        skin.Hole1.Add(Renderer("hole1", skin.p1));
        skin.Hole2.Add(Renderer("hole2", skin.p1));
        skin.HoleRound.Add(Renderer("holeRound", skin.p1));
        skin.Gear.AddRange(gears);
        skin.line = line;
        skin.claws = claws;
        skin.Label1.AddRange(captions);
        skin.Number.AddRange(new[] { player.Times, player.Goals, player.StageLabel, player.Points });
        skin.Label2.AddRange(new[] { over.ScoreLabel, over.BestScoreLabel });
        skin.Point.Add(player.moneyLabel);
        skin.Pause.Add(Picture("pauseButton", canvas));
    }

    /// <summary>
    /// Every doll has tag enemy, weight 1 and a child Text named tag; only doll 0 gets a DollName
    /// here.
    /// </summary>
    static Doll MakeDoll(int n, GameObject prefabs)
    {
        var doll = Make<Doll>("doll" + n, prefabs);
        doll.gameObject.tag = "enemy";
        doll.DollNum = n;
        doll.wieght = 1;
        if (n == 0) doll.DollName = "ad doll";
        doll.sprite = doll.gameObject.AddComponent<SpriteRenderer>();
        doll.sprite.sprite = DollSprites[n];
        // Every doll has a child named tag, so a search by that name finds the first one in scene
        // order.
        doll.Tag = Label("tag", doll.gameObject);
        doll.gameObject.AddComponent<Rigidbody2D>();
        doll.gameObject.AddComponent<Collider2D>();
        return doll;
    }

    /// <summary>
    /// All effects share the same times and a target of (0, 0.5); withImage adds a child picture
    /// named after the effect, at alpha 0.6.
    /// </summary>
    static LabelEffect Effect(string name, GameObject parent, bool withImage)
    {
        var effect = Make<LabelEffect>(name, parent);
        effect.Label = effect.gameObject.AddComponent<Text>();
        effect.T = 1.5f;
        effect.movetween = true;
        effect.targetpos = new Vector3(0, 0.5f);
        effect.moveT = 1;
        if (withImage) effect.img = Picture(name + "Back", effect.gameObject, 0.6f);
        return effect;
    }

    /// <summary>
    /// Ten theme buttons, Theme0 to Theme9; ChildObjects holds them in the same order as themes, so
    /// index i is the same theme in both.
    /// </summary>
    static void ThemeScene()
    {
        Make<hidebanner>("hidebanner");
        var canvas = Obj("Canvas");
        var manager = Make<ThemeManager>("ThemeManager", canvas);
        manager.snapScript = Make<HorizontalScrollSnap>("Themes", canvas);
        // ScrollRect goes on the same object as the snap script.
        manager.snapScript.gameObject.AddComponent<ScrollRect>();
        for (int i = 0; i < 10; i++) manager.themes.Add(Tappable<Theme>("Theme" + i, manager.snapScript.gameObject).GetComponent<Button>());
        manager.snapScript.ChildObjects = manager.themes.Select(b => b.gameObject).ToArray();
        Loader("BackButton", canvas, "title");
    }

    /// <summary>
    /// 90 room dolls, roomdoll1 to roomdoll90, and the sprite list from index 1, so stage.dols[k]
    /// and stage.dolls[k] both stand for doll number k + 1.
    /// </summary>
    static void RoomScene()
    {
        Make<hidebanner>("hidebanner");
        var canvas = Obj("Canvas");
        var stage = Make<testsetstage>("testsetstage", canvas);
        stage.dolls.AddRange(DollSprites.Skip(1));
        for (int n = 1; n <= 90; n++)
        {
            var doll = Make<roomdoll>("roomdoll" + n, stage.gameObject);
            doll.img = doll.gameObject.AddComponent<Image>();
            doll.namelabel = Label("roomname" + n, doll.gameObject);
            stage.dols.Add(doll);
        }
        Make<Text>("getDollCol", canvas).gameObject.AddComponent<getDollCol>();
        var shelf = Make<testgen>("testgen", canvas);
        // The shelf prefab lives under a second inactive root, also named Prefabs.
        shelf.obj = Renderer("shelfdoll", Obj("Prefabs", active: false)).gameObject;
        shelf.dolls.AddRange(DollSprites.Skip(1));
        Loader("BackButton", canvas, "title");
    }
}
