/*
 * Flipbook animation: step = floor(seconds since level load × framesPerSecond) mod sprite count;
 * 2.5 s at 4 fps gives step 10, which is sprite 2 of 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class WormAnimator : MonoBehaviour
{
	public Sprite[] sprites;
	public float framesPerSecond;
	public Image image;

	void Start()
	{
	}

	void Update()
	{
		int stepCount = (int)(Time.timeSinceLevelLoad * framesPerSecond);
		stepCount %= sprites.Length;
		image.sprite = sprites[stepCount];
	}
}
