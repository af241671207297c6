// Tests that play the example's scenes with the commands a player types, one for each thing the game
// does, then the rules beneath. Each starts from PlayerPrefs.DeleteAll in the tests' own output folder.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test calls Start or StartGame first, because the engine, PlayerPrefs and the game's static
/// flags live on between tests in one process.
/// </summary>
public class GameTests
{
    /// <summary>
    /// A new writer is made in each Start, so output.ToString() holds only the lines printed since
    /// this test began.
    /// </summary>
    StringWriter output;

    /// <summary>
    /// The folder is set before DeleteAll so that the relative PlayerPrefs.txt is removed from the
    /// tests' folder. The static flags are reset because statics survive from earlier tests.
    /// Console output is redirected before Session.Start, so the first menu lines such as "Account
    /// 1" are captured.
    /// </summary>
    void Start()
    {
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        PlayerPrefs.DeleteAll();
        collisionDectator.noOfCollision = collisionDectator.iscollidedd = 0;
        TimerSlot.hasslot = TimerSlot.hasslot2 = true;
        grapItem.unlockSlot = false;
        Console.SetOut(output = new StringWriter());
        Session.Start();
    }

    /// <summary>
    /// Play opens the help panel, as ResetAndHelpMenusOpenAndClose shows, so it is closed here to
    /// leave the game ready for input.
    /// </summary>
    void StartGame()
    {
        Start();
        Do("tap Play", "tap CloseHelp");
    }

    /// <summary>
    /// The commands run in the given order, each one finishing before the next.
    /// </summary>
    static void Do(params string[] lines)
    {
        foreach (var line in lines) Session.Do(line);
    }

    /// <summary>The object by name, active or not.</summary>
    static GameObject Find(string name) => Engine.Objects().First(g => g.name == name);

    /// <summary>
    /// activeInHierarchy is used, so an object under an inactive parent counts as hidden.
    /// </summary>
    static bool Active(string name) => Find(name).activeInHierarchy;
    /// <summary>
    /// Each screen is told apart by the camera's x: 0 for play, -27 coins, -14.1 egg slot, 14.22
    /// opened egg, 18.7 collection, 13 repair, -39.52 reset.
    /// </summary>
    static float CameraX => Camera.main.transform.position.x;
    static Vector3 Claw => Find("Claw").transform.position;
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    /// <summary>
    /// First throws when no child of Items lies within 0.01 of x, which fails the test. The items
    /// used here sit at -2.1, -1.4, -0.7 and 0.
    /// </summary>
    static GameObject ItemAt(float x)
    {
        var items = Find("Items").transform;
        return Enumerable.Range(0, items.childCount).Select(items.GetChild).First(t => Math.Abs(t.position.x - x) < 0.01f).gameObject;
    }

    /// <summary>Holds the joystick to one side for that many frames (two at least): the claw moves 0.12 a frame.</summary>
    static void Steer(int frames)
    {
        // A negative count drags to x 1.5, which per the joystick test tilts the stick to +30 and
        // sends the claw left; a positive one drags to 2.5 and sends it right. Example: Steer(-12)
        // waits ten frame times and leaves the claw about 12 × 0.12 = 1.44 left of its start, over
        // the item that ItemAt(-1.4f) picks next.
        Do("press Joystick", frames < 0 ? "move 1.5 -4.45" : "move 2.5 -4.45", $"wait {(Math.Abs(frames) - 2) * Session.FrameTime}", "release");
    }

    /// <summary>
    /// Assert.Same checks that the click sound is the same instance after the scene load, not a new
    /// copy.
    /// </summary>
    [Fact]
    public void MainMenuShowsCoinsAndAccountAndPlayLoadsTheGameKeepingTheSounds()
    {
        Start();
        Assert.Equal("0", TextOf("Coins"));
        Assert.Contains("Account 1", output.ToString());
        Assert.True(Active("Account1"));
        Assert.False(Active("Account2"));
        var click = GameObject.Find("Sndclick");
        Do("tap Play");
        Assert.Contains("[sound] Sndclick plays click_", output.ToString());
        Assert.Contains("[scene] GamePlay loaded", output.ToString());
        Assert.Same(click, GameObject.Find("Sndclick"));
        Assert.True(GameObject.Find("effclick") && GameObject.Find("handsound"));
    }

