/*
 * A shared audio player. The first sfx to run Start becomes instance, and other scripts call its
 * methods to play named clips. Each method swaps the clip on the single AudioSource and plays it,
 * so a new sound cuts off the one still playing.
 */
using UnityEngine;

public class sfx : MonoBehaviour
{
    public static sfx instance;

    [SerializeField] private AudioSource Source;

    [SerializeField] private AudioClip shoot;

    [SerializeField] private AudioClip reload;

    [SerializeField] private AudioClip impact;

    [SerializeField] private AudioClip headshot;

    [SerializeField] private AudioClip explosation;
    [SerializeField] private AudioClip winsfx;

    [SerializeField] private AudioClip lostsfx;

    void Start()
    {
        // instance stays null until this Start runs, and any later sfx objects leave the first one
        // in place.
        if(instance == null)
        {
            instance = this;
        }
    }

    public void snipershoot()
    {
        Source.clip = null;
        Source.clip = shoot;
        Source.Play();
    }

    public void sniperreload()
    {
        Source.clip = null;
        Source.clip = reload;
        Source.Play();
    }

    public void enemeydamage()
    {
        Source.clip = null;
        Source.clip = impact;
        Source.Play();
    }

    public void hs()
    {
        Source.clip = null;
        Source.clip = headshot;
        Source.Play();
    }

    public void exp()
    {
        Source.clip = null;
        Source.clip = explosation;
        Source.Play();
    }

    public void win()
    {
        Source.clip = null;

        Source.clip = winsfx;
        Source.Play();
    }

    public void lost()
    {
        Source.clip = null;
        Source.clip = lostsfx;
        Source.Play();
    }
}
