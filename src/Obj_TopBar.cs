/*
 * Top bar of the main screens: it shows money, diamonds, the three stats and the name from
 * PlayerManager, plus a back button whose handler comes from setBackEvent. It also holds info
 * popups with first-time hint rings. Each Show*Effect starts a coroutine that plays an add or
 * minus animation with the amount, waits one second, then refreshes the bar through Main and fires
 * a particle burst. The hint rings are remembered in the PlayerPrefs keys quan1 to quan3.
 * isShowing tracks whether an info popup is open, so a repeat press closes it. A test-only handler
 * adds fixed amounts and saves them to the server.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Obj_TopBar : MonoBehaviour
{
	public delegate void OnClickBack();
	/// <summary>
	/// Run by OnClick_Back. It is null when setBackEvent was given no handler.
	/// </summary>
	private OnClickBack onClickBack;

	public Image img_backBg;
	public Button btn_back;
    public Text text_money;
    public Text text_diamond;
    public Text text_Charm;
    public Text text_Konwledge;
    public Text text_Commerce;
    public Text text_Name;
	// Right bg
	public Image img_rightBg;

	// Effect
	public GameObject obj_moneyEffect;
	public Animator anim_moneyEffect;
    public Text text_moneyEffect;
	public GameObject obj_heartEffect;
	public Animator anim_heartEffect;
    public Text text_heartEffect;
	public GameObject obj_commerceEffect;
	public Animator anim_commerceEffect;
	public Text text_commerceEffect;
	public GameObject obj_knowledgeEffect;
	public Animator anim_knowledgeEffect;
	public Text text_knowledgeEffect;
	public GameObject obj_charmEffect;
	public Animator anim_charmEffect;
	public Text text_charmEffect;

	public GameObject FX_coin;
	public GameObject FX_diamond;
	public GameObject FX_commerce;
	public GameObject FX_knowledge;
	public GameObject FX_charm;

	/// <summary>
	/// Info popups indexed by the _index passed to OnDown_ShowInfo; at most one is shown at a time.
	/// </summary>
	public GameObject[] obj_info;

	public GameObject taskQuan;//红点
	public GameObject shopQuan;
	public GameObject taskTips;//引导点击任务表框

	/// <summary>
	/// Hint rings shown at Start only at main progress 10000, and only for keys never pressed.
	/// Pressing the matching info button stores 9 and hides the ring.
	/// </summary>
	public GameObject quan1;
	public GameObject quan2;
	public GameObject quan3;
    private int FONT_W = 26;

	void Awake()
	{
		// Only the money effect is hidden here; the other effect objects stay as set in the scene
		// until their coroutine turns them on.
		obj_moneyEffect.SetActive(false);

	}

	// Use this for initialization
	void Start () {
		// A missing key reads as the -1 default, meaning that info was never opened; any stored
		// value keeps the ring hidden.
		if (Main.instance.gameMainProgress == 10000) 
		{
			int tempQuan1 = PlayerPrefs.GetInt("quan1",-1);
			int tempQuan2 = PlayerPrefs.GetInt("quan2",-1);
			int tempQuan3 = PlayerPrefs.GetInt("quan3",-1);
			if (tempQuan1 == -1) 
			{
				quan1.SetActive(true);
			}
			if (tempQuan2 == -1) 
			{
				quan2.SetActive(true);
			}
			if (tempQuan3 == -1) 
			{
				quan3.SetActive(true);
			}
		}
	}
	/// <summary>
	/// isShow is applied to all three rings directly, ignoring the flags stored in PlayerPrefs.
	/// </summary>
	public void hideTopAllChuan(bool isShow)
	{
		quan1.SetActive(isShow);
		quan2.SetActive(isShow);
		quan3.SetActive(isShow);
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// The shop and task red dots are always toggled together.
	/// </summary>
	public void showQuan(bool canShow){
		shopQuan.SetActive (canShow);
		taskQuan.SetActive (canShow);
	}

	public void showTaskTips(bool flag){
		taskTips.SetActive (flag);
	}

	/// <summary>
	/// Rebinds the money and diamond animators to their default state and hides both effects. Shows
	/// the back background only when showBack is true, and closes every info popup.
	/// </summary>
	public void ShowInPanel(bool showBack)
	{
		gameObject.SetActive(true);
		anim_moneyEffect.Rebind();
		anim_heartEffect.Rebind();
		obj_moneyEffect.SetActive(false);
		obj_heartEffect.SetActive(false);
		img_rightBg.gameObject.SetActive(true);
		if (showBack)
		{
			img_backBg.gameObject.SetActive(true);
		}
		else
		{
			img_backBg.gameObject.SetActive(false);
		}
		for (int i = 0; i < obj_info.Length; ++i)
		{
			obj_info[i].SetActive(false);
		}
		// isShowing is cleared here because the popups were hidden above without calling HideInfo.
		isShowing = false;
	}

	/// <summary>
	/// Same reset as ShowInPanel, but it always hides the back background and leaves the info
	/// popups and isShowing untouched.
	/// </summary>
	public void ShowInMainMenu()
	{
		gameObject.SetActive(true);

		anim_moneyEffect.Rebind();
		anim_heartEffect.Rebind();
		obj_moneyEffect.SetActive(false);
		obj_heartEffect.SetActive(false);
		img_rightBg.gameObject.SetActive(true);
		img_backBg.gameObject.SetActive(false);
	}

	public void Event_MoveIn()
	{
	}

	public void Move_Out()
	{
	}

	public void Event_MoveOut()
	{
	}

	/// <summary>
	/// A handler shows the back button and is stored. Null, the default, clears the handler and
	/// hides both the button and the money effect.
	/// </summary>
	public void setBackEvent(OnClickBack _onClickBack = null)
	{
		Debug.Log ("Ojb_topBar setBackEvent!!!"+(_onClickBack != null));
		if (_onClickBack != null)
		{
			btn_back.gameObject.SetActive(true);
			onClickBack = _onClickBack;
		}
		else
		{
			onClickBack = null;
			btn_back.gameObject.SetActive(false);
			obj_moneyEffect.gameObject.SetActive(false);
		}
	}

	public void OnClick_Back()
	{
		Debug.Log ("Ojb_topBar Back!!!"+(onClickBack != null));
		// The click sound and handler run only when a handler is set.
		if (onClickBack != null)
		{
			SoundManager.instance.PlayNewAUD(1, false);
			onClickBack();
			Debug.Log ("Obj_topBar onClickBack End!!!");
		}
		Debug.Log("isTutorial : "+Main.instance.panel_newMainMenu.isTutorial);
		Debug.Log("Main.instance.gameSubProgress : "+Main.instance.gameSubProgress);
		// During the tutorial the bar hides itself after any back press, even one with no handler,
		// except at main progress 45, sub-step 3.
		if (Main.instance.panel_newMainMenu.isTutorial) {
			if (Main.instance.gameMainProgress != 45||Main.instance.gameSubProgress!= 3) {
				gameObject.SetActive(false);
			}
		}
	}

    public void UpdateTopBar()
    {
        // Money and nickname come from SelfInfo; the other values come from playerData.
        text_money.text = PlayerManager.Instance.SelfInfo.money.ToString();
        text_diamond.text = PlayerManager.Instance.playerData.diamond.ToString();
        text_Charm.text = PlayerManager.Instance.playerData.charm.ToString();
        text_Konwledge.text = PlayerManager.Instance.playerData.knowledge.ToString();
        text_Commerce.text = PlayerManager.Instance.playerData.commerce.ToString();
		text_Name.text = PlayerManager.Instance.SelfInfo.nickname;
		
    }

	public void ShowMoneyEffect(int _changeNum)
	{
		StartCoroutine(IE_ShowMoneyEffect(_changeNum));
	}

	public IEnumerator IE_ShowMoneyEffect(int _changeNum)
	{
		obj_moneyEffect.SetActive(true);
		
		// A positive change plays AddMoney with "+n". Zero or a negative change plays MinusMoney
		// with the sign flipped, so -30 shows "-30" and 0 shows "-0".
		if (_changeNum > 0)
		{
			anim_moneyEffect.Rebind();
			anim_moneyEffect.Play("AddMoney");
            text_moneyEffect.text = "+" +  _changeNum;
		}
		else
		{
			anim_moneyEffect.Rebind();
			anim_moneyEffect.Play("MinusMoney");
            text_moneyEffect.text = "-" +  -_changeNum;
		}

		// The bar text refreshes only after the one-second wait. The particle system must be on
		// FX_coin or one of its children.
		yield return new WaitForSeconds(1f);
        Main.instance.UpdateTopBar();
		FX_coin.GetComponentInChildren<ParticleSystem>().Play();
	}

	public void ShowDiamondEffect(int _changeHeart)
	{
		StartCoroutine(IE_ShowDiamondEffect(_changeHeart));
	}

	/// <summary>
	/// Uses the heart effect objects and the AddHeart and MinusHeart clips, with the same sign rule
	/// as the money effect.
	/// </summary>
	public IEnumerator IE_ShowDiamondEffect(int _changeHeart)
	{
		obj_heartEffect.SetActive(true);
		
		if (_changeHeart > 0)
		{
			anim_heartEffect.Rebind();
			anim_heartEffect.Play("AddHeart");
            text_heartEffect.text = "+" +  _changeHeart;
		}
		else
		{
			anim_heartEffect.Rebind();
			anim_heartEffect.Play("MinusHeart");
            text_heartEffect.text = "-" +  -_changeHeart;
		}


		yield return new WaitForSeconds(1f);
        Main.instance.UpdateTopBar();
		FX_diamond.GetComponentInChildren<ParticleSystem>().Play();

	}

	public void ShowCommerceEffect(int _changeValue)
	{
		StartCoroutine(IE_ShowCommerceEffect(_changeValue));
	}

	
	/// <summary>
	/// Reuses the AddMoney and MinusMoney clips. Unlike money and diamonds, its text is turned on
	/// at the start and off after the wait.
	/// </summary>
	public IEnumerator IE_ShowCommerceEffect(int _changeValue)
	{
		obj_commerceEffect.SetActive(true);
		text_commerceEffect.gameObject.SetActive (true);
		if (_changeValue > 0)
		{
			anim_commerceEffect.Rebind();
			anim_commerceEffect.Play("AddMoney");
			text_commerceEffect.text = "+" + _changeValue;
		}
		else
		{
			anim_commerceEffect.Rebind();
			anim_commerceEffect.Play("MinusMoney");
			text_commerceEffect.text = "-" + -_changeValue;
		}
		
		yield return new WaitForSeconds(1f);
		text_commerceEffect.gameObject.SetActive (false);
		Main.instance.UpdateTopBar();
		FX_commerce.GetComponentInChildren<ParticleSystem>().Play();
	}

	public void ShowKnowledgeEffect(int changeValue)
	{
		StartCoroutine(IE_ShowKnowledgeEffect(changeValue));
	}

	/// <summary>
	/// Same flow as IE_ShowCommerceEffect, using the knowledge objects.
	/// </summary>
	public IEnumerator IE_ShowKnowledgeEffect(int changeValue)
	{
		obj_knowledgeEffect.SetActive(true);
		text_knowledgeEffect.gameObject.SetActive (true);

		if (changeValue > 0)
		{
			anim_knowledgeEffect.Rebind();
			anim_knowledgeEffect.Play("AddMoney");
			text_knowledgeEffect.text = "+" + changeValue;
		}
		else
		{
			anim_knowledgeEffect.Rebind();
			anim_knowledgeEffect.Play("MinusMoney");
			text_knowledgeEffect.text = "-" + -changeValue;
		}
		
		yield return new WaitForSeconds(1f);
		text_knowledgeEffect.gameObject.SetActive (false);
		Main.instance.UpdateTopBar();
		FX_knowledge.GetComponentInChildren<ParticleSystem>().Play();
	}

	public void ShowCharmEffect(int changeValue)
	{
		StartCoroutine(IE_ShowCharmEffect(changeValue));
	}
	
	/// <summary>
	/// Same flow as IE_ShowCommerceEffect, using the charm objects.
	/// </summary>
	public IEnumerator IE_ShowCharmEffect(int changeValue)
	{
		obj_charmEffect.SetActive(true);
		text_charmEffect.gameObject.SetActive (true);

		if (changeValue > 0)
		{
			anim_charmEffect.Rebind();
			anim_charmEffect.Play("AddMoney");
			text_charmEffect.text = "+" + changeValue;
		}
		else
		{
			anim_charmEffect.Rebind();
			anim_charmEffect.Play("MinusMoney");
			text_charmEffect.text = "-" + -changeValue;
		}
		
		yield return new WaitForSeconds(1f);
		text_charmEffect.gameObject.SetActive (false);
		Main.instance.UpdateTopBar();
		FX_charm.GetComponentInChildren<ParticleSystem>().Play();
	}

	/// <summary>
	/// Returns at once unless Main is in a test game type other than TEST_MOVE. Ids 0 to 4 add 1000
	/// money, 1000 diamonds, or 5 commerce, knowledge or charm. Any other id adds nothing but still
	/// saves.
	/// </summary>
	public void DeBug_AddYouWant(int id)
	{
		if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE || Main.instance.testGameType == Main.GameType.GAMETYPE_NONE)
		{
			return;
		}
		switch(id)
		{
		case 0:
			int tempMonye = 1000;
			PlayerManager.Instance.SelfInfo.money+=tempMonye;
			break;
		case 1:
			int tempDiamond = 1000;
			PlayerManager.Instance.playerData.diamond+=tempDiamond;
			break;
		case 2:
			int tempCommerce = 5;
			PlayerManager.Instance.playerData.commerce+=tempCommerce;
			break;
		case 3:
			int tempKnowledge = 5;
			PlayerManager.Instance.playerData.knowledge+=tempKnowledge;
			break;
		case 4:
			int tempCharm = 5;
			PlayerManager.Instance.playerData.charm+=tempCharm;
			break;
		}
		// Saves the whole SelfInfo. OnSaveComplete refreshes the bar and returns to the main menu
		// only when both the header code and the data are zero, and does nothing otherwise.
		Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo, OnSaveComplete);
	}
	
	private void OnSaveComplete(Header header, string s)
	{
		if (header.code == 0)
		{
			ChangePlayerInfoResp tChangePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if (tChangePlayerInfoResp.data == 0)
			{
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				Main.instance.UpdateTopBar();
				Main.instance.ShowPanelMainMenu();

			}
		}




	}

	
	public void OnClick_GoToShop(int _index)
	{
		// The shop opens at _index only while Main reports the main menu is active.
		if(Main.instance.isMainMenu)
		{
			Main.instance.ShowPanelShop(_index);
		}
	}

	public void OnDown_ShowInfo(int _index)
	{
		// show is read before HideInfo clears isShowing, so pressing any button while a popup is
		// open closes all of them and opens none. For example, with popup 0 open, pressing 1
		// leaves both hidden.
		bool show = !isShowing;
		HideInfo();
		// Storing 9 under the ring's key keeps Start from showing that ring again.
		if (_index == 0) {
			quan1.SetActive(false);
			PlayerPrefs.SetInt("quan1",9);
		} else if (_index == 1) {
			PlayerPrefs.SetInt("quan2",9);
			quan2.SetActive(false);
		} else if (_index == 2) {
			PlayerPrefs.SetInt("quan3",9);
			quan3.SetActive(false);
		}
		// _index must be within obj_info.
		obj_info[_index].gameObject.SetActive(show);
		isShowing = show;
	}

	public void OnUp_HideInfo(int _index)
	{
	}

	public void HideInfo()
	{
		for (int i = 0; i < obj_info.Length; ++i)
		{
			obj_info[i].gameObject.SetActive(false);
		}
		isShowing = false;
	}

	private bool isShowing;
}
