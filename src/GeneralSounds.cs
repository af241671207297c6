using UnityEngine;

/// <summary>
/// Plays the click, effect and claw sounds on the scene's sound objects.
/// </summary>
public class GeneralSounds : MonoBehaviour
{
	public static AudioClip audio;
	public static AudioClip audio1;
	public static AudioClip audio2;
	public static AudioClip audio3;

    /// <summary>
    /// Plays a random button click.
    /// </summary>
	public static void ClickSounds()
	{
        // Int Range excludes the top, so this loads click_1 to click_9 and needs a scene object
        // named "Sndclick".
        audio1=Resources.Load("Sound/click_"+Random.Range(1,10),typeof(AudioClip))as AudioClip;
        GameObject.Find ("Sndclick").GetComponent<AudioSource> ().clip = audio1;
        GameObject.Find ("Sndclick").GetComponent<AudioSource> ().Play ();
	}

    /// <summary>
    /// Plays a random effect, as when an egg opens.
    /// </summary>
    public static void effectSounds()
    {
        // Loads effect1 to effect7 and needs a scene object named "effclick".
        audio2 = Resources.Load("Sound/effect" + Random.Range(1, 8), typeof(AudioClip)) as AudioClip;
        GameObject.Find("effclick").GetComponent<AudioSource>().clip = audio2;
        GameObject.Find("effclick").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Plays the claw's falling sound as it goes down.
    /// </summary>
    public static void MoveHand()
    {
        audio2 = Resources.Load("Sound/Falling", typeof(AudioClip)) as AudioClip;
        GameObject.Find("handsound").GetComponent<AudioSource>().clip = audio2;
        GameObject.Find("handsound").GetComponent<AudioSource>().Play();
    }
}
