/*
 * Drop target for the dragged sprites. It tints containerImage while a draggable object hovers
 * over it, and it judges each drop. A match needs the dragged object's name to equal ReceiveName,
 * and ReceiveName must be one of three fixed names. A match shows the sprite and a success effect,
 * sets OnRightObjState to 1 and counts the match. A mismatch on the target named TargetImage0 sets
 * state 2 and triggers the wrong feedback. PackClothesDragMe.OnEndDrag reads this state
 * afterwards.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class PackClothesDropMe : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IDropHandler {
	public Image containerImage;
	public Image receivingImage;
	private Color normalColor;
	public Color highlightColor = Color.yellow;
	public string ReceiveName;

	/// <summary>
	/// The color is captured on every enable and restored on drop and on pointer exit.
	/// </summary>
	public void OnEnable() {
		if (containerImage != null)
			normalColor = containerImage.color;
	}
	
	public void OnDrop(PointerEventData data) {
		// The state is reset first, so a drop that returns early below leaves it at 0.
		Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 0;
		if (containerImage != null)
			containerImage.color = normalColor;
		Debug.Log ("data.pointerDrag.name:" + data.pointerDrag.name);

		if (receivingImage == null)
			return;
		Debug.Log ("receivingImage.name:" + receivingImage.name);
		Debug.Log ("ReceiveName:" + ReceiveName);

		if (data.pointerDrag.name == ReceiveName && (ReceiveName.Equals ("tomato") || ReceiveName.Equals ("pepper") || ReceiveName.Equals ("cabbage"))) {
			Debug.Log ("放到正切目标身上");

			GameObject par = GameObject.Instantiate (Main.instance.panel_TaskGame_PackClothes.FX_Right);
			par.transform.parent = this.transform;
			par.transform.localPosition = Vector3.zero;
			par.transform.localScale = Vector3.one;

			Sprite dropSprite = GetDropSprite(data);
			if (dropSprite != null)
			{
				// overrideSprite shows the dragged sprite but keeps the image's assigned sprite.
				receivingImage.overrideSprite = dropSprite;
			}
			receivingImage.SetNativeSize();
			Debug.Log ("OnDrop");
			Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 1;
			GameObject.FindObjectOfType<Panel_TaskGame_PackClothes> ().Count++;
			// The third correct drop starts the panel's InitNewRound coroutine, run on this
			// component.
			if (GameObject.FindObjectOfType<Panel_TaskGame_PackClothes> ().Count == 3) {
				StartCoroutine (GameObject.FindObjectOfType<Panel_TaskGame_PackClothes> ().InitNewRound ());
			}
		}  else {
			// Only the target whose image is named TargetImage0 reports wrong drops; on any other
			// target a mismatch just leaves state 0.
			if (receivingImage.name == "TargetImage0") {
				Debug.Log ("放到错误目标身上");
				Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 2;
				GameObject.FindObjectOfType<Panel_TaskGame_PackClothes> ().ShowWrongFX ();
				GameObject.FindObjectOfType<Panel_TaskGame_PackClothes> ().TimeSpend ();
			} else {
				Main.instance.panel_TaskGame_PackClothes.OnRightObjState = 0;
			}
		}
	}
	
	public void OnPointerEnter(PointerEventData data) {
		if (containerImage == null)
			return;
		
		Sprite dropSprite = GetDropSprite(data);
		// Highlights only when the dragged object has both PackClothesDragMe and an Image.
		if (dropSprite != null)
			containerImage.color = highlightColor;
	}
	
	public void OnPointerExit(PointerEventData data) {
		if (containerImage == null)
			return;
		
		containerImage.color = normalColor;
	}
	
	/// <summary>
	/// Returns null when nothing is dragged or when the dragged object lacks PackClothesDragMe or
	/// Image; otherwise returns its sprite.
	/// </summary>
	private Sprite GetDropSprite(PointerEventData data) {
		var originalObj = data.pointerDrag;
		if (originalObj == null) return null;

		PackClothesDragMe dragMe = originalObj.GetComponent<PackClothesDragMe>();
		if (dragMe == null) return null;

		Image srcImage = originalObj.GetComponent<Image>();
		if (srcImage == null) return null;
		
		return srcImage.sprite;
	}
}
