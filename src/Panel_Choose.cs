using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picks the girl whose outfits the wardrobe shows. A girl's mark shows when she has an outfit
/// whose stats the player meets and that is not bought yet.
/// </summary>
public class Panel_Choose : MonoBehaviour
{
    public GameObject[] obj_newClothes;

    public void Init()
    {
        bool[] isNew = new bool[obj_newClothes.Length];
        PlayerData playerData = PlayerManager.Instance.playerData;
        NewClothesData[] ndd = ToolFunc.InitClothesData();
        List<PlayerClothesData> pcd_List = playerData.playerClothesDataList;
        for (int i = 0; i < ndd.Length; i++)
        {
            bool isBuy = pcd_List != null && pcd_List.Exists(p => p.indexId == ndd[i].id && p.isBuy);
            if (!isBuy && playerData.charm >= ndd[i].charm && playerData.knowledge >= ndd[i].knowledge && playerData.commerce >= ndd[i].commerce)
            {
                isNew[ndd[i].girl] = true;
            }
        }
        for (int i = 0; i < obj_newClothes.Length; i++)
        {
            obj_newClothes[i].SetActive(isNew[i]);
        }
    }

    /// <summary>
    /// 0 LuoLi, 1 YuJie, 2 NvShen.
    /// </summary>
    public void OnClick_Choose(int _girl)
    {
        SoundManager.instance.PlayNewAUD(1, false);
        Main.instance.ShowPanelCos((ChooseType)_girl);
    }

    public void OnClick_Back()
    {
        this.gameObject.SetActive(false);
        Main.instance.obj_topBar.ShowInPanel(false);
        Main.instance.ShowPanelMainMenu();
    }
}
