/*
 * Clickable item in the reading task. Init sets one of six sprites from Type and RightClick. Each
 * click decrements Panel_TaskGame_Reading.targetCount. A right item gives way to an FX clone, and
 * once the count reaches zero a won round starts; a wrong click starts a lost round.
 */
using UnityEngine;
using UnityEngine.UI;
public class Prefab_ReadingItem : MonoBehaviour {
	public Sprite[] sprite;
	ReadingItem curReadingItem;
	public GameObject FX;

	public void Init(ReadingItem cri)
	{
		curReadingItem = cri;
		FX.SetActive (false);

		// Type 2 with RightClick true, for example, uses sprite[4]; a Type outside 0 to 2 leaves
		// the sprite unchanged.
		if (cri.Type == 0) {
			if (cri.RightClick)
				GetComponent<Image> ().sprite = sprite [0];
			else
				GetComponent<Image> ().sprite = sprite [1];
			
		}
		if (cri.Type == 1) {
			if (cri.RightClick)
				GetComponent<Image>().sprite = sprite [2];
			else
				GetComponent<Image>().sprite = sprite [3];
		}
		if (cri.Type == 2) {
			if (cri.RightClick)
				GetComponent<Image>().sprite = sprite [4];
			else
				GetComponent<Image>().sprite = sprite [5];
		}

		GetComponent<Image> ().SetNativeSize ();
	}
	
	public void OnClick()
	{
		GameObject.FindObjectOfType<Panel_TaskGame_Reading> ().targetCount--;
		Debug.Log ("Index:" + curReadingItem.RightClick);
		if (curReadingItem.RightClick) {
			
			// The parent is saved first so the effect clone lands in the destroyed item's place.
			Transform par = this.gameObject.transform.parent;
			Destroy(this.gameObject);
			
			GameObject par2 = GameObject.Instantiate(FX);
			par2.SetActive(true);
			par2.transform.parent = par;
			par2.transform.localPosition = new Vector3(0f,0f,0f);
			par2.transform.localScale = new Vector3(1f,1f,1f);
			
			if(GameObject.FindObjectOfType<Panel_TaskGame_Reading>().targetCount == 0)
				GameObject.FindObjectOfType<Panel_TaskGame_Reading>().InitTaskNewRound(true);
		}
		else{
			GameObject.FindObjectOfType<Panel_TaskGame_Reading>().InitTaskNewRound(false);
		}
	}
}
