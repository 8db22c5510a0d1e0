using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The player's memories. While canShow and the inventory is closed, a "Memórias" button opens the
/// inventory on them; the inventory's close button clears vendoMemorias.
/// </summary>
[System.Serializable]
public class GerenciadorMemoria : MonoBehaviour {

	public bool canShow;
	public bool vendoMemorias;
	public inventarioScript inventario;
	public Array memorias = new Array();

	public void adicionaMemoria (WPPost post) {
		memorias.Push(post);
	}

	public void OnGUI () {
		if(canShow && !vendoMemorias && GUI.Button(new Rect(10, 10, 150, 50), "Memórias")) {
			vendoMemorias = true;
			inventario.mandaMemos(memorias);
			inventario.precisaAtualizar = true;
			inventario.displayAberto = true;
		}
	}
}
