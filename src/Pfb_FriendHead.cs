/*
 * A head image. Index 1 loads the player's own face sprite ("fph_" plus face), and any other index
 * loads "friend_head" plus the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_FriendHead : MonoBehaviour
{
    public Pfb_FriendHead()
    {

    }

    void Start()
    {

    }

    void Update()
    {

    }


    public void InitData(int _headIndex)
    {
        if (_headIndex == 1)
        {
            base.gameObject.GetComponent<Image>().overrideSprite = ToolFunc.loadSprite("fph_" + PlayerManager.Instance.SelfInfo.face);
        }
        else
        {
            base.gameObject.GetComponent<Image>().overrideSprite = ToolFunc.loadSprite("friend_head" + _headIndex);
        }
    }
}
