/*
 * Runs an idle-income loop for eight oil and gas properties and keeps their levels, cash and run
 * flags in PlayerPrefs. Start loads saved levels, cycle lengths and a per-property "has run"
 * string, then calls buttonSetup, which fills the labels and stores each property's income under
 * its "...Income" key. FixedUpdate advances a scaled clock and moves each property through running
 * and waiting phases. Each completed cycle adds the stored income to the "cashString" balance.
 * levelButtonClicked buys levels through priceSetup and incomeSetup, incomeButtonClicked starts
 * one cycle, and checkLowestLevel raises the speed tier and income exponent from the smallest
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

/// <summary>
/// Expects every Image and Text reference below to be assigned in the Inspector, and a main camera
/// carrying a mainScript component. Start, FixedUpdate and buttonSetup write to these references
/// and call that component directly, so a missing one throws from those methods.
/// </summary>
public class levelScript : MonoBehaviour
{

    // numLevelIncrease indicates how many levels the level buttons buy at once
    public int numLevelIncrease;

    /// <summary>
    /// One progress bar per property. While a cycle runs, FixedUpdate sets the bar from the
    /// fraction of the cycle that has passed. At payout it drops back to 0, except where the
    /// short-cycle rule holds it full.
    /// </summary>
    public Image gasRoyaltyFiller;
    public Image oilRoyaltyFiller;
    public Image gasWellFiller;
    public Image oilWellFiller;
    public Image oilsandsFiller;
    public Image shalePlayFiller;
    public Image omaniFieldFiller;
    public Image saudiFieldFiller;

    /// <summary>
    /// Speed tier, from 1 up to 8. It is loaded in Start, and only checkLowestLevel changes it;
    /// that method only ever raises it and saves it back to PlayerPrefs.
    /// </summary>
    int speedMultiplier;
    /// <summary>
    /// Eight-character flag string, one position per property in the order gasRoyalties,
    /// oilRoyalties, gasWell, oilWell, oilSands, shalePlay, omaniField, saudiField. A '1' marks a
    /// property that has run at least once. Start decodes it into the Ran flags, and FixedUpdate
    /// saves it at the end of every tick.
    /// </summary>
    string propertiesRan;


    string gasRoyaltiesOriginalText;
    string oilRoyaltiesOriginalText;
    string gasWellOriginalText;
    string oilWellOriginalText;
    string oilSandsOriginalText;
    string shalePlayOriginalText;
    string omaniFieldOriginalText;
    string saudiFieldOriginalText;

    /// <summary>
    /// Game clock in scaled units. Start resets it to 0 and it is never saved, so the StartTimer
    /// readings taken from it only mean something within one session.
    /// </summary>
    float timer;
    /// <summary>
    /// Length of one income cycle for each property, in clock units. Start loads them from
    /// PlayerPrefs with defaults from 2 for gasRoyalties up to 2400 for saudiField. Nothing in this
    /// class writes those keys.
    /// </summary>
    float gasRoyaltiesTimer;
    float oilRoyaltiesTimer;
    float gasWellTimer;
    float oilWellTimer;
    float oilSandsTimer;
    float shalePlayTimer;
    float omaniFieldTimer;
    float saudiFieldTimer;

    /// <summary>
    /// Clock reading at which the current running or waiting phase began. A value of 0 means "not
    /// started": on its next tick FixedUpdate copies the clock in, and every place that ends or
    /// restarts a phase sets it back to 0. It is 0 whenever both the Running and Waiting flags are
    /// false.
    /// </summary>
    float gasRoyaltiesStartTimer;
    float oilRoyaltiesStartTimer;
    float gasWellStartTimer;
    float oilWellStartTimer;
    float oilSandsStartTimer;
    float shalePlayStartTimer;
    float omaniFieldStartTimer;
    float saudiFieldStartTimer;

    /// <summary>
    /// True once a property has run a cycle in any session. Start sets them from propertiesRan, and
    /// FixedUpdate sets them whenever a property is running or waiting. FixedUpdate lets a manager
    /// start an idle property by itself only when its flag is true.
    /// </summary>
    public bool gasRoyaltiesRan = false;
    public bool oilRoyaltiesRan = false;
    public bool gasWellRan = false;
    public bool oilWellRan = false;
    public bool oilSandsRan = false;
    public bool shalePlayRan = false;
    public bool omaniFieldRan = false;
    public bool saudiFieldRan = false;


    /// <summary>
    /// A cycle is in progress and its bar is filling; the payout happens when the cycle ends.
    /// </summary>
    bool gasRoyaltiesRunning;
    bool oilRoyaltiesRunning;
    bool gasWellRunning;
    bool oilWellRunning;
    bool oilSandsRunning;
    bool shalePlayRunning;
    bool omaniFieldRunning;
    bool saudiFieldRunning;

    /// <summary>
    /// Pause after a managed cycle has paid out. It lasts the cycle length divided by the
    /// property's "...Manager" value, and then running resumes. The bar is not updated during the
    /// pause.
    /// </summary>
    bool gasRoyaltiesWaiting;
    bool oilRoyaltiesWaiting;
    bool gasWellWaiting;
    bool oilWellWaiting;
    bool oilSandsWaiting;
    bool shalePlayWaiting;
    bool omaniFieldWaiting;
    bool saudiFieldWaiting;



    /// <summary>
    /// Cached levels, loaded from the "...Level" keys in Start. levelButtonClicked updates field
    /// and key together. buttonSetup and checkLowestLevel read these fields, while priceSetup and
    /// incomeButtonClicked read the PlayerPrefs keys, so the two must stay in step.
    /// </summary>
    int gasRoyaltiesLevel;
    int oilRoyaltiesLevel;
    int gasWellLevel;
    int oilWellLevel;
    int oilSandsLevel;
    int shalePlayLevel;
    int omaniFieldLevel;
    int saudiFieldLevel;

    /// <summary>
    /// Price of a property's first level. priceSetup multiplies it by the property's growth rate
    /// raised to the level number, so each level costs a fixed percentage more than the one before.
    /// </summary>
    double gasRoyaltiesBasePrice; 
    double oilRoyaltiesBasePrice;
    double gasWellBasePrice;
    double oilWellBasePrice;
    double oilSandsBasePrice;
    double shalePlayBasePrice;
    double omaniFieldBasePrice;
    double saudiFieldBasePrice;

    /// <summary>
    /// Income per level before any multiplier. incomeSetup returns baseIncome × multiplier × level,
    /// so doubling the level doubles the income between milestones.
    /// </summary>
    double gasRoyaltiesBaseIncome; 
    double oilRoyaltiesBaseIncome;
    double gasWellBaseIncome;
    double oilWellBaseIncome;
    double oilSandsBaseIncome;
    double shalePlayBaseIncome;
    double omaniFieldBaseIncome;
    double saudiFieldBaseIncome;

    /// <summary>
    /// Per-cycle income label for each property, shown as "$" plus the cashStringSetup format.
    /// buttonSetup, level purchases and FixedUpdate all rewrite it.
    /// </summary>
    public Text gasRoyaltiesText;
    public Text oilRoyaltiesText;
    public Text gasWellText;
    public Text oilWellText;
    public Text oilSandsText;
    public Text shalePlayText;
    public Text omaniFieldText;
    public Text saudiFieldText;


    /// <summary>
    /// "Level: n" label for each property, filled by buttonSetup from the cached level fields.
    /// </summary>
    public Text gasRoyaltiesLevelText;
    public Text oilRoyaltiesLevelText;
    public Text gasWellLevelText;
    public Text oilWellLevelText;
    public Text oilSandsLevelText;
    public Text shalePlayLevelText;
    public Text omaniFieldLevelText;
    public Text saudiFieldLevelText;


    /// <summary>
    /// Label under each level button. It shows the total price of the next numLevelIncrease levels,
    /// formatted through cashStringSetup.
    /// </summary>
    public Text gasRoyaltiesLevelTextSub;
    public Text oilRoyaltiesLevelTextSub;
    public Text gasWellLevelTextSub;
    public Text oilWellLevelTextSub;
    public Text oilSandsLevelTextSub;
    public Text shalePlayLevelTextSub;
    public Text omaniFieldLevelTextSub;
    public Text saudiFieldLevelTextSub;



    // Use this for initialization
    void Start()
    {
        // you can change the number that this level button aggregates by here
        numLevelIncrease = 1;

        // Restores the saved speed tier so the clock keeps the pace reached in earlier sessions.
        // The default tier 1 gives a factor of 2.5^0 = 1, so clock time equals real time.
        speedMultiplier = PlayerPrefs.GetInt("speedMultiplier", 1);

        // Cleared first and then set again from propertiesRan further down, so only the saved
        // string decides which properties count as having run.
        gasRoyaltiesRan = false;
        oilRoyaltiesRan = false;
        gasWellRan = false;
        oilWellRan = false;
        oilSandsRan = false;
        shalePlayRan = false;
        omaniFieldRan = false;
        saudiFieldRan = false;

        // No cycle carries over from the previous session: every property starts idle. Only
        // properties with a manager and a set Ran flag restart by themselves, through the
        // auto-start check in FixedUpdate.
        gasRoyaltiesRunning = false;
        oilRoyaltiesRunning = false;
        gasWellRunning = false;
        oilWellRunning = false;
        oilSandsRunning = false;
        shalePlayRunning = false;
        omaniFieldRunning = false;
        saudiFieldRunning = false;

        gasRoyaltiesWaiting = false;
        oilRoyaltiesWaiting = false;
        gasWellWaiting = false;
        oilWellWaiting = false;
        oilSandsWaiting = false;
        shalePlayWaiting = false;
        omaniFieldWaiting = false;
        saudiFieldWaiting = false;

        // Zero start markers mean no phase is in progress, matching the cleared Running and
        // Waiting flags above.
        gasRoyaltiesStartTimer = 0;
        oilRoyaltiesStartTimer = 0;
        gasWellStartTimer = 0;
        oilWellStartTimer = 0;
        oilSandsStartTimer = 0;
        shalePlayStartTimer = 0;
        omaniFieldStartTimer = 0;
        saudiFieldStartTimer = 0;

        // A missing key gives level 0, an unbought property. Its income is then 0, and
        // incomeButtonClicked refuses to start it.
        gasRoyaltiesLevel = PlayerPrefs.GetInt("gasRoyaltiesLevel", 0);
        oilRoyaltiesLevel = PlayerPrefs.GetInt("oilRoyaltiesLevel", 0);
        gasWellLevel = PlayerPrefs.GetInt("gasWellLevel", 0);
        oilWellLevel = PlayerPrefs.GetInt("oilWellLevel", 0);
        oilSandsLevel = PlayerPrefs.GetInt("oilSandsLevel", 0);
        shalePlayLevel = PlayerPrefs.GetInt("shalePlayLevel", 0);
        omaniFieldLevel = PlayerPrefs.GetInt("omaniFieldLevel", 0);
        saudiFieldLevel = PlayerPrefs.GetInt("saudiFieldLevel", 0);





        // The clock starts from zero every session. Because it is advanced before any phase reads
        // it, the first recorded start is already above 0.
        timer = 0;
        // The defaults are in clock units. At tier 1, gasRoyalties pays every 2 seconds of real
        // time; at tier 3 the clock runs 6.25 times faster, so the same cycle takes 0.32 seconds.
        gasRoyaltiesTimer = PlayerPrefs.GetFloat("gasRoyaltiesTimer", 2);
        oilRoyaltiesTimer = PlayerPrefs.GetFloat("oilRoyaltiesTimer", 4);
        gasWellTimer = PlayerPrefs.GetFloat("gasWellTimer", 10);
        oilWellTimer = PlayerPrefs.GetFloat("oilWellTimer", 20);
        oilSandsTimer = PlayerPrefs.GetFloat("oilSandsTimer", 50);
        shalePlayTimer = PlayerPrefs.GetFloat("shalePlayTimer", 150);
        omaniFieldTimer = PlayerPrefs.GetFloat("omaniFieldTimer", 600);
        saudiFieldTimer = PlayerPrefs.GetFloat("saudiFieldTimer", 2400);

        // Base incomes and prices are hard-coded and not saved. They must be set before the
        // buttonSetup call below, which uses them to fill every price and income label.
        gasRoyaltiesBaseIncome = 2;
        oilRoyaltiesBaseIncome = 15;
        gasWellBaseIncome = 130;
        oilWellBaseIncome = 1100;
        oilSandsBaseIncome = 10000;
        shalePlayBaseIncome = 90000;
        omaniFieldBaseIncome = 850000;
        saudiFieldBaseIncome = 7000000;

        // Starting prices. Together with the growth rates in priceSetup, they set how fast each
        // property's cost climbs.
        gasRoyaltiesBasePrice = 5;
        oilRoyaltiesBasePrice = 70;
        gasWellBasePrice = 450;
        oilWellBasePrice = 21000;
        oilSandsBasePrice = 160000;
        shalePlayBasePrice = 2200000;
        omaniFieldBasePrice = 19400000;
        saudiFieldBasePrice = 620000000;


        // The default of eight '0' characters means no property has run yet. A stored string
        // shorter than eight characters makes the indexing below throw IndexOutOfRangeException.
        propertiesRan = PlayerPrefs.GetString("propertiesRan", "00000000");

        // Each position sets its flag only when it holds '1'; any other character leaves the flag
        // false.
        if (propertiesRan[0] == '1')
        {
            gasRoyaltiesRan = true;
        }
        if (propertiesRan[1] == '1')
        {
            oilRoyaltiesRan = true;
        }
        if (propertiesRan[2] == '1')
        {
            gasWellRan = true;
        }
        if (propertiesRan[3] == '1')
        {
            oilWellRan = true;
        }
        if (propertiesRan[4] == '1')
        {
            oilSandsRan = true;
        }
        if (propertiesRan[5] == '1')
        {
            shalePlayRan = true;
        }
        if (propertiesRan[6] == '1')
        {
            omaniFieldRan = true;
        }
        if (propertiesRan[7] == '1')
        {
            saudiFieldRan = true;
        }


        // Fills the labels and writes each "...Income" key from the loaded levels, so the first
        // payout in FixedUpdate has an income to read.
        buttonSetup();


    }

    void FixedUpdate()
    {
        // Total of the payouts made during this tick. At the end of the method it is added to the
        // lifetime and session earnings totals.
        double extraMoney = 0;

        //Advances property timers and pays out completed income
        double currentCash = double.Parse(PlayerPrefs.GetString("cashString", "5"));

        // Each speed tier multiplies clock speed by 2.5, as the stats and the absence count it. With
        // speedMultiplier 3, one real second advances the clock by 2.5^2 = 6.25.
        timer = timer + Time.deltaTime * Mathf.Pow(2.5f, (speedMultiplier - 1));


        //Checks to see if PlayerPrefs state of manager has been activated; if so, turns running on
        if (!gasRoyaltiesRunning && !gasRoyaltiesWaiting)
        {
            // Auto-start for an idle managed property: both flags must be false, the property must
            // have run before, and its manager value must be nonzero. Its start marker is already
            // 0 here, because every phase clears it when it ends.
            if (gasRoyaltiesRan && PlayerPrefs.GetInt("gasRoyaltiesManager", 0) != 0)
            {
                gasRoyaltiesRunning = true;
            }
        }

        if (!oilRoyaltiesRunning && !oilRoyaltiesWaiting)
        {
            if (oilRoyaltiesRan && PlayerPrefs.GetInt("oilRoyaltiesManager", 0) != 0)
            {
                oilRoyaltiesRunning = true;
            }
        }
        if (!gasWellRunning && !gasWellWaiting)
        {
            if (gasWellRan && PlayerPrefs.GetInt("gasWellManager", 0) != 0)
            {
                gasWellRunning = true;
            }
        }

        if (!oilWellRunning && !oilWellWaiting)
        {
            if (oilWellRan && PlayerPrefs.GetInt("oilWellManager", 0) != 0)
            {
                oilWellRunning = true;
            }
        }
        if (!oilSandsRunning && !oilSandsWaiting)
        {
            if (oilSandsRan && PlayerPrefs.GetInt("oilSandsManager", 0) != 0)
            {
                oilSandsRunning = true;
            }
        }
        if (!shalePlayRunning && !shalePlayWaiting)
        {
            if (shalePlayRan && PlayerPrefs.GetInt("shalePlayManager", 0) != 0)
            {
                shalePlayRunning = true;
            }
        }
        if (!omaniFieldRunning && !omaniFieldWaiting)
        {
            if (omaniFieldRan && PlayerPrefs.GetInt("omaniFieldManager", 0) != 0)
            {
                omaniFieldRunning = true;
            }
        }
        if (!saudiFieldRunning && !saudiFieldWaiting)
        {
            if (saudiFieldRan && PlayerPrefs.GetInt("saudiFieldManager", 0) != 0)
            {
                saudiFieldRunning = true;
            }
        }



        // Phase machine for one property; the seven blocks below repeat it with their own fields
        // and keys. Running lasts the full cycle and pays at its end. With a manager, a wait of
        // cycle ÷ manager value follows, and then running begins again.
        if (gasRoyaltiesRunning || gasRoyaltiesWaiting)
        {
            gasRoyaltiesRan = true;
            // Records position 0 of the saved string the first time this property runs. The
            // replacement keeps the string at eight characters, which the other blocks' index
            // arithmetic relies on.
            if (propertiesRan[0] == '0')
            {
                propertiesRan = "1" + propertiesRan.Substring(1, 7);
            }
            // Length of the current phase in clock units. It stays 0 only if neither flag is set,
            // which this branch rules out.
            float timerToDo = 0;

            if (gasRoyaltiesRunning)
            {
                timerToDo = gasRoyaltiesTimer;
            }
            else if (gasRoyaltiesWaiting)
            {
                // The manager value works as a divisor: a 2-unit cycle with manager 4 gives a
                // 0.5-unit wait. The default of 1 only matters if the key is missing.
                timerToDo = gasRoyaltiesTimer / PlayerPrefs.GetInt("gasRoyaltiesManager", 1);
            }

            // First tick of a phase: record when it began. Later ticks measure from this reading.
            if (gasRoyaltiesStartTimer == 0)
            {
                gasRoyaltiesStartTimer = timer;
            }

            // A phase ends on the first tick at or past start + length. Time beyond that point is
            // dropped, because the next phase records its own start on the following tick.
            if (timer < (gasRoyaltiesStartTimer + timerToDo))
            {
                if (gasRoyaltiesRunning)
                {
                    // Divides by the full cycle length. For example, 0.5 units into a 2-unit cycle
                    // gives 25, a quarter-full bar.
                    float timerPercentage = 100 * (timer - gasRoyaltiesStartTimer) / gasRoyaltiesTimer;
                    // Keeps a bar that has just started at least 1% full, so it is never shown
                    // empty while running.
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    gasRoyaltyFiller.fillAmount = timerPercentage / 100;
                    // When a cycle lasts 0.2 or less after dividing by 2 per speed tier, the bar
                    // is held full instead of flickering. The divisor here is 2 per tier, while
                    // the clock uses 2.5.
                    if ((gasRoyaltiesTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        gasRoyaltyFiller.fillAmount = 100;
                    }
                    // Rewrites the income label every tick from the stored income. Changes written
                    // by buttonSetup or a purchase therefore show while a cycle is in progress.
                    gasRoyaltiesText.text = "$" + cashStringSetup(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));
                }
            }
            else
            {
                // Clearing the marker lets whichever phase comes next (a wait, a new run, or
                // nothing) record its own start.
                gasRoyaltiesStartTimer = 0;
                if (gasRoyaltiesRunning)
                {
                    gasRoyaltiesRunning = false;
                    // Without a nonzero manager value the property goes idle after this payout and
                    // needs another incomeButtonClicked to run again.
                    if (PlayerPrefs.GetInt("gasRoyaltiesManager", 0) != 0)
                    {
                        gasRoyaltiesWaiting = true;
                    }

                    // Shows the amount being paid, read from the same stored key as the payout
                    // below.
                    gasRoyaltiesText.text = "$" + cashStringSetup(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));

                    // Pays the income stored in PlayerPrefs by buttonSetup or levelButtonClicked;
                    // it is not recomputed here. Multipliers such as the ad bonus therefore count
                    // as they were when the income was last stored.
                    currentCash += double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncome", "0"));
                    // Writes the balance back after each payout. Since currentCash keeps this
                    // amount, a later property paying in the same tick adds on top of it and
                    // nothing is lost.
                    PlayerPrefs.SetString("cashString", (currentCash) + "" );

                    // Called only after the new balance has been stored under "cashString".
                    Camera.main.GetComponent<mainScript>().addCash();
                    // Empties the bar to show that the cycle has restarted or stopped.
                    gasRoyaltyFiller.fillAmount = 0;

                    if ((gasRoyaltiesTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        gasRoyaltyFiller.fillAmount = 100;
                    }
                }
                else if (gasRoyaltiesWaiting)
                {
                    // The wait is over: switch straight back to running. The next tick records a
                    // new start and begins a full cycle.
                    gasRoyaltiesWaiting = false;
                    gasRoyaltiesRunning = true;
                }
            }
        }
        else
        {
            // Idle property: the bar is shown empty.
            gasRoyaltyFiller.fillAmount = 0;
        }


        // Same phases as gasRoyalties, using position 1 of propertiesRan and the oilRoyalties
        // fields and keys.
        if (oilRoyaltiesRunning || oilRoyaltiesWaiting)
        {
            oilRoyaltiesRan = true;
            if (propertiesRan[1] == '0')
            {
                // Keeps character 0, puts "1" at position 1, and keeps the six characters from
                // position 2, so the length stays 8.
                propertiesRan = propertiesRan.Substring(0, 1) + "1" + propertiesRan.Substring(2, 6);
            }

            float timerToDo = 0;

            if (oilRoyaltiesRunning)
            {
                timerToDo = oilRoyaltiesTimer;
            }
            else if (oilRoyaltiesWaiting)
            {
                // Wait length is cycle ÷ manager value; with the 4-unit default cycle and manager
                // 2, the wait is 2 units.
                timerToDo = oilRoyaltiesTimer / PlayerPrefs.GetInt("oilRoyaltiesManager", 1);
            }

            if (oilRoyaltiesStartTimer == 0)
            {
                oilRoyaltiesStartTimer = timer;
            }

            // Same end test as gasRoyalties: the phase ends on the first tick at or past start +
            // length.
            if (timer < (oilRoyaltiesStartTimer + timerToDo))
            {
                if (oilRoyaltiesRunning)
                {
                    float timerPercentage = 100 * (timer - oilRoyaltiesStartTimer) / oilRoyaltiesTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    oilRoyaltyFiller.fillAmount = timerPercentage / 100;
                    if ((oilRoyaltiesTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        oilRoyaltyFiller.fillAmount = 100;
                    }
                    oilRoyaltiesText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                }
            }
            else
            {
                oilRoyaltiesStartTimer = 0;
                if (oilRoyaltiesRunning)
                {
                    oilRoyaltiesRunning = false;
                    // With no manager the property stops after paying; otherwise it moves into the
                    // waiting phase.
                    if (PlayerPrefs.GetInt("oilRoyaltiesManager", 0) != 0)
                    {
                        oilRoyaltiesWaiting = true;
                    }

                    oilRoyaltiesText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                    oilRoyaltiesStartTimer = 0;

                    // Adds to the same local balance as the earlier blocks, so payouts from
                    // several properties in one tick all add up.
                    currentCash += double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();

                    oilRoyaltyFiller.fillAmount = 0;
                    if ((oilRoyaltiesTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        oilRoyaltyFiller.fillAmount = 100;
                    }
                }
                else if (oilRoyaltiesWaiting)
                {
                    oilRoyaltiesWaiting = false;
                    oilRoyaltiesRunning = true;
                }
            }
        }
        else
        {
            oilRoyaltyFiller.fillAmount = 0;
        }


        // Same phases for gasWell, using position 2 of the saved string.
        if (gasWellRunning || gasWellWaiting)
        {
            gasWellRan = true;
            if (propertiesRan[2] == '0')
            {
                // Substring(0, 2) keeps positions 0–1 and Substring(3, 5) keeps positions 3–7
                // around the new "1".
                propertiesRan = propertiesRan.Substring(0, 2) + "1" + propertiesRan.Substring(3, 5);
            }


            float timerToDo = 0;

            if (gasWellRunning)
            {
                timerToDo = gasWellTimer;
            }
            else if (gasWellWaiting)
            {
                // With the 10-unit default cycle and manager 5, the wait is 2 units.
                timerToDo = gasWellTimer / PlayerPrefs.GetInt("gasWellManager", 1);
            }

            if (gasWellStartTimer == 0)
            {
                gasWellStartTimer = timer;
            }

            if (timer < (gasWellStartTimer + timerToDo))
            {
                if (gasWellRunning)
                {
                    float timerPercentage = 100 * (timer - gasWellStartTimer) / gasWellTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    gasWellFiller.fillAmount = timerPercentage / 100;
                    // Same short-cycle rule as gasRoyalties, tested against this property's own
                    // cycle length.
                    if ((gasWellTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        gasWellFiller.fillAmount = 100;
                    }

                    gasWellText.text = "$" + cashStringSetup(PlayerPrefs.GetString("gasWellIncome", "0"));
                }
            }
            else
            {
                gasWellStartTimer = 0;
                if (gasWellRunning)
                {
                    gasWellRunning = false;
                    if (PlayerPrefs.GetInt("gasWellManager", 0) != 0)
                    {
                        gasWellWaiting = true;
                    }
                    gasWellText.text = "$" + cashStringSetup(PlayerPrefs.GetString("gasWellIncome", "0"));
                    gasWellStartTimer = 0;


                    currentCash += double.Parse(PlayerPrefs.GetString("gasWellIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("gasWellIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();

                    gasWellFiller.fillAmount = 0;
                    if ((gasWellTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        gasWellFiller.fillAmount = 100;
                    }
                }
                else if (gasWellWaiting)
                {
                    gasWellWaiting = false;
                    gasWellRunning = true;
                }
            }
        }
        else
        {
            gasWellFiller.fillAmount = 0;
        }


        // Same phases for oilWell, using position 3 of the saved string.
        if (oilWellRunning || oilWellWaiting)
        {
            oilWellRan = true;
            if (propertiesRan[3] == '0')
            {
                // Keeps positions 0–2, sets position 3, and keeps positions 4–7.
                propertiesRan = propertiesRan.Substring(0, 3) + "1" + propertiesRan.Substring(4, 4);
            }

            float timerToDo = 0;

            if (oilWellRunning)
            {
                timerToDo = oilWellTimer;
            }
            else if (oilWellWaiting)
            {
                timerToDo = oilWellTimer / PlayerPrefs.GetInt("oilWellManager", 1);
            }

            if (oilWellStartTimer == 0)
            {
                oilWellStartTimer = timer;
            }

            if (timer < (oilWellStartTimer + timerToDo))
            {
                if (oilWellRunning)
                {
                    // Progress as a percentage of the full oilWell cycle, floored at 1 on the next
                    // step.
                    float timerPercentage = 100 * (timer - oilWellStartTimer) / oilWellTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    oilWellFiller.fillAmount = timerPercentage / 100;
                    if ((oilWellTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        oilWellFiller.fillAmount = 100;
                    }
                    oilWellText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilWellIncome", "0"));
                }
            }
            else
            {
                oilWellStartTimer = 0;
                if (oilWellRunning)
                {
                    oilWellRunning = false;
                    if (PlayerPrefs.GetInt("oilWellManager", 0) != 0)
                    {
                        oilWellWaiting = true;
                    }


                    oilWellText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilWellIncome", "0"));
                    oilWellStartTimer = 0;

                    currentCash += double.Parse(PlayerPrefs.GetString("oilWellIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("oilWellIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();

                    oilWellFiller.fillAmount = 0;
                    if ((oilWellTimer / Mathf.Pow(2, (speedMultiplier - 1))) <= .2)
                    {
                        oilWellFiller.fillAmount = 100;
                    }
                }
                else if (oilWellWaiting)
                {
                    oilWellWaiting = false;
                    oilWellRunning = true;
                }
            }
        }
        else
        {
            oilWellFiller.fillAmount = 0;
        }


        // Same phases for oilSands, using position 4. From this property on there is no
        // short-cycle rule; the bar always follows the elapsed fraction.
        if (oilSandsRunning || oilSandsWaiting)
        {
            oilSandsRan = true;
            if (propertiesRan[4] == '0')
            {
                // Keeps positions 0–3, sets position 4, and keeps positions 5–7.
                propertiesRan = propertiesRan.Substring(0, 4) + "1" + propertiesRan.Substring(5, 3);
            }

            float timerToDo = 0;

            if (oilSandsRunning)
            {
                timerToDo = oilSandsTimer;
            }
            else if (oilSandsWaiting)
            {
                timerToDo = oilSandsTimer / PlayerPrefs.GetInt("oilSandsManager", 1);
            }

            if (oilSandsStartTimer == 0)
            {
                oilSandsStartTimer = timer;
            }

            if (timer < (oilSandsStartTimer + timerToDo))
            {
                if (oilSandsRunning)
                {
                    // With the 50-unit default cycle, 10 units in gives 20, a bar one fifth full.
                    float timerPercentage = 100 * (timer - oilSandsStartTimer) / oilSandsTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    oilsandsFiller.fillAmount = timerPercentage / 100;
                    oilSandsText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilSandsIncome", "0"));
                }
            }
            else
            {
                oilSandsStartTimer = 0;
                if (oilSandsRunning)
                {
                    oilSandsRunning = false;
                    if (PlayerPrefs.GetInt("oilSandsManager", 0) != 0)
                    {
                        oilSandsWaiting = true;
                    }


                    oilSandsText.text = "$" + cashStringSetup(PlayerPrefs.GetString("oilSandsIncome", "0"));
                    oilSandsStartTimer = 0;


                    // Payout read from the "oilSandsIncome" key and added to both the balance and
                    // this tick's earnings.
                    currentCash += double.Parse(PlayerPrefs.GetString("oilSandsIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("oilSandsIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();
                    oilsandsFiller.fillAmount = 0;
                }
                else if (oilSandsWaiting)
                {
                    oilSandsWaiting = false;
                    oilSandsRunning = true;
                }
            }
        }
        else
        {
            oilsandsFiller.fillAmount = 0;
        }


        // Same phases for shalePlay, using position 5 of the saved string.
        if (shalePlayRunning || shalePlayWaiting)
        {
            shalePlayRan = true;
            if (propertiesRan[5] == '0')
            {
                // Keeps positions 0–4, sets position 5, and keeps positions 6–7.
                propertiesRan = propertiesRan.Substring(0, 5) + "1" + propertiesRan.Substring(6, 2);
            }

            float timerToDo = 0;

            if (shalePlayRunning)
            {
                timerToDo = shalePlayTimer;
            }
            else if (shalePlayWaiting)
            {
                // With the 150-unit default cycle and manager 3, the wait is 50 units.
                timerToDo = shalePlayTimer / PlayerPrefs.GetInt("shalePlayManager", 1);
            }

            if (shalePlayStartTimer == 0)
            {
                shalePlayStartTimer = timer;
            }
            if (timer < (shalePlayStartTimer + timerToDo))
            {
                if (shalePlayRunning)
                {
                    float timerPercentage = 100 * (timer - shalePlayStartTimer) / shalePlayTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    shalePlayFiller.fillAmount = timerPercentage / 100;
                    shalePlayText.text = "$" + cashStringSetup(PlayerPrefs.GetString("shalePlayIncome", "0"));
                }
            }
            else
            {
                shalePlayStartTimer = 0;
                if (shalePlayRunning)
                {
                    shalePlayRunning = false;
                    if (PlayerPrefs.GetInt("shalePlayManager", 0) != 0)
                    {
                        shalePlayWaiting = true;
                    }


                    shalePlayText.text = "$" + cashStringSetup(PlayerPrefs.GetString("shalePlayIncome", "0"));
                    shalePlayStartTimer = 0;


                    // Payout read from the "shalePlayIncome" key and added to both the balance and
                    // this tick's earnings.
                    currentCash += double.Parse(PlayerPrefs.GetString("shalePlayIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("shalePlayIncome", "0"));
                    PlayerPrefs.SetString("cashString", currentCash + "");

                    Camera.main.GetComponent<mainScript>().addCash();
                    shalePlayFiller.fillAmount = 0;
                }
                else if (shalePlayWaiting)
                {
                    shalePlayWaiting = false;
                    shalePlayRunning = true;
                }
            }
        }

        // Same phases for omaniField, using position 6 of the saved string.
        if (omaniFieldRunning || omaniFieldWaiting)
        {
            omaniFieldRan = true;
            if (propertiesRan[6] == '0')
            {
                // Keeps positions 0–5, sets position 6, and keeps position 7.
                propertiesRan = propertiesRan.Substring(0, 6) + "1" + propertiesRan.Substring(7, 1);
            }

            float timerToDo = 0;

            if (omaniFieldRunning)
            {
                timerToDo = omaniFieldTimer;
            }
            else if (omaniFieldWaiting)
            {
                timerToDo = omaniFieldTimer / PlayerPrefs.GetInt("omaniFieldManager", 1);
            }

            if (omaniFieldStartTimer == 0)
            {
                omaniFieldStartTimer = timer;
            }

            if (timer < (omaniFieldStartTimer + timerToDo))
            {
                if (omaniFieldRunning)
                {
                    float timerPercentage = 100 * (timer - omaniFieldStartTimer) / omaniFieldTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    omaniFieldFiller.fillAmount = timerPercentage / 100;
                    omaniFieldText.text = "$" + cashStringSetup(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                }
            }
            else
            {
                omaniFieldStartTimer = 0;
                if (omaniFieldRunning)
                {
                    omaniFieldRunning = false;
                    if (PlayerPrefs.GetInt("omaniFieldManager", 0) != 0)
                    {
                        omaniFieldWaiting = true;
                    }


                    omaniFieldText.text = "$" + cashStringSetup(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                    omaniFieldStartTimer = 0;

                    // Payout read from the "omaniFieldIncome" key and added to both the balance
                    // and this tick's earnings.
                    currentCash += double.Parse(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("omaniFieldIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();
                    omaniFieldFiller.fillAmount = 0;
                }
                else if (omaniFieldWaiting)
                {
                    omaniFieldWaiting = false;
                    omaniFieldRunning = true;
                }
            }
        }

        // Same phases for saudiField, using position 7, the last one.
        if (saudiFieldRunning || saudiFieldWaiting)
        {
            saudiFieldRan = true;
            if (propertiesRan[7] == '0')
            {
                // Position 7 is the last character, so the first seven are kept and "1" is
                // appended.
                propertiesRan = propertiesRan.Substring(0, 7) + "1";
            }

            float timerToDo = 0;

            if (saudiFieldRunning)
            {
                timerToDo = saudiFieldTimer;
            }
            else if (saudiFieldWaiting)
            {
                timerToDo = saudiFieldTimer / PlayerPrefs.GetInt("saudiFieldManager", 1);
            }

            if (saudiFieldStartTimer == 0)
            {
                saudiFieldStartTimer = timer;
            }

            if (timer < (saudiFieldStartTimer + timerToDo))
            {
                if (saudiFieldRunning)
                {
                    float timerPercentage = 100 * (timer - saudiFieldStartTimer) / saudiFieldTimer;
                    if (timerPercentage <= 1)
                    {
                        timerPercentage = 1;
                    }

                    saudiFieldFiller.fillAmount = timerPercentage / 100;
                    saudiFieldText.text = "$" + cashStringSetup(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                }
            }
            else
            {
                saudiFieldStartTimer = 0;
                if (saudiFieldRunning)
                {
                    saudiFieldRunning = false;
                    if (PlayerPrefs.GetInt("saudiFieldManager", 0) != 0)
                    {
                        saudiFieldWaiting = true;
                    }


                    saudiFieldText.text = "$" + cashStringSetup(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                    saudiFieldStartTimer = 0;


                    // Payout read from the "saudiFieldIncome" key and added to both the balance
                    // and this tick's earnings.
                    currentCash += double.Parse(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                    extraMoney += double.Parse(PlayerPrefs.GetString("saudiFieldIncome", "0"));
                    PlayerPrefs.SetString("cashString", (currentCash) + "");

                    Camera.main.GetComponent<mainScript>().addCash();
                    saudiFieldFiller.fillAmount = 0;
                }
                else if (saudiFieldWaiting)
                {
                    saudiFieldWaiting = false;
                    saudiFieldRunning = true;
                }
            }
        }



        // Both totals are rewritten every tick, even when extraMoney is 0, using the same
        // parse-and-format string round trip as the cash balance.
        PlayerPrefs.SetString("totalMoneyEarned", (double.Parse(PlayerPrefs.GetString("totalMoneyEarned", "0")) + extraMoney) + "");
        PlayerPrefs.SetString("totalMoneyEarnedSession", (double.Parse(PlayerPrefs.GetString("totalMoneyEarnedSession", "0")) + extraMoney) + "");

        // Saves the run flags every tick, so a property that has run stays eligible for manager
        // auto-start in the next session.
        PlayerPrefs.SetString("propertiesRan", propertiesRan);

    }


    //Sets total income and individual level incomes
    double incomeSetup(int level, double baseIncome, string buttonName)
    {
        // The multiplier is the product of every milestone factor reached, then the saved
        // per-property and global multipliers, the lowest-level bonus and the ad bonus. With all
        // keys at their defaults, gasRoyalties at level 60 gets ×3 (≥10) × 3 (≥50) = 9, so its
        // income is 2 × 9 × 60 = 1080.
        double multiplier = 1;

        // level ups
        if (level >= 10)
        {
            // Milestones add up: every threshold passed applies its own factor. Level 250 meets
            // 10, 50, 100 and 200, giving 3^4 = 81.
            multiplier = multiplier * 3;
        }
        if (level >= 50)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 100)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 200)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 300)
        {
            // Property-dependent factor at 300, repeated at 600. gasRoyalties at level 300 gets 81
            // × 15 = 1215, so its income is 2 × 1215 × 300 = 729000. A name not in this list gets
            // no factor here.
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 15;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 13;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 11;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 9;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 6;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }
        if (level >= 400)
        {
            // Applies to every property, as do the other single-value milestones up to 1700.
            multiplier = multiplier * 3;
        }
        if (level >= 500)
        {
            multiplier = multiplier * 5;
        }
        if (level >= 600)
        {
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 15;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 13;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 11;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 9;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 6;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }

        if (level >= 700)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 800)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 900)
        {
            multiplier = multiplier * 3;
        }

        if (level >= 1000)
        {
            // The ×8 at 1000 is the largest shared single step; the later shared milestones use 3,
            // 5 or 6.
            multiplier = multiplier * 8;
        }
        if (level >= 1100)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 1200)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 1300)
        {
            multiplier = multiplier * 5;
        }
        if (level >= 1400)
        {
            multiplier = multiplier * 3;
        }

        if (level >= 1500)
        {
            multiplier = multiplier * 6;
        }
        if (level >= 1600)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 1700)
        {
            multiplier = multiplier * 3;
        }
        if (level >= 1800)
        {
            // From 1800 the factors depend on the property again. Where a branch multiplies by 1,
            // that property gains nothing at that milestone.
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }
        if (level >= 1900)
        {
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }
        if (level >= 2000)
        {
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 5;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 5;
            }
        }
        if (level >= 2100)
        {
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }

        if (level >= 2200)
        {
            if (buttonName == "gasRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "oilRoyalties")
            {
                multiplier = multiplier * 3;
            }
            else if (buttonName == "gasWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilWell")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "oilSands")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "shalePlay")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "omaniField")
            {
                multiplier = multiplier * 1;
            }
            else if (buttonName == "saudiField")
            {
                multiplier = multiplier * 3;
            }
        }
        // setup for single income type multipliers

        if (buttonName == "gasRoyalties")
        {
            // Per-property multiplier stored as a string, with "1" when it was never set. A stored
            // value that is not a number makes double.Parse throw FormatException.
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("gasRoyaltiesIncomeMultiplier", "1"));
        }
        else if (buttonName == "oilRoyalties")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("oilRoyaltiesIncomeMultiplier", "1"));
        }
        if (buttonName == "gasWell")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("gasWellIncomeMultiplier", "1"));
        }
        else if (buttonName == "oilWell")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("oilWellIncomeMultiplier", "1"));
        }
        else if (buttonName == "oilSands")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("oilSandsIncomeMultiplier", "1"));
        }
        else if (buttonName == "shalePlay")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("shalePlayIncomeMultiplier", "1"));
        }
        else if (buttonName == "omaniField")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("omaniFieldIncomeMultiplier", "1"));
        }
        else if (buttonName == "saudiField")
        {
            multiplier = multiplier * double.Parse(PlayerPrefs.GetString("saudiFieldIncomeMultiplier", "1"));
        }

        // Must run before "lowestLevelMultiplier" is read below, because it rewrites that key from
        // the current level fields. It may also raise and save speedMultiplier.
        checkLowestLevel();

        // Global multipliers that apply the same way to every property's income.
        multiplier = multiplier * double.Parse(PlayerPrefs.GetString("totalIncomeMultiplier", "1"));
        multiplier = multiplier * double.Parse(PlayerPrefs.GetString("investorMultiplier", "1"));

        // The exponent defaults to 0, giving a factor of 1; an exponent of 2 gives 3.25² =
        // 10.5625.
        multiplier = multiplier * System.Math.Pow(3.25, PlayerPrefs.GetInt("lowestLevelMultiplier", 0));

        // ad multiplier
        if (Camera.main.GetComponent<mainScript>().adRunning)
        {
            // The ad bonus depends on adRunning at the moment of the calculation. The stored
            // income keeps it until it is next recomputed.
            multiplier = multiplier * 2;
        }



        // Level 0 gives 0 income whatever the multiplier, which is why unbought properties pay
        // nothing.
        double income = baseIncome * multiplier * level;

        return income;
    }



    //Sets current level menu prices
    string priceSetup(string buttonName)
    {
        // Sums the prices of the next numLevelIncrease levels, each level costing base ×
        // rate^level. For gasRoyalties at level 0 buying one level the price is 5 × 1.08^0 = 5;
        // buying three would add 5 × 1.08 and 5 × 1.08².
        double totalPrice = 0;

        double price = 0;
        int currentLevel = 0;

        for (int i = 0; i < numLevelIncrease; i++)
        {
            if (buttonName == "gasRoyalties")
            {
                // Reads the level from PlayerPrefs rather than from the field; GetInt without a
                // default returns 0 when the key is missing.
                currentLevel = PlayerPrefs.GetInt("gasRoyaltiesLevel");
                price = gasRoyaltiesBasePrice * System.Math.Pow(1.08f, currentLevel + i);
            }
            else if (buttonName == "oilRoyalties")
            {
                currentLevel = PlayerPrefs.GetInt("oilRoyaltiesLevel");
                price = oilRoyaltiesBasePrice * System.Math.Pow(1.08f, currentLevel + i);
            }
            else if (buttonName == "gasWell")
            {
                currentLevel = PlayerPrefs.GetInt("gasWellLevel");
                // gasWell has the steepest growth rate; the other rates run from 1.07 for
                // saudiField to 1.10 for oilSands.
                price = gasWellBasePrice * System.Math.Pow(1.11f, currentLevel + i);
            }
            else if (buttonName == "oilWell")
            {
                currentLevel = PlayerPrefs.GetInt("oilWellLevel");
                price = oilWellBasePrice * System.Math.Pow(1.09f, currentLevel + i);
            }
            else if (buttonName == "oilSands")
            {
                currentLevel = PlayerPrefs.GetInt("oilSandsLevel");
                price = oilSandsBasePrice * System.Math.Pow(1.10f, currentLevel + i);
            }
            else if (buttonName == "shalePlay")
            {
                currentLevel = PlayerPrefs.GetInt("shalePlayLevel");
                price = shalePlayBasePrice * System.Math.Pow(1.08f, currentLevel + i);
            }
            else if (buttonName == "omaniField")
            {
                currentLevel = PlayerPrefs.GetInt("omaniFieldLevel");
                price = omaniFieldBasePrice * System.Math.Pow(1.08f, currentLevel + i);
            }
            else if (buttonName == "saudiField")
            {
                currentLevel = PlayerPrefs.GetInt("saudiFieldLevel");
                price = saudiFieldBasePrice * System.Math.Pow(1.07f, currentLevel + i);
            }

            // A name that matches no branch leaves price at 0, so the result is "0".
            totalPrice += price;
        }

        // Returned as a current-culture string; every caller parses it back with double.Parse in
        // the same culture.
        string priceString = totalPrice + "";

        return priceString;

    }


    //Performs "buy" action when level button is clicked
    public void levelButtonClicked(string name)
    {
        double income;
        int currentLevel;
        double currentPrice;



        // A purchase happens only when the total price is at most the current cash, both parsed
        // from strings. With too little cash nothing changes, apart from the checkLowestLevel call
        // at the end.
        if ((name == "gasRoyalties") && (double.Parse(priceSetup("gasRoyalties")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            // The price is taken before the level changes, because priceSetup reads the level key
            // that is updated a few steps below.
            currentPrice = double.Parse(priceSetup("gasRoyalties"));

            currentLevel = PlayerPrefs.GetInt("gasRoyaltiesLevel", 0);
            // Adds exactly the number of levels that priceSetup just priced.
            currentLevel = currentLevel + numLevelIncrease;

            // Field and key are updated together: buttonSetup and checkLowestLevel read the field,
            // while priceSetup reads the key.
            gasRoyaltiesLevel = currentLevel;
            PlayerPrefs.SetInt("gasRoyaltiesLevel", currentLevel);

            // Income at the new level, shown at once and stored for the next payout in
            // FixedUpdate.
            income = incomeSetup(currentLevel, gasRoyaltiesBaseIncome, name);

            gasRoyaltiesText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("gasRoyaltiesIncome", income + "");

            // Re-reads the stored balance and subtracts the price taken before the level changed.
            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();


            // Refreshes every label and recomputes every property's income, because a new lowest
            // level can change the shared exponent and the speed tier.
            buttonSetup();
        }
        // Same purchase steps for oilRoyalties. Each name check is separate, but only one name can
        // match.
        if ((name == "oilRoyalties") && (double.Parse(priceSetup("oilRoyalties")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("oilRoyalties"));

            currentLevel = PlayerPrefs.GetInt("oilRoyaltiesLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            oilRoyaltiesLevel = currentLevel;
            PlayerPrefs.SetInt("oilRoyaltiesLevel", currentLevel);

            income = incomeSetup(currentLevel, oilRoyaltiesBaseIncome, name);

            oilRoyaltiesText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("oilRoyaltiesIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "gasWell") && (double.Parse(priceSetup("gasWell")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("gasWell"));

            currentLevel = PlayerPrefs.GetInt("gasWellLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            gasWellLevel = currentLevel;
            PlayerPrefs.SetInt("gasWellLevel", currentLevel);

            income = incomeSetup(currentLevel, gasWellBaseIncome, name);

            gasWellText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("gasWellIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "oilWell") && (double.Parse(priceSetup("oilWell")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("oilWell"));

            currentLevel = PlayerPrefs.GetInt("oilWellLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            oilWellLevel = currentLevel;
            PlayerPrefs.SetInt("oilWellLevel", currentLevel);

            income = incomeSetup(currentLevel, oilWellBaseIncome, name);

            oilWellText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("oilWellIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "oilSands") && (double.Parse(priceSetup("oilSands")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("oilSands"));

            currentLevel = PlayerPrefs.GetInt("oilSandsLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            oilSandsLevel = currentLevel;
            PlayerPrefs.SetInt("oilSandsLevel", currentLevel);

            income = incomeSetup(currentLevel, oilSandsBaseIncome, name);

            oilSandsText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("oilSandsIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "shalePlay") && (double.Parse(priceSetup("shalePlay")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("shalePlay"));

            currentLevel = PlayerPrefs.GetInt("shalePlayLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            shalePlayLevel = currentLevel;
            PlayerPrefs.SetInt("shalePlayLevel", currentLevel);

            income = incomeSetup(currentLevel, shalePlayBaseIncome, name);

            shalePlayText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("shalePlayIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "omaniField") && (double.Parse(priceSetup("omaniField")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("omaniField"));

            currentLevel = PlayerPrefs.GetInt("omaniFieldLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            omaniFieldLevel = currentLevel;
            PlayerPrefs.SetInt("omaniFieldLevel", currentLevel);

            income = incomeSetup(currentLevel, omaniFieldBaseIncome, name);

            omaniFieldText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("omaniFieldIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }
        if ((name == "saudiField") && (double.Parse(priceSetup("saudiField")) <= double.Parse(PlayerPrefs.GetString("cashString", "5"))))
        {
            currentPrice = double.Parse(priceSetup("saudiField"));

            currentLevel = PlayerPrefs.GetInt("saudiFieldLevel", 0);
            currentLevel = currentLevel + numLevelIncrease;

            saudiFieldLevel = currentLevel;
            PlayerPrefs.SetInt("saudiFieldLevel", currentLevel);

            income = incomeSetup(currentLevel, saudiFieldBaseIncome, name);

            saudiFieldText.text = "$" + cashStringSetup(income + "");
            PlayerPrefs.SetString("saudiFieldIncome", income + "");

            PlayerPrefs.SetString("cashString", double.Parse(PlayerPrefs.GetString("cashString", "5")) - currentPrice + "");
            Camera.main.GetComponent<mainScript>().addCash();

            buttonSetup();
        }

        // Runs whether or not anything was bought.
        checkLowestLevel();
    }

    //Performs "manage" action when income button is clicked
    public void incomeButtonClicked(string name)
    {
        // A property at level 0 cannot start; the click is ignored.
        if (name == "gasRoyalties")
        {
            if (PlayerPrefs.GetInt("gasRoyaltiesLevel", 0) != 0)
            {
                // Clicking while a cycle runs keeps its start, so repeated clicks do not reset the
                // bar. Clicking while idle or waiting clears the start, so a full cycle begins on
                // the next tick.
                if (!(gasRoyaltiesRunning))
                {
                    gasRoyaltiesStartTimer = 0;
                }
                gasRoyaltiesRunning = true;
            }
        }
        if (name == "oilRoyalties")
        {
            if (PlayerPrefs.GetInt("oilRoyaltiesLevel", 0) != 0)
            {
                if (!(oilRoyaltiesRunning))
                {
                    oilRoyaltiesStartTimer = 0;
                }
                oilRoyaltiesRunning = true;
            }
        }
        if (name == "gasWell")
        {
            if (PlayerPrefs.GetInt("gasWellLevel", 0) != 0)
            {
                if (!(gasWellRunning))
                {
                    gasWellStartTimer = 0;
                }
                gasWellRunning = true;
            }
        }
        if (name == "oilWell")
        {
            if (PlayerPrefs.GetInt("oilWellLevel", 0) != 0)
            {
                if (!(oilWellRunning))
                {
                    oilWellStartTimer = 0;
                }
                oilWellRunning = true;
            }
        }
        if (name == "oilSands")
        {
            if (PlayerPrefs.GetInt("oilSandsLevel", 0) != 0)
            {
                if (!(oilSandsRunning))
                {
                    oilSandsStartTimer = 0;
                }
                oilSandsRunning = true;
            }
        }
        if (name == "shalePlay")
        {
            if (PlayerPrefs.GetInt("shalePlayLevel", 0) != 0)
            {
                if (!(shalePlayRunning))
                {
                    shalePlayStartTimer = 0;
                }
                shalePlayRunning = true;
            }
        }
        if (name == "omaniField")
        {
            if (PlayerPrefs.GetInt("omaniFieldLevel", 0) != 0)
            {
                if (!(omaniFieldRunning))
                {
                    omaniFieldStartTimer = 0;
                }
                omaniFieldRunning = true;
            }
        }
        if (name == "saudiField")
        {
            if (PlayerPrefs.GetInt("saudiFieldLevel", 0) != 0)
            {
                if (!(saudiFieldRunning))
                {
                    saudiFieldStartTimer = 0;
                }
                saudiFieldRunning = true;
            }
        }
    }

    //Transformes cash amounts into more easily read incremental number formats
    public string cashStringSetup(string money)
    {
        // Fallback: values of 10^99 or more match no branch and come back as given.
        string cashString = ("" + money);

        //starts at ones
        if (double.Parse(money) < Mathf.Pow(10, 3))
        {
            double moneyToDouble = double.Parse(money);
            // "n2" gives group separators and two decimals, for example 999.5 becomes "999.50".
            // Negative values also land in this branch.
            cashString = moneyToDouble.ToString("n2");
        }

        // thousands (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 6))
        {
            // Divides by the scale and formats with three decimals: "12345" becomes 12.345, shown
            // as "12.345 Thousand".
            money = "" + (double.Parse(money) / Mathf.Pow(10, 3));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Thousand";
        }
        
        // millions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 9))
        {
            // For example, "1234567" becomes 1.234567, shown as "1.235 Million".
            money = "" + (double.Parse(money) / Mathf.Pow(10, 6));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Million";
        }

        // billions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 12))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 9));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Billion";
        }

        // trillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 15))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 12));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Trillion";
        }


        // quadrillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 18))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 15));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quadrillion";
        }

        // quintillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 21))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 18));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quintillion";
        }

        // sextillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 24))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 21));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Sextillion";
        }

        // septillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 27))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 24));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Septillion";
        }

        // octillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 30))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 27));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Octillion";
        }

        // nonillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 33))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 30));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Nonillion";
        }

        // decillions (iteratively)
        else if (double.Parse(money) < Mathf.Pow(10, 36))
        {
            money = "" + (double.Parse(money) / Mathf.Pow(10, 33));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Decillion";
        }

        // undecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 39))
        {
            // From this branch on the bound is computed with System.Math.Pow in double, while this
            // divisor still uses Mathf.Pow.
            money = "" + (double.Parse(money) / Mathf.Pow(10, 36));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Undecillion";
        }

        // duodecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 42))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 39));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Duodecillion";
        }

        // tredecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 45))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 42));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Tredecillion";
        }

        // quatrodecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 48))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 45));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quatrodecillion";
        }

        // quindecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 51))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 48));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quindecillion";
        }

        // sexdecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 54))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 51));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Sexdecillion";
        }

        // septdecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 57))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 54));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Septdecillion";
        }

        // octodecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 60))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 57));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Octodecillion";
        }

        // novemdecillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 63))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 60));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Novemdecillion";
        }

        // vigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 66))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 63));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Vigintillion";
        }

        // unvigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 69))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 66));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Unvigintillion";
        }

        // duovigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 72))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 69));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Duovigintillion";
        }

        // trevigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 75))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 72));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Trevigintillion";
        }

        // quatrovigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 78))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 75));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quatrovigintillion";
        }

        // quinvigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 81))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 78));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Quinvigintillion";
        }

        // sexvigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 84))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 81));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Sexvigintillion";
        }

        // septvigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 87))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 84));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Septvigintillion";
        }

        // octovigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 90))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 87));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Octovigintillion";
        }

        // novemvigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 93))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 90));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Novemvigintillion";
        }

        // trigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 96))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 93));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Trigintillion";
        }

        // untrigintillions (iteratively)
        else if (double.Parse(money) < System.Math.Pow(10, 99))
        {
            money = "" + (double.Parse(money) / System.Math.Pow(10, 96));
            double moneyToDouble = double.Parse(money);
            cashString = moneyToDouble.ToString("n3") + " Untrigintillion";
        }

        // Returns the scaled text without a currency sign; callers add "$".
        return cashString;
    }

    /// <summary>
    /// Works only from the eight cached level fields. It runs inside every incomeSetup call, so
    /// eight times per buttonSetup, and once more after every level click.
    /// </summary>
    void checkLowestLevel()
    {

        // raises the speed multiplier in tiers based on the lowest property level

        if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 500 && speedMultiplier < 8)
        {
            // The thresholds are tested from the highest down, and the "speedMultiplier <" guard
            // means the tier never drops. A lowest level of 120 at tier 1 fails the 500–200 tests
            // and then sets tier 4. At tier 4 with the same level, every test fails and the tier
            // stays 4.
            speedMultiplier = 8;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 400 && speedMultiplier < 7)
        {
            speedMultiplier = 7;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 300 && speedMultiplier < 6)
        {
            speedMultiplier = 6;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 200 && speedMultiplier < 5)
        {
            speedMultiplier = 5;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 100 && speedMultiplier < 4)
        {
            speedMultiplier = 4;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 50 && speedMultiplier < 3)
        {
            speedMultiplier = 3;
        }
        else if (Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel }) >= 10 && speedMultiplier < 2)
        {
            speedMultiplier = 2;
        }

        // Saved on every call, even when unchanged, so Start of the next session restores the
        // latest tier.
        PlayerPrefs.SetInt("speedMultiplier", speedMultiplier);



        // sets the x3.25 multiplier exponent to the number of full hundreds of the lowest level beyond 500
        int lowestLevel = Mathf.Min(new int[] { oilRoyaltiesLevel, gasRoyaltiesLevel, gasWellLevel, oilWellLevel, oilSandsLevel, shalePlayLevel, omaniFieldLevel, saudiFieldLevel });
        // Integer division already floors the result; a lowest level of 730 gives 7, which is
        // stored as an exponent of 2.
        int lowestLevelMultiplier = Mathf.FloorToInt(lowestLevel / 100);

        if (lowestLevelMultiplier >= 5)
        {
            // Below a lowest level of 500 the key is not written and keeps whatever value it
            // already held.
            PlayerPrefs.SetInt("lowestLevelMultiplier", lowestLevelMultiplier - 5);
        }
    }

    /// <summary>
    /// Public, so other scripts can refresh all labels and stored incomes after changing levels or
    /// multipliers.
    /// </summary>
    public void buttonSetup()
    {
        // Filled from the cached fields, which levelButtonClicked updates before calling this
        // method.
        gasRoyaltiesLevelText.text = "Level: " + gasRoyaltiesLevel;
        oilRoyaltiesLevelText.text = "Level: " + oilRoyaltiesLevel;
        gasWellLevelText.text = "Level: " + gasWellLevel;
        oilWellLevelText.text = "Level: " + oilWellLevel;
        oilSandsLevelText.text = "Level: " + oilSandsLevel;
        shalePlayLevelText.text = "Level: " + shalePlayLevel;
        omaniFieldLevelText.text = "Level: " + omaniFieldLevel;
        saudiFieldLevelText.text = "Level: " + saudiFieldLevel;


        // Prices for the next numLevelIncrease levels of each property, read through priceSetup
        // from the saved levels.
        gasRoyaltiesLevelTextSub.text = "$" + cashStringSetup(priceSetup("gasRoyalties"));
        oilRoyaltiesLevelTextSub.text = "$" + cashStringSetup(priceSetup("oilRoyalties"));
        gasWellLevelTextSub.text = "$" + cashStringSetup(priceSetup("gasWell"));
        oilWellLevelTextSub.text = "$" + cashStringSetup(priceSetup("oilWell"));
        oilSandsLevelTextSub.text = "$" + cashStringSetup(priceSetup("oilSands"));
        shalePlayLevelTextSub.text = "$" + cashStringSetup(priceSetup("shalePlay"));
        omaniFieldLevelTextSub.text = "$" + cashStringSetup(priceSetup("omaniField"));
        saudiFieldLevelTextSub.text = "$" + cashStringSetup(priceSetup("saudiField"));

        // Sets income values
        double income = incomeSetup(gasRoyaltiesLevel, gasRoyaltiesBaseIncome, "gasRoyalties");
        gasRoyaltiesText.text = "$" + cashStringSetup(income + "");
        // This stored value is what FixedUpdate pays out at the end of each gasRoyalties cycle.
        PlayerPrefs.SetString("gasRoyaltiesIncome", income + "");

        income = incomeSetup(oilRoyaltiesLevel, oilRoyaltiesBaseIncome, "oilRoyalties");
        oilRoyaltiesText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("oilRoyaltiesIncome", income + "");

        income = incomeSetup(gasWellLevel, gasWellBaseIncome, "gasWell");
        gasWellText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("gasWellIncome", income + "");

        income = incomeSetup(oilWellLevel, oilWellBaseIncome, "oilWell");
        oilWellText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("oilWellIncome", income + "");

        income = incomeSetup(oilSandsLevel, oilSandsBaseIncome, "oilSands");
        oilSandsText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("oilSandsIncome", income + "");

        income = incomeSetup(shalePlayLevel, shalePlayBaseIncome, "shalePlay");
        shalePlayText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("shalePlayIncome", income + "");

        income = incomeSetup(omaniFieldLevel, omaniFieldBaseIncome, "omaniField");
        omaniFieldText.text = "$" + cashStringSetup(income + "");
        PlayerPrefs.SetString("omaniFieldIncome", income + "");

        income = incomeSetup(saudiFieldLevel, saudiFieldBaseIncome, "saudiField");
        saudiFieldText.text = "$" + cashStringSetup(income + "");
        // Once the last income is stored, every "...Income" key matches the current levels and
        // multipliers.
        PlayerPrefs.SetString("saudiFieldIncome", income + "");

    }
}
