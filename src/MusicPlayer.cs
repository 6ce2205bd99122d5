using System;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] songs;


    // Use this for initialization
    void Start ()
    {
        // Kept across scene loads so music plays on between levels.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // When a song ends a random one follows, possibly the same; songs must be non-empty.
        if(!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().clip = songs[UnityEngine.Random.Range(0, songs.Length)];
            GetComponent<AudioSource>().Play();
        }
	}
} // Class MusicPlayer
