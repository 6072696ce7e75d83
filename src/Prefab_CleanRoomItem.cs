/*
 * Clickable item in the clean-room task. Init picks a sprite from Type (0 to 2) and RightClick.
 * Every click lowers the panel's targetCount. A right item is swapped for an effect, and the last
 * one starts a new round with true; a wrong item starts a new round with false at once.
 */
using UnityEngine;
using UnityEngine.UI;
public class Prefab_CleanRoomItem : MonoBehaviour {
	public Sprite[] sprite;
	CleanRoomItem curCleanRoomItem;
	public GameObject FX;

	public void Init(CleanRoomItem cri)
	{
		curCleanRoomItem = cri;
		// The FX template is kept inactive; OnClick activates its clones.
		FX.SetActive (false);

		// Index is Type × 2, plus 1 when not right: Type 1 with RightClick false uses sprite[3].
		// Other Type values keep the image's current sprite.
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
		GameObject.FindObjectOfType<Panel_TaskGame_CleanRoom> ().targetCount--;
		Debug.Log ("Index:" + curCleanRoomItem.RightClick);
		if (curCleanRoomItem.RightClick) {

			// The parent is read before Destroy so the effect can take the item's place; Destroy
			// takes effect at frame end, so the lines after it still run.
			Transform parent = this.gameObject.transform.parent;
			Destroy(this.gameObject);

			GameObject effect = GameObject.Instantiate(FX);
			effect.SetActive(true);
			effect.transform.parent = parent;
			effect.transform.localPosition = new Vector3(0f,0f,0f);
			effect.transform.localScale = new Vector3(1f,1f,1f);

			if(GameObject.FindObjectOfType<Panel_TaskGame_CleanRoom>().targetCount == 0)
				GameObject.FindObjectOfType<Panel_TaskGame_CleanRoom>().InitTaskNewRound(true);
		}
		else{
			GameObject.FindObjectOfType<Panel_TaskGame_CleanRoom>().InitTaskNewRound(false);
		}
	}
}
