using UnityEngine;
using UnityEngine.UI;

public class Canvas_UI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float designWidth = 640f;
        float designHeigth = 1138f;

        CanvasScaler cas = transform.GetComponent<CanvasScaler>() ;

        // Screens at least as wide as 640:1138 (about 0.5624) match height, narrower ones match
        // width; 1080x1920 gives 0.5625, so it matches height.
        if ((float)Screen.width / (float)Screen.height >= designWidth / designHeigth)
        {
            // 高度为参考高度
            cas.matchWidthOrHeight = 1;
        }
        else
        {
            // 宽度为参考宽度
            cas.matchWidthOrHeight = 0;
        }
    }

	
	// Update is called once per frame
	void Update () {
	
	}
}
