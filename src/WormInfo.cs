/*
 * Moves a worm UI object between target points once Init has set its speed and targets. The first
 * target is picked after one second, with the worm heading toward the local origin until then;
 * after that a new target is picked every two seconds. Rotation eases toward the heading, and the
 * worm moves at curSpeed units per second until StopRun. Clicking the worm destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
public class WormInfo : MonoBehaviour {
	public Text text_Speed;
	int curSpeed;
	Transform[] CurTargetsPoint;
	Vector3 targetPosition;

	bool run;
	Vector3 moveDirection;
	float turnTargetTime = 1.0f;

	public int WIDTH = 600;
	public int HEIGHT = 400;


	public void Init(int speed,Transform[] targetsPoint)
	{
		text_Speed.text = speed.ToString ();
		curSpeed = speed;
		CurTargetsPoint = targetsPoint;
		run = true;
	}

	public void ClickWorm()
	{
		Debug.Log ("点击虫子");
		Destroy (this.transform.gameObject);
	}

	// Update is called once per frame
	void Update () {
		if (run) {
			turnTargetTime -= Time.deltaTime;
			if (turnTargetTime <= 0) {
				turnTargetTime = 2;
				// Random.Range with int arguments excludes its maximum, so the result is always a
				// valid index.
				targetPosition = CurTargetsPoint [Random.Range (0, CurTargetsPoint.Length)].localPosition;
			}
			moveDirection = targetPosition - transform.localPosition;
			moveDirection.z = 0;
			moveDirection.Normalize ();

			// Heading in degrees about z: a direction of (0,1) gives 90.
			float target_angle = Mathf.Atan2 (moveDirection.y, moveDirection.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, target_angle), 2 * Time.deltaTime);

			transform.localPosition = Vector2.MoveTowards (transform.localPosition, targetPosition, curSpeed * Time.deltaTime);
		}
	}

	public void StopRun()
	{
		run = false;
	}
}
