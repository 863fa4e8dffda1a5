/*
 * Runs the main menu: it stores the sound choice in the SoundsOn preference (1 on, 2 off), seeds
 * level unlock flags, and switches the menu, quit and sound objects from button callbacks and the
 * Escape key. Awake loads soundOn, Update mirrors it onto the sound objects every frame, and Start
 * asks AdmobAd to load an interstitial that Escape later shows.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainManuScript : MonoBehaviour
{
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject Loading;
    public GameObject MainPanal;
    public GameObject QuitPanal;
    private bool isLoading = false;
    public bool wantToExit;
    public bool soundOn;
    public GameObject soundObj;

    void Awake()
    {
        if (PlayerPrefs.GetInt("SoundsOn") == 1)
        {
            soundOn = true;

        }
        else if (PlayerPrefs.GetInt("SoundsOn") == 2)
        {
            soundOn = false;
        }
        else {
            soundOn = true;
            PlayerPrefs.SetInt("SoundsOn", 1);
        }
    }
    void Start()
    {
		if(GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen ("Main Menu");
		}
        // Restores normal time scale so the menu runs even if timeScale was left at another value.
        Time.timeScale = 1;
        // Level 1 is always unlocked. For levels 2 to 6, a stored 1 is kept, and any other value,
        // including a missing key, is written as 0.
        PlayerPrefs.SetInt("level1", 1);
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            PlayerPrefs.SetInt("level2", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level2", 0);
        }
        if (PlayerPrefs.GetInt("level3") == 1)
        {
            PlayerPrefs.SetInt("level3", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level3", 0);
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            PlayerPrefs.SetInt("level4", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level4", 0);
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            PlayerPrefs.SetInt("level5", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level5", 0);
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            PlayerPrefs.SetInt("level6", 1);
        }
        else
        {
            PlayerPrefs.SetInt("level6", 0);
        }

        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    void Update()
    {

        // This runs every frame, so soundObj and the icons follow soundOn even if it changed
        // outside the two sound callbacks.
        if (soundOn)
        {
            soundObj.SetActive(true);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
        else
        {
            soundObj.SetActive(false);
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }

        // Escape, which is also the Android back button, swaps to the quit panel, shows an
        // interstitial and at once requests the next one.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MainPanal.SetActive(false);
            QuitPanal.SetActive(true);
            AdmobAd.Instance().ShowInterstitialAd();
            AdmobAd.Instance().LoadInterstitialAd(true);
        }

    }
    public void play()
    {
        // The Loading panel is switched on before the scene change so it shows while
        // LevelSelection loads.
        Loading.SetActive(true);
        Application.LoadLevel("LevelSelection");

    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Yes()
    {
        Application.Quit();
    }

    public void No()
    {
        MainPanal.SetActive(true);
        QuitPanal.SetActive(false);

    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.deer.jungle.hunter.shooting.animals");
    }

    public void Armslead()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.arms.lead.shooter.commando.war");
    }
    public void Safari()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.safari.hunting.challenge.jungle.shooting3d");
    }
    public void CommandoCounterStrike()
    {
      Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.commando.counter.strike.frontline.killer");
    }

    /// <summary>
    /// Despite its name, this turns sound off and stores 2, the off value that Awake reads back.
    /// </summary>
    public void SoundOnFunction()
    {
        PlayerPrefs.SetInt("SoundsOn", 2);
        soundOn = false;
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
    }
    public void SoundOffFunction()
    {
        PlayerPrefs.SetInt("SoundsOn", 1);
        soundOn = true;
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
    }
    void OnGUI()
    {
   }
}
