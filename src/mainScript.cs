/*
 * Runs the main screen of an idle income game: it keeps the cash display, a rewarded-ad boost
 * countdown, a slide-out menu and interstitial ads, and pays out income earned while the app was
 * away. Update stamps the current time into PlayerPrefs once a second and ticks the boost timer.
 * absentIncomeCalculator uses the gap since that stamp to credit each owned business, paying full
 * rate while the boost lasted and half after. Cash, boost seconds and the time stamp all live in
 * PlayerPrefs, so levelScript and statsScript see the same values. Appodeal reports a finished
 * rewarded video through onRewardedVideoFinished, which starts a new boost.
 */
using UnityEngine;
using UnityEngine.UI;
using System; 
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
using UnityEngine.SceneManagement;

/// <summary>
/// Implements Appodeal's rewarded-video listener so Start can register this object to receive the
/// onRewardedVideo callbacks below.
/// </summary>
public class mainScript : MonoBehaviour, IRewardedVideoAdListener
{

    public AnimationClip menuClip;
    public AnimationClip gearClip;
    public Transform menu;
    public Transform shader;
    public Button gearButton;
    /// <summary>
    /// True while the menu is slid open; menuButtonClicked reads it to choose the play direction
    /// and then flips it.
    /// </summary>
    public bool menuUp;

    public Text cashText;

    public Text adTimerText;

    private string cashString;

    /// <summary>
    /// Collects frame time so the once-a-second work in Update runs only when a full second has
    /// built up.
    /// </summary>
    float timer = 0;

    public Transform statsPanel;

    /// <summary>
    /// Seconds left on the ad boost, mirrored to the "adSecondsLeft" key whenever it changes.
    /// </summary>
    private int adTimer;

    public bool adRunning = false;

    /// <summary>
    /// Seconds since the last stored time stamp, set by absentIncomeCalculator; OnApplicationFocus
    /// checks it to decide whether to schedule an interstitial.
    /// </summary>
    public double secondsElapsed; 

    /// <summary>
    /// Seconds until an interstitial is shown; zero means none is scheduled.
    /// </summary>
    private float adShowCountdown;

    // Use this for initialization
    private void Start()
    {
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        // Both ad types are enabled here; the rewarded-video callbacks are registered with this
        // object on the next line.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        Appodeal.setRewardedVideoCallbacks(this);
        menu.GetComponent<Animation>().AddClip(menuClip, "menuSlide");
        menu.GetComponent<Animation>().AddClip(gearClip, "gearRotate");
		// Speed 0 holds both clips at their current frame until menuButtonClicked gives them a
		// direction.
		menu.GetComponent<Animation>() ["menuSlide"].speed = 0;
		menu.GetComponent<Animation> () ["gearRotate"].speed = 0;
        menuUp = false;
        Application.runInBackground = true;

        // Cash is kept as a string of a double, starting at "5" when nothing is saved.
        cashString = PlayerPrefs.GetString("cashString", "5");
        cashString = PlayerPrefs.GetString("cashString", "5");
        cashText.text = "$" + Camera.main.GetComponent<levelScript>().cashStringSetup(cashString);

        String hours, minutes, seconds;
        // Turns adTimer seconds into H:MM:SS, e.g. 3725 gives hours 1, minutes floor(125/60)=2,
        // seconds 5, shown as "1:02:05". Only minutes and seconds are padded with a leading zero.
        hours = Math.Floor(adTimer / 3600f) + "";
        minutes = Math.Floor((adTimer - (Int32.Parse(hours) * 3600f)) / 60f) + "";
        seconds = (adTimer - (Int32.Parse(hours) * 3600f) - (Int32.Parse(minutes) * 60f)) + "";

        if (Double.Parse(minutes) < 10)
        {
            minutes = "0" + minutes;
        }
        if (Double.Parse(seconds) < 10)
        {
            seconds = "0" + seconds;
        }

        adTimerText.text = hours + ":" + minutes + ":" + seconds;

        // Called after the cash text is set so levelScript can refresh its buttons from the
        // current state.
        Camera.main.GetComponent<levelScript>().buttonSetup();
    }

