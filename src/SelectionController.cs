/*
 * Drives the pre-game selection screen, where the player picks a map theme, house theme,
 * difficulty and clef. Start restores the last saved choices from PlayerPrefs into the static
 * Configuration. It then asks the Achievements object for the player's achievements and uses them
 * to unlock themes or rewrite saved progress totals. The button handlers only change
 * Configuration, and Update repaints sprites and button colours from it every frame. StartGame
 * saves the choices and loads the game scene, but only when both chosen themes are unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SelectionController : MonoBehaviour
{
    public Button MapButton;
    public Button HouseButton;
    public Button EasyButton;
    public Button MediumButton;
    public Button HardButton;
    public Button FreePlayButton;
    public Button TrebleButton;
    public Button BassButton;
    public Button FullButton;
    /// <summary>
    /// These lock overlays sit over the map and house buttons and are shown while the displayed
    /// theme is locked; Configure toggles them.
    /// </summary>
    public Image MapLockImage;
    public Image HouseLockImage;
    
    /// <summary>
    /// Start fills these with the Image components of MapButton and HouseButton, and Update swaps
    /// their sprites every frame.
    /// </summary>
    private Image _mapImage;
    private Image _houseImage;
    /// <summary>
    /// These are indexed by the integer value of MapTheme and HouseTheme, so each array needs one
    /// sprite per enum member, in enum order.
    /// </summary>
    public Sprite[] mapSprites;
    public Sprite[] houseSprites;
    
    void Start()
    {
        // Missing keys default to 0, so a first run gets the enum member with value 0 for each
        // setting; the stored ints are cast to the enums as they are.
        int houseSetting = PlayerPrefs.GetInt("HouseSetting",0);
        int mapSetting = PlayerPrefs.GetInt("MapSetting", 0);
        int diffSetting = PlayerPrefs.GetInt("DifficultySetting",0);
        int clefSetting = PlayerPrefs.GetInt("ClefSetting", 0);
        _mapImage = MapButton.GetComponent<Image>();
        _houseImage = HouseButton.GetComponent<Image>();
        Configuration.difficulty = (Difficulty) diffSetting;
        Configuration.clef = (Clef) clefSetting;
        Configuration.mapTheme = (MapTheme) mapSetting;
        Configuration.houseTheme = (HouseTheme) houseSetting;
        // The lock overlays are refreshed only here and when the selection steps. The achievement
        // callback below does not refresh them.
        Configure((HouseTheme) houseSetting);
        Configure((MapTheme) mapSetting);
        Achievements social = FindObjectOfType<Achievements>();
        // The authentication result is ignored, and GetAchievements is requested as soon as
        // Authenticate returns.
        social.Authenticate((success =>
        {
            
        }));
        social.GetAchievements((achievements =>
        {
            // Each achievement id is compared with the Name() of the entry under each key, and a
            // completed match unlocks the theme it rewards. PlayerPrefs.Save still runs when the
            // list is empty.
            if (achievements.Length > 0)
            {
                foreach (IAchievement achievement in achievements)
                {
                    Debug.Log("ACHIEVEMENT:"+achievement.id + " " + achievement.percentCompleted);
                    if (achievement.id == social.GetAchievementForKey("Sunset").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(MapTheme.Sunset);
                    }

                    if (achievement.id == social.GetAchievementForKey("Egypt").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(MapTheme.Egypt);
                    }

                    // An incomplete Tiki achievement becomes saved progress instead.
                    // percentCompleted is scaled onto 2500 and stored under Easy_Total. For
                    // example, 40 percent gives 2500 * 40 / 100 = 1000, and the int cast drops any
                    // fraction.
                    if (achievement.id == social.GetAchievementForKey("Tiki").Name())
                    {
                        if (achievement.completed)
                        {
                            AchievementManager.Unlock(HouseTheme.Tiki);
                        }
                        else
                        {
                            double newTotal = 2500f * achievement.percentCompleted / 100f;
                            String key = Difficulty.Easy.ToString() + "_Total";
                            Debug.Log("Easy New TOTAL: "+newTotal + " "+achievement.percentCompleted);
                            PlayerPrefs.SetInt(key,(int) newTotal);
                        }
                        
                    }

                    if (achievement.id == social.GetAchievementForKey("Mountain").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(MapTheme.Mountain);
                    }

                    // This works like the Tiki case, but it writes Medium_Total, also on a 2500
                    // scale.
                    if (achievement.id == social.GetAchievementForKey("Gingerbread").Name())
                    {
                        if (achievement.completed)
                        {
                            AchievementManager.Unlock(HouseTheme.Gingerbread);
                        }
                        else
                        {
                            double newTotal = 2500f * achievement.percentCompleted / 100f;
                            String key = Difficulty.Medium.ToString() + "_Total";
                            Debug.Log("Medium New TOTAL: "+newTotal + " "+achievement.percentCompleted);
                            PlayerPrefs.SetInt(key,(int) newTotal);
                        }
                        
                    }

                    if (achievement.id == social.GetAchievementForKey("Castle").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(HouseTheme.Castle);
                    }

                    if (achievement.id == social.GetAchievementForKey("Moon").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(MapTheme.Moon);
                    }

                    if (achievement.id == social.GetAchievementForKey("Volcano").Name() && achievement.completed)
                    {
                        AchievementManager.Unlock(MapTheme.Volcano);
                    }

                    // This writes Hard_Total on a 10000 scale, so 25 percent gives 10000 * 25 /
                    // 100 = 2500.
                    if (achievement.id == social.GetAchievementForKey("Rocket").Name())
                    {
                        if (achievement.completed)
                        {
                            AchievementManager.Unlock(HouseTheme.Rocket);
                        }
                        else
                        {
                            double newTotal = 10000f * achievement.percentCompleted / 100f;
                            String key = Difficulty.Hard.ToString() + "_Total";
                            
                            Debug.Log("Hard New TOTAL: "+newTotal + " "+achievement.percentCompleted);
                            PlayerPrefs.SetInt(key,(int) newTotal);
                        }
                        
                    }
                }
            }
            
            PlayerPrefs.Save();
        }));
    }

    /// <summary>
    /// Runs every frame, so sprites and highlights follow Configuration whichever handler changed
    /// it. The chosen difficulty and clef buttons turn grey and the others turn black.
    /// </summary>
    public void Update()
    {
        _mapImage.sprite = mapSprites[(int) Configuration.mapTheme];
        _houseImage.sprite = houseSprites[(int) Configuration.houseTheme];
        switch (Configuration.difficulty)
        {
            case Difficulty.Easy:
                EasyButton.image.color = Color.grey;
                MediumButton.image.color = Color.black;
                HardButton.image.color = Color.black;
                FreePlayButton.image.color = Color.black;
                break;
            case Difficulty.Medium:
                EasyButton.image.color = Color.black;
                MediumButton.image.color = Color.grey;
                HardButton.image.color = Color.black;
                FreePlayButton.image.color = Color.black;
                break;
            case Difficulty.Hard:
                EasyButton.image.color = Color.black;
                MediumButton.image.color = Color.black;
                HardButton.image.color = Color.grey;
                FreePlayButton.image.color = Color.black;
                break;
            case Difficulty.Free:
                EasyButton.image.color = Color.black;
                MediumButton.image.color = Color.black;
                HardButton.image.color = Color.black;
                FreePlayButton.image.color = Color.grey;
                break;
                
        }

        switch (Configuration.clef)
        {
            case Clef.Treble:
                TrebleButton.image.color = Color.grey;
                BassButton.image.color = Color.black;
                FullButton.image.color = Color.black;
                break;
            case Clef.Bass:
                TrebleButton.image.color = Color.black;
                BassButton.image.color = Color.grey;
                FullButton.image.color = Color.black;
                break;
            case Clef.Full:
                TrebleButton.image.color = Color.black;
                BassButton.image.color = Color.black;
                FullButton.image.color = Color.grey;
                break;
        }
    }

    /// <summary>
    /// If either chosen theme is locked, the press does nothing, not even the click sound.
    /// Otherwise the four choices are saved under the keys Start reads, the MainMenu sound is
    /// stopped, and the game scene fades in.
    /// </summary>
    public void StartGame()
    {
        if (AchievementManager.IsUnlocked(Configuration.houseTheme) && AchievementManager.IsUnlocked(Configuration.mapTheme))
        {
            PlayerPrefs.SetInt("HouseSetting",(int) Configuration.houseTheme);
            PlayerPrefs.SetInt("MapSetting", (int) Configuration.mapTheme);
            PlayerPrefs.SetInt("DifficultySetting",(int) Configuration.difficulty);
            PlayerPrefs.SetInt("ClefSetting", (int) Configuration.clef);
            PlayerPrefs.Save();
            FindObjectOfType<AudioManager>().Play("Button");
            FindObjectOfType<AudioManager>().Stop("MainMenu");
            Initiate.Fade("Game", Color.black,3.0f);
        }
        
    }

    public void Back()
    {
        FindObjectOfType<AudioManager>().Play("Button");
        Initiate.Fade("MainMenu", Color.black,3.0f);
    }

    /// <summary>
    /// Unlike Medium, Hard and FreePlay, this also calls Select on its button.
    /// </summary>
    public void Easy()
    {
        Configuration.difficulty = Difficulty.Easy;
        EasyButton.Select();
    }

    public void Medium()
    {
        Configuration.difficulty = Difficulty.Medium;
    }
    public void Hard()
    {
        Configuration.difficulty = Difficulty.Hard;
    }

    public void FreePlay()
    {
        Configuration.difficulty = Difficulty.Free;
    }

    public void Treble()
    {
        Configuration.clef = Clef.Treble;
    }

    public void Bass()
    {
        Configuration.clef = Clef.Bass;
    }

    public void FullClef()
    {
        Configuration.clef = Clef.Full;
    }

    /// <summary>
    /// Only the overlay changes here; a locked theme can still become the selection, and StartGame
    /// is what blocks it.
    /// </summary>
    private void Configure(MapTheme mapTheme)
    {
        if (AchievementManager.IsUnlocked(mapTheme))
        {
            MapLockImage.enabled = false;
        }
        else
        {
            MapLockImage.enabled = true;
        }
    }
    
    private void Configure(HouseTheme houseTheme)
    {
        if (AchievementManager.IsUnlocked(houseTheme))
        {
            HouseLockImage.enabled = false;
        }
        else
        {
            HouseLockImage.enabled = true;
        }
    }
    
    /// <summary>
    /// Steps to the next map theme and wraps to 0 after the last. This relies on the member values
    /// running from 0 without gaps, because the member count is the bound. With five members, 2
    /// becomes 3 and 4 wraps to 0.
    /// </summary>
    public void NextMap()
    {
        int intTheme = (int) Configuration.mapTheme;
        MapTheme theme;
        if (intTheme < Enum.GetValues(Configuration.mapTheme.GetType()).Length-1)
        {
            // The cast applies before adding 1, and enum plus int gives the same value as casting
            // intTheme + 1.
            theme = (MapTheme) intTheme+1;
        }
        else
        {
            theme = 0;
        }
        Configure(theme);
        Configuration.mapTheme = theme;
    }

    /// <summary>
    /// Steps back and wraps from 0 to the member count minus one.
    /// </summary>
    public void PreviousMap()
    {
        int intTheme = (int) Configuration.mapTheme;
        MapTheme theme;
        if (intTheme > 0)
        {
            theme = (MapTheme) intTheme - 1;
        }
        else
        {
            // The cast binds to the count before the subtraction, which still yields count - 1 as
            // a MapTheme.
            theme = (MapTheme) Enum.GetValues(typeof(MapTheme)).Length - 1;
        }
        Configure(theme);
        Configuration.mapTheme = theme;
    }

    /// <summary>
    /// Uses the same wrap-around stepping as NextMap, over HouseTheme.
    /// </summary>
    public void NextHouse()
    {
        int intTheme = (int) Configuration.houseTheme;
        HouseTheme theme;
        if (intTheme < Enum.GetValues(Configuration.houseTheme.GetType()).Length-1)
        {
            theme = (HouseTheme) intTheme+1;
        }
        else
        {
            theme = 0;
        }
        Configure(theme);
        Configuration.houseTheme = theme;
    }

    /// <summary>
    /// Works the same way as PreviousMap, over HouseTheme.
    /// </summary>
    public void PreviousHouse()
    {
        int intTheme = (int) Configuration.houseTheme;
        HouseTheme theme;
        if (intTheme > 0)
        {
            theme = (HouseTheme) intTheme - 1;
        }
        else
        {
            theme = (HouseTheme) Enum.GetValues(typeof(HouseTheme)).Length - 1;
        }
        Configure(theme);
        Configuration.houseTheme = theme;
    }

    public void ShowAchievements()
    {
        FindObjectOfType<Achievements>().ShowAchievements();
    }
}
