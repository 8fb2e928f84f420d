/*
 * Forwards a click to CreateScrollList on the main camera with this button's buttonNum, and
 * removes its own GameObject on request.
 */
using UnityEngine;
using UnityEngine.UI;


public class SampleButton :  MonoBehaviour
{
	public Button   button;

	public   int   buttonNum;
	public   Text       nameLabel;
	public   Image       icon;
	public   Text       typeLabel;
	public   Text       rarityLabel;
	public GameObject championIcon;
	
	public   void   buttonClicked ()
	{
		Camera.main.GetComponent<CreateScrollList>().SomethingElseToDo (buttonNum);
	}

	public void destroyButton () {
		Destroy (gameObject);
	}
}
