/*
 * A task reward popup that shows the title, a reward icon, value and coin amount, and forwards its
 * two buttons to optional callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PopUpTask : MonoBehaviour {
	
	public delegate void OnNo();
	public delegate void OnYes();		
	public OnYes onYes;							//ok的地理回调
	public OnNo onNo;							//no的地理回调

	public Text		text_Title;																//任务名
	public Sprite[] sprite;																	//属性图片库		
	public Image	image_Shuxing;															//属性图片
	public Text		text_Shuxing;															//属性值
	public Text		text_CoinValue;
	public GameObject FX;																	//文字特效

	public void 	Init(string title,int rewardType,string rewardValue,string coinValue,bool showFX,OnYes yes = null,OnNo no = null){


		onYes = yes;
		onNo = no;

		text_Title.text = title;
		// rewardType indexes the sprite array directly, so it must lie between 0 and sprite.Length
		// - 1.
		image_Shuxing.sprite = sprite [rewardType];
		text_Shuxing.text = rewardValue;
		text_CoinValue.text = coinValue;
		FX.SetActive (showFX);


	}
	//确认按钮回调
	public void ClickOk(){
		// Callbacks are kept after use, so each further press runs them again.
		if (onYes != null)
			onYes ();

	}
	//取消按钮回调
	public void ClickExit(){

		if (onNo != null)
			onNo ();
	}

		
}
