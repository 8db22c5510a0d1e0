// Plays the scene frame by frame as a player would, printing after each step what the scripts
// did. Start: dotnet run --project example -- <feed url>
using System;
using System.Linq;
using UnityEngine;

// Exactly one argument, the feed URL, is taken; anything else prints the usage and exits with 2.
if (args.Length != 1)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- <feed url>");
	return 2;
}
// Building the scene resets the engine, so the clock starts at 0 and only this scene's objects get
// frames.
Scene scene = new Scene(args[0]);
ContentSplashScript splash = scene.splash;
inventarioScript inventario = scene.inventario;

// The first frame calls Start on every enabled behaviour, which sets WordPress downloading the
// feed.
Engine.Step(0.1f);
Console.WriteLine("Start screen shown: " + scene.startScreen.active + Controls());
// Waits at most 100 frames (10 s of game time) and prints whether the feed loaded; a failed
// download prints False.
Console.WriteLine("Feed ready: " + scene.StepUntil(() => scene.wordPress.ready, 100));
splash.startMe();
Engine.Step(0.1f);
Console.WriteLine("startMe, start screen shown: " + scene.startScreen.active + Controls());

// Waits, up to 300 frames, until every graffiti and card is either hidden or has a texture, so the
// prison is printed after its media have come in.
scene.StepUntil(() => scene.grafites.Concat(scene.fichas).All(o => !o.renderer.enabled || o.renderer.material.mainTexture != null));
scene.prisao.startRunning();
float entered = Time.time;
Engine.Step(0.1f);
Console.WriteLine("Entered the prison (startRunning):");
foreach (GameObject grafite in scene.grafites)
	Console.WriteLine("  " + grafite.name + ": " + Shows(grafite));
foreach (GameObject ficha in scene.fichas)
{
	Light light = ficha.GetComponent(typeof(Light)) as Light;
	FichaPrisaoScript card = ficha.GetComponent(typeof(FichaPrisaoScript)) as FichaPrisaoScript;
	Console.WriteLine("  " + ficha.name + ": " + Shows(ficha) + ", light " + (light.enabled ? light.color.ToString() : "off") + ", id " + card.myID + ", touchable " + card.running);
}
Console.Write("Drip:");
// Four frames of 0.6 s each, printing the drip's texture name after every one.
for (int i = 0; i < 4; i++)
{
	Engine.Step(0.6f);
	Console.Write(" " + scene.gota.renderer.material.mainTexture.name);
}
Console.WriteLine();
Console.WriteLine("Bucket " + scene.balde.renderer.enabled + ", key " + scene.chave.renderer.enabled + " after " + (Time.time - entered).ToString("0.0") + " s");
// Plays on until the key shows, at most 300 frames or 30 s of game time.
scene.StepUntil(() => scene.chave.renderer.enabled);
Console.WriteLine("Bucket " + scene.balde.renderer.enabled + ", drip " + scene.gota.renderer.enabled + ", key " + scene.chave.renderer.enabled + " after " + (Time.time - entered).ToString("0.0") + " s (tempoPrisao " + scene.prisao.tempoPrisao + ")");

// Each card is touched with the player's CharacterController as the collider; FichaPrisaoScript
// reports its id only while running is set.
foreach (GameObject ficha in scene.fichas)
	(ficha.GetComponent(typeof(FichaPrisaoScript)) as FichaPrisaoScript).OnTriggerEnter(splash.ccontroller);
Console.WriteLine("Touched every card: " + Memories());
// After stopRunning, ficha1 is touched again; comparing the two Memories lines shows whether that
// touch still added a post.
scene.prisao.stopRunning();
(scene.fichas[0].GetComponent(typeof(FichaPrisaoScript)) as FichaPrisaoScript).OnTriggerEnter(splash.ccontroller);
Console.WriteLine("Left the prison (stopRunning), touched ficha1: " + Memories());

Console.WriteLine("Buttons: " + string.Join(", ", Engine.buttonLabels));
scene.Press(Scene.memoriasButton);
// The condition never holds, so this always plays exactly 50 frames, which gives the memory icons
// time to download.
scene.StepUntil(() => false, 50);
Console.WriteLine("Clicked Memórias, vendoMemorias " + scene.memoria.vendoMemorias + ", grid:");
foreach (GameObject slot in scene.memos)
	Console.WriteLine("  " + slot.name + ": " + (slot.active ? (slot.guiTexture.texture.name + ", post " + (slot.GetComponent(typeof(memo)) as memo).memoria.id) : "empty"));
