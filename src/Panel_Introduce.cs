using UnityEngine;
using DG.Tweening;

/// <summary>
/// Each child must be named Obj_Intro_0 up to Obj_Intro_(childCount-1); a gap in the numbering
/// makes FindChild return null and Awake throws.
/// </summary>
public class Panel_Introduce : MonoBehaviour {

    public delegate void OnClick();
    public OnClick onClick;
    private GameObject[] obj_intro;//指引

    // Use this for initialization
    void Awake()
    {
        int _count = this.transform.childCount;
        obj_intro = new GameObject[_count];
        for (int i = 0; i < obj_intro.Length; i++)
        {
            Debug.Log("Obj_Intro_" + i);
            obj_intro[i] = this.transform.FindChild("Obj_Intro_" + i).gameObject;
        }
    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// _index must be below the child count. With no callback the panel stops catching raycasts, so
    /// clicks reach the screen beneath it; with one it catches them again.
    /// </summary>
    public void Init(int _index, OnClick _onClick)
    {
        CloseAll();
        this.onClick = _onClick;
        this.GetComponent<UnityEngine.UI.Image>().raycastTarget = _onClick != null;
        obj_intro[_index].SetActive(true);
    } 
    private void CloseAll()
    {
        for (int i = 0; i < obj_intro.Length; i++)
        {
            obj_intro[i].SetActive(false);
        }
    }
    public void Event_PointerClick()
    {
        gameObject.SetActive(false);
        if (onClick != null)
        {
            onClick();
        }
    }
}
