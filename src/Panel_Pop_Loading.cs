/*
 * Holds the text label of a loading popup; SetLoadingLabel is the only member that changes
 * anything, by setting that label's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Pop_Loading : MonoBehaviour {


	public Text label;
	
	// Use this for initialization
	private void Start () {
	
	}
	


	public void ShowLoading(){
	}
	
	
	public void HideLoading(){
	}
	
	public void SetLoadingLabel(string text){
		label.text = text;
	}

}
