/*
 * Loads feeds of prison posts into a Scene and checks how Prisao sets up the graffiti and cards,
 * how the drip and key run on the clock, and when touching a card adds its post to the player.
 * Loaded plays frames until the feed has gone through. The clock tests use an empty feed and drive
 * time with large frames.
 */
using UnityEngine;
using Xunit;

public class PrisonTests
{
	private static Scene Loaded(string posts)
	{
		Scene scene = new Scene(new Site(posts).feed);
		// ficha7 has no post in these feeds, so it is hidden once loadData has gone through.
		Assert.True(scene.StepUntil(() => !scene.fichas[6].renderer.enabled));
		Engine.Step(0.1f);
		return scene;
	}

	private static FichaPrisaoScript Card(GameObject ficha)
	{
		return ficha.GetComponent(typeof(FichaPrisaoScript)) as FichaPrisaoScript;
	}

	[Fact]
	public void GraffitiShowTheirPictureOrVideoOrHide()
	{
		Scene scene = Loaded("""
			{"place": "prisao", "slot": "picha1", "picture": "{media}pic.png"},
			{"place": "prisao", "slot": "picha2", "video": "{media}vid.ogv", "picture": "{media}pic.png"},
			{"place": "prisao", "slot": "picha4", "video": "{media}missing.ogv"},
			{"place": "prisao", "slot": "picha5"}
			""");

		Assert.EndsWith("pic.png", scene.grafites[0].renderer.material.mainTexture.name);
		MovieTexture movie = scene.grafites[1].renderer.material.mainTexture as MovieTexture;
		Assert.True(scene.StepUntil(() => movie.isPlaying));
		Assert.True(movie.loop);
		// picha3 has no post, so graffiti three is hidden; the missing video never plays, and a
		// post with no media hides graffiti five.
		Assert.False(scene.grafites[2].renderer.enabled);
		Assert.False((scene.grafites[3].renderer.material.mainTexture as MovieTexture).isPlaying);
		Assert.False(scene.grafites[4].renderer.enabled);
	}

	[Fact]
	public void CardsGlowByStateAndACardWithNoPictureIsHiddenWithItsLightOff()
	{
		Scene scene = Loaded("""
			{"id": 21, "place": "prisao", "slot": "ficha1", "state": "encontro", "picture": "{media}pic.png"},
			{"id": 22, "place": "prisao", "slot": "ficha2", "state": "desencontro", "picture": "{media}pic.png"},
			{"id": 23, "place": "prisao", "slot": "ficha3", "state": "espera", "picture": "{media}pic.png"},
			{"id": 24, "place": "prisao", "slot": "ficha4", "state": "encontro"}
			""");

		// The state picks the light colour: encontro gives red, desencontro blue and espera gray.
		Assert.Equal(Color.red, (scene.fichas[0].GetComponent(typeof(Light)) as Light).color);
		Assert.Equal(Color.blue, (scene.fichas[1].GetComponent(typeof(Light)) as Light).color);
		Assert.Equal(Color.gray, (scene.fichas[2].GetComponent(typeof(Light)) as Light).color);
		Assert.Equal(22, Card(scene.fichas[1]).myID);
		Assert.EndsWith("pic.png", scene.fichas[2].renderer.material.mainTexture.name);
		// ficha4 has a post but no picture, so the card hides and its light goes out.
		Assert.False(scene.fichas[3].renderer.enabled);
		Assert.False((scene.fichas[3].GetComponent(typeof(Light)) as Light).enabled);
	}

	[Fact]
	public void TheKeyShowsOnlyAfterTempoPrisaoOfRunning()
	{
		Scene scene = new Scene(new Site("").feed);
		Engine.Step(0.1f);
		// Twenty seconds pass before startRunning; the key must still wait tempoPrisao from
		// startRunning.
		Engine.Step(20f);
		scene.prisao.startRunning();
		Assert.True(scene.balde.renderer.enabled && scene.gota.renderer.enabled);
		Assert.False(scene.chave.renderer.enabled);

		// The key is still hidden half a second before tempoPrisao and shown half a second after,
		// with the bucket and drip gone.
		Engine.Step(scene.prisao.tempoPrisao - 0.5f);
		Assert.False(scene.chave.renderer.enabled);
		Engine.Step(1f);
		Assert.True(scene.chave.renderer.enabled);
		Assert.False(scene.balde.renderer.enabled || scene.gota.renderer.enabled);

		// Restarting after the key has shown keeps the key up and the bucket hidden.
		scene.prisao.stopRunning();
		scene.prisao.startRunning();
		Assert.True(scene.chave.renderer.enabled);
		Assert.False(scene.balde.renderer.enabled);
	}

	[Fact]
	public void TheDripShowsItsFramesInTurn()
	{
		Scene scene = new Scene(new Site("").feed);
		Engine.Step(0.1f);
		string frames = "";
		for (int i = 0; i < 6; i++)
		{
			// Each 0.6 s frame moves the drip on by one texture; after gota5 it wraps back to
			// gota1.
			Engine.Step(0.6f);
			frames += scene.gota.renderer.material.mainTexture.name + " ";
		}
		Assert.Equal("gota1 gota2 gota3 gota4 gota5 gota1 ", frames);
	}

	[Fact]
	public void TouchingAShownCardWhileRunningAddsItsPost()
	{
		Scene scene = Loaded("""
			{"id": 31, "place": "prisao", "slot": "ficha1", "picture": "{media}pic.png"},
			{"id": 32, "place": "prisao", "slot": "ficha2"}
			""");
		Collider player = scene.splash.ccontroller;

		Card(scene.fichas[0]).OnTriggerEnter(player);
		// Before startRunning, a touch adds nothing.
		Assert.Equal(0, scene.memoria.memorias.length);

		scene.prisao.startRunning();
		Card(scene.fichas[0]).OnTriggerEnter(player);
		// ficha2 has no picture, so touching it adds no post; only post 31 is added.
		Card(scene.fichas[1]).OnTriggerEnter(player);
		Assert.Equal(1, scene.memoria.memorias.length);
		Assert.Equal(31, (scene.memoria.memorias[0] as WPPost).id);

		scene.prisao.stopRunning();
		// After stopRunning, a touch adds nothing.
		Card(scene.fichas[0]).OnTriggerEnter(player);
		Assert.Equal(1, scene.memoria.memorias.length);
	}
}
