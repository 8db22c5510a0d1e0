// The scene as Unity would hold it: the objects named as the scripts look them up, their
// components, and the public fields the Inspector would set. Building one drops the last one.
using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// Builds the objects in the shape the scripts expect, wiring by hand every reference the Inspector
/// would set, and offers the frame-playing and clicking helpers that Program and the tests use to
/// drive it.
/// </summary>
public class Scene
{
	/// <summary>Where inventarioScript and GerenciadorMemoria draw their buttons (GUI space).</summary>
	public static readonly Rect memoriasButton = new Rect(10, 10, 150, 50);
	/// <summary>
	/// With Screen at 1024 by 768 this is Rect(437, 640, 150, 50): centred across and five sixths
	/// of the way down, in GUI space.
	/// </summary>
	public static readonly Rect memoriaButton = new Rect(Screen.width / 2 - 75, 5 * Screen.height / 6, 150, 50);

	public GameObject player, startScreen, forgotten, tv, chave, balde, gota, gridClose, oneClose, conteudo;
	/// <summary>
	/// The sizes match Prisao's fields grafite1 to grafite6 and ficha1 to ficha7, and the seven
	/// memo slots of the grid.
	/// </summary>
	public GameObject[] grafites = new GameObject[6], fichas = new GameObject[7], memos = new GameObject[7];
	public WordPress wordPress;
	public ContentSplashScript splash;
	public GerenciadorMemoria memoria;
	public inventarioScript inventario;
	public TVScript tvScript;
	public Prisao prisao;