    // Update is called once per frame
    void Update()
    {

        timer += Time.deltaTime;

        if (timer >= 1)
        {

            // Resetting to 0 rather than subtracting 1 drops any fraction past the second, so
            // ticks can run slightly slow on uneven frames.
            timer = 0;

            // Seconds since 2000-01-01 measured in ticks; absentIncomeCalculator uses the same
            // base, so the stamp saved here becomes the start of any time away.
            var ts = new TimeSpan(DateTime.UtcNow.Ticks - new DateTime(2000, 1, 1).Ticks);
            var totalSeconds = ts.TotalSeconds;

            PlayerPrefs.SetString("lastRecordedTime", totalSeconds + "");

            // statsScript recomputes its rates once per second, in step with the stamp.
            statsPanel.GetComponent<statsScript>().calculateRates();
    
            if (adRunning)
            {

                // Same H:MM:SS formatting as Start; the value is shown before it is decremented,
                // so the display lags the stored count by one second.
                String hours, minutes, seconds;
                hours = Math.Floor(adTimer / 3600f) + "";
                minutes = Math.Floor((adTimer - (Int32.Parse(hours) * 3600f)) / 60f) + "";
                seconds = (adTimer - (Int32.Parse(hours) * 3600f) - (Int32.Parse(minutes) * 60f)) + "";

                if (Double.Parse(minutes) < 10)
                {
                    minutes = "0" + minutes;
                }
                if (Double.Parse(seconds) < 10)
                {
                    seconds = "0" + seconds;
                }

                adTimerText.text = hours + ":" + minutes + ":" + seconds;

                // When the boost reaches zero it stops, and levelScript refreshes its buttons,
                // which lets adButtonClicked offer a new video.
                if (adTimer <= 0)
                {
                    adTimer = 0;
                    adRunning = false;
                    Camera.main.GetComponent<levelScript>().buttonSetup();
                }
                else
                {
                    adTimer--;
                }
                // Saved every tick so a restart or absentIncomeCalculator resumes from the latest
                // count.
                PlayerPrefs.SetInt("adSecondsLeft", adTimer);

            }

        }

        // Counts down in real frame time, not in the one-second ticks above.
        if (adShowCountdown != 0)
        {
            adShowCountdown -= Time.deltaTime;
            if (adShowCountdown <= 0)
            {
				// When no interstitial is loaded the chance is logged and dropped; setting the
				// countdown to 0 below stops further checks either way.
				if ((Appodeal.isLoaded (Appodeal.INTERSTITIAL))) {
					Appodeal.show(Appodeal.INTERSTITIAL);
				} else {
					Debug.Log("NOT LOADED");
				}

                adShowCountdown = 0;
            }
        }

    }

    /// <summary>
    /// Reloads the saved cash, e.g. after absentIncomeCalculator has added income to it, and shows
    /// it via levelScript.cashStringSetup.
    /// </summary>
    public void addCash()
    {
        cashString = PlayerPrefs.GetString("cashString", "5");
        cashText.text = "$" + Camera.main.GetComponent<levelScript>().cashStringSetup(cashString);
    }

    /// <summary>
    /// Both branches credit absent income; only a true argument also redraws the cash text and
    /// buttons.
    /// </summary>
    public void OnApplicationFocus(bool paused)
    {
        if (paused == false)
        {
            absentIncomeCalculator();
            if (secondsElapsed >= 60)
            {
                // Range over ints gives 1400 to 2399, so the interstitial appears 14.00 to 23.99
                // seconds later, and only after at least a minute away.
                adShowCountdown = UnityEngine.Random.Range(1400, 2400)/100f;
            }
        }
        else
        {
            absentIncomeCalculator();
            if (secondsElapsed >= 60)
            {
                adShowCountdown = UnityEngine.Random.Range(1400, 2400) / 100f;
            }
            addCash();
            Camera.main.GetComponent<levelScript>().buttonSetup();
        }
        
    }

