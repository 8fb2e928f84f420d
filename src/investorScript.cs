/*
 * Each frame, converts the stored session money into investors (one per 6.725e9), saves that
 * count, and shows session money, total money and investors through levelScript's cashStringSetup.
 * onClicked adds the session investors to the saved total, clears all PlayerPrefs except the
 * values it writes back, and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class investorScript : MonoBehaviour {

	public Text sessionMoney;
	public Text totalMoney;
	public Text investorsEarned;
	public Text totalInvestors;
	string investors = string.Empty;

	// Use this for initialization
	void Start () {

		totalInvestors.text = "" + 
			Camera.main.GetComponent <levelScript>().cashStringSetup (PlayerPrefs.GetString ("totalInvestorsEarned", "0"));
	}
	
	// Update is called once per frame
	void Update () {

		// Below 1e16 the count is floored to whole investors, so 2e10 / 6.725e9 = 2.97 gives 2;
		// above that the quotient is stored unfloored.
		if (double.Parse(PlayerPrefs.GetString("totalMoneyEarnedSession", "0")) < System.Math.Pow(10, 16)) {
			this.investors = "" + (System.Math.Floor(((float)((double.Parse(PlayerPrefs.GetString("totalMoneyEarnedSession", "0"))/ 6.725e9))))); 

		} else {
			this.investors = "" + (double.Parse(PlayerPrefs.GetString("totalMoneyEarnedSession")) / 6.725e9);
		}

		PlayerPrefs.SetString("totalInvestorsEarnedSession", investors + "");

		this.sessionMoney.text = "$" + Camera.main.GetComponent<levelScript>().cashStringSetup(PlayerPrefs.GetString("totalMoneyEarnedSession", "0"));
		this.totalMoney.text = "$" + Camera.main.GetComponent<levelScript>().cashStringSetup(PlayerPrefs.GetString("totalMoneyEarned", "0"));

		if (double.Parse(this.investors) < System.Math.Pow(10, 3)) {
			// Keeps only the text before the first '.', dropping any decimal part.
			this.investorsEarned.text = 
				"" + Camera.main.GetComponent<levelScript>().cashStringSetup(this.investors).Split ('.')[0];
		} else {
			this.investorsEarned.text = "" + Camera.main.GetComponent<levelScript>().cashStringSetup(this.investors);
		}

		
	}

	public void onClicked() {
		double investors = double.Parse(PlayerPrefs.GetString("totalInvestorsEarnedSession", "0"));
		investors += double.Parse(PlayerPrefs.GetString ("totalInvestorsEarned", "0"));
		// These are read before DeleteAll, which erases every key; only these are restored
		// afterwards.
		string cash = PlayerPrefs.GetString ("totalMoneyEarned", "0");
	
		PlayerPrefs.DeleteAll();
		// Multiplier is 2^(log5 investors): 25 investors gives 2^2 = 4; none gives 1, as one does.
		PlayerPrefs.SetString("investorMultiplier", System.Math.Pow(2, (System.Math.Log(System.Math.Max(investors, 1))/System.Math.Log(5))) + "");
		PlayerPrefs.SetString("totalInvestorsEarned", investors + "");
		PlayerPrefs.SetString("totalMoneyEarned", cash);
		Application.LoadLevel(0);
	}

}
