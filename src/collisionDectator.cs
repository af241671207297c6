/*
 * Runs the claw's grab. When its trigger touches an item, it disables input, closes the claws and
 * lifts the item with the hand. It then either puts an egg into a free timer slot or pays out
 * coins. Invoke times the sequence: Close runs at once, ComeBack 0.3 s later, and TwoSlotFun or
 * BtnsOn 1.1 s after that to settle the result and restore input. TimerSlot's static flags mark
 * which slots are free, and item names such as "egg1" or "coin2" decide the outcome.
 */
using UnityEngine;
using UnityEngine.UI;

public class collisionDectator : MonoBehaviour
{

    public GameObject GrapBtn;
    public GameObject JoyStick;
    public GameObject handMove;
    public static string name;
    public static int iscollidedd = 0;
    GameObject colob;
    public GameObject left;
    public GameObject right;
    public GameObject eggPosition;
    public GameObject coinPosition;
    public GameObject slotTimer;
    public GameObject slotTimer2;
    public GameObject EggParent;
    public GameObject ToyOption;
    public GameObject ToyOption2;
    public GameObject coinsScreen;
    public GameObject coinText;
    public Text noOfCoins;
    public GameObject basketBall;
    public GameObject basketBall2;
    public GameObject slotMsg;

    public static int noOfCollision;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The grab button and this trigger are turned off so that a second touch cannot restart
        // the sequence; later steps turn them back on.
        GrapBtn.GetComponent<BoxCollider2D>().enabled = false;
        iscollidedd = 1;
        // Stops the tweens on this object and its children, halting its movement where it touched
        // the item.
        iTween.Stop(gameObject, true);
        name = coll.gameObject.name;
        colob = coll.gameObject;
        GetComponent<BoxCollider2D>().enabled = false;
        Close();
    }

    void Close()
    {
        // Freezes the item: no collider, no gravity and kinematic, so it neither falls nor
        // collides while carried.
        colob.GetComponent<PolygonCollider2D>().enabled = false;
        colob.GetComponent<Rigidbody2D>().gravityScale = 0;
        colob.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        iTween.RotateTo(left.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(right.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        // The claws take 0.2 s to close, and ComeBack runs 0.3 s later, after they have shut.
        Invoke("ComeBack", .3f);
    }

    void ComeBack()
    {

        colob.transform.parent = gameObject.transform;
        if (colob.name.Contains("egg"))
        {
            colob.transform.position = eggPosition.transform.position;
        }
        if (colob.name.Contains("coin"))
        {
            colob.transform.position = coinPosition.transform.position;
        }
        left.GetComponent<PolygonCollider2D>().enabled = false;
        right.GetComponent<PolygonCollider2D>().enabled = false;

        // Raises the hand over 1 s to grapItem.inital.y at its current x; the 1.1 s delay below
        // lets that finish first.
        iTween.MoveTo(handMove.gameObject, iTween.Hash("x", handMove.transform.position.x, "y", grapItem.inital.y, "time", 1f, "easetype", iTween.EaseType.linear));
        // grapItem.unlockSlot selects the two-slot handler; otherwise only slot 1 is used.
        if (grapItem.unlockSlot)
        {
            Invoke("TwoSlotFun", 1.1f);
        }
        else
        {
            Invoke("BtnsOn", 1.1f);
        }

    }


    /// <summary>
    /// Puts the grabbed egg into slot 1: shows its sprite on basketBall, sets that button's message
    /// to "Noslots" and sends ToyOption 1, 3 or 2 for egg1, egg2 or egg3. It does nothing while
    /// TimerSlot.hasslot is true, so callers clear the flag first.
    /// </summary>
    void ForSlot1()
    {
        if (!TimerSlot.hasslot)
        {
            basketBall.SetActive(true);
            basketBall.GetComponent<SpriteRenderer>().sprite = colob.GetComponent<SpriteRenderer>().sprite;
            basketBall.GetComponent<ButtonClicked>().enabled = true;
            basketBall.GetComponent<ButtonClicked>().SendMessageToTraget = "Noslots";
            ToyOption.SetActive(true);
            if (colob.name == "egg1")
                ToyOption.SendMessage("Stater", 1);
            if (colob.name == "egg2")
                ToyOption.SendMessage("Stater", 3);
            if (colob.name == "egg3")
                ToyOption.SendMessage("Stater", 2);
        }
    }
    /// <summary>
    /// Same as ForSlot1, but for slot 2, using hasslot2, basketBall2 and ToyOption2.
    /// </summary>
    void ForSlot2()
    {
        if (!TimerSlot.hasslot2)
        {
            basketBall2.SetActive(true);
            basketBall2.GetComponent<SpriteRenderer>().sprite = colob.GetComponent<SpriteRenderer>().sprite;
            basketBall2.GetComponent<ButtonClicked>().enabled = true;
            basketBall2.GetComponent<ButtonClicked>().SendMessageToTraget = "Noslots";
            ToyOption2.SetActive(true);
            if (colob.name == "egg1")
                ToyOption2.SendMessage("Stater", 1);
            if (colob.name == "egg2")
                ToyOption2.SendMessage("Stater", 3);
            if (colob.name == "egg3")
                ToyOption2.SendMessage("Stater", 2);
        }
    }


    /// <summary>
    /// A true flag on TimerSlot means that slot is free: the egg takes it and the flag is cleared,
    /// with slot 1 chosen when both are free. With neither free, the egg drops back among the
    /// others and a message shows for 2 s. Any item whose name lacks "egg" is paid out as coins.
    /// </summary>
    void TwoSlotFun()
    {
        if (colob.gameObject.name.Contains("egg") && TimerSlot.hasslot && TimerSlot.hasslot2)
        {
            // The first two tests together show slotTimer with its text hidden whenever slot 1 is
            // free, whatever slot 2's state.
            slotTimer.SetActive(true);
            slotTimer.GetComponent<Text>().enabled = false;

        }
        if (colob.gameObject.name.Contains("egg") && TimerSlot.hasslot && !TimerSlot.hasslot2)
        {
            slotTimer.SetActive(true);
            slotTimer.GetComponent<Text>().enabled = false;
        }
        if (colob.gameObject.name.Contains("egg") && TimerSlot.hasslot2 && !TimerSlot.hasslot)
        {
            slotTimer2.SetActive(true);
        }
        if (colob.name.Contains("egg"))
        {
            if (!TimerSlot.hasslot && !TimerSlot.hasslot2)
            {
                slotMsg.SetActive(true);
                Invoke("Slot_Msg_off", 2f);
                // The egg rejoins the field and falls under gravity; DropEgg restores its collider
                // 0.3 s later.
                colob.transform.parent = EggParent.transform;
                colob.GetComponent<Rigidbody2D>().gravityScale = 1;
                colob.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

                Invoke("DropEgg", .3f);
            }


            else
            {
                noOfCollision++;
                PlayerPrefs.SetString("whichEgg", colob.name);
                if (TimerSlot.hasslot && TimerSlot.hasslot2)
                {
                    // The flag must be cleared before ForSlot1, which acts only while hasslot is
                    // false.
                    TimerSlot.hasslot = false;
                    ForSlot1();
                }
                else if (!TimerSlot.hasslot && TimerSlot.hasslot2)
                {
                    TimerSlot.hasslot2 = false;
                    ForSlot2();
                }
                else if (TimerSlot.hasslot && !TimerSlot.hasslot2)
                {
                    TimerSlot.hasslot = false;
                    ForSlot1();

                }


                // The egg object is removed once its sprite has been copied to the slot, and the
                // camera moves to x -14.1.
                Destroy(colob.gameObject);
                Camera.main.transform.position = new Vector3(-14.1f, 0f, -10f);
                GetComponent<BoxCollider2D>().enabled = true;
                GrapBtn.GetComponent<BoxCollider2D>().enabled = true;
            }

        }
        else
        {
            Destroy(colob.gameObject);
            coinsScreen.gameObject.SetActive(true);
            Invoke("CoinText", 1f);
            // The int Range excludes its upper bound, so the reward is 8 to 12. With 40 saved
            // coins and a roll of 10, TotalCoins becomes 50 and the label shows 50.
            int random = UnityEngine.Random.Range(8, 13);
            coinText.GetComponent<Text>().text = "You Got " + random + " Coins ";
            PlayerPrefs.SetInt("TotalCoins", random + PlayerPrefs.GetInt("TotalCoins"));
            noOfCoins.text = "" + PlayerPrefs.GetInt("TotalCoins");
            Camera.main.transform.position = new Vector3(-27f, 0f, -10f);
            GetComponent<BoxCollider2D>().enabled = true;
            GrapBtn.GetComponent<BoxCollider2D>().enabled = true;
        }


        // Every case ends here: the joystick comes back on and the claws restart a 1 s pingpong
        // swing to -5 degrees.
        JoyStick.GetComponent<BoxCollider2D>().enabled = true;
        iTween.RotateTo(left.gameObject, iTween.Hash("x", 0, "y", 0, "z", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.RotateTo(right.gameObject, iTween.Hash("x", 0, "y", 0, "z", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        left.GetComponent<PolygonCollider2D>().enabled = true;
        right.GetComponent<PolygonCollider2D>().enabled = true;
    }

    /// <summary>
    /// Single-slot version of TwoSlotFun, used when grapItem.unlockSlot is false. An egg goes to
    /// slot 1 if TimerSlot.hasslot is true; otherwise it drops back with the 2 s message. Coins are
    /// handled as in TwoSlotFun.
    /// </summary>
    void BtnsOn()
    {
        if (colob.gameObject.name.Contains("egg") && TimerSlot.hasslot)
        {
            slotTimer.SetActive(true);
            slotTimer.GetComponent<Text>().enabled = false;
        }
        print("chekslots here");
        if (colob.name.Contains("egg"))
        {
            if (!TimerSlot.hasslot)
            {
                slotMsg.SetActive(true);
                Invoke("Slot_Msg_off", 2f);
                colob.transform.parent = EggParent.transform;
                colob.GetComponent<Rigidbody2D>().gravityScale = 1;
                colob.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                Invoke("DropEgg", .5f);
            }

            // The branch above does not change hasslot, so at most one of the two branches runs.
            if (TimerSlot.hasslot)
            {
                noOfCollision++;
                PlayerPrefs.SetString("whichEgg", colob.name);
                basketBall.SetActive(true);
                basketBall.GetComponent<SpriteRenderer>().sprite = colob.GetComponent<SpriteRenderer>().sprite;
                basketBall.GetComponent<ButtonClicked>().enabled = true;
                basketBall.GetComponent<ButtonClicked>().SendMessageToTraget = "Noslots";
                ToyOption.SetActive(true);
                TimerSlot.hasslot = false;
                if (colob.name == "egg1")
                    ToyOption.SendMessage("Stater", 1);
                if (colob.name == "egg2")
                    ToyOption.SendMessage("Stater", 3);
                if (colob.name == "egg3")
                    ToyOption.SendMessage("Stater", 2);

                Destroy(colob.gameObject);
                Camera.main.transform.position = new Vector3(-14.1f, 0f, -10f);
                GetComponent<BoxCollider2D>().enabled = true;
                GrapBtn.GetComponent<BoxCollider2D>().enabled = true;
            }

        }
        else
        {
            Destroy(colob.gameObject);
            coinsScreen.gameObject.SetActive(true);
            Invoke("CoinText", 1f);
            int random = UnityEngine.Random.Range(8, 13);
            coinText.GetComponent<Text>().text = "You Got " + random + " Coins ";
            PlayerPrefs.SetInt("TotalCoins", random + PlayerPrefs.GetInt("TotalCoins"));
            noOfCoins.text = "" + PlayerPrefs.GetInt("TotalCoins");
            Camera.main.transform.position = new Vector3(-27f, 0f, -10f);
            GetComponent<BoxCollider2D>().enabled = true;
            GrapBtn.GetComponent<BoxCollider2D>().enabled = true;
        }

        JoyStick.GetComponent<BoxCollider2D>().enabled = true;
        iTween.RotateTo(left.gameObject, iTween.Hash("x", 0, "y", 0, "z", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        iTween.RotateTo(right.gameObject, iTween.Hash("x", 0, "y", 0, "z", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        left.GetComponent<PolygonCollider2D>().enabled = true;
        right.GetComponent<PolygonCollider2D>().enabled = true;

    }

    void CoinText()
    {
        coinText.SetActive(true);
    }

    /// <summary>
    /// Restores the dropped egg's collider after the drop delay, so it collides with the field
    /// again.
    /// </summary>
    void DropEgg()
    {
        colob.GetComponent<PolygonCollider2D>().enabled = true;
    }
    /// <summary>
    /// On the no-slot path, this is the only place that turns the grab button and this trigger back
    /// on, 2 s after the message appears.
    /// </summary>
    void Slot_Msg_off()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        GrapBtn.GetComponent<BoxCollider2D>().enabled = true;
        slotMsg.SetActive(false);

    }




}
