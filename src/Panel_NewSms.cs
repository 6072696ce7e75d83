using UnityEngine;

/// <summary>
/// The messages screen: the girls' list with a mark for each girl who has a new message.
/// </summary>
public class Panel_NewSms : MonoBehaviour
{
    public GameObject[] obj_newSms;

    public void InitChooseGirl(bool _newSms0, bool _newSms1, bool _newSms2)
    {
        obj_newSms[0].SetActive(_newSms0);
        obj_newSms[1].SetActive(_newSms1);
        obj_newSms[2].SetActive(_newSms2);
    }

    public void OnClick_BackToMainMenu()
    {
        this.gameObject.SetActive(false);
        Main.instance.obj_topBar.ShowInPanel(false);
        Main.instance.ShowPanelMainMenu();
    }
}