	public Scene(string feedUrl)
	{
		// Reset clears every GameObject, so the objects of an earlier Scene stop getting frames,
		// and sets the clock back to 0.
		Engine.Reset();

		wordPress = new GameObject("WordPress").AddComponent<WordPress>();
		wordPress.url = feedUrl;
		ConnectionScript connection = new GameObject("conexao").AddComponent<ConnectionScript>();
		connection.mode = "alone";

		player = new GameObject("Player");
		connection.thePlayer = player;
		GameObject camera = new GameObject("Main Camera");
		camera.transform.parent = player.transform;
		memoria = player.AddComponent<GerenciadorMemoria>();

		GameObject inventory = new GameObject("inventario");
		inventario = inventory.AddComponent<inventarioScript>();
		inventario.conexao = connection.gameObject;
		inventario.WPConn = wordPress;
		memoria.inventario = inventario;
		// Each close button is a child of its panel's parent object, todasMemo or umaMemo; Program
		// reads gridClose.transform.parent to learn whether the grid is shown.
		GameObject todasMemo = Child(inventory, "todasMemo");
		gridClose = Panel(todasMemo, "botao_fechar", new Rect(900, 680, 64, 64));
		for (int i = 0; i < memos.Length; i++)
		{
			// The slots sit in one row 130 pixels apart: memo1 spans x 40 to 160 and memo7 spans x
			// 820 to 940, all at y 400 to 520 in screen pixels.
			memos[i] = Panel(todasMemo, "memo" + (i + 1), new Rect(40 + i * 130, 400, 120, 120));
			memos[i].AddComponent<memo>();
		}
		GameObject umaMemo = Child(inventory, "umaMemo");
		oneClose = Panel(umaMemo, "botao_fechar", new Rect(820, 680, 64, 64));
		conteudo = Panel(umaMemo, "conteudo", new Rect(262, 200, 500, 400));
		conteudo.AddComponent<AudioSource>();

		startScreen = new GameObject("startScreen");
		forgotten = new GameObject("forgotten");
		splash = new GameObject("splash").AddComponent<ContentSplashScript>();
		splash.startScreen = startScreen;
		splash.forgotten = forgotten;
		splash.mouselook = player.AddComponent<MouseLook>();
		splash.cmouselook = camera.AddComponent<MouseLook>();
		splash.cmotor = player.AddComponent<CharacterMotor>();
		splash.inputController = player.AddComponent<FPSInputController>();
		splash.ccontroller = player.AddComponent<CharacterController>();
		splash.memoria = memoria;
		splash.aboutLayer = new GameObject("aboutLayer").AddComponent<AboutLayerScript>();

		tv = new GameObject("TV");
		tv.AddComponent<Renderer>();
		tvScript = tv.AddComponent<TVScript>();

		GameObject room = new GameObject("prisao");
		prisao = room.AddComponent<Prisao>();
		prisao.WPConn = wordPress;
		prisao.connection = connection.gameObject;
		for (int i = 0; i < grafites.Length; i++)
			grafites[i] = Shown(room, "grafite" + (i + 1));
		for (int i = 0; i < fichas.Length; i++)
		{
			fichas[i] = Shown(room, "ficha" + (i + 1));
			fichas[i].AddComponent<Light>();
			fichas[i].AddComponent<FichaPrisaoScript>();
		}
		prisao.grafite1 = grafites[0]; prisao.grafite2 = grafites[1]; prisao.grafite3 = grafites[2];
		prisao.grafite4 = grafites[3]; prisao.grafite5 = grafites[4]; prisao.grafite6 = grafites[5];
		prisao.ficha1 = fichas[0]; prisao.ficha2 = fichas[1]; prisao.ficha3 = fichas[2]; prisao.ficha4 = fichas[3];
		prisao.ficha5 = fichas[4]; prisao.ficha6 = fichas[5]; prisao.ficha7 = fichas[6];
		prisao.balde = balde = Shown(room, "balde");
		prisao.gota = gota = Shown(room, "gota");
		prisao.chave = chave = Shown(room, "chave");
		chave.AddComponent<ChavePrisao>();
		// These are the drip's five frames, named so that a printout can tell which one is shown.
		prisao.texturaGota1 = new Texture { name = "gota1" };
		prisao.texturaGota2 = new Texture { name = "gota2" };
		prisao.texturaGota3 = new Texture { name = "gota3" };
		prisao.texturaGota4 = new Texture { name = "gota4" };
		prisao.texturaGota5 = new Texture { name = "gota5" };
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	private static GameObject Panel(GameObject parent, string name, Rect screen)
	{
		GameObject panel = Child(parent, name);
		panel.AddComponent<GUITexture>().pixelInset = screen;
		return panel;
	}

	private static GameObject Shown(GameObject parent, string name)
	{
		GameObject shown = Child(parent, name);
		shown.AddComponent<Renderer>();
		return shown;
	}

	/// <summary>Plays frames of 0.1 s, giving the downloads time, until done holds or frames run out.</summary>
	public bool StepUntil(Func<bool> done, int frames = 300)
	{
		// done is checked before each frame and once more at the end, so the result is true when
		// the last frame made it hold; with frames at 0 it only checks.
		for (int i = 0; i < frames && !done(); i++)
		{
			Engine.Step(0.1f);
			// Game time moves 0.1 s per frame whatever the wall clock does; the 10 ms real pause
			// gives the background downloads of WWW time to finish.
			Thread.Sleep(10);
		}
		return done();
	}

	/// <summary>Clicks the middle of a GUITexture, then plays that frame.</summary>
	public void Click(GameObject panel)
	{
		// pixelInset is already in screen pixels, so its centre is clicked as it stands:
		// conteudo's Rect(262, 200, 500, 400) is clicked at (512, 400).
		Rect r = panel.guiTexture.pixelInset;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
		Engine.Step(0.1f);
	}

	/// <summary>Clicks the middle of a GUI button's rectangle, then plays that frame.</summary>
	public void Press(Rect button)
	{
		// GUI rectangles have their origin at the top left, so y is flipped: memoriasButton's
		// centre (85, 35) becomes screen point (85, 733), which GUI.Button flips back to 35.
		Engine.Click(button.x + button.width / 2, Screen.height - (button.y + button.height / 2));
		Engine.Step(0.1f);
	}
}
