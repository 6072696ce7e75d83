/*
 * A numbered choice row. SetText shows a one-based number with the text and stores the index and
 * callback. OnClick_Text passes the zero-based index back.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_ChooseText : MonoBehaviour
{

    public Text text_num;
    public Text text_choose;

    public delegate void OnClick(int _index);
    public OnClick onClick;

    private int index;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetText(string _s, int _index, OnClick _onClick = null)
    {
        // Displays index 0 as "1".
        text_num.text = "" + (_index + 1);
        text_choose.text = _s;
        index = _index;
        onClick = _onClick;
    }




    public void OnClick_Text()
    {
        Debug.Log("Pfb_ChooseText OnClick_Text : " + index);
        if (onClick != null)
        {
            onClick(index);
        }
    }
}
