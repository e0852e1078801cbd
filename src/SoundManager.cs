/*
 * Plays one-shot sound effects through the main camera's AudioSource and is reached from other
 * scripts through the static instance; SelectedLetter, for example, calls PlayDeleteSound. Awake
 * publishes the instance and Start fetches the AudioSource, so a Play call made before this
 * object's Start has no source to play on. Each Play method fires its own clip without stopping
 * sounds already playing, and PlayDeleteSound picks one of six clips at random.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the most recent SoundManager to wake, so a second one in a scene replaces
    /// the first.
    /// </summary>
    public static SoundManager instance;

    public AudioClip coinup;
    public AudioClip hintup;
    public AudioClip levelup;
    public AudioClip right;
    public AudioClip ring;
    public AudioClip solved;
    public AudioClip spent;
    public AudioClip sweep;
    public AudioClip touch1;
    public AudioClip touch2;
    public AudioClip touch3;
    public AudioClip touch4;
    public AudioClip touch5;
    public AudioClip tus;
    public AudioClip w1;
    public AudioClip w2;
    public AudioClip w3;
    public AudioClip w4;
    public AudioClip w5;
    public AudioClip w6;
    public AudioClip whoosh;
    public AudioClip wrong;

    /// <summary>
    /// The same AudioSource that SoundControl mutes, so that setting silences these effects too.
    /// </summary>
    private AudioSource Source;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Source = Camera.main.GetComponent<AudioSource>();
    }

    public void PlayCoinupSound()
    {
        Source.PlayOneShot(coinup);
    }

    public void PlayHintupSound()
    {
        Source.PlayOneShot(hintup);
    }

    public void PlayLevelupSound()
    {
        Source.PlayOneShot(levelup);
    }
    public void PlayRightSound()
    {
        Source.PlayOneShot(right);
    }

    public void PlayRingSound()
    {
        Source.PlayOneShot(ring);
    }

    public void PlaySolvedSound()
    {
        Source.PlayOneShot(solved);
    }

    public void PlaySpentSound()
    {
        Source.PlayOneShot(spent);
    }

    public void PlaySweepSound()
    {
        Source.PlayOneShot(sweep);
    }

    public void PlayTouch1Sound()
    {
        Source.PlayOneShot(touch1);
    }

    public void PlayTouch2Sound()
    {
        Source.PlayOneShot(touch2);
    }

    public void PlayTouch3Sound()
    {
        Source.PlayOneShot(touch3);
    }

    public void PlayTouch4Sound()
    {
        Source.PlayOneShot(touch4);
    }

    public void PlayTouch5Sound()
    {
        Source.PlayOneShot(touch5);
    }

    public void PlayTusSound()
    {
        Source.PlayOneShot(tus);
    }

    public void PlayW1Sound()
    {
        Source.PlayOneShot(w1);
    }

    public void PlayW2Sound()
    {
        Source.PlayOneShot(w2);
    }

    public void PlayW3Sound()
    {
        Source.PlayOneShot(w3);
    }

    public void PlayW4Sound()
    {
        Source.PlayOneShot(w4);
    }

    public void PlayW5Sound()
    {
        Source.PlayOneShot(w5);
    }

    public void PlayW6Sound()
    {
        Source.PlayOneShot(w6);
    }

    public void PlayWhooshSound()
    {
        Source.PlayOneShot(whoosh);
    }

    public void PlayWrongSound()
    {
        Source.PlayOneShot(wrong);
    }

    public void PlayDeleteSound()
    {
        // Random.Range with ints excludes the upper bound, so rand is 1 to 6 and every value
        // reaches a case; e.g. 4 plays w4.
        int rand = Random.Range(1, 7);

        switch (rand)
        {
            case 1:
                PlayW1Sound();
                break;

            case 2:
                PlayW2Sound();
                break;
            case 3:
                PlayW3Sound();
                break;
            case 4:
                PlayW4Sound();
                break;
            case 5:
                PlayW5Sound();
                break;
            case 6:
                PlayW6Sound();
                break;
        }
    }
}
