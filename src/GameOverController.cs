/*
 * Builds the game-over screen from the static GameResult score. It shows a high-score or plain
 * message, plays the game-over sound, and reports the score to the achievement entry chosen by the
 * current difficulty. The two button handlers play a click sound and then fade to another scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour
{
    public TextMeshProUGUI score;

    private void Awake()
    {
        Achievements achievements = FindObjectOfType<Achievements>();
        // The result only picks the heading text; the score line is the same in both branches.
        bool isKing = AchievementManager.IsHighScore(GameResult.score);
        if (isKing)
        {
            score.text = "High Score!\n"+"Zombies Defeated: " + GameResult.score;
        }
        else
        {
            score.text = "Good Job!\n"+"Zombies Defeated: " + GameResult.score;
        }
        
        FindObjectOfType<AudioManager>().Play("GameOver");
        // Any difficulty other than Easy, Medium or Hard, such as Free, falls to the default
        // branch and reports no score.
        switch (Configuration.difficulty)
        {
            case Difficulty.Easy:
                Achievements.instance.ReportScore(achievements.GetAchievementForKey("Easy"),GameResult.score);
                break;
            case Difficulty.Medium:
                Achievements.instance.ReportScore(achievements.GetAchievementForKey("Medium"),GameResult.score);
                break;
            case Difficulty.Hard:
                Achievements.instance.ReportScore(achievements.GetAchievementForKey("Hard"),GameResult.score);
                break;
            default:
                break;
                
        }
    }

    public void Restart()
    {
        FindObjectOfType<AudioManager>().Play("Button");
        Initiate.Fade("Game", Color.black,3.0f);
    }

    public void MainMenu()
    {
        FindObjectOfType<AudioManager>().Play("Button");
        Initiate.Fade("MainMenu", Color.black,3.0f);
    }
}
