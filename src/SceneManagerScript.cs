/*
 * Drives the game's screen flow by switching whole screen objects on and off, based on flags that
 * other scripts raise and that FixedUpdate polls every step. A thumb press or a watched video
 * starts play, and the lifebar then drains until the continue screen opens. An expired continue
 * timer brings back game over, unless InteCount is a multiple of 4 and adFree is off, in which
 * case an interstitial takes over. Shop and home buttons are plain flags that this script clears
 * after acting on them.
 */
using UnityEngine;

public class SceneManagerScript : MonoBehaviour {

    
    public GameObject pressedThumb;
    public GameObject pressedShop;
    public GameObject pressedHome;
    public GameObject Title;
    public GameObject Game;
    public GameObject GameOver;
    public GameObject Continue;
    public GameObject Shop;
    public GameObject Buttons;
    public GameObject TopButtons;
    public GameObject Interstitial;
    public GameObject Lifebar;

    /// <summary>
    /// Per-step amount taken off the lifebar's start lifetime, reloaded from PlayerPrefs on every
    /// step while the game is active.
    /// </summary>
    public float lifeDrain;

    public GameObject adObj;
    public int InteCount;
    /// <summary>
    /// Marks that the video resume has been handled, so the block keyed on watchedAD runs once
    /// while that flag stays true.
    /// </summary>
    public bool didPlay;

    public GoogleAnalyticsV4 googleAnalytics;
    public bool adFree;

    void OnEnable()
    {
        googleAnalytics.StartSession();
        Buttons.SetActive(true);
        // This runs while Buttons is still active, before the screens are toggled; Game may be
        // inactive here, so the lookup includes inactive objects.
        Game.GetComponentInChildren<GameEnginePart2>(true).counting = true;
        // Cycling each screen off and on gives the scripts on them a disable and enable pass; of
        // the screens touched here, only Title and pressedThumb stay active.
        pressedThumb.SetActive(false);
        Title.SetActive(false);
        Game.SetActive(false);
        GameOver.SetActive(false);
        Shop.SetActive(false);
        pressedThumb.SetActive(true);
        Title.SetActive(true);
        Game.SetActive(true);
        GameOver.SetActive(true);
        Shop.SetActive(true);
        Game.SetActive(false);
        GameOver.SetActive(false);
        Shop.SetActive(false);
        Buttons.SetActive(false);
    }
	
