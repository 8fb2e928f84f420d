/*
 * Runs the manager shop for eight properties. For each one it keeps the next manager's price as a
 * string in PlayerPrefs and shows the level and price on that property's button. On a click it
 * buys one manager level if the stored cash covers the price. Start loads the saved prices.
 * buttonClicked checks cash, raises the level, calls priceSetup for the next price, refreshes the
 * label and deducts the cash. Prices, levels and cash all live in PlayerPrefs keys, so they
 * persist between sessions and are shared with any script that reads the same keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class managerScript : MonoBehaviour {

	/// <summary>
	/// Button labels, one per property; each shows the manager level on its first line and the
	/// formatted next price on its second.
	/// </summary>
	public Text gasRoyaltiesManagerText;
	public Text oilRoyaltiesManagerText;
	public Text gasWellManagerText;
	public Text oilWellManagerText;
	public Text oilSandsManagerText;
	public Text shalePlayManagerText;
	public Text omaniFieldManagerText;
	public Text saudiFieldManagerText;

	/// <summary>
	/// Next purchase price per property as a numeric string, mirrored to the PlayerPrefs key of the
	/// same name; it stays text and is parsed to double when compared or scaled, so values beyond
	/// int range such as the saudi default fit.
	/// </summary>
	private string gasRoyaltiesManagerPrice;
	private string oilRoyaltiesManagerPrice;
	private string gasWellManagerPrice;
	private string oilWellManagerPrice;
	private string oilSandsManagerPrice;
	private string shalePlayManagerPrice;
	private string omaniFieldManagerPrice;
	private string saudiFieldManagerPrice;

	// Use this for initialization
	void Start () {		

		// The second argument is the starting price, used until the first purchase stores one; a
		// missing level key reads as 0 below, so a fresh game shows level 0 at these prices.
		gasRoyaltiesManagerPrice = PlayerPrefs.GetString ("gasRoyaltiesManagerPrice", "50");
		oilRoyaltiesManagerPrice = PlayerPrefs.GetString ("oilRoyaltiesManagerPrice", "700");
		gasWellManagerPrice = PlayerPrefs.GetString ("gasWellManagerPrice", "4500");
		oilWellManagerPrice = PlayerPrefs.GetString ("oilWellManagerPrice", "210000");
		oilSandsManagerPrice = PlayerPrefs.GetString("oilSandsManagerPrice", "1600000");
		shalePlayManagerPrice = PlayerPrefs.GetString("shalePlayManagerPrice", "22000000");
		omaniFieldManagerPrice = PlayerPrefs.GetString("omaniFieldManagerPrice", "194000000");
		saudiFieldManagerPrice = PlayerPrefs.GetString("saudiFieldManagerPrice", "6200000000");

		//set manager button text up
		gasRoyaltiesManagerText.text = "Gas Royalties Manager Level " + PlayerPrefs.GetInt ("gasRoyaltiesManager", 0) + "\n$" + cashStringSetup(gasRoyaltiesManagerPrice);
		oilRoyaltiesManagerText.text = "Oil Royalties Manager Level " + PlayerPrefs.GetInt ("oilRoyaltiesManager", 0) + "\n$" + cashStringSetup(oilRoyaltiesManagerPrice);
		gasWellManagerText.text = "Gas Well Manager Level " + PlayerPrefs.GetInt ("gasWellManager", 0) + "\n$" + cashStringSetup(gasWellManagerPrice);
		oilWellManagerText.text = "Oil Well Manager Level " + PlayerPrefs.GetInt ("oilWellManager", 0) + "\n$" + cashStringSetup(oilWellManagerPrice);
		oilSandsManagerText.text = "Oil Sands Manager Level " + PlayerPrefs.GetInt ("oilSandsManager", 0) + "\n$" + cashStringSetup(oilSandsManagerPrice);
		shalePlayManagerText.text = "Shale Play Manager Level " + PlayerPrefs.GetInt ("shalePlayManager", 0) + "\n$" + cashStringSetup(shalePlayManagerPrice);
		omaniFieldManagerText.text = "Omani Field Manager Level " + PlayerPrefs.GetInt ("omaniFieldManager", 0) + "\n$" + cashStringSetup(omaniFieldManagerPrice);
		saudiFieldManagerText.text = "Saudi Field Manager Level " + PlayerPrefs.GetInt ("saudiFieldManager", 0) + "\n$" + cashStringSetup(saudiFieldManagerPrice);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Called with a property key; each block compares its own key, so at most one block runs and
	/// an unknown key does nothing. Cash comes from the cashString key, read as "5" when that key
	/// is absent.
	/// </summary>
	public void buttonClicked (string buttonName) {
		if (buttonName == "gasRoyalties") {
			// The price is parsed before priceSetup overwrites the field, so the amount deducted
			// below is the price the player saw, not the next one.
			double buttonPrice = double.Parse (gasRoyaltiesManagerPrice);
			// Equal cash is enough: with 50 cash and a price of 50 the purchase goes through and
			// leaves 0.
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				// The level must rise before priceSetup runs, because its exponent reads the new
				// level back from PlayerPrefs.
				PlayerPrefs.SetInt ("gasRoyaltiesManager", PlayerPrefs.GetInt ("gasRoyaltiesManager", 0) + 1);
				priceSetup (buttonName);

				// Built after priceSetup, so the label already shows the price of the following
				// level.
				gasRoyaltiesManagerText.text = "Gas Royalties Manager Level " + PlayerPrefs.GetInt ("gasRoyaltiesManager", 0) + "\n$" + cashStringSetup(gasRoyaltiesManagerPrice);
			
				// Cash is stored back as a string; with 120 cash and a price of 50 it becomes
				// "70".
				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				// mainScript on the main camera is called only after the reduced cash is saved.
				Camera.main.GetComponent<mainScript> ().addCash ();
			}
		}
		// Same sequence as the gas royalties block, using this property's keys and label.
		if (buttonName == "oilRoyalties") {
			double buttonPrice = double.Parse (oilRoyaltiesManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("oilRoyaltiesManager", PlayerPrefs.GetInt ("oilRoyaltiesManager", 0) + 1);
				priceSetup (buttonName);
				oilRoyaltiesManagerText.text = "Oil Royalties Manager Level " + PlayerPrefs.GetInt ("oilRoyaltiesManager", 0) + "\n$" + cashStringSetup(oilRoyaltiesManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
			}
		}
		if (buttonName == "gasWell") {
			double buttonPrice = double.Parse (gasWellManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("gasWellManager", PlayerPrefs.GetInt ("gasWellManager", 0) + 1);
				priceSetup (buttonName);
				gasWellManagerText.text = "Gas Well Manager Level " + PlayerPrefs.GetInt ("gasWellManager", 0) + "\n$" + cashStringSetup(gasWellManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
			}
		}
		if (buttonName == "oilWell") {
			double buttonPrice = double.Parse (oilWellManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("oilWellManager", PlayerPrefs.GetInt ("oilWellManager", 0) + 1);
				priceSetup (buttonName);
				oilWellManagerText.text = "Oil Well Manager Level " + PlayerPrefs.GetInt ("oilWellManager", 0) + "\n$" + cashStringSetup(oilWellManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
			}
		}
		if (buttonName == "oilSands") {
			double buttonPrice = double.Parse (oilSandsManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("oilSandsManager", PlayerPrefs.GetInt ("oilSandsManager", 0) + 1);
				priceSetup (buttonName);
				oilSandsManagerText.text = "Oil Sands Manager Level " + PlayerPrefs.GetInt ("oilSandsManager", 0) + "\n$" + cashStringSetup(oilSandsManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
				}
		}
		if (buttonName == "shalePlay") {
			double buttonPrice = double.Parse (shalePlayManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("shalePlayManager", PlayerPrefs.GetInt ("shalePlayManager", 0) + 1);
				priceSetup (buttonName);
				shalePlayManagerText.text = "Shale Play Manager Level " + PlayerPrefs.GetInt ("shalePlayManager", 0) + "\n$" + cashStringSetup(shalePlayManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
				}
		}
		if (buttonName == "omaniField") {
			double buttonPrice = double.Parse (omaniFieldManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("omaniFieldManager", PlayerPrefs.GetInt ("omaniFieldManager", 0) + 1);
				priceSetup (buttonName);
				omaniFieldManagerText.text = "Omani Field Manager Level " + PlayerPrefs.GetInt ("omaniFieldManager", 0) + "\n$" + cashStringSetup(omaniFieldManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
				}
		}
		if (buttonName == "saudiField") {
			double buttonPrice = double.Parse (saudiFieldManagerPrice);
			if (buttonPrice <= double.Parse(PlayerPrefs.GetString("cashString","5"))) {
				PlayerPrefs.SetInt ("saudiFieldManager", PlayerPrefs.GetInt ("saudiFieldManager", 0) + 1);
				priceSetup (buttonName);
				saudiFieldManagerText.text = "Saudi Field Manager Level " + PlayerPrefs.GetInt ("saudiFieldManager", 0) + "\n$" + cashStringSetup(saudiFieldManagerPrice);

				PlayerPrefs.SetString("cashString",(double.Parse(PlayerPrefs.GetString("cashString"))-buttonPrice).ToString());
				Camera.main.GetComponent<mainScript> ().addCash ();
				}
		}
	}

	/// <summary>
	/// Computes and saves the next manager price for the given key: the stored price times 2 raised
	/// to (level × 2 − 1), where level is the one buttonClicked just saved. The multiplier applies
	/// to the already raised price, so each step grows faster than the last. An unmatched key
	/// changes nothing.
	/// </summary>
	void priceSetup (string property) {
		if(property == "gasRoyalties"){ 
			// Worked example from the default 50: level 1 gives 50 × 2^1 = 100, level 2 gives 100
			// × 2^3 = 800, level 3 gives 800 × 2^5 = 25600.
			gasRoyaltiesManagerPrice = (double.Parse (PlayerPrefs.GetString ("gasRoyaltiesManagerPrice", "50")) * System.Math.Pow (2, PlayerPrefs.GetInt ("gasRoyaltiesManager", 0) * 2 - 1)).ToString ();
			// Saving here keeps the field and PlayerPrefs equal, so Start reloads the same price
			// next session.
			PlayerPrefs.SetString ("gasRoyaltiesManagerPrice", gasRoyaltiesManagerPrice);
		}
		if(property == "oilRoyalties"){ 
			oilRoyaltiesManagerPrice = (double.Parse (PlayerPrefs.GetString ("oilRoyaltiesManagerPrice", "700")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("oilRoyaltiesManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("oilRoyaltiesManagerPrice", oilRoyaltiesManagerPrice);
		}
		if(property == "gasWell"){ 
			gasWellManagerPrice = (double.Parse (PlayerPrefs.GetString ("gasWellManagerPrice", "4500")) * System.Math.Pow (2, PlayerPrefs.GetInt ("gasWellManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("gasWellManagerPrice", gasWellManagerPrice);
		}
		if(property == "oilWell"){ 
			oilWellManagerPrice = (double.Parse (PlayerPrefs.GetString ("oilWellManagerPrice", "210000")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("oilWellManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("oilWellManagerPrice", oilWellManagerPrice);
		}
		if(property == "oilSands"){ 
			oilSandsManagerPrice = (double.Parse (PlayerPrefs.GetString ("oilSandsManagerPrice", "1600000")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("oilSandsManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("oilSandsManagerPrice", oilSandsManagerPrice);
		}
		if(property == "shalePlay"){ 
			shalePlayManagerPrice = (double.Parse (PlayerPrefs.GetString ("shalePlayManagerPrice", "22000000")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("shalePlayManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("shalePlayManagerPrice", shalePlayManagerPrice);
		}
		if(property == "omaniField"){ 
			omaniFieldManagerPrice = (double.Parse (PlayerPrefs.GetString ("omaniFieldManagerPrice", "194000000")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("omaniFieldManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("omaniFieldManagerPrice", omaniFieldManagerPrice);
		}
		if(property == "saudiField"){ 
			saudiFieldManagerPrice = (double.Parse (PlayerPrefs.GetString ("saudiFieldManagerPrice", "6200000000")) * System.Math.Pow (2,  PlayerPrefs.GetInt ("saudiFieldManager", 0) * 2 - 1)).ToString ();
			PlayerPrefs.SetString ("saudiFieldManagerPrice", saudiFieldManagerPrice);
		}
	}

	/// <summary>
	/// Formatting is handed to levelScript on the main camera, so these labels match that script's
	/// output; that component must be on Camera.main, or GetComponent returns null and the call
	/// throws.
	/// </summary>
	string cashStringSetup (string price) {
		string cashString = Camera.main.GetComponent<levelScript> ().cashStringSetup (price);
		return cashString;
	}
}
