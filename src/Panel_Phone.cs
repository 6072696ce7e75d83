/*
 * Runs the phone screen. UI_MoveIn activates it and plays the Phone_MoveIn animation, and the SMS,
 * phone and back buttons act only after SetOpen has set isOpen. SetOpen and the phone action are
 * handed to EventOpen and EventBig components as callbacks; the phone action opens the call list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Phone : MonoBehaviour
{
    public Image img_bg;

    private Animator anim_phone;
    private bool isOpen = false;

    void Awake()
    {
        anim_phone = gameObject.GetComponent<Animator>();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void UI_MoveIn()
    {
        gameObject.SetActive(true);
        img_bg.gameObject.SetActive(false);
        anim_phone.Play("Phone_MoveIn");
        // Until this callback runs, isOpen stays false and every button click is ignored.
        gameObject.GetComponent<EventOpen>().SetOpenEvent(new EventOpen.OnOpen(SetOpen));
    }

    public void OnClick_Sms()
    {
        if (isOpen)
        {
            anim_phone.Play("Phone_Big");
            gameObject.GetComponent<EventBig>().SetBigEvent(new EventBig.OnBig(SetOpenSms));
        }
    }

    public void OnClick_Phone()
    {
        if (isOpen)
        {
            anim_phone.Play("Phone_Big");
            gameObject.GetComponent<EventBig>().SetBigEvent(new EventBig.OnBig(SetOpenPhone));
        }
    }

    public void OnClick_Back()
    {
        if (isOpen)
        {
            isOpen = false;
            gameObject.SetActive(false);
            img_bg.gameObject.SetActive(false);
            Main.instance.ShowPanelMainMenu();
        }
    }

    public void SetOpen()
    {
        Debug.Log("Panel SetOpen");
        isOpen = true;
        img_bg.gameObject.SetActive(true);
    }

    public void SetOpenSms()
    {

    }

    public void SetOpenPhone()
    {
        Main.instance.ShowPanelPhoneList();
    }
}
