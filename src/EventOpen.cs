/*
 * Holds one parameterless callback. SetOpenEvent replaces it, and Event_Open invokes it only when
 * one is set.
 */
using UnityEngine;

public class EventOpen : MonoBehaviour {
    public delegate void OnOpen();
    public OnOpen onOpen;

    void Start () {
	
	}
	
	
	void Update () {
	
	}

    public void SetOpenEvent(OnOpen _open)
    {
        onOpen = _open;
    }

    public void Event_Open()
    {
        if (onOpen != null)
        {
            onOpen();
        }
    }
}
