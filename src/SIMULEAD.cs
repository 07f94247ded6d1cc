/*
 * On enable, shows a 30-second countdown, then unpauses the game, shows the game GUI and disables
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SIMULEAD : MonoBehaviour
{
	public Text txt;



	void OnEnable ()
	{
		StartCoroutine(wait());
	}

	IEnumerator wait(){
		int i = 30;
		while(i >0){
			txt.text =i.ToString ();
		yield return new WaitForSeconds (1);
			i--;
		}

		GlobalStatic.UnPause ();
		Gui.gui.Show_Game_Gui ();
		this.gameObject.SetActive (false);
	}

}
