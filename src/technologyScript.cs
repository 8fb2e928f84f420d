/*
 * Runs the technology upgrade screen. Start shows each property's current technology level and the
 * price of its next level, and buttonClicked buys one level when the saved cash covers it. All
 * lasting state lives in PlayerPrefs: integer keys "<name>Technology" hold levels, and string keys
 * hold the cash balance ("cashString") and each property's income multiplier as doubles.
 * techPriceSetup derives every price from a fixed base price and the saved level, and
 * priceStringSetup passes the number to levelScript on the main camera for display. A purchase
 * raises the level, compounds the multiplier, subtracts the price, then calls mainScript.addCash
 * and levelScript.buttonSetup on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

//THIS SCRIPT APPLIES TO THE TECHNOLOGY SCENE

public class technologyScript : MonoBehaviour {


	//TEXT OBJECTS
	public Text gasRoyaltiesTechnologyText;
	public Text oilRoyaltiesTechnologyText;
	public Text gasWellTechnologyText;
	public Text oilWellTechnologyText;
	public Text oilSandsTechnologyText;
	public Text shalePlayTechnologyText;
	public Text omaniFieldTechnologyText;
	public Text saudiFieldTechnologyText;
	public Text totalTechnologyText;


	/// <summary>
	/// Last price computed per property; techPriceSetup overwrites the matching field on every
	/// call, so after a call the field holds the price of that property's next level.
	/// </summary>
	double gasRoyaltiesTechnologyPrice;
	double oilRoyaltiesTechnologyPrice;
	double gasWellTechnologyPrice;
	double oilWellTechnologyPrice;
	double oilSandsTechnologyPrice;
	double shalePlayTechnologyPrice;
	double omaniFieldTechnologyPrice;
	double saudiFieldTechnologyPrice;
	double totalTechnologyPrice;

	/// <summary>
	/// Price at level 0 for each property. These must be assigned before techPriceSetup first runs,
	/// because an unset field is 0 and would make every price for that property 0.
	/// </summary>
	double gasRoyaltiesTechnologyBasePrice;
	double oilRoyaltiesTechnologyBasePrice;
	double gasWellTechnologyBasePrice;
	double oilWellTechnologyBasePrice;
	double oilSandsTechnologyBasePrice;
	double shalePlayTechnologyBasePrice;
	double omaniFieldTechnologyBasePrice;
	double saudiFieldTechnologyBasePrice;
	double totalTechnologyBasePrice;


	// Use this for initialization
	void Start () {

		// Each base price is three times the one before, e.g. 75000 × 3 = 225000 for oil
		// royalties, up to 164025000 × 3 = 492075000 for the all-properties upgrade.
		gasRoyaltiesTechnologyBasePrice = 75000;
		oilRoyaltiesTechnologyBasePrice = 225000;
		gasWellTechnologyBasePrice = 675000;
		oilWellTechnologyBasePrice = 2025000;
		oilSandsTechnologyBasePrice = 6075000;
		shalePlayTechnologyBasePrice = 18225000;
		omaniFieldTechnologyBasePrice = 54675000;
		saudiFieldTechnologyBasePrice = 164025000;
		totalTechnologyBasePrice = 492075000;


		// Prices are stored as strings and read with double.Parse, so a missing key gives 0 and a
		// malformed value throws FormatException. The label setup below calls techPriceSetup,
		// which replaces each loaded value with a freshly computed one.
		gasRoyaltiesTechnologyPrice = double.Parse (PlayerPrefs.GetString ("gasRoyaltiesTechnologyPrice","0"));
		oilRoyaltiesTechnologyPrice = double.Parse (PlayerPrefs.GetString ("oilRoyaltiesTechnologyPrice","0"));
		gasWellTechnologyPrice = double.Parse (PlayerPrefs.GetString ("gasWellTechnologyPrice","0"));
		oilWellTechnologyPrice = double.Parse (PlayerPrefs.GetString ("oilWellTechnologyPrice","0"));
		oilSandsTechnologyPrice = double.Parse (PlayerPrefs.GetString ("oilSandsTechnologyPrice","0"));
		shalePlayTechnologyPrice = double.Parse (PlayerPrefs.GetString ("shalePlayTechnologyPrice","0"));
		omaniFieldTechnologyPrice = double.Parse (PlayerPrefs.GetString ("omaniFieldTechnologyPrice","0"));
		saudiFieldTechnologyPrice = double.Parse (PlayerPrefs.GetString ("saudiFieldTechnologyPrice","0"));
		totalTechnologyPrice = double.Parse (PlayerPrefs.GetString ("totalTechnologyPrice","0"));



		//INITIAL TEXT SETUP
		gasRoyaltiesTechnologyText.text = "Gas Royalties Technology Level " + PlayerPrefs.GetInt ("gasRoyaltiesTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("gasRoyalties"));
		oilRoyaltiesTechnologyText.text = "Oil Royalties Technology Level " + PlayerPrefs.GetInt ("oilRoyaltiesTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("oilRoyalties"));
		gasWellTechnologyText.text 		= "Gas Well Technology Level " 	 + PlayerPrefs.GetInt ("gasWellTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("gasWell"));
		oilWellTechnologyText.text 		= "Oil Well Technology Level " 	 + PlayerPrefs.GetInt ("oilWellTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("oilWell"));
		oilSandsTechnologyText.text 	= "Oil Sands Technology Level " 	 + PlayerPrefs.GetInt ("oilSandsTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("oilSands"));
		shalePlayTechnologyText.text 	= "Shale Play Technology Level " 	 + PlayerPrefs.GetInt ("shalePlayTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("shalePlay"));
		omaniFieldTechnologyText.text 	= "Omani Field Technology Level " 	 + PlayerPrefs.GetInt ("omaniFieldTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("omaniField"));
		saudiFieldTechnologyText.text 	= "Saudi Field Technology Level " 	 + PlayerPrefs.GetInt ("saudiFieldTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("saudiField"));
		// The all-properties upgrade reads its own level key "totalTechnology" and is priced from
		// the largest base price.
		totalTechnologyText.text 		= "All Properties Technology Level " + PlayerPrefs.GetInt ("totalTechnology", 0) + "\n$" + priceStringSetup (techPriceSetup ("total"));


	}
	

	/// <summary>
	/// Buys one level for the property named by buttonName, which must equal one of the nine keys
	/// that techPriceSetup recognises. Any other name matches no branch and buys nothing, but
	/// levelScript.buttonSetup is still called at the end after every click, whether or not a
	/// purchase happened. Every branch follows the same steps and differs only in its keys, label
	/// text and multiplier factor.
	/// </summary>
	public void buttonClicked (string buttonName)
	{

		int levels;

		//GAS ROYALTIES
		if (buttonName == "gasRoyalties") {
		
			// Price of the current saved level, read before the level is raised.
			double price = techPriceSetup (buttonName);

			// Cash is parsed from its saved string, defaulting to "5" when the key is absent. A
			// price equal to the balance passes and leaves 0 cash. A price that has overflowed to
			// positive infinity never passes.
			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				// The new level is saved before the label is rebuilt, so the techPriceSetup call
				// in the label returns the following level's price. For example, gas royalties
				// going from level 0 to 1 then shows 75000 × 19683 = 1476225000.
				levels = PlayerPrefs.GetInt ("gasRoyaltiesTechnology",0) + 1;
				PlayerPrefs.SetInt ("gasRoyaltiesTechnology", levels);
				gasRoyaltiesTechnologyText.text = "Gas Royalties Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				// The multiplier compounds with each level: starting from the default 1, two
				// purchases give 1 × 3.5 × 3.5 = 12.25, which is stored back as a string.
				PlayerPrefs.SetString ("gasRoyaltiesIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("gasRoyaltiesIncomeMultiplier", "1")) * 3.50 + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				// The reduced balance is written to PlayerPrefs before addCash runs on the main
				// camera's mainScript.
				Camera.main.GetComponent<mainScript> ().addCash ();
			}
				
		}

		//OIL ROYALTIES
		if (buttonName == "oilRoyalties") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("oilRoyaltiesTechnology",0) + 1;
				PlayerPrefs.SetInt ("oilRoyaltiesTechnology", levels);
				oilRoyaltiesTechnologyText.text = "Oil Royalties Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				// The factor is a float literal widened to double, so the stored multiplier grows
				// by the float value nearest 3.45, not by exactly 3.45. The gas royalties, oil
				// sands and Saudi field branches use double literals instead.
				PlayerPrefs.SetString ("oilRoyaltiesIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("oilRoyaltiesIncomeMultiplier", "1")) * 3.45f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();
			}

		}

		//GAS WELL
		if (buttonName == "gasWell") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("gasWellTechnology",0) + 1;
				PlayerPrefs.SetInt ("gasWellTechnology", levels);
				gasWellTechnologyText.text = "Gas Well Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				// Factors fall as base prices rise: 3.5, 3.45, 3.4, 3.35, 3.25, 3.2, 3.1 and 3.0
				// from gas royalties to Saudi field, with 3.1 for the all-properties upgrade.
				PlayerPrefs.SetString ("gasWellIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("gasWellIncomeMultiplier", "1")) * 3.4f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();
			}

		}

		//OIL WELL
		if (buttonName == "oilWell") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("oilWellTechnology",0) + 1;
				PlayerPrefs.SetInt ("oilWellTechnology", levels);
				// The label text must be rebuilt here because Start sets it only once per scene
				// load.
				oilWellTechnologyText.text = "Oil Well Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				PlayerPrefs.SetString ("oilWellIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("oilWellIncomeMultiplier", "1")) * 3.35f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();
			}

		}

		//OIL SANDS
		if (buttonName == "oilSands") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("oilSandsTechnology",0) + 1;
				PlayerPrefs.SetInt ("oilSandsTechnology", levels);
				oilSandsTechnologyText.text = "Oil Sands Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				// With a factor of 3.25, three purchases give 1 × 3.25³ ≈ 34.33.
				PlayerPrefs.SetString ("oilSandsIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("oilSandsIncomeMultiplier", "1")) * 3.25 + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();
			}


		}

		//SHALE PLAY
		if (buttonName == "shalePlay") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("shalePlayTechnology",0) + 1;
				PlayerPrefs.SetInt ("shalePlayTechnology", levels);
				shalePlayTechnologyText.text = "Shale Play Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				PlayerPrefs.SetString ("shalePlayIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("shalePlayIncomeMultiplier", "1")) * 3.2f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();

			}



		}

		//OMANI FIELD
		if (buttonName == "omaniField") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("omaniFieldTechnology",0) + 1;
				PlayerPrefs.SetInt ("omaniFieldTechnology", levels);
				// The new level is saved first, so this label shows the price of the level after
				// the one just bought.
				omaniFieldTechnologyText.text = "Omani Field Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				PlayerPrefs.SetString ("omaniFieldIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("omaniFieldIncomeMultiplier", "1")) * 3.1f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();

			}

		}

		//SAUDI FIELD
		if (buttonName == "saudiField") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("saudiFieldTechnology",0) + 1;
				PlayerPrefs.SetInt ("saudiFieldTechnology", levels);
				saudiFieldTechnologyText.text = "Saudi Field Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				// The Saudi field factor is exactly 3 as a double, so its multiplier runs 1, 3, 9,
				// 27 over successive levels.
				PlayerPrefs.SetString ("saudiFieldIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("saudiFieldIncomeMultiplier", "1")) * 3.0d + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();

			}

		}

		//TOTAL
		if (buttonName == "total") {

			double price = techPriceSetup (buttonName);

			if (price <= double.Parse (PlayerPrefs.GetString ("cashString", "5"))) {

				levels = PlayerPrefs.GetInt ("totalTechnology",0) + 1;
				PlayerPrefs.SetInt ("totalTechnology", levels);
				// This upgrade changes only its own "totalTechnology" level and
				// "totalIncomeMultiplier" key; no other property's level or multiplier is touched
				// here.
				totalTechnologyText.text = "All Properties Technology Level " + levels + "\n$" + priceStringSetup (techPriceSetup (buttonName));
				PlayerPrefs.SetString ("totalIncomeMultiplier", (double.Parse (PlayerPrefs.GetString ("totalIncomeMultiplier", "1")) * 3.10f + ""));

				//DEDUCT MONEY
				PlayerPrefs.SetString ("cashString", (double.Parse (PlayerPrefs.GetString ("cashString")) - price)+"");
				Camera.main.GetComponent<mainScript> ().addCash ();
			}

		}

		//CHANGE ALL OTHER BUTTON COLOUR IMAGE
		Camera.main.GetComponent<levelScript> ().buttonSetup ();


	}

	/// <summary>
	/// Returns base price × 19683^level for the named property, reading the level from PlayerPrefs
	/// on each call and caching the result in that property's price field. Level 0 gives the base
	/// price, since Math.Pow(x, 0) is 1. Level 2 for gas royalties gives 75000 × 387420489 =
	/// 29056536675000.
	/// </summary>
	double techPriceSetup (string property)
	{
		if (property == "gasRoyalties") {
			// Prices are doubles, so they lose whole-number precision above 2^53, and for gas
			// royalties they become positive infinity from level 71 on.
			gasRoyaltiesTechnologyPrice = gasRoyaltiesTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("gasRoyaltiesTechnology", 0));
			return gasRoyaltiesTechnologyPrice;

		}

		if (property == "oilRoyalties") {
			oilRoyaltiesTechnologyPrice = oilRoyaltiesTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("oilRoyaltiesTechnology", 0));
			return oilRoyaltiesTechnologyPrice;

		}

		if (property == "gasWell") {
			gasWellTechnologyPrice = gasWellTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("gasWellTechnology", 0));
			return gasWellTechnologyPrice;
		}

		if (property == "oilWell") {
			oilWellTechnologyPrice = oilWellTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("oilWellTechnology", 0));
			return oilWellTechnologyPrice;
		
		}

		if (property == "oilSands") {
			oilSandsTechnologyPrice = oilSandsTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("oilSandsTechnology", 0));
			return oilSandsTechnologyPrice;
		
		}

		if (property == "shalePlay") {
			shalePlayTechnologyPrice = shalePlayTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("shalePlayTechnology", 0));
			return shalePlayTechnologyPrice;
		
		}

		if (property == "omaniField") {
			omaniFieldTechnologyPrice = omaniFieldTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("omaniFieldTechnology", 0));
			return omaniFieldTechnologyPrice;
		
		}

		if (property == "saudiField") {
			saudiFieldTechnologyPrice = saudiFieldTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("saudiFieldTechnology", 0));
			return saudiFieldTechnologyPrice;
		
		}

		if (property == "total") {
			totalTechnologyPrice = totalTechnologyBasePrice * Math.Pow (19683, PlayerPrefs.GetInt ("totalTechnology", 0));
			return totalTechnologyPrice;
		
		}

		// Fallback for a name that matches no branch. No caller in this class reaches it, because
		// Start passes fixed known names and buttonClicked passes only names it has already
		// matched.
		return 666f;
		

	}
	//format large chunks of cash
	string priceStringSetup (double price)
	{
		// double.ToString uses the current culture and general format, so very large prices arrive
		// in exponent form. For example, gas royalties at level 3, about 5.72 × 10^17, arrives as
		// a string with "E+17".
		return Camera.main.GetComponent<levelScript> ().cashStringSetup (price.ToString ());
	}
}
