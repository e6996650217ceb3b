/*
 * SpawnItem plays a click sound and SoundGreat.Say, then spawns a decoration item from a template.
 * A template with a SpriteRenderer becomes a world sprite on the Items layer with a trigger
 * collider for picking, parented either to the big foot's decoration subtree or to papaOfItems.
 * Any other template is treated as a UI Image, placed to one side of centre at its native size.
 */
using UnityEngine;

public class MiniItemMaker : MonoBehaviour {
    /// <summary>
    /// MiniItemEventManager compares hits against this sorting-layer name to decide which objects
    /// can be picked.
    /// </summary>
    public static string layer = "Items";

    public Transform papaOfItems;
    public GameObject itemSample;
    public Sprite itemSprite;
    public AudioClip soundOnClick;

    public bool useFeetSpciel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SpawnItem()
    {
        if (soundOnClick != null)
            AudioSource.PlayClipAtPoint(soundOnClick, Vector3.zero);

        SoundGreat.Say();

        GameObject newItem = (GameObject)Instantiate(itemSample, Vector3.zero, Quaternion.identity);

        SpriteRenderer sr = newItem.GetComponent<SpriteRenderer>();

        if (sr != null)
        {
            if (useFeetSpciel)
            {
                newItem.transform.parent = GamePlayManager.BigFoot.minithingOnThis;  
            }
            else
            {
                newItem.transform.parent = papaOfItems;
            }

            newItem.transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0);

            sr.sprite = itemSprite;
            sr.sortingLayerName = layer;

            // The child count taken after parenting includes the new item, so each new item sorts
            // above its earlier siblings; the third child gets order 3.
            sr.sortingOrder = sr.transform.parent.childCount;

            // The collider is added after the sprite is assigned, because PolygonCollider2D builds
            // its outline from the current sprite when it is added.
            newItem.AddComponent(typeof(PolygonCollider2D));

            newItem.collider2D.isTrigger = true;
        }
        else
        {
            UnityEngine.UI.Image imgE = newItem.GetComponent<UnityEngine.UI.Image>();
            imgE.sprite = itemSprite;

            imgE.transform.SetParent(papaOfItems, false);

            // x starts negative and a coin flip replaces it with a value from 100 to 199, so the
            // image lands left or right of centre.
            float x = UnityEngine.Random.Range(-100, -200);

            if (UnityEngine.Random.Range(0, 2) == 0)
                x = UnityEngine.Random.Range(100, 200);
            

            imgE.transform.localPosition = new Vector3(x, UnityEngine.Random.Range(-100.5f, 100.5f), 0);

            imgE.SetNativeSize();

            // The box collider is sized to the image's native size in UI units.
            imgE.gameObject.GetComponent<BoxCollider2D>().size = new Vector3(imgE.rectTransform.sizeDelta.x, imgE.rectTransform.sizeDelta.y, 0);
        }
    }
}
