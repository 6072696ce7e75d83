// 好友界面
using UnityEngine;
using UnityEngine.UI;

public class Panel_Friend : MonoBehaviour 
{
	public GameObject pfb_friend_Item;				// 好友Item预制体
	public ScrollRect sr_friendList;				// 好友列表ScrollRect
	public Transform tf_addFriendList;				// 好友列表容器
	public Image img_playerHead;					// 玩家头像

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void Init()
	{
		ClearAllFriendItem ();
		// One slot per entry in playerFriendList, filled in the loop below from each friend's s_d
		// string.
		HPTree<FriendDataItem>[][] _friend = new HPTree<FriendDataItem>[PlayerManager.Instance.playerData.playerFriendList.Count][];

		// At tutorial progress 95, opening the panel shows introduction 16; OnClick_Back then
		// completes that step.
		if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 95) 
		{
			Main.instance.ShowIntroduce (16, null);
		}

		img_playerHead.overrideSprite = ToolFunc.loadSprite ("login_head" + PlayerManager.Instance.SelfInfo.face);

		// Starts at 0 and drops by each item's height. With three items of height 100, they sit at
		// 0, -100 and -200, and _itemY ends at -300.
		float _itemY = 0f;
		// Items are laid out in reverse list order.
		for ( int i = _friend.Length - 1 ; i >= 0 ; i -- )
		{
			string fl_ds = PlayerManager.Instance.playerData.playerFriendList [i].s_d;
			// s_d is turned into an int through ToolFunc, and that int is used to look up the
			// friend data.
			int _fd = ToolFunc.GetFriendData_i (fl_ds);
			_friend [i] = ToolFunc.GetFriendData (_fd);
			GameObject go = Instantiate(pfb_friend_Item);
			ToolFunc.AddChild(go.transform,tf_addFriendList);
			Pfb_Friend_Item friend_item = go.GetComponent<Pfb_Friend_Item> ();
			friend_item.InitData (_friend[i],PlayerManager.Instance.playerData.playerFriendList[i]);
			RectTransform rt_friendItem = friend_item.GetComponent<RectTransform> ();
			rt_friendItem.anchoredPosition = new Vector2 (rt_friendItem.anchoredPosition.x,_itemY);
			_itemY -= friend_item.itemH;
			Debug.Log ( "_Y : " + _itemY );
		}

		RectTransform rt_friendList = tf_addFriendList.GetComponent<RectTransform> ();
		// Sets the content height to the total item height (300 in the example above) so the
		// ScrollRect can scroll the whole list.
		rt_friendList.sizeDelta = new Vector2 (rt_friendList.sizeDelta.x, -_itemY);
	}

	/// <summary>
	/// 清除好友Item
	/// </summary>
	private void ClearAllFriendItem()
	{
		// Destroy takes effect at the end of the frame, so childCount does not shrink while this
		// loop runs and every old item is reached.
		for(int i = 0 ;i < tf_addFriendList.transform.childCount;i++)
		{
			GameObject go = tf_addFriendList.transform.GetChild (i).gameObject;
			Destroy (go);
		}
	}

	/// <summary>
	/// Outside the tutorial, returns to the main menu. In the tutorial at progress 95, it advances
	/// the introduction and sets progress to 100. At any other tutorial step, it only hides the
	/// panel.
	/// </summary>
	public void OnClick_Back()
	{
		this.gameObject.SetActive (false);
		if (Main.instance.panel_newMainMenu.isTutorial) 
		{
			if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 95) 
			{
				Main.instance.panel_introduce.Event_PointerClick ();
				Main.instance.SetGameMainProgress (100);
			}
		} 
		else 
		{
			Main.instance.ShowPanelMainMenu ();
		}
	}
}
