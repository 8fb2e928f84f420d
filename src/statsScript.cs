/*
 * Shows per-second income for eight properties in two forms, a perfect rate and the rate actually
 * earned at the current manager level, plus a total of each. Update counts elapsed time and
 * recalculates about once per second. calculateRates reads each property's income and manager
 * level from PlayerPrefs and formats the figures through levelScript on the main camera. It also
 * saves the actual total under totalIncomePerSecond.
 */
using UnityEngine;
using UnityEngine.UI;

public class statsScript : MonoBehaviour {

	/// <summary>
	/// Labels for the rate earned at the current manager level.
	/// </summary>
	public Text gasRoyaltiesActual;
	public Text oilRoyaltiesActual;
	public Text gasWellActual;
	public Text oilWellActual;
	public Text oilSandsActual;
	public Text shalePlayActual;
	public Text omaniFieldActual;
	public Text saudiFieldActual;
	public Text totalActual;

	/// <summary>
	/// Labels for the rate from the base divisor alone; for non-negative manager levels the actual
	/// value never exceeds it.
	/// </summary>
	public Text gasRoyaltiesPerfect;
	public Text oilRoyaltiesPerfect;
	public Text gasWellPerfect;
	public Text oilWellPerfect;
	public Text oilSandsPerfect;
	public Text shalePlayPerfect;
	public Text omaniFieldPerfect;
	public Text saudiFieldPerfect;
	public Text totalPerfect;

	private float timer;

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {	
		timer += Time.deltaTime;
		if (timer >= 1) {
			// Resetting to 0 drops any time past one second, so a recalculation happens on the
			// first frame at or after each second and leftover time is not carried over.
			timer = 0;
			calculateRates ();
		}
	}

	public void calculateRates () {
		// Base divisor per property; every block below divides its income by this divisor over the
		// speed factor to get a per-second rate.
		float gasRoyaltiesRate = 2;
		float oilRoyaltiesRate = 4;
		float gasWellRate = 10;
		float oilWellRate = 20;
		float oilSandsRate = 50;
		float shalePlayRate = 150;
		float omaniFieldRate = 600;
		float saudiFieldRate = 2400;

		double totalPerfectIncome = 0;
		double totalActualIncome = 0;

		// Speed factor is 2.5^(speedMultiplier − 1): a missing key reads as 1 and gives 1, a value
		// of 2 gives 2.5, and 3 gives 6.25.
		float numSpeedMultips = Mathf.Pow (2.5f, PlayerPrefs.GetInt ("speedMultiplier", 1)-1);

		//Gas Royalties
		double thisIncome = double.Parse(PlayerPrefs.GetString ("gasRoyaltiesIncome", "0"))/(gasRoyaltiesRate/numSpeedMultips);
		// With gasRoyaltiesIncome "10" and a factor of 1, the perfect rate is 10 / (2 / 1) = 5 per
		// second.
		gasRoyaltiesPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		// The actual divisor is (rate / managerLevel + rate) / factor. With income 10 and factor
		// 1, level 1 gives 10 / 4 = 2.5, level 2 gives 10 / 3 ≈ 3.33, and higher levels approach
		// the perfect 5. At level 0 the float division 2 / 0 is infinite, so the actual rate is 0.
		thisIncome = double.Parse(PlayerPrefs.GetString ("gasRoyaltiesIncome", "0"))/((gasRoyaltiesRate/PlayerPrefs.GetInt("gasRoyaltiesManager",0)+gasRoyaltiesRate)/numSpeedMultips);
		gasRoyaltiesActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Oil Royalties
		thisIncome = double.Parse(PlayerPrefs.GetString ("oilRoyaltiesIncome", "0"))/(oilRoyaltiesRate/numSpeedMultips);
		oilRoyaltiesPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("oilRoyaltiesIncome", "0"))/((oilRoyaltiesRate/PlayerPrefs.GetInt("oilRoyaltiesManager",0)+oilRoyaltiesRate)/numSpeedMultips);
		oilRoyaltiesActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Gas Well
		thisIncome = double.Parse(PlayerPrefs.GetString ("gasWellIncome", "0"))/(gasWellRate/numSpeedMultips);
		gasWellPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("gasWellIncome", "0"))/((gasWellRate/PlayerPrefs.GetInt("gasWellManager",0)+gasWellRate)/numSpeedMultips);
		gasWellActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Oil Well
		thisIncome = double.Parse(PlayerPrefs.GetString ("oilWellIncome", "0"))/(oilWellRate/numSpeedMultips);
		oilWellPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("oilWellIncome", "0"))/((oilWellRate/PlayerPrefs.GetInt("oilWellManager",0)+oilWellRate)/numSpeedMultips);
		oilWellActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Oil Sands
		thisIncome = double.Parse(PlayerPrefs.GetString ("oilSandsIncome", "0"))/(oilSandsRate/numSpeedMultips);
		oilSandsPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("oilSandsIncome", "0"))/((oilSandsRate/PlayerPrefs.GetInt("oilSandsManager",0)+oilSandsRate)/numSpeedMultips);
		oilSandsActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Shale Play
		thisIncome = double.Parse(PlayerPrefs.GetString ("shalePlayIncome", "0"))/(shalePlayRate/numSpeedMultips);
		shalePlayPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("shalePlayIncome", "0"))/((shalePlayRate/PlayerPrefs.GetInt("shalePlayManager",0)+shalePlayRate)/numSpeedMultips);
		shalePlayActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Omani Field
		thisIncome = double.Parse(PlayerPrefs.GetString ("omaniFieldIncome", "0"))/(omaniFieldRate/numSpeedMultips);
		omaniFieldPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("omaniFieldIncome", "0"))/((omaniFieldRate/PlayerPrefs.GetInt("omaniFieldManager",0)+omaniFieldRate)/numSpeedMultips);
		omaniFieldActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Saudi Field
		thisIncome = double.Parse(PlayerPrefs.GetString ("saudiFieldIncome", "0"))/(saudiFieldRate/numSpeedMultips);
		saudiFieldPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalPerfectIncome += thisIncome;

		thisIncome = double.Parse(PlayerPrefs.GetString ("saudiFieldIncome", "0"))/((saudiFieldRate/PlayerPrefs.GetInt("saudiFieldManager",0)+saudiFieldRate)/numSpeedMultips);
		saudiFieldActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (thisIncome.ToString()) + "/s";
		totalActualIncome += thisIncome;

		//Totals
		totalPerfect.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (totalPerfectIncome.ToString()) + "/s";
		// Only the actual total is saved, as a string, under totalIncomePerSecond; the perfect
		// total is shown but not stored.
		totalActual.text = "$" + Camera.main.GetComponent<levelScript> ().cashStringSetup (totalActualIncome.ToString()) + "/s";
		PlayerPrefs.SetString ("totalIncomePerSecond", totalActualIncome.ToString());
	}
}