    /// <summary>
    /// Setting the total to 5 and coming back through Home and Play shows that the grant of forty
    /// is not paid a second time.
    /// </summary>
    [Fact]
    public void FirstStartGrantsFortyCoinsOnce()
    {
        StartGame();
        Assert.Equal(40, PlayerPrefs.GetInt("TotalCoins"));
        PlayerPrefs.SetInt("TotalCoins", 5);
        Do("tap Reset", "tap Home", "tap Play");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("5", TextOf("CoinCount"));
    }

    /// <summary>
    /// One frame of drag moves the claw by 0.12; after a longer hold it stops within its range,
    /// near -2.25 on the left and 2 on the right. The log order checks that the press, drag and end
    /// handlers run in that sequence.
    /// </summary>
    [Fact]
    public void JoystickTiltsAndSteersTheClawWithinItsRange()
    {
        StartGame();
        Do("press Joystick", "move 1.5 -4.45");
        Assert.Equal(30, Find("Joystick").transform.localEulerAngles.z);
        Assert.Equal(-0.12f, Claw.x, 3);
        Do("wait 1", "release");
        Assert.InRange(Claw.x, -2.31f, -2.18f);
        Assert.Equal(0, Find("Joystick").transform.eulerAngles.z);
        Do("press Joystick", "move 2.5 -4.45");
        Assert.Equal(-30, Find("Joystick").transform.localEulerAngles.z);
        Do("wait 1.5", "release");
        Assert.InRange(Claw.x, 1.95f, 2.08f);
        Assert.Equal(2, Find("Joystick").transform.position.x);
        var lines = output.ToString();
        Assert.True(lines.IndexOf("clicked") < lines.IndexOf("drag") && lines.IndexOf("drag") < lines.IndexOf("end"));
    }

    /// <summary>
    /// Split giving two parts means the falling sound was played exactly once, so the second Grab
    /// during the descent is ignored.
    /// </summary>
    [Fact]
    public void GrabWithNothingCaughtGoesDownAndComesBack()
    {
        StartGame();
        Steer(20);
        Do("tap Grab");
        Assert.Contains("[sound] handsound plays Falling", output.ToString());
        Assert.False(Find("Grab").GetComponent<BoxCollider2D>().enabled);
        Do("tap Grab", "wait 1.1");
        Assert.Equal(2, output.ToString().Split("handsound plays Falling").Length);
        Assert.Equal(0.97f, Claw.y, 2);
        Do("wait 1.5");
        Assert.Equal(3.3f, Claw.y, 2);
        Assert.True(Find("Grab").GetComponent<BoxCollider2D>().enabled);
        Assert.True(Find("Joystick").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0, CameraX);
    }

    /// <summary>
    /// Steer(-6) moves the claw about 0.72 left, over the item at -0.7, which pays coins here.
    /// </summary>
    [Fact]
    public void CoinCaughtPaysEightToTwelveCoins()
    {
        StartGame();
        Steer(-6);
        Do("tap Grab", "wait 3.5");
        int paid = PlayerPrefs.GetInt("TotalCoins") - 40;
        Assert.InRange(paid, 8, 12);
        Assert.Equal(-27, CameraX);
        Assert.Equal($"You Got {paid} Coins ", TextOf("CoinText"));
        Assert.True(Active("CoinText"));
        Assert.Equal("" + (40 + paid), TextOf("CoinCount"));
        Do("wait 2");
        Assert.True(Find("Coin1").transform.position.y > 4);
        Do("tap CloseCoins");
        Assert.Equal(0, CameraX);
        Assert.False(Active("CoinsScreen"));
    }

