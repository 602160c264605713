/*
 * Handles the main menu buttons. Start keeps the screen awake and starts the menu music through
 * the static AudioManager instance. The other handlers fade to the selection scene, open the
 * achievement or leaderboard views, open external pages, share a message, or reset achievements.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    private string ANDROID_RATE_URL = "market://details?id=com.DraraNor.PianoStudio";
    private string IOS_RATE_URL = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";

    private void Start()
    {
        // NeverSleep stops the device screen from sleeping, and nothing here sets it back.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AudioManager.instance.Play("MainMenu");
    }

    public void Play()
    {
        FindObjectOfType<AudioManager>().Play("Button");
        Initiate.Fade("SelectionMenu", Color.black,3.0f);
    }
    
    public void ShowLeaderboard()
    {
        FindObjectOfType<Achievements>().ShowLeaderboard();
    }
    
    public void ShowAchievements()
    {
        FindObjectOfType<Achievements>().ShowAchievements();
    }

    public void OpenFacebook()
    {
        Application.OpenURL("https://social.example/zombie-piano-page");
    }
    public void OpenRate()
    {
        Application.OpenURL(ANDROID_RATE_URL);
    }
    public void Share()
    {
        new NativeShare()
            .SetSubject("Check out this cool game!").SetText("Learn piano with Zombie Piano Studio!\nhttps://play.google.com/store/apps/details?id=com.DraraNor.PianoStudio")
            .Share();
    }

    public void DeleteAchievements()
    {
        FindObjectOfType<Achievements>().ResetAllAchievements();
    }
}