    public void absentIncomeCalculator()
    {
        // Same seconds-since-2000 base as the stamp written in Update.
        var ts = new TimeSpan(DateTime.UtcNow.Ticks - new DateTime(2000, 1, 1).Ticks);
        var totalSeconds = ts.TotalSeconds;

        // With no stamp yet, as on the first launch, nothing counts as time away.
        secondsElapsed = totalSeconds - Double.Parse(PlayerPrefs.GetString("lastRecordedTime", totalSeconds + ""));

        Debug.Log(ts);
        Debug.Log(totalSeconds);
        Debug.Log(secondsElapsed);

        // Each speed level divides every cycle time by 2.5, e.g. level 2 turns a 3-second cycle
        // into 1.2 seconds.
        int speedMultiplier = PlayerPrefs.GetInt("speedMultiplier", 1);

		// Base seconds per income cycle for each business type, before manager and speed
		// adjustments.
		float gasRoyalties = 2f;
		float oilRoyalties = 4f;
		float gasWell = 10f;
		float oilWell = 20f;
		float oilSands = 50f;
		float shalePlay = 150f;
		float omaniField = 600f;
		float saudiArabianField = 2400f;

        double rate = 0;
        double income = 0;
        double calculation = 0;
        double iterationIncome = 0;

        // Falls back to the in-memory value when nothing is saved.
        adTimer = PlayerPrefs.GetInt("adSecondsLeft", adTimer);

        // Kept so the seconds of boost used while away can be found as oldAdTimer minus the new
        // adTimer.
        int oldAdTimer = adTimer;

        if (adTimer != 0)
        {

            adRunning = true;

            // A boost shorter than the time away is used up entirely; otherwise it loses the whole
            // seconds elapsed.
            if (secondsElapsed >= adTimer)
            {
                adTimer = 0;
                PlayerPrefs.SetInt("adSecondsLeft", adTimer);
            }
            else
            {
                adTimer -= (int)secondsElapsed;
                PlayerPrefs.SetInt("adSecondsLeft", adTimer);
            }

        }

        // A business pays only when its manager count is nonzero. Cycle time is base plus base
        // over managers+1, over the speed factor: 2 + 2/2 = 3 seconds with one manager at speed 1.
        if (PlayerPrefs.GetInt("gasRoyaltiesManager", 0) != 0)
        {

			rate = (gasRoyalties + (gasRoyalties / (PlayerPrefs.GetInt("gasRoyaltiesManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("gasRoyaltiesManager", 0) == 0)
            {
                rate = 0;
            }

            // Whole cycles finished while away, e.g. 300 seconds at 3 seconds per cycle gives 100.
            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0) {

                // Cycles inside the boost pay the full stored income and the rest pay half. With
                // 100 boost seconds used: 33 full plus 67 at 0.5.
                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                // Per-cycle income is read as a string under the business's "Income" key and
                // parsed as a double, defaulting to 0.
                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {
                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));
                income += iterationIncome;
            }

        }

        // Same manager, cycle and boost-split arithmetic as the gas royalties block, with the oil
        // royalties keys.
        if (PlayerPrefs.GetInt("oilRoyaltiesManager", 0) != 0)
        {

			rate = (oilRoyalties + (oilRoyalties / (PlayerPrefs.GetInt("oilRoyaltiesManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("oilRoyaltiesManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                income += iterationIncome;

            }
        }

        // Each block sets rate and calculation afresh before using them, so the blocks only add to
        // income and their order does not change the total.
        if (PlayerPrefs.GetInt("oilWellManager", 0) != 0)
        {

			rate = (oilWell + (oilWell / (PlayerPrefs.GetInt("oilWellManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("oilWellManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("oilWellIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("oilWellIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("oilWellIncome", "0"));
                income += iterationIncome;

            }
        }

        // Gas wells follow the same pattern with a 10-second base cycle.
        if (PlayerPrefs.GetInt("gasWellManager", 0) != 0)
        {

			rate = (gasWell + (gasWell / (PlayerPrefs.GetInt("gasWellManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("gasWellManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("gasWellIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("gasWellIncome", "0")) * 0.5;
                income += iterationIncome;
            }
            else
            {
                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("gasWellIncome", "0"));
                income += iterationIncome;
            }

        }

        // Oil sands, 50-second base cycle, same pattern.
        if (PlayerPrefs.GetInt("oilSandsManager", 0) != 0)
        {

			rate = (oilSands + (oilSands / (PlayerPrefs.GetInt("oilSandsManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("oilSandsManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("oilSandsIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("oilSandsIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("oilSandsIncome", "0"));
                income += iterationIncome;

            }
        }

        // Shale play, 150-second base cycle, same pattern.
        if (PlayerPrefs.GetInt("shalePlayManager", 0) != 0)
        {

			rate = (shalePlay + (shalePlay / (PlayerPrefs.GetInt("shalePlayManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("shalePlayManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("shalePlayIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("shalePlayIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("shalePlayIncome", "0"));
                income += iterationIncome;

            }
        }

        // Omani field, 600-second base cycle, same pattern.
        if (PlayerPrefs.GetInt("omaniFieldManager", 0) != 0)
        {

			rate = (omaniField + (omaniField / (PlayerPrefs.GetInt("omaniFieldManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("omaniFieldManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("omaniFieldIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                income += iterationIncome;

            }
        }

        // Saudi field uses the "saudiFieldManager" and "saudiFieldIncome" keys with a 2400-second
        // base cycle.
        if (PlayerPrefs.GetInt("saudiFieldManager", 0) != 0)
        {

			rate = (saudiArabianField + (saudiArabianField / (PlayerPrefs.GetInt("saudiFieldManager", 0) + 1))) / Math.Pow(2.5, (speedMultiplier - 1));

            if (PlayerPrefs.GetInt("saudiFieldManager", 0) == 0)
            {
                rate = 0;
            }

            calculation = Math.Floor((float)secondsElapsed / rate);

            if (oldAdTimer != 0)
            {

                double calculationHalf1 = Math.Floor((float)(oldAdTimer - adTimer) / rate);

                iterationIncome = calculationHalf1 * Double.Parse(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                income += iterationIncome;

                double calculationHalf2 = calculation - calculationHalf1;

                iterationIncome = calculationHalf2 * Double.Parse(PlayerPrefs.GetString("saudiFieldIncome", "0")) * 0.5;
                income += iterationIncome;

            }
            else
            {

                iterationIncome = calculation * Double.Parse(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                income += iterationIncome;

            }
        }

        // The same income is added to current cash, lifetime earnings and session earnings, each
        // read from and written back to PlayerPrefs as strings.
        PlayerPrefs.SetString("cashString", ((Double.Parse(PlayerPrefs.GetString("cashString", "5")) + income)) + "");

        PlayerPrefs.SetString("totalMoneyEarned", ((Double.Parse(PlayerPrefs.GetString("totalMoneyEarned", "0")) + income)) + "");

        PlayerPrefs.SetString("totalMoneyEarnedSession", ((Double.Parse(PlayerPrefs.GetString("totalMoneyEarnedSession", "0")) + income)) + "");
    }

    /// <summary>
    /// Toggles the menu and gear animations together and shows or hides the shader overlay to
    /// match.
    /// </summary>
    public void menuButtonClicked()
    {

        if (menuUp == true)
        {
            shader.gameObject.SetActive(false);
            // Negative speed with time set to the clip length plays the clip backward from its
            // end, closing the menu at twice normal speed.
            menu.GetComponent<Animation>()["menuSlide"].speed = -2;
            gearButton.GetComponent<Animation>()["gearRotate"].speed = -2;
            menu.GetComponent<Animation>()["menuSlide"].time = menu.GetComponent<Animation>()["menuSlide"].length;
            gearButton.GetComponent<Animation>()["gearRotate"].time = menu.GetComponent<Animation>()["gearRotate"].length;
            menu.GetComponent<Animation>().Play("menuSlide");
            gearButton.GetComponent<Animation>().Play("gearRotate");
            menuUp = false;
        }
        else
        {
            shader.gameObject.SetActive(true);
            // Positive speed plays forward from wherever the clip stands, opening the menu.
            menu.gameObject.GetComponent<Animation>()["menuSlide"].speed = 2;
            gearButton.GetComponent<Animation>()["gearRotate"].speed = 2;
            menu.gameObject.GetComponent<Animation>().Play("menuSlide");
            gearButton.GetComponent<Animation>().Play("gearRotate");
            menuUp = true;
        }

    }

    /// <summary>
    /// A new rewarded video is offered only while no boost is counting down, so a boost cannot be
    /// stacked.
    /// </summary>
    public void adButtonClicked()
    {

        if (!adRunning)
        {

            Appodeal.show(128);

        }

    }

    public void adFinished()
    {
        // A completed video sets the boost to 10800 seconds, shown as 3:00:00, and saves it at
        // once.
        adTimer = 10800;
        adRunning = true;
        PlayerPrefs.SetInt("adSecondsLeft", adTimer);
        Camera.main.GetComponent<levelScript>().buttonSetup();
    }

    public void onRewardedVideoLoaded()
    {
        print("Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    public void onRewardedVideoClosed(bool finished)
    {
        // Only logs; the reward comes from onRewardedVideoFinished, so closing a video early
        // grants nothing.
        print("Video closed");
    }

    /// <summary>
    /// The amount and name from the callback are ignored; every completion grants the same fixed
    /// boost.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        adFinished();
    }

}
