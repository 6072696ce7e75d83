/*
 * Sizes a chat bubble to its message length and, for messages not from the player, sets the
 * speaker's name image from girlId.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_SmsText : MonoBehaviour {
	private const int SMS_FONT_W = 18;
	private const int SMS_TEXT_MAX_W = 360;
	public Image img_smsBg;
	public Text text_sms;
	public Image image_name;
	public Sprite[] sprite;
	public bool isPlayer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetSmsText(string _s,int girlId){
		text_sms.text = _s;
		RectTransform rt = img_smsBg.GetComponent<RectTransform>();
		float textH = 0;
		float bgH = 0;
		if (!isPlayer) {
			// girlId 0 to 2 picks sprite 0 to 2; any other id keeps the current name image.
			if(girlId==0){
				image_name.sprite = sprite[0];
			}
			if(girlId==1){
				image_name.sprite = sprite[1];
			}
			if(girlId==2){
				image_name.sprite = sprite[2];
			}
			// Lines are counted at 20 characters. Up to 20 characters the width is length times 18
			// plus 70, so 15 characters give 340. From 21 to 40 the bubble is 450 wide and 76
			// high, and over 40 it is 450 by 95.
			float testH=_s.Length*1f/20f;
			if(testH>2){
				textH = 450f;
				bgH = 95f;
			}else if(testH<=2&&testH>1){
				textH = 450f;
				bgH = 76f;
			}else if(testH<=1){
				textH = _s.Length * SMS_FONT_W + 70;
				bgH = 76f;
			}else{
				textH = _s.Length * SMS_FONT_W + 70;
				bgH = 76f;
			}
		}
		else {
			float testH=_s.Length*1f/20f;
			if(testH>2){
				textH = 450f;
				bgH = 95f;
			}else if(testH<=2&&testH>1){
				textH = 450f;
				bgH = 76f;
			}else if(testH<=1){
				textH = _s.Length * SMS_FONT_W + 70;
				bgH = 76f;
			}else{
				textH = _s.Length * SMS_FONT_W + 70;
				bgH = 76f;
			}
		}
		// textH becomes the width of the bubble background and bgH its height.
		rt.sizeDelta = new Vector2(textH, bgH);
	}
}
