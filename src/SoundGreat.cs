/*
 * Exposes one audio source and clip list statically once Start has run; Say plays a random clip
 * one time in five, and doSay always plays one.
 */
using UnityEngine;



public class SoundGreat : MonoBehaviour {
    public AudioClip[] clipsInput;
    public static AudioClip[] clips;
    public static AudioSource myAudio;
	void Start () {
        clips = clipsInput;
        myAudio = audio;
	}

    // Update is called once per frame
    void Update()
    {

    }

    public static void Say()
    {
        // With integers, Random.Range excludes the maximum, so values 0 to 4 give a 1 in 5 chance.
        if(Random.Range(0,5) == 0)
        {
            doSay();
        }
    }
    public static void doSay()
    {
        myAudio.Pause();
        myAudio.clip = clips[Random.Range(0, clips.Length)];
        myAudio.Play();
    }
	
}
