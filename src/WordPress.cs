using System.Collections;
using System.Text.Json;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Loads the site's posts feed from url once, at Start: a JSON array of objects named as WPPost's
/// fields. ready turns true when it has loaded; a feed that fails to load leaves it false.
/// </summary>
[System.Serializable]
public class WordPress : MonoBehaviour {

	public string url;
	public bool ready = false;

	private WPPost[] _posts;

	public void Start () {
		StartCoroutine(loadPosts());
	}

	public IEnumerator loadPosts () {
		WWW loader = new WWW(url);
		yield return loader;

		if(string.IsNullOrEmpty(loader.error)) {
			_posts = JsonSerializer.Deserialize<WPPost[]>(loader.text, new JsonSerializerOptions { IncludeFields = true });
			ready = true;
		}
	}

	/// <summary>
	/// The posts of that place and slot, in feed order, in a new array.
	/// </summary>
	public Array getPosts (string place, string slot) {
		Array posts = new Array();
		foreach(WPPost post in _posts) {
			if(post.place == place && post.slot == slot)
				posts.Push(post);
		}
		return posts;
	}
}
