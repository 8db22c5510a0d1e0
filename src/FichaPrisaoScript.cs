using UnityEngine;

/// <summary>
/// A record card of the prison, beside its Light. Prisao hands in collisionCall and sets myID and
/// running; a touch while running reports the card's post id.
/// </summary>
[System.Serializable]
public class FichaPrisaoScript : MonoBehaviour {

	public System.Action<int> collisionCall;
	public int myID;
	public bool running;

	public void setLightColor (Color color) {
		(GetComponent(typeof(Light)) as Light).color = color;
	}

	public void OnTriggerEnter (Collider other) {
		if(running)
			collisionCall(myID);
	}
}
