/*
 * Tests loading a feed served by a Site. The loader is not ready at first and becomes ready only
 * as the scene steps. getPosts then matches both place and slot and keeps feed order. A feed that
 * fails to load never becomes ready.
 */
using UnityEngine;
using UnityScript.Lang;
using Xunit;

public class WordPressTests
{
	[Fact]
	public void ReadyOnceLoadedAndGetPostsAnswersByPlaceAndSlotInFeedOrder()
	{
		Scene scene = new Scene(new Site("""
			{"id": 1, "place": "prisao", "slot": "ficha1"}, {"id": 2, "place": "prisao", "slot": "ficha2"},
			{"id": 3, "place": "patio", "slot": "ficha1"}, {"id": 4, "place": "prisao", "slot": "ficha1"}
			""").feed);
		Assert.False(scene.wordPress.ready);
		Assert.True(scene.StepUntil(() => scene.wordPress.ready));

		// Posts 1 and 4 match prisao and ficha1. Post 2 differs in slot and post 3 in place.
		Array posts = scene.wordPress.getPosts("prisao", "ficha1");
		Assert.Equal(2, posts.length);
		Assert.Equal(1, (posts[0] as WPPost).id);
		Assert.Equal(4, (posts[1] as WPPost).id);
		Assert.Equal(0, scene.wordPress.getPosts("prisao", "picha1").length);
	}

	[Fact]
	public void AFeedThatFailsToLoadLeavesReadyFalse()
	{
		// missing.json is never written, so this URL points at no file and the load fails.
		Scene scene = new Scene(new Site("").Url("missing.json"));
		Assert.False(scene.StepUntil(() => scene.wordPress.ready, 30));
	}
}
