/*
 * Keeps the sound button's sprite and the mute state of the main camera's AudioSource in line with
 * Items.soundOpen, applying it at Start and flipping it on each SesAcKapa call.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour
{

    public Image sesBtn;
    public Sprite sesAcik;
    public Sprite sesKapali;

    // Use this for initialization
    void Start()
    {
        if (Items.soundOpen)
        {
            sesBtn.sprite = sesAcik;
            Camera.main.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            sesBtn.sprite = sesKapali;
            Camera.main.GetComponent<AudioSource>().mute = true;
        }
    }

    public void SesAcKapa()
    {
        // The flag flips first, so the branch below applies the new state.
        Items.soundOpen = !Items.soundOpen;

        if (Items.soundOpen)
        {
            sesBtn.sprite = sesAcik;
            Camera.main.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            sesBtn.sprite = sesKapali;
            Camera.main.GetComponent<AudioSource>().mute = true;
        }
    }
}
