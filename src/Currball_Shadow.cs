using UnityEngine;
using System.Collections;

/// <summary>
/// Follows the current ball on the floor at the offset BallSetter.CurrBall gives it: +0.03 x,
/// -0.04 z, at height 0.002.
/// </summary>
public class Currball_Shadow : MonoBehaviour {

	public GameObject targetObject;

	void Start () {
		targetObject = GameObject.FindWithTag("curr_ball");
	}

	void Update () {
		if (targetObject != null)
			transform.position = new Vector3(targetObject.transform.position.x + 0.03f, 0.002f, targetObject.transform.position.z - 0.04f);
	}
}
