/*
 * Holds the game's named audio sources and exposes them through a static instance set in Awake.
 * The pages check that instance before asking it to play or stop a source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour 
{
    public static SoundController instance;

    public AudioSource MenuSound;
    public AudioSource InGameSound;
    public AudioSource FailSound;
    public AudioSource WinSound;
    public AudioSource ShootSound;
    public AudioSource BikeBlast;
    public AudioSource SavePoint;
    public AudioSource ButtonSound;
	// Use this for initialization
	void Awake () 
    {
        instance = this;
	}
    public void StopSound(AudioSource _clip)
    {
        _clip.Stop();
    }
    public void PlayClip(AudioSource _clip)
    {
        _clip.Play();
    }
    public void Play_ButtonSound()
    {
        ButtonSound.Play();
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
