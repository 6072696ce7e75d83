/*
 * Holds a loading label; only SetLoadingLabel acts, while ShowLoading and HideLoading do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop_LoadingText : MonoBehaviour {

	public Text label;
	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowLoading() {

	}

	public void HideLoading() {

	}

	public void SetLoadingLabel(string text) {
		label.text = text;
	}
}
