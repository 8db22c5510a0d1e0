using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The TV that the inventory sends memories to: it keeps them and shows the last one's icon.
/// </summary>
[System.Serializable]
public class TVScript : MonoBehaviour {

	public Array memorias = new Array();

	public void addMemory (WPPost post) {
		memorias.Push(post);
		StartCoroutine(mostraIcone(post));
	}

	public IEnumerator mostraIcone (WPPost post) {
		WWW loader = new WWW(post.memoryIcon);
		yield return loader;

		if(string.IsNullOrEmpty(loader.error))
			renderer.material.mainTexture = loader.texture;
	}
}
