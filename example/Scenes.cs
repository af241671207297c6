// The example's two scenes, MainMenu and GamePlay, built from the game's own classes: only the objects
// and fields that the scripts reference, placed at the screens' camera x (0 game, -14.1 slot egg,
// -27 coins, 13 repair, 14.22 opened egg, 18.7 collection, -39.52 reset menu). Sprites are blank
// placeholders named after their objects; prefabs stay out of the scene.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("GamePlay", GamePlay);
    }

    static GameObject Obj(string name, GameObject parent, float x, float y, bool sprite = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.position = new Vector3(x, y, 0);
        if (sprite) g.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return g;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static GameObject Label(string name, GameObject parent, float x, float y, string text)
    {
        var g = Obj(name, parent, x, y, false);
        g.AddComponent<Text>().text = text;
        return g;
    }

    static BoxCollider2D Box(GameObject g, float width, float height)
    {
        var box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>A tappable sprite whose ButtonClicked sends the message to target, or to itself.</summary>
    static GameObject Button(string name, GameObject parent, float x, float y, string message, GameObject target = null)
    {
        var g = Obj(name, parent, x, y);
        Box(g, 1, 1);
        var click = g.AddComponent<ButtonClicked>();
        click.TragetObject = target ? target : g;
        click.SendMessageToTraget = message;
        return g;
    }

    static void MainCamera() => new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

    static void MainMenu()
    {
        MainCamera();
        foreach (var name in new[] { "Sndclick", "effclick", "handsound" })
            if (!GameObject.Find(name))
            {
                var sound = new GameObject(name);
                sound.AddComponent<AudioSource>();
                sound.AddComponent<DontDestoryThisObject>();
            }
        Label("Coins", null, 0, 4.3f, "").AddComponent<coinsForStart>();
        var accounts = Obj("Accounts", null, 0, 3.2f, false);
        accounts.AddComponent<AccountSelected>().Accounts = Enumerable.Range(1, 5).Select(i => Obj("Account" + i, accounts, 0, 3.2f)).ToArray();
        var sample = Obj("iTweenSample", null, 0, 0.8f);
        sample.AddComponent<RotateSample>();
        sample.AddComponent<SampleInfo>();
        Button("Play", null, 0, -2.5f, "PlayGame").AddComponent<playGame>();
    }

    static GameObject Item(string name)
    {
        var g = Obj(name, null, 0, 0);
        g.AddComponent<PolygonCollider2D>().size = new Vector2(0.4f, 0.4f);
        g.AddComponent<Rigidbody2D>();
        Engine.MakePrefab(g);
        return g;
    }

    static void GamePlay()
    {
        MainCamera();

        // The claw: handMove, with its trigger below, the arms and the spot where a caught item rides.
        var claw = Obj("Claw", null, 0, 3.3f);
        var clawBox = Box(claw, 0.3f, 0.3f);
        clawBox.offset = new Vector2(0, -0.8f);
        clawBox.isTrigger = true;
        var left = Obj("ClawLeft", claw, -0.3f, 2.8f);
        var right = Obj("ClawRight", claw, 0.3f, 2.8f);
        left.AddComponent<PolygonCollider2D>().size = right.AddComponent<PolygonCollider2D>().size = new Vector2(0.1f, 0.6f);
        var hold = Obj("Hold", claw, 0, 3.0f, false);

        // The field: EggRegenrate copies the egg and coin prefabs to fixed spots under Items.
        var items = Obj("Items", null, 0, 0, false);
        var spots = Obj("Spots", null, 0, 0, false);
        var field = spots.AddComponent<EggRegenrate>();
        field.parentOfObj = items;
        field.eggPosition = new[] { -1.4f, 0, 1.4f }.Select((x, i) => Obj("EggSpot" + (i + 1), spots, x, 0, false)).ToArray();
        field.coinPosition = new[] { -2.1f, -0.7f, 0.7f }.Select((x, i) => Obj("CoinSpot" + (i + 1), spots, x, 0, false)).ToArray();
        field.eggPrefab = Enumerable.Range(1, 3).Select(i => Item("egg" + i)).ToArray();
        field.coinPrefab = Enumerable.Range(1, 2).Select(i => Item("coin" + i)).ToArray();

        // The joystick: its parent puts local x 3.15, where Drag_Asf splits left from right, at world x 2.
        var stick = Obj("Joystick", Obj("JoystickBase", null, -1.15f, -4.45f, false), 2, -4.45f);
        Box(stick, 1.2f, 1.5f);
        var drag = stick.AddComponent<Drag_Asf>();
        drag.handMove = claw;
        drag.rotate = stick;
        stick.AddComponent<JoyStickMovement>();

        var grab = Button("Grab", null, 0, -4.4f, "Graped");
        grab.GetComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.8f);
        var grabbing = grab.AddComponent<grapItem>();

        var hud = Obj("Hud", null, 0, 4.5f, false);
        var coinCount = Label("CoinCount", hud, 1.8f, 4.5f, "");
        coinCount.AddComponent<coinsForStart>();
        var noSlot = Hidden(Label("NoSlot", null, 0, 1.8f, "No free slot"));
        var bubble = Hidden(Obj("repair-bubble", null, 0, 1.8f));

        // The opened egg (x 14.22): ToyGet shows a random toy of the caught kind.
        var opened = Hidden(Obj("OpenedEgg", null, 14.22f, 0, false));
        var toyGet = opened.AddComponent<ToyGet>();
        toyGet.toy = Obj("Toy", opened, 14.22f, 1);
        toyGet.boy = Toys("boy");
        toyGet.girls = Toys("girl");
        toyGet.normal = Toys("normal");
        Button("GameScene", opened, 14.22f, -3, "GameScene").AddComponent<showEgg>();

        // The two incubator slots: the egg in its slot, its countdown, the slot-egg screen (x -14.1)
        // and the open-early panel. Slot 2 is taken only when grapItem.unlockSlot is set.
        var timers = new GameObject[3];
        var eggs = new GameObject[3];
        var readies = new GameObject[3];
        var toyOptions = new GameObject[3];
        for (int i = 1; i <= 2; i++)
        {
            float x = i == 1 ? -2.17f : -1.27f;
            // showEgg puts an egg back at local (-2.17, -12.1855), so each slot's parent sets its place.
            eggs[i] = Hidden(Obj("Egg" + i, Obj("Slot" + i, null, x + 2.17f, 8.5f, false), x, -3.6855f));
            Box(eggs[i], 0.6f, 0.6f);
            eggs[i].AddComponent<ButtonClicked>().enabled = false;
            eggs[i].AddComponent<Obj_Movement>().enabled = false;
            timers[i] = Hidden(Label("Timer" + i, null, x, -4.5f, ""));
            Hidden(Obj("Incubator" + i, timers[i], x, -3.3f));
            readies[i] = Hidden(Label("Ready" + i, null, x, -3.0f, "Ready!"));
            toyOptions[i] = Hidden(Obj("ToyOption" + i, null, -14.1f, 0, false));
            toyOptions[i].AddComponent<WhichEgg>().eggs = new[] { "BoyToys", "NormalToys", "GirlToys" }
                .Select(kind => Hidden(Obj(kind + i, toyOptions[i], -14.1f, 1))).ToArray();
        }
        for (int i = 1; i <= 2; i++)
        {
            var slot = timers[i].AddComponent<TimerSlot>();
            slot.slotTimer = timers[i].GetComponent<Text>();
            slot.eggReady = eggs[i];
            slot.timer = Label("EggTimer" + i, toyOptions[i], -14.1f, 3, "");
            slot.readyText = readies[i];
            slot.toySelection = toyOptions[i];
            slot.slotMsg = noSlot;
            var close = Button("CloseEgg" + i, Obj("EggPanel" + i, toyOptions[i], -14.1f, -3, false), -14.1f, -3.5f, "CloseEgg").AddComponent<closeSperateMenu>();
            close.text = noSlot;
            close.objActive = timers[1];
            close.objActive2 = timers[2];

            // popup slides the panel's box from below to local (-11.15, -7.71): x -14.1, y 0 in the world.
            var panel = Hidden(Obj("OpenEgg" + i, null, -2.95f, 7.71f, false));
            var box = Obj("OpenEggBox" + i, panel, -14.1f, 0);
            var open = panel.AddComponent<popup>();
            open.popupobj = box;
            open.initialPos = new Vector3(-11.15f, -17.71f, 1);
            open.timer1 = timers[1];
            open.timer2 = timers[2];
            open.ready = readies[1];
            open.ready2 = readies[2];
            var text = Label("OpenEggText" + i, box, -14.1f, 1.5f, "Open it now: 30 coins, or watch a video");
            var buy = Button("BuyCoin" + i, box, -14.9f, -0.5f, "BuyUsingCoin");
            Button("WatchVideo" + i, box, -13.3f, -0.5f, "WatchVideoShow", buy);
            Button("CloseOpen" + i, box, -14.1f, -2, "CloseReset").AddComponent<closeSperateMenu>().objActive = panel;
            foreach (var opener in new[] { eggs[i], buy })
            {
                var show = opener.AddComponent<showEgg>();
                show.objDeactive = eggs[i];
                show.objActive = opened;
                show.timerOff = timers[i];
                show.timerOff2 = timers[3 - i];
                show.coinText = coinCount.GetComponent<Text>();
                show.readyText = readies[i];
                show.openEgg = panel;
                show.openEggText = text;
                show.msg = "slot" + i;
            }
            eggs[i].GetComponent<ButtonClicked>().TragetObject = eggs[i];
        }

        // The coins screen (x -27): coinMove slides two coins up to local (-14.33, 6.36) of their parent.
        var coinsScreen = Hidden(Obj("CoinsScreen", null, -27, 0, false));
        var coinText = Hidden(Label("CoinText", coinsScreen, -27, 2, ""));
        var path = Obj("CoinPath", coinsScreen, -12.67f, -2, false);
        var coinMove = coinsScreen.AddComponent<coinMove>();
        coinMove.coin1 = Obj("Coin1", path, -27, -2);
        coinMove.coin2 = Obj("Coin2", path, -27, -2);
        var closeCoins = Button("CloseCoins", coinsScreen, -27, -3.5f, "CloseCoins").AddComponent<closeSperateMenu>();
        closeCoins.text = coinText;
        closeCoins.objActive = coinsScreen;

        var detector = claw.AddComponent<collisionDectator>();
        detector.GrapBtn = grab;
        detector.JoyStick = stick;
        detector.handMove = claw;
        detector.left = left;
        detector.right = right;
        detector.eggPosition = detector.coinPosition = hold;
        detector.slotTimer = timers[1];
        detector.slotTimer2 = timers[2];
        detector.EggParent = items;
        detector.ToyOption = toyOptions[1];
        detector.ToyOption2 = toyOptions[2];
        detector.coinsScreen = coinsScreen;
        detector.coinText = coinText;
        detector.noOfCoins = coinCount.GetComponent<Text>();
        detector.basketBall = eggs[1];
        detector.basketBall2 = eggs[2];
        detector.slotMsg = noSlot;

        // The reset menu (x -39.52), with the way back to the main menu.
        var resetPanel = Hidden(Obj("ResetPanel", null, -39.52f, 0, false));
        Button("CloseReset", resetPanel, -39.52f, -1, "CloseReset").AddComponent<closeSperateMenu>().objActive = resetPanel;
        Button("Home", resetPanel, -39.52f, 1, "MainMenu").AddComponent<playGame>();

        // The collection (x 18.7): three pages of twelve toys, shown when saved.
        var collection = Hidden(Obj("CollectionScreen", null, 18.7f, 0, false));
        var pages = Enumerable.Range(1, 3).Select(p => Obj("Page" + p, collection, 18.7f, 0)).ToArray();
        var saved = collection.AddComponent<Collections>();
        saved.boy = Shelf(pages[0], "boy");
        saved.girl = Shelf(pages[1], "girl");
        saved.normal = Shelf(pages[2], "normal");
        Hidden(pages[1]);
        Hidden(pages[2]);
        var next = collection.AddComponent<CollectionNext>();
        next.objActive = hud;
        next.Pages = pages;
        next.panelOff = collection;
        next.timerText = timers[1];
        Button("Previous", collection, 17.2f, -3.5f, "Pervious", collection);
        Button("Next", collection, 20.2f, -3.5f, "Next", collection);
        Button("Back", collection, 18.7f, -3.5f, "GamePlay", collection);

        var help = Obj("HelpPanel", null, 0, 0);
        Button("CloseHelp", help, 2.2f, 2.2f, "closeHelp").AddComponent<closeSperateMenu>().objActive = help;

        var toCollection = Button("Collection", hud, -1.8f, 4.5f, "Collection").AddComponent<closeSperateMenu>();
        toCollection.timerText = timers[1];
        toCollection.objActive = hud;
        toCollection.text = collection;
        var toReset = Button("Reset", hud, -0.6f, 4.5f, "ShowResetMenu").AddComponent<closeSperateMenu>();
        toReset.objActive = resetPanel;

        // The repair screen (x 13), copied by grapItem after six eggs: each part dragged onto its spot
        // turns into its fixed part.
        var repair = Obj("RepairScreen", null, 13, 0, false);
        var parts = Obj("Parts", repair, 13, 0, false);
        string[] names = { "Gear", "Spring", "Bolt" };
        for (int n = 0; n < names.Length; n++)
        {
            var part = Obj(names[n], parts, 12 + n, -3);
            Box(part, 0.6f, 0.6f);
            part.AddComponent<Rigidbody2D>();
            part.AddComponent<Drag>().spriteToChange = new Sprite[0];
            var spot = Obj(names[n] + "Spot", repair, 12 + n, 2);
            Box(spot, 0.6f, 0.6f).isTrigger = true;
            var fix = spot.AddComponent<repair_collision>();
            fix.objActive = Hidden(Obj(names[n] + "Fixed", repair, 12 + n, 2));
            fix.collisionItem = part;
            fix.dragobj = parts;
            fix.msgRepair = bubble;
            fix.repairScreen = repair;
        }
        Engine.MakePrefab(repair);

        grabbing.handMove = claw;
        grabbing.left = left;
        grabbing.right = right;
        grabbing.Joystick = stick;
        grabbing.msgRepair = bubble;
        grabbing.repairScreen = repair;
        grabbing.BtnsAll = new[] { toCollection.gameObject, toReset.gameObject };
    }

    static Sprite[] Toys(string kind) => Enumerable.Range(0, 12).Select(i => new Sprite(kind + i)).ToArray();

    /// <summary>Twelve hidden toys on a page, three to a row.</summary>
    static GameObject[] Shelf(GameObject page, string kind) =>
        Enumerable.Range(0, 12).Select(i => Hidden(Obj(kind + i, page, 17.2f + i % 3 * 1.5f, 3 - i / 3 * 1.3f))).ToArray();
}
