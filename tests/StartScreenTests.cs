/*
 * Checks the start screen on a scene built from an empty feed. At first it is shown, the forgotten
 * screen is hidden, mouse look, motor and controller are off, the memoria and about layers cannot
 * show, and no buttons are labelled. startMe hides it and turns all of these back on, and forgetMe
 * then shows the forgotten screen.
 */
using UnityEngine;
using Xunit;

public class StartScreenTests
{
	[Fact]
	public void StartLocksTheControlsAndStartMeUnlocksThem()
	{
		Scene scene = new Scene(new Site("").feed);
		ContentSplashScript splash = scene.splash;
		Engine.Step(0.1f);

		Assert.True(scene.startScreen.active);
		Assert.False(scene.forgotten.active);
		Assert.False(splash.mouselook.enabled || splash.cmouselook.enabled || splash.cmotor.canControl || splash.ccontroller.enabled);
		Assert.False(scene.memoria.canShow || splash.aboutLayer.canShow);
		Assert.Empty(Engine.buttonLabels);

		splash.startMe();
		Assert.False(scene.startScreen.active);
		Assert.True(splash.mouselook.enabled && splash.cmouselook.enabled && splash.cmotor.canControl && splash.ccontroller.enabled);
		Assert.True(scene.memoria.canShow && splash.aboutLayer.canShow);

		splash.forgetMe();
		Assert.True(scene.forgotten.active);
	}
}
