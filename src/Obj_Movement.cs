using UnityEngine;

/// <summary>
/// Moves a ready egg up and down from its resting place; TimerSlot enables it when the countdown ends,
/// and showEgg stops the iTween and puts the egg back.
/// </summary>
public class Obj_Movement : MonoBehaviour
{
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + 0.25f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }
}
