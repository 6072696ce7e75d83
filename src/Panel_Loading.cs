/*
 * Loads one of three scenes asynchronously and moves a fill bar and percentage text toward the
 * load progress, one percent per frame, holding the new scene back until the display reaches 100.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Panel_Loading : MonoBehaviour {
    public Text TextValue;
    public Image ImageLoadingBar;
    private AsyncOperation op;
    // Use this for initialization
    void Start () {
	}

    // Update is called once per frame
    void Update () {
	}

    public void initLoadingData(int _sceneID)
    {
        setProgressValue(0);
        // Only IDs 0, 1 and 2 start a load.
        switch (_sceneID)
        {
            case 0:
                op = Application.LoadLevelAsync("Scene_Logo");
                break;
            case 1:
                op = Application.LoadLevelAsync("Scene_MainMenu");
                break;
            case 2:
                op = Application.LoadLevelAsync("Scene_Game");
                break;
        }
        StartCoroutine(LoadingScene());
    }
    private IEnumerator LoadingScene()
    {
        int displayProgress = 0;
        int toProgress = 0;
        // With activation off, the load's progress stops at 0.9, so the loop below ends there
        // instead of waiting for 1.
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            // A progress of 0.45 gives 45, and the display then climbs to it one step per frame.
            toProgress = (int)(op.progress * 100);
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                setProgressValue(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            setProgressValue(displayProgress);
            yield return new WaitForEndOfFrame();
        }

        op.allowSceneActivation = true;

    }
    private void setProgressValue(int value)
    {
        // A value of 37 gives a fill of 0.37 and the text 37%.
        ImageLoadingBar.fillAmount = value / 100.0f;
        TextValue.text = value + "%";
    }
}
