using UnityEngine;

public class GameManager : MonoBehaviour {
    public static string nextLevelname;

    /// <summary>
    /// Shows the scene's mini loading, which loads nextLevelname when its count ends.
    /// </summary>
    public static void LoadLevel(string name)
    {
        nextLevelname = name;
        MiniLoadingScript miniLoading = FindObjectOfType(typeof(MiniLoadingScript)) as MiniLoadingScript;
        miniLoading.Call();
        miniLoading.StartCoroutine(miniLoading.CallTimeCount());
    }
}
