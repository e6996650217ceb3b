/*
 * One foot whose sprite texture is seeded at Start from the shared original texture and can later
 * be overwritten pixel by pixel from another foot. Clicking a foot makes it the current one,
 * copies it onto the shared big foot and enables the big foot's decoration colliders, then toggles
 * between the all and per views. CopyFeet goes through UpdateFeetWithEdit, which replaces the
 * texture pixels and the mini edit sprite, clones the source's decoration subtree and destroys
 * this foot's old one.
 */
using UnityEngine;

public class Feet : MonoBehaviour {
  

    public GameObject checker;
    [HideInInspector]
    public SpriteRenderer mySr;
    public SpriteRenderer myMiniEdit;
    public SpriteRenderer myMiniStatic;
    public Transform minithingOnThis;

    void Awake()
    {
        // This is cached in Awake so that Start, and copy calls made from other objects, can rely
        // on it.
        mySr = GetComponent<SpriteRenderer>();
    }
	
    void Start () {
        Texture2D newTex = mySr.sprite.texture;

        // The sprite's own texture object is written to, so any other sprite sharing that texture
        // shows the same pixels.
        TextManager.CopyText(GamePlayManager.origilMongChan, newTex);

        newTex.Apply();

        mySr.sprite = Sprite.Create(newTex, new Rect(0, 0, newTex.width, newTex.height), new Vector2(0.5f, 0.5f));
	}
	
	// Update is called once per frame
	void Update () {
        // While the checker object is active the collider stays off and the foot cannot be
        // clicked; the collider comes back once the checker is inactive.
        if (checker != null)
        {
            if (checker.activeSelf)
            {
                if (collider2D.enabled)
                    collider2D.enabled = false;
            }
            else
            {
                if (!collider2D.enabled)
                    collider2D.enabled = true;
            }
        }
	}

    public void CopyFeet(Feet start)
    {
        Debug.Log(this.gameObject.name + " cop from " + start.gameObject.name); 

        UpdateFeetWithEdit(start.mySr, start.myMiniEdit, start.minithingOnThis);

        if (myMiniStatic != null)
            myMiniStatic.enabled = false;
    }

    public void UpdateFeetWithEdit(SpriteRenderer BigSprite, SpriteRenderer miniSprite, Transform miniThings)
    {
        Texture2D sourceTex = BigSprite.sprite.texture;

        Texture2D outputTex = mySr.sprite.texture;

        // The loop bounds come from the source texture, so the output texture must be at least as
        // large as the source.
        for (int i = 0; i < sourceTex.width; i++)
        {
            for (int j = 0; j < sourceTex.height; j++)
            {
                outputTex.SetPixel(i, j, sourceTex.GetPixel(i, j));
            }
        }

        outputTex.Apply();

        myMiniEdit.sprite = miniSprite.sprite;
        myMiniEdit.transform.localScale = miniSprite.transform.localScale;
        myMiniEdit.transform.localPosition = miniSprite.transform.localPosition;

        // The source's decoration subtree is cloned rather than moved, so the source keeps its own
        // copy; this foot's previous subtree is destroyed and the reference is switched to the
        // clone.
        GameObject temp = (GameObject)Instantiate(miniThings.gameObject, minithingOnThis.transform.position, minithingOnThis.rotation);
        temp.transform.parent = this.transform;
        temp.transform.localPosition = miniThings.transform.localPosition;
        temp.transform.localScale = miniThings.transform.localScale;

        Destroy(minithingOnThis.gameObject);

        minithingOnThis = temp.transform;
        minithingOnThis.name = "MiniThings";
    }

    public void changeStaticSprite(Sprite s)
    {
        if (s != null)
        {
            myMiniStatic.sprite = s;
            myMiniStatic.enabled = true;
        }
        else
        {
            myMiniStatic.enabled = false;
        }
    }

    public void OnMouseDown()
    {
        Debug.Log("Zoo");
        GamePlayManager.currentFeet = this;
        GamePlayManager.BigFoot.CopyFeet(this);

        // Decorations on the big foot get their colliders enabled so that they can be picked and
        // edited there.
        foreach (Transform i in GamePlayManager.BigFoot.minithingOnThis)
        {
            i.collider2D.enabled = true;
        }

        if (GamePlayManager.isAll)
            GamePlayManager.ShowPer();
        else
            GamePlayManager.ShowAll();
    }
}
