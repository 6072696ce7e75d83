/*
 * Holds one parameterless callback. SetCloseEvent replaces it, and Event_Close invokes it only
 * when one is set.
 */
using UnityEngine;

public class EventClose : MonoBehaviour {

    public delegate void OnClose();
    public OnClose onClose;

    void Start () {
	
	}
	

	void Update () {
	
	}

    public void SetCloseEvent(OnClose _close)
    {
        onClose = _close;
    }

    public void Event_Close()
    {
        if (onClose != null)
        {
            onClose();
        }
    }
}
