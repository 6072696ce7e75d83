using UnityEngine;

/// <summary>
/// The background behind the menus' sub screens, with its change effect.
/// </summary>
public class Panel_Bg : MonoBehaviour
{
    public Animator anim_bg;

    public void ChangeEffect0()
    {
        anim_bg.Play("ChangeEffect0");
    }
}
