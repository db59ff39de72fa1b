// The example's scene: builds what the engine's scene would hold, with the scripts of src/ on it, then
// the first frame runs. Art is blank: 1x1 textures, sprites named after their role; clips are silent
// placeholders named after their field. Every tappable object has a BoxCollider and a UIEventTrigger.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scene
{
    public static readonly string[] Roots = { "Main Camera", "ViewportCamera", "SoundManager", "UI Root", "Consent" };

    record Tool(string Name, string Field, string Hint, params (string name, int x, int y)[] Problems);

    // Each level's tools in the order it unlocks them, with the fields of its
    // ToolColliderEnableDisableScriptForCharacterN and the problems that each tool treats.
    static readonly Tool[][] Levels =
    {
        new[]
        {
            new Tool("GermCleaner", "germCleaner", "germCleanerTUT", ("Germ1", -100, -100), ("Germ2", 100, -100)),
            new Tool("ToothBrush", "toothBrush", "brushTut", ("left-plaque", -100, 10), ("rigth-plaque", 100, 10)),
            new Tool("FoulCleaner", "foulCleaner", "foulCleanerTUT", ("green-foul", 100, 100)),
            new Tool("ToothChocolatePlucker", "chocolateRemover", "chocolatePluckerTUT",
                ("candy-top-teeth", 0, 100), ("candy-bottom-teeth", 0, -100), ("candy-bottom-teeth-2", -100, 100)),
        },
        new[]
        {
            new Tool("FungusCleaner", "fungusRemover", "FungusCleanerTUT", ("fungus-1", -100, -100), ("fungus-2", 100, -100)),
            new Tool("BlackTeethRemover", "blackTeethRemover", "blackTeethRemoverTUT", ("top-black-teeth", 0, 100), ("bottom-black-teeth", 0, -100)),
            new Tool("Braces", "braces", "bracesTUT", ("top-teeth-braces", -100, 10), ("bottom-teeth-braces", 100, 10)),
            new Tool("SalivaCleaner", "salivaCleaner", "salivaCleanerTUT", ("saliva", 0, 10)),
        },
        new[]
        {
            new Tool("GermCleaner", "germCleaner", "germCleanerTUT", ("Germ1", -100, -100), ("Germ2", 100, -100)),
            new Tool("ToothWhitener", "toothWhitener", "toothWhitenerTUT",
                ("top-teethBAD", 0, 100), ("bottom-right-teethBAD", 100, 10), ("bottom-left-teethBAD", -100, 10)),
            new Tool("FoulCleaner", "foulCleaner", "foulCleanerTUT", ("green-foul", 100, 100)),
            new Tool("SalivaCleaner", "salivaCleaner", "salivaCleanerTUT", ("saliva", -100, 100)),
        },
        new[]
        {
            new Tool("ToothBrush", "brush", "brushTUT", ("left-plaque", -100, 10), ("rigth-plaque", 100, 10)),
            new Tool("ToothHoleCleaner", "holeCleaner", "holeCleanerTUT", ("teeth-hole-top-left", -100, 100),
                ("teeth-hole-top", 0, 100), ("teeth-hole-bottom-left", -100, -100), ("teeth-hole-bottom", 0, -100)),
            new Tool("ToothWhitener", "whitener", "whitenerTUT",
                ("top-teethBAD", 100, 100), ("bottom-right-teethBAD", 100, -100), ("bottom-left-teethBAD", 0, 10)),
            new Tool("AirPressure", "airPressure", "airPressureTUT"),
        },
    };

    // A new scene, built, and its first frame run.
    public static void Load()
    {
        Engine.Reset();
        Build();
        Engine.Step();
    }

    static void Build()
    {
        var mainCamera = Obj("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().orthographicSize = 360;
        var viewportCamera = Obj("ViewportCamera");
        viewportCamera.AddComponent<Camera>();
        var viewport = viewportCamera.AddComponent<UIViewport>();
        viewport.sourceCamera = mainCamera.GetComponent<Camera>();
        viewport.fullSize = 1;
        viewport.topLeft = Obj("ViewportTopLeft", viewportCamera, -100, 200).transform;
        viewport.bottomRight = Obj("ViewportBottomRight", viewportCamera, 100, -100).transform;

        var sound = Obj("SoundManager");
        var soundManager = sound.AddComponent<SoundManager>();
        sound.AddComponent<AudioSource>();
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(soundManager, AudioClip.Create(field.Name, (field.Name == "backGroundMusic" ? 60 : 1) * 44100, 1, 44100, false));
        soundManager.audioSource1 = Obj("Music", sound).AddComponent<AudioSource>();
        soundManager.audioSource2 = Obj("Effects", sound).AddComponent<AudioSource>();
        soundManager.audioSource3 = Obj("Voice", sound).AddComponent<AudioSource>();

        var uiRoot = Obj("UI Root");
        var menus = uiRoot.AddComponent<gameplayProperties>();
        var review = uiRoot.AddComponent<ReviewPanelScript>();
        var mainMenu = Obj("MainMenu", uiRoot);
        var rating = mainMenu.AddComponent<RatingPurposeScript>();
        Button("MainPlayButton", mainMenu, menus.MainCharacterScreen);
        Button("SoundButton", mainMenu, menus.SoundButtonOnOff);
        soundManager.muteBtn = Obj("MuteIcon", mainMenu);
        Button("Facebook", mainMenu, menus.facebook);
        Promo(mainMenu, 1, menus.moreapp1).AddComponent<Myads1>();
        Promo(mainMenu, 2, menus.moreapp2).AddComponent<Myads2>();
        Promo(mainMenu, 3, menus.moreapp3).AddComponent<Myads3>();
        Promo(mainMenu, 4, menus.moreapp4).AddComponent<Myads4>();
        Promo(mainMenu, 5, menus.moreapp5).AddComponent<Myads5>();
        Button("RateUs", mainMenu, rating.DisplayingPanelOnScreen);
        review.toggleReview = Button("googleReviewMainButton", mainMenu, review.ActiveReviewPanel);
        Obj("Help", mainMenu);

        var reviewPanel = Obj("ReviewPanel", uiRoot);
        rating.panelForReview = reviewPanel;
        var rateMe = reviewPanel.AddComponent<RateMe>();
        rateMe.StarSprites = Enumerable.Range(1, 5).Select(i => Sprite(Button(i.ToString(), reviewPanel, rateMe.OnStarHover), "star-off")).ToArray();
        rateMe.StarButtonSpries = new[] { Blank("star-off"), Blank("star-on") };
        rateMe.ButtonSpries = new[] { Blank("button-feedback"), Blank("button-rate") };
        rateMe.RateButton = Button("RateButton", reviewPanel, rateMe.OnRate);
        rateMe.BTSprite = Sprite(rateMe.RateButton, "button-rate");
        Button("Later", reviewPanel, rateMe.OnDismiss, rating.cancelBtn);
        Button("Cancel", reviewPanel, rating.cancelBtn, review.reactiveReviewDialogue);
        Button("SendReview", uiRoot, rating.DisplayingPanelOnScreen);

        Consent();

        var prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        menus.selectionMenu = SelectionPanel(prefabs);
        var effects = new Dictionary<string, GameObject>();
        foreach (var name in new[] { "Sparkle", "Smoke", "Spray", "BrushFog", "WhiteGoo", "Injection", "Plucker", "Needle" })
            Sprite(effects[name] = Obj(name, prefabs), name).gameObject.AddComponent<DestroyGameObjects>();
        effects["Sparkle"].AddComponent<ParticleSystem>();
        effects["Sparkle"].AddComponent<SortingOrderOfParticleSystem>();
        foreach (var name in new[] { "EyesClosed", "EyesHalf" })
            Sprite(effects[name] = Obj(name, prefabs), name).gameObject.AddComponent<DestroyEyes>();
        foreach (var tool in Levels.SelectMany(l => l).Select(t => t.Name).Distinct())
            Sprite(effects["Hint" + tool] = Obj("Hint" + tool, prefabs), "Hint" + tool);
        menus.mainMenu = mainMenu;
        menus.char1Gameplay = PlayPanel(prefabs, 1, effects);
        menus.char2Gameplay = PlayPanel(prefabs, 2, effects);
        menus.char3Gameplay = PlayPanel(prefabs, 3, effects);
        menus.char4Gameplay = PlayPanel(prefabs, 4, effects);
    }

    // The consent root: NewBehaviourScript and its popup.
    public static void Consent()
    {
        var consent = Obj("Consent");
        Set(consent.AddComponent<NewBehaviourScript>(), "GDPRPopup", Obj("GDPRPopup", consent));
    }

    static GameObject Promo(GameObject menu, int n, EventDelegate.Callback link)
    {
        var button = Button("MoreApp" + n, menu, link);
        button.AddComponent<SpriteRenderer>();
        return button;
    }

    static GameObject SelectionPanel(GameObject prefabs)
    {
        var panel = Obj("MainCharacterSelectionPanel", prefabs);
        Button("PreviousButton", panel, -560, 300);
        int[][] slots = { new[] { -100, 100 }, new[] { 100, 100 }, new[] { -100, -140 }, new[] { 100, -140 } };
        var chars = slots.Select((slot, i) => Obj("char" + (i + 1), panel, slot[0], slot[1])).ToArray();
        var captions = Enumerable.Range(1, 4).Select(i => Sprite(Obj("Caption" + i, panel, 0, 250), "caption" + i).gameObject).ToArray();
        foreach (var caption in captions) caption.AddComponent<SortingOrderOfText>();
        foreach (var character in chars)
        {
            character.transform.localScale = new Vector3(25, 25, 0);
            character.transform.localRotation = Quaternion.Euler(0, 0, 8);
            Sprite(character, character.name);
            Sprite(Obj(character.name + "bg", character), character.name + "bg");
            var selection = character.AddComponent<characterSelection>();
            (selection.char1, selection.char2, selection.char3, selection.char4) = (chars[0], chars[1], chars[2], chars[3]);
            (selection.text1, selection.text2, selection.text3, selection.text4) = (captions[0], captions[1], captions[2], captions[3]);
            Tween<TweenPosition>(character);
            Tween<TweenScale>(character);
            Tween<TweenRotation>(character);
            Tap(character, selection.ZoomCharacter);
        }
        return panel;
    }

    // Play panel n: its scripts, buttons, win screen, eyes, the problems in the mouth and the tools.
    static GameObject PlayPanel(GameObject prefabs, int n, Dictionary<string, GameObject> effects)
    {
        var panel = Obj("MainGamePlayPanelForCharacter" + n, prefabs);
        panel.AddComponent<BoxCollider>().size = new Vector3(300, 300, 1);
        Button("PreviousButton", panel, -560, 300);
        var lamp = Obj("Lamp", panel, 560, 300);
        var lampScript = lamp.AddComponent<LampLightFunctioning>();
        (lampScript.light, lampScript.lampOff) = (Obj("Light", lamp), Obj("LampOff", lamp));
        Tap(lamp, lampScript.TurnOffLight);
        var picture = Obj("TakePicture", panel, 560, 200);
        var pictureScript = picture.AddComponent<TakingPicNdSaving>();
        Tap(picture, pictureScript.startTakingSnap);
        pictureScript.SnapTransparentBG = Obj("SnapFlash", panel);
        pictureScript.SnapTransparentBG.SetActive(false);
        var gameOver = Obj("GameOver", panel);
        foreach (var name in new[] { "CompleteNotification", "CompleteNotificationText", "PhotoOfBoyFrame" }) Obj(name, gameOver);
        var forCharacter = Obj("forCharacter" + n, panel);
        Obj("Eyes", forCharacter).AddComponent<RandomEyesSetactive>().eyes = new[] { effects["EyesClosed"], effects["EyesHalf"] };
        var character = Obj("Character", forCharacter);
        var tools = Obj("Tools", forCharacter);
        var gameOverScript = Add(panel, "GameOverScriptChar" + n);
        Set(gameOverScript, "gameOverThings", gameOver);
        Set(gameOverScript, "tools", tools);
        Set(gameOverScript, "characterAndItsProbs", character);
        var unlocking = Add(panel, "ToolColliderEnableDisableScriptForCharacter" + n);
        var level = Levels[n - 1];
        for (int i = 0; i < level.Length; i++)
        {
            var tool = Obj(level[i].Name, tools, -225 + 150 * i, -300);
            Sprite(tool, tool.name).color.a = i == 0 ? 1 : 0.5f;
            tool.AddComponent<BoxCollider>().size = new Vector3(60, 60, 1);
            Tween<TweenPosition>(tool);
            tool.AddComponent<MovementOfTools>();
            if (tool.name == "GermCleaner") tool.AddComponent<ForGermCleanerToolRestrictionsInMovement>();
            var part = Obj(tool.name + "PartToBeUsed", tool, 0, 80);
            part.AddComponent<BoxCollider>().size = new Vector3(30, 30, 1);
            var gameplay = part.AddComponent<TheActualGameplayOnTools>();
            gameplay.particleEffectOnTeeth = effects["Sparkle"];
            gameplay.smokeParticle = effects["Smoke"];
            gameplay.sprayParticle = effects["Spray"];
            gameplay.brushFogParticle = effects["BrushFog"];
            gameplay.whitegoo = effects["WhiteGoo"];
            gameplay.injectionForFungus = effects["Injection"];
            gameplay.pluckerForBlackTeeth = effects["Plucker"];
            gameplay.needleForChocolateRemoving = effects["Needle"];
            Set(unlocking, level[i].Field, tool);
            Set(unlocking, level[i].Hint, effects["Hint" + tool.name]);
            foreach (var (name, x, y) in level[i].Problems)
            {
                var problem = Obj(name, character, x, y);
                Sprite(problem, name);
                problem.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
                if (!name.StartsWith("candy") && !name.EndsWith("black-teeth")) Tween<TweenAlpha>(problem);
                else
                {
                    var fall = Tween<TweenPosition>(problem);
                    fall.from = fall.to = problem.transform.localPosition;
                }
            }
            if (tool.name != "Braces") continue;
            Sprite(Obj("bracesImage2", tool), "bracesImage2").color.a = 0.5f;
            gameplay.topBraces = Obj("TopBrace", character, 0, 60);
            gameplay.bottomBraces = Obj("BottomBrace", character, 0, -60);
            gameplay.topBraces.SetActive(false);
            gameplay.bottomBraces.SetActive(false);
        }
        return panel;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform, false);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Button(string name, GameObject parent, params EventDelegate.Callback[] handlers) => Tap(Obj(name, parent), handlers);

    static GameObject Button(string name, GameObject parent, float x, float y) => Tap(Obj(name, parent, x, y));

    static GameObject Tap(GameObject obj, params EventDelegate.Callback[] handlers)
    {
        obj.AddComponent<BoxCollider>();
        obj.AddComponent<UIEventTrigger>().onClick.AddRange(handlers.Select(h => new EventDelegate(h)));
        return obj;
    }

    static SpriteRenderer Sprite(GameObject obj, string sprite)
    {
        var renderer = obj.AddComponent<SpriteRenderer>();
        renderer.sprite = Blank(sprite);
        return renderer;
    }

    static Sprite Blank(string name)
    {
        var sprite = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    // Tweens are added disabled, so they change nothing until played.
    static T Tween<T>(GameObject obj) where T : UITweener, new()
    {
        var tween = obj.AddComponent<T>();
        tween.enabled = false;
        return tween;
    }

    static Component Add(GameObject obj, string type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(gameplayProperties).Assembly.GetType(type)).Invoke(obj, null);

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
