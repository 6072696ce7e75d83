/*
 * A reply row. It uses the same head sprite rule as Pfb_FriendHead and sets the reply text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_FriendReply_Item : MonoBehaviour
{
    public Image img_head;
    public Text text_reply;

    public Pfb_FriendReply_Item()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void InitData(int _headIndex, string _reply)
    {
        if (_headIndex == 1)
        {
            img_head.overrideSprite = ToolFunc.loadSprite("fph_" + PlayerManager.Instance.SelfInfo.face);
        }
        else
        {
            // For example, index 3 loads "friend_head3".
            img_head.overrideSprite = ToolFunc.loadSprite("friend_head" + _headIndex);
        }
        text_reply.text = _reply;
    }
}
