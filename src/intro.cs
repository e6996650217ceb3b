using UnityEngine;

public class intro : MonoBehaviour {
    void Start()
    {
        // Needs an AudioSource on this object. The clip starts 1.5 seconds after Start.
        AudioSource ad = GetComponent<AudioSource>();
        ad.PlayDelayed(1.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
