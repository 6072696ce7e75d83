/*
 * Holds one parameterless callback. SetBigEvent replaces it, and Event_Big invokes it only when
 * one is set.
 */
using UnityEngine;

public class EventBig : MonoBehaviour {

    public delegate void OnBig();
    public OnBig onBig;

    void Start () {
	
	}
	

	void Update () {
	
	}

    public void SetBigEvent(OnBig _big)
    {
        onBig = _big;
    }

    public void Event_Big()
    {
        if (onBig != null)
        {
            onBig();
        }
    }
}
