using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SoundsPlayAndStopByNameAndTheFirstManagerStays()
    {
        AudioManager first = null;
        Engine.Build(() => first = Persistent());
        // Every sound gets its own source, and MainMenu, the only looping one, comes first.
        Assert.Equal(first.sounds.Length, first.sounds.Select(sound => sound.source).Distinct().Count());
        Assert.True(first.sounds[0].source.loop);

        first.Play("MainMenu");
        first.Play("Button");
        first.Stop("MainMenu");
        // An unknown name prints a warning instead of playing anything.
        first.Play("Nothing");
        Assert.Equal("[sound] play MainMenu\n[sound] play Button\n[sound] stop MainMenu\nWarning: Sound: Nothing not found!\n", Printed);

        AudioManager second = null;
        // Reloading the main menu builds a second manager; it is gone at once, while the first,
        // kept across loads, stays with its sources.
        SceneManager.scenes["MainMenu"] = () => second = Persistent();
        SceneManager.LoadScene("MainMenu");
        Assert.True(second == null);
        Assert.Same(first, Object.FindObjectOfType<AudioManager>());
        Assert.False(first.sounds[0].source == null);
    }

    [Fact]
    public void FadeLoadsTheSceneOnceFadedAndDropsFadesAskedMeanwhile()
    {
        // The second fade, asked for while the first runs, is dropped, so only Game loads.
        Initiate.Fade("Game", Color.black, 3.0f);
        Initiate.Fade("MainMenu", Color.black, 3.0f);
        CanvasGroup group = Object.FindObjectOfType<CanvasGroup>();
        Wait(1.5f);
        // Halfway through a 3 second fade the overlay alpha is about 0.5 and no scene has loaded
        // yet.
        Assert.InRange(group.alpha, 0.4f, 0.6f);
        Assert.Equal("", Printed);
        Wait(1.7f);
        // The scene loads once fully faded, about 3 seconds in, and the Fader is gone 3.2 seconds
        // after that.
        Assert.Equal("[scene] Game\n", Printed);
        Wait(3.2f);
        Assert.Null(Object.FindObjectOfType<Fader>());

        // With no fade running, a new fade goes through.
        Initiate.Fade("MainMenu", Color.black, 3.0f);
        Wait(3.2f);
        Assert.Equal("[scene] Game\n[scene] MainMenu\n", Printed);
    }

    [Fact]
    public void MainMenuButtons()
    {
        MainMenuController menu = null;
        Engine.Build(() =>
        {
            Persistent();
            menu = new GameObject("MainMenuController").AddComponent<MainMenuController>();
        });
        // The first frame starts the menu music and keeps the screen awake.
        Engine.Step(0.1f);
        Assert.Equal("[sound] play MainMenu\n", Printed);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        // Two scores on one board print highest first, as 30, 12.
        Social.ReportScore(12, GPGSIds.leaderboard_easy, success => { });
        Social.ReportScore(30, GPGSIds.leaderboard_easy, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_egypt_map, 100, success => { });
        AchievementManager.Unlock(MapTheme.Egypt);
        // Set so the delete below can be seen to reset it.
        PlayerPrefs.SetInt("Easy_Total", 800);
        menu.ShowLeaderboard();
        menu.ShowAchievements();
        menu.OpenFacebook();
        menu.OpenRate();
        menu.Share();
        Assert.Contains("[leaderboards]\n  LEADERBOARD_ID_EASY: 30, 12\n", Printed);
        Assert.Contains("[achievements]\n  ACHIEVEMENT_ID_UNLOCK_EGYPT_MAP 100% completed\n", Printed);
        Assert.Contains("[open] https://social.example/", Printed);
        Assert.Contains("[open] market://details?id=", Printed);
        Assert.Contains("[share] Check out this cool game!\n", Printed);

        // Deleting achievements clears the platform list, locks Egypt again and resets Easy_Total.
        menu.DeleteAchievements();
        menu.ShowAchievements();
        Assert.EndsWith("[achievements]\n", Printed);
        Assert.False(AchievementManager.IsUnlocked(MapTheme.Egypt));
        Assert.Equal(0, PlayerPrefs.GetInt("Easy_Total", 0));

        // Play sounds the button and fades to the selection menu.
        menu.Play();
        Wait(3.2f);
        Assert.EndsWith("[sound] play Button\n[scene] SelectionMenu\n", Printed);
    }

    [Fact]
    public void SelectionRestoresPicksAndFollowsTheButtons()
    {
        // The saved picks are a locked map (Moon) and an unlocked house (Rocket), with Hard and
        // Bass.
        PlayerPrefs.SetInt("MapSetting", (int) MapTheme.Moon);
        PlayerPrefs.SetInt("HouseSetting", (int) HouseTheme.Rocket);
        PlayerPrefs.SetInt("DifficultySetting", (int) Difficulty.Hard);
        PlayerPrefs.SetInt("ClefSetting", (int) Clef.Bass);
        AchievementManager.Unlock(HouseTheme.Rocket);
        SelectionController selection = Selection();
        Assert.True(selection.MapLockImage.enabled);
        Assert.False(selection.HouseLockImage.enabled);
        Assert.Equal("Moon", selection.MapButton.image.sprite.name);
        Assert.Equal("Rocket", selection.HouseButton.image.sprite.name);
        // Grey marks the picked difficulty and clef in the order Highlights uses (Easy, Medium,
        // Hard, FreePlay, Treble, Bass, Full), so Hard and Bass here.
        Assert.Equal(new[] {Color.black, Color.black, Color.grey, Color.black, Color.black, Color.grey, Color.black}, Highlights(selection));

        selection.Medium();
        selection.FullClef();
        // The highlights are checked only after a frame, as is the house sprite below.
        Engine.Step(0.1f);
        Assert.Equal(new[] {Color.black, Color.grey, Color.black, Color.black, Color.black, Color.black, Color.grey}, Highlights(selection));

        // From Moon, Next gives the unlocked Graveyard and Previous returns. From Rocket, Next
        // wraps to Standard, and two Previous steps give Castle, which is still locked.
        selection.NextMap();
        Assert.Equal(MapTheme.Graveyard, Configuration.mapTheme);
        Assert.False(selection.MapLockImage.enabled);
        selection.PreviousMap();
        Assert.Equal(MapTheme.Moon, Configuration.mapTheme);
        Assert.True(selection.MapLockImage.enabled);
        selection.NextHouse();
        Assert.Equal(HouseTheme.Standard, Configuration.houseTheme);
        selection.PreviousHouse();
        selection.PreviousHouse();
        Assert.Equal(HouseTheme.Castle, Configuration.houseTheme);
        Assert.True(selection.HouseLockImage.enabled);
        Engine.Step(0.1f);
        Assert.Equal("Castle", selection.HouseButton.image.sprite.name);

        // Back sounds the button and fades to the main menu.
        selection.Back();
        Wait(3.2f);
        Assert.EndsWith("[sound] play Button\n[scene] MainMenu\n", Printed);
    }

    [Fact]
    public void StartGameNeedsUnlockedThemesAndSavesThePicks()
    {
        SelectionController selection = Selection();
        // With no saved pick, NextMap lands on a locked map, so StartGame does nothing: no sound,
        // no scene and no saved setting.
        selection.NextMap();
        selection.FreePlay();
        selection.Treble();
        selection.StartGame();
        Wait(3.2f);
        Assert.Equal("", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("MapSetting", 0));

        // Back on map 0, StartGame saves map, house, difficulty and clef, then stops the menu
        // music and fades to the game.
        selection.PreviousMap();
        selection.Bass();
        selection.StartGame();
        Assert.Equal(new[] {0, 0, (int) Difficulty.Free, (int) Clef.Bass},
            new[] {"MapSetting", "HouseSetting", "DifficultySetting", "ClefSetting"}.Select(key => PlayerPrefs.GetInt(key, -1)));
        Wait(3.2f);
        Assert.EndsWith("[sound] play Button\n[sound] stop MainMenu\n[scene] Game\n", Printed);
    }

    [Fact]
    public void PlatformProgressUnlocksThemesAndRebuildsTotals()
    {
        // Only achievements reported at 100 unlock a theme; Sunset, Tiki and Rocket, at 50, 40 and
        // 25, stay locked.
        Social.ReportProgress(GPGSIds.achievement_unlock_egypt_map, 100, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_sunset_map, 50, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_castle_house, 100, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_gingerbread_house, 100, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_tiki_house, 40, success => { });
        Social.ReportProgress(GPGSIds.achievement_unlock_rocket_house, 25, success => { });
        // After Selection's first frame the themes unlocked by that progress and the three
        // difficulty totals are in place.
        Selection();
        // Graveyard and Standard count as unlocked without any achievement.
        Assert.Equal(new[] {MapTheme.Graveyard, MapTheme.Egypt}, Enum.GetValues<MapTheme>().Where(AchievementManager.IsUnlocked));
        Assert.Equal(new[] {HouseTheme.Standard, HouseTheme.Gingerbread, HouseTheme.Castle},
            Enum.GetValues<HouseTheme>().Where(AchievementManager.IsUnlocked));
        Assert.Equal(new[] {1000, 0, 2500}, new[] {"Easy_Total", "Medium_Total", "Hard_Total"}.Select(key => PlayerPrefs.GetInt(key, 0)));
    }

    [Fact]
    public void GameOverShowsTheScoreAndReportsItForTheDifficulty()
    {
        // Persistent brings the audio manager that the game over sound needs, and it stays across
        // the GameOver loads.
        Engine.Build(() => Persistent());
        // A first Medium score is a high score and the same score again is only Good Job, while
        // Hard keeps its own best.
        Assert.Equal("High Score!\nZombies Defeated: 7", GameOver(Difficulty.Medium, 7).score.text);
        Assert.Contains("[sound] play GameOver\n", Printed);
        Assert.Equal("Good Job!\nZombies Defeated: 7", GameOver(Difficulty.Medium, 7).score.text);
        Assert.Equal("High Score!\nZombies Defeated: 3", GameOver(Difficulty.Hard, 3).score.text);
        // Free play shows a result but reports no score: the boards list only Medium's two 7s and
        // Hard's 3.
        GameOverController over = GameOver(Difficulty.Free, 9);
        Achievements.instance.ShowLeaderboard();
        Assert.EndsWith("[leaderboards]\n  LEADERBOARD_ID_MEDIUM: 7, 7\n  LEADERBOARD_ID_HARD: 3\n", Printed);

        over.Restart();
        Wait(3.2f);
        Assert.EndsWith("[sound] play Button\n[scene] Game\n", Printed);
        // Lets the Game fade finish, since a fade asked for while one runs is dropped.
        Wait(3.2f);
        GameOver(Difficulty.Easy, 0).MainMenu();
        Wait(3.2f);
        Assert.EndsWith("[sound] play Button\n[scene] MainMenu\n", Printed);
    }

    private static Color[] Highlights(SelectionController selection)
    {
        // Button colours in a fixed order: the three difficulties, then FreePlay, then the three
        // clefs.
        return new[]
        {
            selection.EasyButton, selection.MediumButton, selection.HardButton, selection.FreePlayButton,
            selection.TrebleButton, selection.BassButton, selection.FullButton
        }.Select(button => button.image.color).ToArray();
    }

    private static GameOverController GameOver(Difficulty difficulty, int score)
    {
        // Sets difficulty and score, then loads GameOver directly without a fade, so the
        // controller exists on return; each call replaces the scene's builder.
        Configuration.difficulty = difficulty;
        GameResult.score = score;
        GameOverController over = null;
        SceneManager.scenes["GameOver"] = () =>
        {
            over = new GameObject("GameOverController").AddComponent<GameOverController>();
            over.score = new GameObject("Score").AddComponent<TextMeshProUGUI>();
        };
        SceneManager.LoadScene("GameOver");
        return over;
    }
}
