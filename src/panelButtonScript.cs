/*
 * Handles the top bar buttons and the panel close buttons. Each button carries this component and
 * acts according to its GameObject name. Which panel is open is tracked in the five flags of the
 * component on topPanel, not the clicked button's own, so every instance reads and writes one
 * shared set. Opening a panel first closes whichever panels are flagged open, then shows its own.
 * The level multiplier button instead cycles the purchase step in levelScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class panelButtonScript : MonoBehaviour {

	public Transform topPanel;
	public Transform managerPanel;
	public Transform technologyPanel;
	public Transform investorPanel;
	public Transform statsPanel;
	public Transform aboutPanel;
	public Text multiplierText;

	/// <summary>
	/// Open-panel flags; only the copy on topPanel's component is read or changed, so after any
	/// panel-opening click at most one is true.
	/// </summary>
	public bool managerBool;
	public bool technologyBool;
	public bool investorBool;
	public bool statsBool;
	public bool aboutBool;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	/// <summary>
	/// Hides every panel whose flag is set and clears that flag; unlike closeOtherWindows it does
	/// not call mainScript.
	/// </summary>
	public void closeButton() {
		if (topPanel.GetComponent<panelButtonScript> ().managerBool) {
			managerPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().managerBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().technologyBool) {
			technologyPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().technologyBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().investorBool) {
			investorPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().investorBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().statsBool) {
			statsPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().statsBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().aboutBool) {
			aboutPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().aboutBool = false;
		}
	}

	/// <summary>
	/// Dispatches on this GameObject's name, so scene object names must match these strings
	/// exactly; an unmatched name does nothing.
	/// </summary>
	public void buttonClicked () {
		if (name == "levelNumButton") {
			Text multipText = multiplierText;

			// Cycles x1 to x10 to x100 and back to x1, keeping the label and levelScript's step
			// matched; any other label text leaves both unchanged, though buttonSetup still runs.
			if (multipText.text == "x1") {
				multipText.text = "x10";
				Camera.main.GetComponent<levelScript> ().numLevelIncrease = 10;
			} else if (multipText.text == "x10") {
				multipText.text = "x100";
				Camera.main.GetComponent<levelScript> ().numLevelIncrease = 100;
			} else if (multipText.text == "x100") {
				multipText.text = "x1";
				Camera.main.GetComponent<levelScript> ().numLevelIncrease = 1;
			}
			// Called after the step changes so levelScript can refresh using the new value.
			Camera.main.GetComponent<levelScript> ().buttonSetup ();
		}
		// Only closes every open panel and notifies mainScript.
		if (name == "propertiesButton") {
			closeOtherWindows ();
		}
		if (name == "managerButton") {
			// Both branches close everything and reopen this panel, so a second click leaves it
			// open rather than toggling it closed.
			if (!topPanel.GetComponent<panelButtonScript> ().managerBool) {
				closeOtherWindows ();
				managerPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().managerBool = true;
			} else {
				closeOtherWindows ();
				managerPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().managerBool = true; 
			}
		}
		if (name == "technologyButton") {
			if (!topPanel.GetComponent<panelButtonScript> ().technologyBool) {
				closeOtherWindows ();
				technologyPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().technologyBool = true;
			} else {
				closeOtherWindows ();
				technologyPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().technologyBool = true; 
			}
		}
		if (name == "investorButton") {
			if (!topPanel.GetComponent<panelButtonScript> ().investorBool) {
				closeOtherWindows ();
				investorPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().investorBool = true;
			} else {
				closeOtherWindows ();
				investorPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().investorBool = true; 
			}
		}
		if (name == "statsButton") {
			if (!topPanel.GetComponent<panelButtonScript> ().statsBool) {
				closeOtherWindows ();
				statsPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().statsBool = true;
			} else {
				closeOtherWindows ();
				statsPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().statsBool = true; 
			}
		}
		if (name == "aboutButton") {
			if (!topPanel.GetComponent<panelButtonScript> ().aboutBool) {
				closeOtherWindows ();
				aboutPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().aboutBool = true;
			} else {
				closeOtherWindows ();
				aboutPanel.gameObject.SetActive (true);
				topPanel.GetComponent<panelButtonScript> ().aboutBool = true; 
			}
		}
	}

	/// <summary>
	/// Clears every flagged panel, then calls menuButtonClicked on mainScript; callers show their
	/// own panel only after this returns, so the new panel is not hidden again.
	/// </summary>
	void closeOtherWindows () {
		if (topPanel.GetComponent<panelButtonScript> ().managerBool) {
			managerPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().managerBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().technologyBool) {
			technologyPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().technologyBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().investorBool) {
			investorPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().investorBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().statsBool) {
			statsPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().statsBool = false;
		}
		if (topPanel.GetComponent<panelButtonScript> ().aboutBool) {
			aboutPanel.gameObject.SetActive (false);
			topPanel.GetComponent<panelButtonScript> ().aboutBool = false;
		}
		Camera.main.GetComponent<mainScript> ().menuButtonClicked ();
	}
}
