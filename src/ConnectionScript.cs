using UnityEngine;

/// <summary>
/// Who is playing and how: the scripts act only while thePlayer is set and mode is "alone".
/// </summary>
[System.Serializable]
public class ConnectionScript : MonoBehaviour {

	public GameObject thePlayer;
	public string mode;
}
