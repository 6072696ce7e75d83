using UnityEngine;

public class DragTargetItemScript : MonoBehaviour {

    /// <summary>
    /// Keep this constructor empty; Unity creates MonoBehaviours itself, so setup belongs in Awake
    /// or Start.
    /// </summary>
    public DragTargetItemScript()
    {
    }
    void Start ()
    {
      
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
