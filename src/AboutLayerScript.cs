using UnityEngine;

/// <summary>
/// The about layer; ContentSplashScript keeps canShow false while the start screen shows.
/// </summary>
[System.Serializable]
public class AboutLayerScript : MonoBehaviour {

	public bool canShow;
}
