using UnityEngine;

/// <summary>
/// Sits on the main camera and takes the number of the list button that was clicked.
/// </summary>
public class CreateScrollList : MonoBehaviour
{
	public void SomethingElseToDo (int buttonNum)
	{
		Debug.Log ("List button " + buttonNum + " clicked");
	}
}
