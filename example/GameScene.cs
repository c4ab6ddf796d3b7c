/*
 * The game's scene, built in code as the Unity player would load it: the canvas with UIMgr and its
 * panels, ApplicationMain, AndroidSDK with ZYTools, CardManager, and the templates the scripts look
 * up by name. Positions are canvas pixels (1080 x 1920, origin bottom-left), the same as the pointer's.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class GameScene
{
    /// <summary>
    /// Builds the scene and starts it (Awake, then Start on the first frame).
    /// </summary>
    public static void Build()
    {
        // Reset comes before anything is created, and StartScene comes last, so every field below
        // is set before any script's Awake or Start runs.
        Host.Reset();
        // Blank placeholders for the effect art, kept off the screen as a project's assets are.
        GameObject assets = new GameObject("Resources");
        // The holder is inactive, so each effect placeholder under it is inactive in the
        // hierarchy: it is never drawn, and it is skipped by the show listing.
        assets.SetActive(false);
        foreach (string effect in new[] { "Effect/Effect_Bomb01", "Effect/Effect_CardDestroy", "Effect/Effect_2048", "Effect/Effect_LeveUp01" })
        {
            // Substring(7) drops the seven characters of "Effect/", so "Effect/Effect_Bomb01"
            // gives an object named "Effect_Bomb01", registered under the full path.
            Resources.Register(effect, Make(effect.Substring(7), assets.transform, 540, 960, 0, 0));
        }

        // A root object with no parent, centred at 540, 960 and covering the whole 1080 x 1920
        // canvas; every full-screen panel below uses this same rect.
        GameObject canvas = Make("Canvas", null, 540, 960, 1080, 1920);
        canvas.AddComponent<AudioSource>();
        Canvas radiant = canvas.AddComponent<Canvas>();
        UIMgr uiMgr = canvas.AddComponent<UIMgr>();
        // RadiantCanvas is not public, so it is set by name through reflection; the string must
        // match the field's name exactly.
        Set(uiMgr, "RadiantCanvas", radiant);
        Transform root = canvas.transform;

        // Panels become the canvas's children in this order, and in Unity UI a later sibling draws
        // over an earlier one, so UI_End lies above UI_Start, UI_Game and UI_Stop.
        BuildStart(root);
        BuildGame(root);
        BuildStop(root);
        BuildEnd(root);
        UI_Help help = Make("UI_Help", root, 540, 960, 1080, 1920).AddComponent<UI_Help>();
        help.Close = MakeButton("Close", help.transform, 540, 300);
        // Eight full-screen panels, each with its own Close button, created after the help panel
        // and so drawn above it.
        foreach (string name in new[] { "UI_Card_CX", "UI_Card_WNP", "UI_Card_ZD", "UI_Card_FiveLeve", "UI_Card_PTSJ", "UI_WNP", "UI_Zd_", "UI_CX_" })
        {
            UI_Pro pro = Make(name, root, 540, 960, 1080, 1920).AddComponent<UI_Pro>();
            pro.Close = MakeButton("Close", pro.transform, 540, 600);
        }

        // These three objects are roots outside the canvas, so their paths are just their names.
        new GameObject("ApplicationMain").AddComponent<ApplicationMain>();
        GameObject sdk = new GameObject("AndroidSDK");
        AndroidSDK androidSDK = sdk.AddComponent<AndroidSDK>();
        // The component is looked up on the AndroidSDK object rather than added here, so this only
        // finds a ZYTools that is already on that object.
        androidSDK.zyTools = sdk.GetComponent<ZYTools>();
        new GameObject("CardManager").AddComponent<CardManager>();

        Host.StartScene();
    }

    static void BuildStart(Transform root)
    {
        UI_Start start = Make("UI_Start", root, 540, 960, 1080, 1920).AddComponent<UI_Start>();
        start.TopButton = MakeButton("TopButton", start.transform, 540, 1100);
        start.DownButton = MakeButton("DownButton", start.transform, 540, 800);
        // Of the start panel's two buttons, only TopButton is visible at first.
        start.DownButton.gameObject.SetActive(false);
        start.beginGame = MakeButton("beginGame", start.transform, 540, 500);
        start.Mode = Make("Mode", start.transform, 540, 1400, 400, 100).transform;
        // A blank sprite that only carries the name.
        start.FourGame = Sprite("FourGame");
    }

    static void BuildGame(Transform root)
    {
        UI_Game game = Make("UI_Game", root, 540, 960, 1080, 1920).AddComponent<UI_Game>();
        Transform t = game.transform;

        // Top bar: multiplier, score, best score, level and experience.
        game.TopButton = Make("TopButton", t, 540, 1820, 1080, 100).transform;
        // The multiplier box is a child of TopButton, so hiding the top bar hides it too.
        game.Muilple_tran = Make("HowManyMuilple", game.TopButton, 200, 1820, 150, 80).transform;
        // The starting "1" is the same as the GetMuilple default in GameSave.
        game.Muilple = MakeTMP("num", game.Muilple_tran, 200, 1820, "1");
        Transform nowSorce = Make("NowSorce", game.TopButton, 540, 1820, 300, 80).transform;
        // Current score uses a Text, while the best score below uses a TextMeshProUGUI, so each is
        // typed differently on UI_Game.
        game.Now_Sorce = MakeText("NowSorce", nowSorce, 540, 1820, "0");
        game.highestSorce = MakeTMP("HighestSorce", t, 820, 1820, "0");
        game.Stop = MakeButton("Stop", t, 1010, 1880);
        // The level number is a child of the NowLeve image; the starting "1" and "2" are the
        // default level from GameSave and the one after it.
        game.Now_Leve = MakeTMP("Text", MakeImage("NowLeve", t, 80, 1720, 80, 40).transform, 80, 1720, "1");
        game.Next_Leve = MakeTMP("Text", MakeImage("NextLeve", t, 1000, 1720, 80, 40).transform, 1000, 1720, "2");
        game.Experience = MakeImage("Experience", t, 540, 1720, 800, 30);
        // With fill at 0, the show command prints this bar as "fill 0.00" until the game sets it.
        game.Experience.fillAmount = 0;

        // The lines: SetCards holds the line template (child 0), xuxian, then the lines CreatLine makes.
        GameObject setCards = Make("SetCards", t, 540, 1050, 1000, 1200);
        game.SetCards = setCards.transform;
        TopLineManager top = setCards.AddComponent<TopLineManager>();
        // The line template is one card wide (180) and almost transparent (alpha 0.1).
        GameObject line = MakeImage("Line", setCards.transform, 540, 1050, 180, 1100).gameObject;
        line.GetComponent<Image>().color = new Color(1, 1, 1, 0.1f);
        LineManager lineManager = line.AddComponent<LineManager>();
        // The frame sprites are in the order Bai, Hei, Zi, which is also the order in which
        // AddKuang creates the frame children on each card.
        lineManager.PaiKuang = new[] { Sprite("Kuang_Bai"), Sprite("Kuang_Hei"), Sprite("Kuang_Zi") };
        GameObject cards = Make("Cards", line.transform, 540, 1050, 180, 1100);
        cards.AddComponent<Group>();
        // BG is a hidden card-sized slot at the top of the line, with its three frames.
        GameObject bg = MakeImage("BG", cards.transform, 540, 1470, 180, 256).gameObject;
        bg.AddComponent<AspectRatioFitter>();
        AddKuang(bg.transform);
        bg.SetActive(false);
        // TouMing has no Image, so it is only an empty rect at BG's place.
        Make("TouMing", line.transform, 540, 1470, 180, 256);
        top.Line = line;
        // With raycasts off, xuxian never catches taps or drags, which go to whatever lies behind
        // it.
        MakeImage("xuxian", setCards.transform, 540, 500, 1000, 100).raycastTarget = false;

        // The pool and its card template, and the card template for saved lines.
        GameObject newCards = Make("NewCards", t, 560, 250, 500, 260);
        game.NewCards = newCards.transform;
        // The pool's card template is itself a child of NewCards, at the pool's position.
        newCards.AddComponent<NewCardLineManager>().cardTemplet = MakeCard("Card", newCards.transform, 560, 250);
        // This second "Card" hangs directly under UI_Game and is hidden; because Program.Find
        // prefers active objects, the path "Card" resolves to the visible pool card.
        MakeCard("Card", t, 540, 1380).SetActive(false);
        Make("Prop", t, 540, 960, 180, 256);
        // The card-sized root takes no raycasts, so it does not block drops on the lines.
        game.cardSetRoot = MakeImage("CardSetRoot", t, 540, 960, 180, 256);
        game.cardSetRoot.raycastTarget = false;

        // Trash can, its video button, and the undo buttons.
        game.TranshCan = MakeImage("TranshCan", t, 900, 250, 200, 200);
        // The starting "3" equals GameDefind.FiveLineCanDropCards, the drop count for the default
        // five-line mode.
        game.howMangDropLefte = MakeText("HowMangDropLeft", game.TranshCan.transform, 900, 250, "3");
        // The frame sits on the trash can at the same size, with raycasts off so that drops reach
        // the can.
        game.TranshCanKuang = MakeImage("TranshCanKuang", game.TranshCan.transform, 900, 250, 200, 200);
        game.TranshCanKuang.raycastTarget = false;
        // ShiPin and CanotDrop share the trash can's spot and start hidden.
        game.ShiPin = MakeButton("ShiPin", t, 900, 250);
        game.ShiPin.gameObject.SetActive(false);
        game.CanotDrop = Make("CanotDrop", t, 900, 250, 200, 200).transform;
        game.CanotDrop.gameObject.SetActive(false);
        game.trash_TimeText = MakeText("trash_TimeText", t, 900, 120, "");
        // The undo button at the lower left is labelled "1", the GetCXnum default; it starts
        // hidden.
        game.CheXiao = MakeButton("CheXiao", t, 100, 250);
        MakeText("Text", game.CheXiao.transform, 100, 250, "1");
        // Only from and to are set on this tween, so it scales from 1.2 down to 1 over the default
        // 0.3 seconds.
        BasicTween chexiaoTween = game.CheXiao.gameObject.AddComponent<BasicTween>();
        chexiaoTween.type = BasicTween.TweenType.Scale;
        chexiaoTween.from = new Vector3(1.2f, 1.2f, 1);
        chexiaoTween.to = Vector3.one;
        game.CheXiao.gameObject.SetActive(false);
        // The video undo button and CanotCX share the undo button's spot; CanotCX is the only one
        // of the three left visible.
        game.Shipin_CX = MakeButton("Shipin_CX", t, 100, 250);
        game.Shipin_CX.gameObject.SetActive(false);
        game.CanotCX = Make("CanotCX", t, 100, 250, 150, 150).transform;
        game.CX_NoAD = Make("CX_NoAD", t, 100, 120, 150, 50);
        game.CX_NoAD.SetActive(false);
        game.cx_TimeText = MakeText("cx_TimeText", t, 100, 120, "");

        // The combo label that PlayMu_MoveUp copies.
        GameObject mu = Make("X123_Mu", t, 540, 960, 120, 60);
        // Only timeLength is set here, so this tween keeps its default type, Position, with from
        // and to at zero.
        mu.AddComponent<BasicTween>().timeLength = 0.5f;
        MakeText("Text", MakeImage("BG", mu.transform, 540, 960, 120, 60).transform, 540, 960, "X2");
        // Find("BG") resolves because BG was created as a direct child of the label just above.
        mu.transform.Find("BG").GetComponent<Image>().raycastTarget = false;
        mu.SetActive(false);
        game.X123_Mu = mu.transform;

        game.DownButton = Make("DownButton", t, 540, 60, 1080, 100).transform;
    }

    static void BuildStop(Transform root)
    {
        UI_Stop stop = Make("UI_Stop", root, 540, 960, 1080, 1920).AddComponent<UI_Stop>();
        // The out arguments write straight into the panel's fields, so their order must match
        // BuildMenu's parameter order exactly.
        BuildMenu(stop.transform, out stop.GoBack, out stop.PlayAgain, out stop.GoBackHome, out stop.Setting, out stop.Help, out stop.JiangBei,
            out stop.Voice, out stop.ZhenDong, out stop.voice, out stop.zhendong, out stop.HistorySorce, out stop.NowSorce);
        // Wired in the scene's inspector.
        stop.ZhenDong.onClick.AddListener(stop.ZhenDongClick);
    }

    static void BuildEnd(Transform root)
    {
        UI_End end = Make("UI_End", root, 540, 960, 1080, 1920).AddComponent<UI_End>();
        BuildMenu(end.transform, out end.GoBack, out end.PlayAgain, out end.GoBackHome, out end.Setting, out end.Help, out end.JiangBei,
            out end.Voice, out end.ZhenDong, out end.voice, out end.zhendong, out end.HistorySorce, out end.NowSorce);
        // Wired in the scene's inspector.
        end.ZhenDong.onClick.AddListener(end.ZhenDongClick);
    }

    /// <summary>
    /// The pause and end panels' shared menu; Help, JiangBei and Voice wait hidden for Setting.
    /// </summary>
    static void BuildMenu(Transform t, out Button goBack, out Button playAgain, out Button goBackHome, out Button setting, out Button help, out Button jiangBei,
        out Button voice, out Button zhenDong, out Sprite[] voiceSprites, out Sprite[] zhendongSprites, out Text history, out Text now)
    {
        // The four main buttons stand in one column at 200-pixel steps, from 1300 down to 700.
        goBack = MakeButton("GoBack", t, 540, 1300);
        playAgain = MakeButton("PlayAgain", t, 540, 1100);
        goBackHome = MakeButton("GoBackHome", t, 540, 900);
        setting = MakeButton("Setting", t, 540, 700);
        // The option row at height 500 runs at 200-pixel steps from x = 340 to x = 940.
        help = MakeButton("Help", t, 340, 500);
        jiangBei = MakeButton("JiangBei", t, 540, 500);
        voice = MakeButton("Voice", t, 740, 500);
        zhenDong = MakeButton("ZhenDong", t, 940, 500);
        // Each pair of sprites is ordered on, then off.
        voiceSprites = new[] { Sprite("voice_on"), Sprite("voice_off") };
        zhendongSprites = new[] { Sprite("zhendong_on"), Sprite("zhendong_off") };
        history = MakeText("HistorySorce", t, 540, 1600, "0");
        now = MakeText("NowSorce", t, 540, 1500, "0");
        // ZhenDong is left out of this list, so it stays visible while the other three options are
        // hidden.
        foreach (Button option in new[] { help, jiangBei, voice })
        {
            option.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A card: an Image with CardUI, five tweens (position, scale, scale-CD, rotation, scale-over),
    /// two AudioSources, its number text and its three frames.
    /// </summary>
    static GameObject MakeCard(string name, Transform parent, float x, float y)
    {
        // Every card is 180 x 256, the size of the line template's width and of the BG slot.
        GameObject card = MakeImage(name, parent, x, y, 180, 256).gameObject;
        card.AddComponent<CardUI>().DJCard = new[] { Sprite("Card_WNP"), Sprite("Card_ZD"), Sprite("Card_CX") };
        // Both Position values are zero; the two scale pops that follow go from 1.15 and from 1.1
        // back to 1 in 0.15 seconds each.
        AddTween(card, BasicTween.TweenType.Position, Vector3.zero, Vector3.zero, 0.2f);
        AddTween(card, BasicTween.TweenType.Scale, new Vector3(1.15f, 1.15f, 1), Vector3.one, 0.15f);
        AddTween(card, BasicTween.TweenType.Scale, new Vector3(1.1f, 1.1f, 1), Vector3.one, 0.15f);
        AddTween(card, BasicTween.TweenType.Rotation, Vector3.zero, new Vector3(0, 0, 360), 0.3f);
        // The last tween shrinks the card from full size to nothing over one second.
        AddTween(card, BasicTween.TweenType.Scale, Vector3.one, Vector3.zero, 1f);
        card.AddComponent<AudioSource>();
        card.AddComponent<AudioSource>();
        // The number text starts empty.
        MakeTMP("Text", card.transform, x, y, "");
        AddKuang(card.transform);
        return card;
    }

    static void AddTween(GameObject go, BasicTween.TweenType type, Vector3 from, Vector3 to, float time)
    {
        // Each call adds a new component, so repeated calls stack several tweens on one object.
        BasicTween tween = go.AddComponent<BasicTween>();
        tween.type = type;
        tween.from = from;
        tween.to = to;
        tween.timeLength = time;
    }

    static void AddKuang(Transform card)
    {
        // Uses the card's world position, which Make has already set, so the frames land centred
        // on the card; only Bai is left visible.
        Vector3 p = card.position;
        MakeImage("Kuang_Bai", card, p.x, p.y, 180, 256).raycastTarget = false;
        foreach (string name in new[] { "Kuang_Hei", "Kuang_Zi" })
        {
            Image kuang = MakeImage(name, card, p.x, p.y, 180, 256);
            kuang.raycastTarget = false;
            kuang.gameObject.SetActive(false);
        }
    }

    static GameObject Make(string name, Transform parent, float x, float y, float w, float h)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Parenting happens before the position is set, so the world position written next
            // places the object at canvas pixel x, y whatever its parent is.
            go.transform.SetParent(parent, false);
        }
        go.transform.position = new Vector3(x, y, 0);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }

    static Image MakeImage(string name, Transform parent, float x, float y, float w, float h)
    {
        return Make(name, parent, x, y, w, h).AddComponent<Image>();
    }

    static Button MakeButton(string name, Transform parent, float x, float y)
    {
        // Buttons are a fixed 150 x 150, with the Image added before the Button.
        GameObject go = Make(name, parent, x, y, 150, 150);
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static Text MakeText(string name, Transform parent, float x, float y, string text)
    {
        // Labels take no raycasts, so a label placed over a button does not swallow its clicks.
        Text t = Make(name, parent, x, y, 150, 60).AddComponent<Text>();
        t.text = text;
        t.raycastTarget = false;
        return t;
    }

    static TextMeshProUGUI MakeTMP(string name, Transform parent, float x, float y, string text)
    {
        TextMeshProUGUI t = Make(name, parent, x, y, 150, 60).AddComponent<TextMeshProUGUI>();
        t.text = text;
        t.raycastTarget = false;
        return t;
    }

    static Sprite Sprite(string name)
    {
        // Blank placeholder for the art.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }

    /// <summary>
    /// Sets a private [SerializeField], as the scene file does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // The lookup covers public and non-public instance fields; if the name matches none,
        // GetField returns null and SetValue throws.
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
    }
}
