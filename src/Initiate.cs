using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Only one fade runs at a time. A call made while areWeFading is set does nothing and loads no
/// scene.
/// </summary>
public static class Initiate
{
	static bool areWeFading = false;



	//Call this function from anywhere you want to fade and load a new scene:
	//  Initiate.Fade("New Scene Name",Color.black,2.0f);
	public static void Fade(string scene, Color col, float multiplier)
	{
		// Scene changes requested during a running fade are dropped here.
		if (areWeFading)
		{
			return;
		}

		GameObject init = new GameObject();
		init.name = "Fader";
		Canvas c = init.AddComponent<Canvas>();
		c.renderMode = RenderMode.ScreenSpaceOverlay;
		init.AddComponent<Fader>();
		init.AddComponent<CanvasGroup>();
		init.AddComponent<UnityEngine.UI.Image>();

		Fader f = init.GetComponent<Fader>();
		f.fadeDamp = multiplier;
		f.fadeScene = scene;
		f.fadeColor = col;
		f.start = true;

		// This stays true until DoneFading is called, so every later Fade call is ignored until
		// then.
		areWeFading = true;

		f.InitiateFader();
	}

	public static void DoneFading()
	{
		areWeFading = false;
	}
}
