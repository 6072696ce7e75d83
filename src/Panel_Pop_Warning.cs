/*
 * Shows a short warning popup. The background width grows with the message length, and one of
 * three opening animations plays by type. WarningCloseEvent hides and destroys the object, so each
 * popup instance is shown only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Pop_Warning : MonoBehaviour
{
    public Image img_warningBg;
    public Text text_warning;

    Animator anim_pop_warning;

    void Awake()
    {
        anim_pop_warning = transform.GetComponent<Animator>();
        anim_pop_warning.Play("PopWarningNew");
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowWarning(int type, string _warning)
    {
        text_warning.text = _warning;

        RectTransform rt = img_warningBg.gameObject.GetComponent<RectTransform>();
        float oldY = rt.sizeDelta.y;
        // The width is 60 plus 30 per character. A 10-character message gives 360, and the height
        // is kept.
        float newX = 60 + text_warning.text.Length * 30;
        rt.sizeDelta = new Vector2(newX, oldY);

        // Types other than 0, 1 and 2 play no opening animation; only the default one from Awake
        // has run.
        switch (type)
        {
            case 0:
                anim_pop_warning.Play("PopWarning0_On");
                break;
            case 1:
                anim_pop_warning.Play("PopWarning1_On");
                break;
            case 2:
                anim_pop_warning.Play("PopWarning2_On");
                break;
        }
    }

    public void WarningCloseEvent()
    {
        gameObject.SetActive(false);
        // The object is destroyed, so a new popup must be created for the next warning.
        GameObject.Destroy(gameObject);
    }
}
