using UnityEngine;

/// <summary>
/// The prison's key; Prisao.startRunning hands it the player.
/// </summary>
[System.Serializable]
public class ChavePrisao : MonoBehaviour {

	public GameObject thePlayer;
}