	void FixedUpdate () 
    {
      if(pressedThumb.activeSelf && adObj.GetComponent<VideoScript>().watchedAD)
      {
          GameOver.SetActive(false);
      }
      

      if(pressedThumb.GetComponent<FingerStartScript>().thumb)
        {
            
            // Setting didPlay here keeps the separate video-resume block below from also firing on
            // this step.
            if(adObj.GetComponent<VideoScript>().watchedAD)
            {
                didPlay = true;
                Game.GetComponentInChildren<GameEnginePart2>(true).counting = false;
                
            }
            GameOver.GetComponent<GameOverScript>().firstOver = true;

            Game.SetActive(true);
            // Each run starts with a full lifetime of 0.33, the same cap the drain step enforces.
            Lifebar.GetComponentInChildren<ParticleSystem>().startLifetime = 0.33f;
            PlayerPrefs.SetFloat("lifeTime",0.3f);
            // Example: from 3 this makes 4, so the next time GameOver is active the interstitial
            // block below takes over.
            InteCount++;
            Title.SetActive(false);
            pressedThumb.SetActive(false);
            Buttons.SetActive(false);
            GameOver.SetActive(false);
            Continue.SetActive(false);
            Shop.SetActive(false);
            TopButtons.SetActive(false);
            pressedThumb.GetComponent<FingerStartScript>().thumb = false;
            

        }
        if(adObj.GetComponent<VideoScript>().watchedAD && !didPlay)
        {
                didPlay = true;
                // Lifebar is still off from the home press that the video made.
                Lifebar.GetComponentInChildren<ParticleSystem>(true).startLifetime = 0.33f;
               
                
                
                Game.SetActive(true);
                Title.SetActive(false);
                pressedThumb.SetActive(false);
                Buttons.SetActive(false);
                GameOver.SetActive(false);
                Continue.SetActive(false);
                Shop.SetActive(false);
                TopButtons.SetActive(false);
        }

        // Checked before the game-over block below: at InteCount 0, 4, 8 and so on, an active
        // GameOver is swapped for the interstitial, and clearing timeOver stops the next block
        // from reopening game over.
        if(InteCount % 4 == 0 && GameOver.activeSelf && !adFree)
        {
                Lifebar.SetActive(false);
                Title.SetActive(false);
                pressedThumb.SetActive(false);
                Buttons.SetActive(false);
                GameOver.SetActive(false);
                Continue.SetActive(false);
                Shop.SetActive(false);
                TopButtons.SetActive(false);
                Game.SetActive(false);
                Interstitial.SetActive(true);
                Continue.GetComponent<ContinueScript>().timeOver = false;
        }
        // Runs once the continue screen is closed with its timer expired and no game running,
        // restoring the game-over screen and start button.
        if(!Continue.activeSelf && Continue.GetComponent<ContinueScript>().timeOver && !Game.activeSelf)
        {
            // Turning TopButtons off before on forces its enable handlers to run again even when
            // it was already showing.
            TopButtons.SetActive(false);
            TopButtons.SetActive(true);
            GameOver.SetActive(true);
            Buttons.SetActive(true);
            pressedThumb.SetActive(true);

            Continue.GetComponent<ContinueScript>().timeOver = false;
            Lifebar.SetActive(false);
        }

        if(Interstitial.GetComponent<InterstitalScript>().pressed)
        {
            TopButtons.SetActive(false);
            TopButtons.SetActive(true);
            GameOver.SetActive(true);
            Buttons.SetActive(true);
            pressedThumb.SetActive(true);
            // Moves InteCount off the multiple of 4, so the reopened game-over screen does not
            // trigger the interstitial again.
            InteCount++;
            
            Interstitial.GetComponent<InterstitalScript>().pressed = false;
            Lifebar.SetActive(false);
        }

        if(pressedShop.GetComponent<ButtonScript>().pressed)
        {
            Shop.SetActive(true);
            pressedThumb.SetActive(false);
            GameOver.SetActive(false);
            Buttons.SetActive(false);
            TopButtons.SetActive(true);
            pressedShop.GetComponent<ButtonScript>().pressed = false;
            Lifebar.SetActive(false);
        }
        if(pressedHome.GetComponent<ButtonScript>().pressed)
        {
            Continue.SetActive(false);
            Shop.SetActive(false);
            TopButtons.SetActive(true);
            GameOver.SetActive(true);
            Buttons.SetActive(true);
            pressedThumb.SetActive(true);
            pressedHome.GetComponent<ButtonScript>().pressed = false;
            Lifebar.SetActive(false);
        }
        // During a run, shop and home presses are dropped and the lifebar drains once per fixed
        // step; with lifeDrain 0.01, a full 0.33 reaches zero after about 33 steps.
        if(Game.activeSelf)
        {
            Lifebar.SetActive(true);
            pressedHome.GetComponent<ButtonScript>().pressed = false;
            pressedShop.GetComponent<ButtonScript>().pressed = false;
            GameOver.SetActive(false);
            // If the key was never stored, PlayerPrefs.GetFloat returns 0 and the lifebar does not
            // drain.
            lifeDrain = PlayerPrefs.GetFloat("lifeDrain");
            Lifebar.GetComponentInChildren<ParticleSystem>().startLifetime -= lifeDrain;

            if(Lifebar.GetComponentInChildren<ParticleSystem>().startLifetime <= 0)
            {
                Game.SetActive(false);
                Continue.SetActive(true);
                GameObject.Find("Music").GetComponent<SFXScript>().FuelDeath();
            }
            if(Lifebar.GetComponentInChildren<ParticleSystem>().startLifetime >= 0.33f)
            {
                Lifebar.GetComponentInChildren<ParticleSystem>().startLifetime = 0.33f;
            }
        }
        


	
	}
}
