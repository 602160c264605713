using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Built by Initiate: fades its full-screen image in over fadeDamp seconds, loads fadeScene, fades
/// out over the same time, then ends the fade and destroys itself.
/// </summary>
public class Fader : MonoBehaviour
{
    [HideInInspector] public bool start = false;
    [HideInInspector] public float fadeDamp = 0.0f;
    [HideInInspector] public string fadeScene;
    [HideInInspector] public Color fadeColor;

    public void InitiateFader()
    {
        // Kept across the load so the fade-out runs over the new scene.
        DontDestroyOnLoad(gameObject);
        GetComponent<Image>().color = fadeColor;
        StartCoroutine(FadeInAndOut());
    }

    IEnumerator FadeInAndOut()
    {
        CanvasGroup group = GetComponent<CanvasGroup>();
        for (float time = 0; time < fadeDamp; time += Time.deltaTime)
        {
            group.alpha = time / fadeDamp;
            yield return null;
        }
        // start is true while fading in and false once the new scene shows.
        start = false;
        group.alpha = 1;
        SceneManager.LoadScene(fadeScene);
        for (float time = fadeDamp; time > 0; time -= Time.deltaTime)
        {
            group.alpha = time / fadeDamp;
            yield return null;
        }
        Initiate.DoneFading();
        Destroy(gameObject);
    }
}