    /// <summary>
    /// The item at 0 is under the claw at the start, so the first grab catches it without steering.
    /// </summary>
    [Fact]
    public void EggCaughtFillsTheFreeSlotAndABusySlotSendsItBack()
    {
        StartGame();
        var egg = ItemAt(0).name;
        Do("tap Grab", "wait 3");
        Assert.Equal(egg, PlayerPrefs.GetString("whichEgg"));
        Assert.Equal(1, collisionDectator.noOfCollision);
        Assert.Equal(-14.1f, CameraX);
        Assert.Equal(egg, Find("Egg1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Matches(@"^\d+:\d+$", TextOf("EggTimer1"));
        Assert.True(Active("Timer1") && Active("ToyOption1"));
        Do("tap CloseEgg1");
        Assert.Equal(0, CameraX);
        Assert.False(Active("ToyOption1"));
        Assert.True(Active("Egg1") && Find("Timer1").GetComponent<Text>().enabled);

        // With slot one busy, the second egg is refused: it is put back under Items and the count
        // stays at one.
        Steer(-12);
        var second = ItemAt(-1.4f);
        Do("tap Grab", "wait 2.5");
        Assert.True(Active("NoSlot"));
        Assert.Same(Find("Items").transform, second.transform.parent);
        Assert.Equal(1, collisionDectator.noOfCollision);
        Do("wait 2");
        Assert.False(Active("NoSlot"));
        Assert.True(Find("Grab").GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>
    /// unlockSlot opens the second slot, so the third catch, with both slots full, is refused and
    /// the count stops at two.
    /// </summary>
    [Fact]
    public void TwoSlotsTakeSlotOneThenSlotTwoThenNone()
    {
        StartGame();
        grapItem.unlockSlot = true;
        Do("tap Grab", "wait 3", "tap CloseEgg1");
        Assert.True(Active("Egg1") && Active("Timer1"));
        Assert.False(Active("Egg2"));
        Steer(-12);
        Do("tap Grab", "wait 3");
        Assert.True(Active("Egg2") && Active("Timer2") && Active("ToyOption2"));
        Assert.False(TimerSlot.hasslot || TimerSlot.hasslot2);
        Do("tap CloseEgg2");
        Steer(24);
        Do("tap Grab", "wait 2.5");
        Assert.True(Active("NoSlot"));
        Assert.Equal(2, collisionDectator.noOfCollision);
    }

    /// <summary>
    /// Ninety seconds outlast the countdown; the egg then moves, and a tap on it opens it instead
    /// of the waiting screen.
    /// </summary>
    [Fact]
    public void CountdownEndMakesTheEggReadyAndMoving()
    {
        StartGame();
        Do("tap Grab", "wait 3");
        Do("wait 90");
        Assert.True(Active("Ready1"));
        Assert.False(Active("Timer1") || Active("NoSlot") || Active("ToyOption1"));
        Assert.Equal(0, CameraX);
        var egg = Find("Egg1");
        Assert.True(egg.GetComponent<Obj_Movement>().enabled);
        Assert.Equal("ShowEggScreen", egg.GetComponent<ButtonClicked>().SendMessageToTraget);
        float y = egg.transform.position.y;
        Do("wait 0.3");
        Assert.NotEqual(y, egg.transform.position.y);
    }

    /// <summary>
    /// The kind is the item name after its first three letters, so "egg1" gives "1" and the prefix
    /// "boy"; a toy named "boy4" is then saved under the key "egg14" with the value 1, one
    /// tab-separated line of PlayerPrefs.txt.
    /// </summary>
    [Fact]
    public void ReadyEggOpensIntoASavedToyOfItsKind()
    {
        StartGame();
        var kind = ItemAt(0).name.Substring(3);
        Do("tap Grab", "wait 3", "tap CloseEgg1", "wait 90", "tap Egg1");
        Assert.True(TimerSlot.hasslot);
        Assert.Equal(14.22f, CameraX);
        Assert.False(Active("Egg1"));
        Assert.Contains("[sound] effclick plays effect", output.ToString());
        var toy = Find("Toy").GetComponent<SpriteRenderer>().sprite.name;
        var prefix = new[] { "", "boy", "girl", "normal" }[int.Parse(kind)];
        Assert.StartsWith(prefix, toy);
        Assert.Contains($"egg{kind}{toy.Substring(prefix.Length)}\t1", File.ReadAllText("PlayerPrefs.txt"));
        Do("tap GameScene");
        Assert.Equal(0, CameraX);
        Assert.False(Active("OpenedEgg"));
    }

    /// <summary>
    /// Opening costs thirty coins: 29 is refused with nothing spent, 30 is accepted and leaves 0.
    /// The box slides up from below -5 to 0 within one second.
    /// </summary>
    [Fact]
    public void WaitingEggOpensForThirtyCoinsOrAVideo()
    {
        StartGame();
        Do("tap Grab", "wait 3", "tap CloseEgg1", "tap Egg1");
        Assert.Equal(-14.1f, CameraX);
        Assert.True(Active("OpenEgg1"));
        Assert.True(Find("OpenEggBox1").transform.position.y < -5);
        Do("wait 1");
        Assert.Equal(0, Find("OpenEggBox1").transform.position.y, 2);
        PlayerPrefs.SetInt("TotalCoins", 29);
        Do("tap BuyCoin1");
        Assert.Contains("sorry, less coins", output.ToString());
        Assert.Equal(29, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(Active("OpenEgg1") && Active("Timer1"));
        PlayerPrefs.SetInt("TotalCoins", 30);
        Do("tap BuyCoin1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(14.22f, CameraX);
        Assert.True(TimerSlot.hasslot);
        Assert.False(Active("OpenEgg1") || Active("Timer1") || Active("Egg1"));

        Do("tap GameScene");
        Steer(-12);
        // The second egg is opened through the video with no coins left, which shows that this
        // path costs nothing.
        Do("tap Grab", "wait 3", "tap CloseEgg1", "tap Egg1", "wait 1", "tap WatchVideo1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(14.22f, CameraX);
        Assert.True(Active("OpenedEgg"));
    }

    /// <summary>
    /// Keys egg12 and egg37 stand for boy2 on the first page and normal7 on the third. Previous
    /// from page one and Next from page three both wrap around.
    /// </summary>
    [Fact]
    public void CollectionShowsSavedToysOnThreePagesBothWays()
    {
        StartGame();
        PlayerPrefs.SetInt("egg12", 1);
        PlayerPrefs.SetInt("egg37", 1);
        Do("tap Collection");
        Assert.Equal(18.7f, CameraX);
        Assert.True(Active("boy2") && Active("Page1"));
        Assert.False(Active("boy3") || Active("Page2"));
        Do("tap Previous");
        Assert.True(Active("Page3") && Active("normal7"));
        Do("tap Next");
        Assert.True(Active("Page1"));
        Do("tap Next", "tap Next");
        Assert.True(Active("Page3"));
        Do("tap Next");
        Assert.True(Active("Page1"));
        Assert.False(Active("Page2") || Active("Page3"));
        Do("tap Back");
        Assert.Equal(0, CameraX);
        Assert.True(Active("Hud"));
        Assert.False(Active("CollectionScreen"));
    }

    /// <summary>
    /// A count of six makes Grab start the repair instead of a descent. A part dropped off its spot
    /// returns to where it was, as the Spring at (15, 0) does; a part on its spot is removed and
    /// its fixed image shown. The last part resets the count to 0.
    /// </summary>
    [Fact]
    public void RepairAfterSixEggsIsDoneByDraggingEachPartOntoItsSpot()
    {
        StartGame();
        collisionDectator.noOfCollision = 6;
        Do("tap Grab");
        Assert.True(Active("repair-bubble"));
        Assert.True(Active("RepairScreen(Clone)"));
        Do("wait 2");
        Assert.Equal(13, CameraX);
        Do("press Spring", "move 15 0", "release");
        Assert.Equal(new Vector3(13, -3, 0), Find("Spring").transform.position);
        Do("press Gear", "move 12 2", "release");
        Assert.True(Active("GearFixed"));
        Assert.DoesNotContain(Engine.Objects(), g => g.name == "Gear");
        Do("press Spring", "move 13 2", "release", "press Bolt", "move 14 2", "release");
        Assert.Equal(0, collisionDectator.noOfCollision);
        Do("wait 0.5");
        Assert.False(Active("repair-bubble"));
        Assert.DoesNotContain(Engine.Objects(), g => g.name == "RepairScreen(Clone)");
        Assert.Equal(0, CameraX);
    }

    [Fact]
    public void ResetAndHelpMenusOpenAndClose()
    {
        Start();
        Do("tap Play");
        Assert.True(Active("HelpPanel"));
        Do("tap CloseHelp");
        Assert.False(Active("HelpPanel"));
        Do("tap Reset");
        Assert.Equal(-39.52f, CameraX);
        Assert.True(Active("ResetPanel"));
        Do("tap CloseReset");
        Assert.Equal(0, CameraX);
        Assert.False(Active("ResetPanel"));
    }

    /// <summary>
    /// The log is cut at every "Account 1"; the piece before the last one must end with the main
    /// menu load, so the menu prints its account only after the scene loads.
    /// </summary>
    [Fact]
    public void HomeResetsTheFlagsAndLoadsTheMainMenu()
    {
        StartGame();
        TimerSlot.hasslot = TimerSlot.hasslot2 = false;
        collisionDectator.iscollidedd = 1;
        Do("tap Reset", "tap Home");
        Assert.EndsWith("[scene] MainMenu loaded" + Environment.NewLine, output.ToString().Split("Account 1")[^2]);
        Assert.True(TimerSlot.hasslot && TimerSlot.hasslot2);
        Assert.Equal(0, collisionDectator.iscollidedd);
        Assert.True(Active("Play"));
    }

    /// <summary>
    /// 150 steps of 0.02 cover three seconds; the angle must pass 89 and go below 0, and
    /// neighbouring samples must differ by less than 20 degrees, so the swing has no jumps.
    /// </summary>
    [Fact]
    public void TweenSampleSwingsAndItsButtonOpensThePage()
    {
        Start();
        var sample = Find("iTweenSample").transform;
        var angles = Enumerable.Range(0, 150).Select(_ => { Do("wait 0.02"); return sample.eulerAngles.x; }).ToList();
        Assert.True(angles.Max() > 89 && angles.Last() < angles.Max() && angles.Min() < 0);
        Assert.True(angles.Zip(angles.Skip(1)).Max(p => Math.Abs(p.First - p.Second)) < 20);
        Assert.Contains(Engine.Labels, l => l.StartsWith("iTween can spin"));
        Do("click http://itween.pixelplacement.com");
        Assert.Contains("[open] http://itween.pixelplacement.com", output.ToString());
    }

    /// <summary>
    /// StartGame restarts everything in each round. Renaming the item at 0 picks the kind: egg1
    /// gives 1 and BoyToys1, egg2 gives 3 and NormalToys1, egg3 gives 2 and GirlToys1, indexed by
    /// kind - 1.
    /// </summary>
    [Fact]
    public void EachEggNameShowsItsToyKind()
    {
        foreach (var (egg, kind) in new[] { ("egg1", 1), ("egg2", 3), ("egg3", 2) })
        {
            StartGame();
            ItemAt(0).name = egg;
            Do("tap Grab", "wait 3");
            Assert.Equal(kind, WhichEgg.whichone);
            Assert.Equal(new[] { "BoyToys1", "NormalToys1", "GirlToys1" }[kind - 1], Find("ToyOption1").GetComponent<WhichEgg>().eggs.Single(e => e.activeInHierarchy).name);
        }
    }

    /// <summary>
    /// Destroy takes effect only at the end of a frame, so a frame is waited before each check. Six
    /// items start out: three destroyed leave three and no refill, and one more leaves two, which
    /// refills the field to six.
    /// </summary>
    [Fact]
    public void FieldRefillsOnlyWhenTwoItemsRemain()
    {
        StartGame();
        var items = Find("Items").transform;
        foreach (var x in new[] { -2.1f, -1.4f, -0.7f }) UnityEngine.Object.Destroy(ItemAt(x));
        Do("wait 0.02");
        EggRegenrate.eggRegenereate.CheckAndRegenrate();
        Do("wait 0.02");
        Assert.Equal(3, items.childCount);
        UnityEngine.Object.Destroy(ItemAt(0));
        Do("wait 0.02");
        EggRegenrate.eggRegenereate.CheckAndRegenrate();
        Do("wait 0.02");
        Assert.Equal(6, items.childCount);
    }
}
