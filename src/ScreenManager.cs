/*
 * Drives the menu flow by turning the canvases for the main menu, mode popup, pause, quit, game
 * and score screens on and off in response to buttons and the Escape key. Start gives several UI
 * references to StaticCollection so its static score code can reach them, then applies the stored
 * sound setting and shows a banner ad. Mode buttons record the game type on ArrowShoot. Arcade
 * then goes straight to play, which starts ArrowShoot, while Single and Double stop at the popup
 * and hide the banner that Home and HidePopup show again. The sound setting is kept in PlayerPrefs
 * and applied through AudioListener.pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;



public class ScreenManager : MonoBehaviour 
{
	public Canvas mainSvreen;
	public Canvas popupScreen;
	public Canvas pauseScreen;
	public Canvas quitScreen;
	public Canvas gameScreen;
	public Canvas scoreScreen;
    public ArrowShoot arrowShoot;
    public Transform act;
    public Text bestScore;
    public Text ScoreLabel1;
    public Text ScoreLabel2;
    public Text Header;
    public Text Footer;
    public Text action;
    public Image music;
    public Sprite on;
    public Sprite off;

    void Start()
    {
        //screen
        gameScreen.enabled = false;
        scoreScreen.enabled = false;
        StaticCollection.scoreScreen = scoreScreen;
        StaticCollection.gameScreen = gameScreen;
        StaticCollection.ScoreLabel1 = ScoreLabel1;
        StaticCollection.ScoreLabel2 = ScoreLabel2;
        StaticCollection.Header = Header;
        StaticCollection.Footer = Footer;
        StaticCollection.action = action;

        StaticCollection.act = act ;

        // Assigned before GetScore below, which plays this source when the current score beats the
        // stored best.
        StaticCollection.audio = GetComponent<AudioSource>();
        // GetScore reads StaticCollection.Score and newHighScore, which StaticCollection.Start
        // fills in, so that Start has to run before this one.
        bestScore.text = StaticCollection.GetScore();
        //music
        if (!SoundState())
        {
            LoadSound();
            SoundOff();
        }

        //ads
        DisplayBanner();
    }

    void Update()
    {
        // Escape pauses a running game, closes an open quit dialog, and on any other screen opens
        // the quit dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(gameScreen.enabled)
            {
                Pause();
            }
            else if(quitScreen.enabled)
            {
                Hide();
            }
            else
            {
                Quit();
            }
        }
    }
    public void play()
    {
        mainSvreen.enabled = false;
        popupScreen.enabled = false;
        gameScreen.enabled = true;
        scoreScreen.enabled = false;
        pauseScreen.enabled = false;
        
        
        
        arrowShoot.Activate();
        arrowShoot.ResetGame();
    }
    public void Quit()
    {
        quitScreen.enabled = true;
    }
    public void Hide()
    {
        quitScreen.enabled = false;
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Home()
    {
        // Refreshed because GetScore may have stored a new best during the game. Only Arcade
        // keeps a best score, so a Single or Double round's score is not stored.
        if (ArrowShoot.gameType == ArrowShoot.GameType.Arcade)
            bestScore.text = StaticCollection.GetScore();
        mainSvreen.enabled = true;
        pauseScreen.enabled = false;
        // Brings back the banner that Single and Double hide.
        DisplayBanner();
    }
    public void Resume()
    {
        gameScreen.enabled = true;
        pauseScreen.enabled = false;
        arrowShoot.Activate();
    }
    /// <summary>
    /// Single and Double stop at the mode popup instead of starting the game, unlike Arcade, which
    /// calls play directly.
    /// </summary>
    public void Single()
    {
        ArrowShoot.gameType = ArrowShoot.GameType.Single;
        ArrowShoot.hasShoot = true;
        ShowPopUp();
        HideBanner();
    }
    public void ShowPopUp()
    {
        mainSvreen.enabled = false;
        popupScreen.enabled = true;
    }
    public void Arcade()
    {
        ArrowShoot.gameType = ArrowShoot.GameType.Arcade;
        play();
    }
    public void Double()
    {
        ArrowShoot.gameType = ArrowShoot.GameType.Double;
        ArrowShoot.hasShoot = true;
        ShowPopUp();
        HideBanner();
    }
    public void Pause()
    {
        arrowShoot.Deactivate();
        gameScreen.enabled = false;
        pauseScreen.enabled = true;
    }
    public void HidePopup()
    {
        popupScreen.enabled = false;
        mainSvreen.enabled = true;
        scoreScreen.enabled = false;
        DisplayBanner();
    }
    /// <summary>
    /// Static so it can apply the stored setting without an instance; FlipSound calls it after
    /// changing the preference.
    /// </summary>
    public static void LoadSound()
    {
        if (!SoundState())
            AudioListener.pause = true;
        else
            AudioListener.pause = false;
    }
    public void FlipSound()
    {
        if (SoundState())
            SoundOff();
        else
            SoundOn();
        LoadSound();
    }
    public void SoundOn()
    {
        PlayerPrefs.SetInt("Sound", 0);
        music.sprite = on;
    }
    public void SoundOff()
    {
        PlayerPrefs.SetInt("Sound", 1);
        music.sprite = off;
    }
    public static bool SoundState()
    {
        // 0 means on, and PlayerPrefs.GetInt returns 0 for a missing key, so sound counts as on
        // until the player turns it off.
        if (PlayerPrefs.GetInt("Sound") == 0)
            return true;

        return false;
    }
    

    //Ads Activities

    public IEnumerator DisplayAds()
    {
        // A coroutine, so it runs only when started with StartCoroutine; it waits one second
        // before showing the interstitial.
        yield return new WaitForSeconds(1);
        AdManager.ShowInterstitialAd();
    }
    public void DisplayBanner()
    {
       
        // The check keeps a second call from showing the banner again while one is already up.
        if (!AdManager.IsShowingBannerAd())
            AdManager.ShowBannerAd(BannerAdPosition.BottomRight,BannerAdSize.Banner);
        
    }
    public void HideBanner()
    {
       
        if (AdManager.IsShowingBannerAd())
            AdManager.HideBannerAd();
       
    }

}
