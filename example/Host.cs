using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game's one scene: builds its objects and wires their fields as
/// the scene would, starts the scripts, runs the frames and gives or takes the focus.
/// </summary>
public static class Host
{
	public const float frameTime = 0.02f;

	static readonly string[] menuButtons = { "levelNumButton", "propertiesButton", "managerButton", "technologyButton", "investorButton", "statsButton", "aboutButton", "closeButton" };

	static readonly string[] startHidden = { "managerPanel", "technologyPanel", "investorPanel", "statsPanel", "aboutPanel", "shader" };

	static readonly Type[] wiredTypes = { typeof(Text), typeof(Image), typeof(Transform), typeof(Button) };

	/// <summary>
	/// Loads and starts the scene, then gives the game the focus, as the phone does when it comes up.
	/// </summary>
	public static void Load ()
	{
		SceneManager.levelLoader = LoadLevel;
		SceneManager.LoadScene (0);
		Focus (true);
	}

	static void LoadLevel (int level)
	{
		var mainCamera = new GameObject ("mainCamera");
		mainCamera.AddComponent<Camera> ();
		mainCamera.AddComponent<levelScript> ();
		var main = mainCamera.AddComponent<mainScript> ();
		mainCamera.AddComponent<CreateScrollList> ();
		main.menuClip = new AnimationClip ();
		main.gearClip = new AnimationClip ();

		new GameObject ("topPanel").AddComponent<panelButtonScript> ();
		foreach (var name in menuButtons) {
			new GameObject (name).AddComponent<panelButtonScript> ();
		}
		new GameObject ("managerPanel").AddComponent<managerScript> ();
		new GameObject ("technologyPanel").AddComponent<technologyScript> ();
		new GameObject ("investorPanel").AddComponent<investorScript> ();
		new GameObject ("statsPanel").AddComponent<statsScript> ();
		new GameObject ("aboutPanel");
		new GameObject ("menu").AddComponent<Animation> ();
		var gearButton = new GameObject ("gearButton");
		gearButton.AddComponent<Button> ();
		gearButton.AddComponent<Animation> ().AddClip (main.gearClip, "gearRotate");
		for (int number = 1; number <= 2; number++) {
			new GameObject ("listButton" + number).AddComponent<SampleButton> ().buttonNum = number;
		}

		// Every unset label, bar, panel and button field points at the object named after it.
		foreach (var script in Objects ().SelectMany (o => o.GetComponents<MonoBehaviour> ())) {
			foreach (var field in script.GetType ().GetFields ().Where (f => wiredTypes.Contains (f.FieldType) && f.GetValue (script) == null)) {
				var target = GameObject.Find (field.Name) ?? new GameObject (field.Name);
				field.SetValue (script, target.GetComponent (field.FieldType) ?? target.AddComponent (field.FieldType));
			}
		}
		GameObject.Find ("multiplierText").GetComponent<Text> ().text = "x1";
		foreach (var name in startHidden) {
			GameObject.Find (name).SetActive (false);
		}

		// The camera comes first, and on it levelScript before mainScript.
		SendToAll ("Start", null, false);
	}

	public static void Focus (bool hasFocus)
	{
		SendToAll ("OnApplicationFocus", hasFocus, false);
	}

	/// <summary>
	/// Runs that many seconds of frames: each calls FixedUpdate, then Update, on the shown objects.
	/// </summary>
	public static void RunFrames (float seconds)
	{
		var frames = Math.Round (seconds / frameTime);
		for (int frame = 0; frame < frames; frame++) {
			Time.deltaTime = frameTime;
			SendToAll ("FixedUpdate", null, true);
			SendToAll ("Update", null, true);
		}
	}

	public static GameObject[] Objects ()
	{
		return SceneManager.GetActiveScene ().GetRootGameObjects ();
	}

	static void SendToAll (string methodName, object value, bool shownOnly)
	{
		foreach (var gameObject in Objects ().Where (o => o.activeSelf || !shownOnly)) {
			gameObject.SendMessage (methodName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
