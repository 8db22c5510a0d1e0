/*
 * Drives the memory inventory through a Scene: memories are added to the player, the Memórias
 * button opens the grid, thumbnails are clicked and close buttons pressed, and the tests check the
 * slots, the content panel, its sound and the TV. Grid and Opened are the shared setup, and each
 * waits through frames for downloads. Every test builds its own Scene through Grid, which resets
 * the engine, and Memory makes a post with an icon URL and a picture URL taken from _site.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MemoriesTests
{
	private Site _site = new Site("");

	/// <summary>Starts the game with these memories and opens the grid with the "Memórias" button.</summary>
	private Scene Grid(params WPPost[] memories)
	{
		Scene scene = new Scene(_site.feed);
		Engine.Step(0.1f);
		// Before startMe the Memórias button is not drawn; after startMe, with the memories added,
		// it is.
		Assert.DoesNotContain("Memórias", Engine.buttonLabels);
		scene.splash.startMe();
		foreach (WPPost memory in memories)
			scene.memoria.adicionaMemoria(memory);
		Engine.Step(0.1f);
		Assert.Contains("Memórias", Engine.buttonLabels);

		scene.Press(Scene.memoriasButton);
		Assert.True(scene.memoria.vendoMemorias);
		// Waits until the last memory's slot is shown, so callers must pass at least one memory.
		Assert.True(scene.StepUntil(() => scene.memos[memories.Length - 1].active));
		return scene;
	}

	private Scene Opened(Scene scene, int slot)
	{
		scene.Click(scene.memos[slot]);
		// vendoUmaMemo is set in the very frame of the click, before any media has loaded.
		Assert.True(scene.inventario.vendoUmaMemo);
		Assert.True(scene.StepUntil(() => scene.conteudo.guiTexture.texture != null));
		Engine.Step(0.1f);
		return scene;
	}

	private WPPost Memory(string icon)
	{
		return new WPPost { memoryIcon = _site.Url(icon), memoryPicture = _site.Url("pic.png") };
	}

	[Fact]
	public void MemoriasOpensTheGridWithTheIconsInOrderAndAFailedIconLeavesItsSlotEmpty()
	{
		// missing.png fails to download, so slot 2 stays empty while the third memory still lands
		// in slot 3 and only two are counted.
		WPPost first = Memory("icon.png"), third = Memory("icon.png");
		Scene scene = Grid(first, Memory("missing.png"), third);

		Assert.DoesNotContain("Memórias", Engine.buttonLabels);
		Assert.Same(first, (scene.memos[0].GetComponent(typeof(memo)) as memo).memoria);
		Assert.EndsWith("icon.png", scene.memos[0].guiTexture.texture.name);
		Assert.False(scene.memos[1].active);
		Assert.Same(third, (scene.memos[2].GetComponent(typeof(memo)) as memo).memoria);
		Assert.Equal(2, scene.inventario.numMemosDisplay);
	}

	[Fact]
	public void AThumbnailOpensItsFirstMediaAndTheCloseButtonsGoBackToTheGridAndCloseIt()
	{
		WPPost video = Memory("icon.png");
		video.memoryVideo = _site.Url("vid.ogv");
		WPPost audio = new WPPost { memoryIcon = _site.Url("icon.png"), memoryAudio = _site.Url("snd.ogg"), picture = _site.Url("pic.png") };
		WPPost plain = new WPPost { memoryIcon = _site.Url("icon.png"), picture = _site.Url("pic.png") };
		Scene scene = Grid(video, audio, plain);
		GameObject grid = scene.gridClose.transform.parent.gameObject, one = scene.oneClose.transform.parent.gameObject;

		Opened(scene, 0);
		Assert.True(one.active);
		Assert.False(grid.active);
		MovieTexture movie = scene.conteudo.guiTexture.texture as MovieTexture;
		// A video memory plays the movie and its sound together.
		Assert.True(movie.isPlaying && scene.conteudo.audio.isPlaying);
		scene.Click(scene.oneClose);
		Assert.True(grid.active && scene.inventario.vendoTodasMemo);
		Assert.False(one.active);

		Opened(scene, 1);
		Assert.EndsWith("snd.ogg", scene.conteudo.audio.clip.name);
		Assert.True(scene.conteudo.audio.isPlaying);
		// A memory with only sound shows its icon in the panel; one with neither video nor sound
		// shows its picture.
		Assert.EndsWith("icon.png", scene.conteudo.guiTexture.texture.name);
		scene.Click(scene.oneClose);

		Opened(scene, 2);
		Assert.EndsWith("pic.png", scene.conteudo.guiTexture.texture.name);
		scene.Click(scene.oneClose);

		scene.Click(scene.gridClose);
		Assert.False(grid.active || scene.inventario.displayAberto || scene.memoria.vendoMemorias);
		Engine.Step(0.1f);
		Assert.Contains("Memórias", Engine.buttonLabels);
	}

	[Fact]
	public void AClickOnMediaStillLoadingIsIgnoredAndAClosedMemorysLateDownloadLeavesTheNextAlone()
	{
		WPPost slowVideo = Memory("icon.png");
		slowVideo.memoryVideo = _site.Url("slow.ogv");
		// A named pipe: the video's download lasts until the test closes its end.
		string pipe = new Uri(slowVideo.memoryVideo).LocalPath;
		// Opening the FIFO for both reading and writing does not block, and the file read that WWW
		// makes waits until this end is closed.
		Process.Start("mkfifo", pipe).WaitForExit();
		FileStream download = new FileStream(pipe, FileMode.Open, FileAccess.ReadWrite);
		WPPost audio = new WPPost { memoryIcon = _site.Url("icon.png"), memoryAudio = _site.Url("snd.ogg") };
		Scene scene = Grid(slowVideo, audio, Memory("icon.png"));
		// The engine writes script exceptions to standard error, so it is captured to show that
		// none were thrown.
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);

		// The content panel is clicked while its media still load; the test asserts that this
		// causes no error.
		scene.Click(scene.memos[1]);
		scene.Click(scene.conteudo);
		scene.Click(scene.oneClose);
		scene.Click(scene.memos[0]);
		scene.Click(scene.conteudo);
		scene.Click(scene.oneClose);
		scene.Click(scene.memos[2]);
		Assert.True(scene.StepUntil(() => scene.conteudo.guiTexture.texture != null && scene.conteudo.guiTexture.texture.name.EndsWith("pic.png")));
		// Only now does the video download end; the 50 frames check that the late video is not
		// shown over the third memory.
		download.Close();
		Assert.False(scene.StepUntil(() => scene.conteudo.guiTexture.texture is MovieTexture, 50));
		Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void EnviarGivesTheTVTheOpenMemoryAndReceberAddsItToThePlayer()
	{
		WPPost memory = Memory("icon.png");
		Scene scene = Opened(Grid(memory), 0);

		scene.inventario.interacaoComMemo = true;
		Engine.Step(0.1f);
		scene.Press(Scene.memoriaButton);
		Assert.Same(memory, scene.tvScript.memorias[0]);
		Assert.True(scene.StepUntil(() => scene.tv.renderer.material.mainTexture != null));
		Assert.EndsWith("icon.png", scene.tv.renderer.material.mainTexture.name);

		scene.inventario.interacaoComMemo = false;
		scene.inventario.colisaoComPlayer = true;
		scene.Press(Scene.memoriaButton);
		// Receiving adds the open memory to the player again, after the one already there.
		Assert.Equal(2, scene.memoria.memorias.length);
		Assert.Same(memory, scene.memoria.memorias[1]);
	}
}
