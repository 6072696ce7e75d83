using UnityEngine;

/// <summary>
/// A list of replies to pick from: one Pfb_ChooseText per reply. The caller hides the panel after
/// a pick; the close button calls onClose.
/// </summary>
public class Panel_ChooseText : MonoBehaviour
{
    public delegate void OnClose();

    public Transform content;
    public GameObject pfb_chooseText;

    private OnClose onClose;

    public void Init(string[] _data, Pfb_ChooseText.OnClick _onClick, OnClose _onClose)
    {
        onClose = _onClose;
        ToolFunc.RemoveAllChild(content);
        for (int i = 0; i < _data.Length; i++)
        {
            GameObject go = Instantiate(pfb_chooseText);
            ToolFunc.AddChild(go.transform, content);
            go.name = "Pfb_ChooseText" + i;
            go.GetComponent<Pfb_ChooseText>().SetText(_data[i], i, _onClick);
        }
    }

    public void OnClick_Close()
    {
        gameObject.SetActive(false);
        if (onClose != null)
        {
            onClose();
        }
    }
}