// ToList fixes the slots to visit before any of them is clicked.
foreach (GameObject slot in scene.memos.Where(m => m.active).ToList())
{
	Open(slot);
	scene.Click(scene.oneClose);
	Console.WriteLine("    closed, grid shown: " + scene.gridClose.transform.parent.gameObject.active);
}

if (scene.memos[0].active)
{
	Open(scene.memos[0]);
	// The flag is set directly to put the player by the TV, then a frame is played so the
	// inventory can draw its button.
	inventario.interacaoComMemo = true;
	Engine.Step(0.1f);
	Console.WriteLine("By the TV, buttons: " + string.Join(", ", Engine.buttonLabels));
	// With the 1024 by 768 screen, memoriaButton is Rect(437, 640, 150, 50), so Press clicks
	// screen point (512, 103).
	scene.Press(Scene.memoriaButton);
	scene.StepUntil(() => scene.tv.renderer.material.mainTexture != null, 100);
	Console.WriteLine("Clicked Enviar memória, TV holds " + scene.tvScript.memorias.length + " memory, post " + (scene.tvScript.memorias[0] as WPPost).id + ", shows " + Describe(scene.tv.renderer.material.mainTexture));
	inventario.interacaoComMemo = false;
	inventario.colisaoComPlayer = true;
	Engine.Step(0.1f);
	Console.WriteLine("By another player, buttons: " + string.Join(", ", Engine.buttonLabels));
	scene.Press(Scene.memoriaButton);
	Console.WriteLine("Clicked Receber memória: " + Memories());
	inventario.colisaoComPlayer = false;
	scene.Click(scene.oneClose);
}
else
	Console.WriteLine("No memory in the grid to send or receive");
scene.Click(scene.gridClose);
Engine.Step(0.1f);
Console.WriteLine("Closed the grid: shown " + scene.gridClose.transform.parent.gameObject.active + ", vendoMemorias " + scene.memoria.vendoMemorias + ", buttons: " + string.Join(", ", Engine.buttonLabels));
return 0;

string Controls()
{
	return "; mouse look " + splash.mouselook.enabled + ", camera look " + splash.cmouselook.enabled + ", motor " + splash.cmotor.canControl
		+ ", controller " + splash.ccontroller.enabled + ", memories " + scene.memoria.canShow + ", about layer " + splash.aboutLayer.canShow;
}

// Lists the ids of the player's memories in the order they were added; with none it gives "0
// memories (posts)".
string Memories()
{
	string ids = "";
	for (int i = 0; i < scene.memoria.memorias.length; i++)
		ids += " " + (scene.memoria.memorias[i] as WPPost).id;
	return scene.memoria.memorias.length + " memories (posts" + ids + ")";
}

string Shows(GameObject shown)
{
	return shown.renderer.enabled ? Describe(shown.renderer.material.mainTexture) : "hidden";
}

string Describe(Texture texture)
{
	// MovieTexture is tried first because it is itself a Texture; a null texture prints as
	// nothing.
	MovieTexture movie = texture as MovieTexture;
	if (movie != null)
		return "video " + movie.name + (movie.isPlaying ? " playing" : " not playing") + (movie.loop ? ", looping" : "");
	return texture == null ? "nothing" : "picture " + texture.name;
}

// Clicks a grid slot, waits up to 50 frames for the content panel to get a texture and plays one
// more frame before printing the panel, its sound and whether the grid shows.
void Open(GameObject slot)
{
	scene.Click(slot);
	scene.StepUntil(() => scene.conteudo.guiTexture.texture != null, 50);
	Engine.Step(0.1f);
	AudioSource sound = scene.conteudo.audio;
	Console.WriteLine("  opened " + slot.name + ": " + Describe(scene.conteudo.guiTexture.texture) + ", sound "
		+ (sound.isPlaying ? "playing " + sound.clip.name : "off") + ", grid shown: " + scene.gridClose.transform.parent.gameObject.active);
}
