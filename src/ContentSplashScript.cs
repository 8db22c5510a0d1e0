/*
 * Holds the game on a start screen until startMe runs. Start shows that screen, hides the
 * forgotten object, and switches off mouse look, character motion and the character controller. It
 * also stops the memory and about overlays from showing. startMe turns all of these back on and
 * hides the screen.
 */
using UnityEngine;

[System.Serializable]
public class ContentSplashScript : MonoBehaviour {

	public GameObject startScreen;
	public GameObject forgotten;
	public MouseLook mouselook;
	public MouseLook cmouselook;
	public CharacterMotor cmotor;
	public FPSInputController inputController;
	public GerenciadorMemoria memoria;
	public CharacterController ccontroller;
	public AboutLayerScript aboutLayer;

	private GUIText _gui;

	public void Start () {

		startScreen.SetActive(true);
		forgotten.SetActive(false);

		mouselook.enabled = false;
		cmouselook.enabled = false;
		cmotor.canControl = false;
		inputController.canControl = true;
		memoria.canShow = false;
		ccontroller.enabled = false;
		aboutLayer.canShow = false;
	}

	public void Update () {}

	public void startMe () 
	{
		mouselook.enabled = true;
		cmouselook.enabled = true;
		cmotor.canControl = true;
		inputController.canControl = true;
		memoria.canShow = true;
		ccontroller.enabled = true;
		aboutLayer.canShow = true;

		startScreen.SetActive(false);
	}

	/// <summary>
	/// Shows the forgotten object and changes nothing else.
	/// </summary>
	public void forgetMe () {
		forgotten.SetActive(true);
	}

}
