/*
 * While the checker is active, at each physics step where this trigger overlaps a Dust-tagged
 * collider and has moved since the last such step, it spawns a xaphongPrefab copy at its position.
 * The copy is parented to the dust object, and the audio source starts if it is idle.
 */
using UnityEngine;

public class makeWhenTouchTag : MonoBehaviour {
	public GameObject xaphongPrefab;
    public GameObject checker;
    public AudioClip soundSlap;
    Vector3 PrePos;
	
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {

    }

	void OnTriggerStay2D(Collider2D other)
    {
        if (!checker.activeSelf)
            return;

        if (other.tag == "Dust")
        {
            // The movement check means a trigger resting on the dust spawns nothing; only the
            // first overlapping step after moving spawns a copy.
            if (Vector3.Distance(this.transform.position, PrePos) > 0)
            {
                GameObject temp = (GameObject)Instantiate(xaphongPrefab, this.transform.position, Quaternion.identity);

                if (audio != null && !audio.isPlaying)
                {
                    audio.Play();
                }

                temp.transform.parent = other.transform;
            }
            PrePos = this.transform.position;
        }
    }
}
