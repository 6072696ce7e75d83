/*
 * A yes/no popup: initPopUp fills the texts, shows the panel and stores the callbacks, and each
 * button runs its callback before starting the close by setting the animator's PopUpState from 0
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_PopUp : MonoBehaviour {

	public delegate void OnNo();
	public delegate void OnYes();

	public Text  text_title;			
	public Text	text_tisp;
	public Button button_close;	
	public Button button_yes;
	public Button button_no;
	public OnYes onYes;					//ok的地理回调
	public OnNo onNo;					//no的地理回调
	private Animator anim_popup;					//动画

	private void Awake () {
		anim_popup = transform.GetComponent<Animator>();
		anim_popup.SetInteger("PopUpState", 0);
	}


	// Use this for initialization
	private void Start () {

	}
	
	// Update is called once per frame
	private void Update () {
	
	}



	//使弹出面板可见，赋值标题后，文字字段，确认按钮回调，取消按钮回调
	public void initPopUp(string _title,string _tisp, OnYes oy = null,OnNo on = null){
		this.text_title.text = _title;
		this.text_tisp.text = _tisp;
		gameObject.SetActive(true);
		onYes = oy;
		onNo = on;
		
		// Re-enables the buttons that OnClick_OK and OnClick_Close disable, so a reused popup
		// responds again.
		this.button_yes.enabled = true;
		this.button_no.enabled = true;
	}
	
	//使弹出面板可见，标题不变，赋值后，文字字段，确认回调涵数，取消回调涵数
	public void initPopUp(string tisp,OnYes oy = null,OnNo on = null){
		gameObject.SetActive(true);
		onYes = oy;
		onNo = on;
		
		this.button_yes.enabled = true;
		this.button_no.enabled = true;
		
		this.text_tisp.text = tisp;
	}
	
	
	//确认按钮回调
	public void OnClick_OK(){
				
		// With no yes callback the OK press does nothing and the panel stays open; with one, the
		// button is disabled and the callback cleared so a second press cannot run it again.
		if(onYes != null){
			Debug.Log("OnClick_OK");
			button_yes.enabled = false;
			onYes();
			onYes = null;
			BtnClose();
		}
	}
	
	//取消按钮回调，没有被附加取消回调时直接关闭，附加后进入此涵数
	public void OnClick_Close(){
		if(onNo != null){		
			button_no.enabled = false;
			onNo();
			onNo = null;
			BtnClose();
		}else{
			BtnClose();
		}
	}

	public void BtnClose(){
		anim_popup.SetInteger("PopUpState", 1);
	}

	#region 动画
	public  void Event_Open(){

	}
	/// <summary>
	/// BtnClose only changes animator state; the panel stays active until this hides it.
	/// </summary>
	public  void Event_Close(){
		gameObject.SetActive(false);
	}
	#endregion
}
