using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoveObject : MonoBehaviour 
{
	[System.NonSerialized]
	public static MoveObject  use;

	public void Awake()
	{
		if (use)
			Debug.LogWarning("Only one instance of the MoveObject script in a scene is allowed");
		else
			use = this;
	}
	
	// linear movement
	public IEnumerator Translation (Transform thisTransform, Vector3 endPos, float value, MoveType moveType)
	{
		// endPos here is an offset added to the current position, not a target.
		yield return StartCoroutine(Translation(thisTransform, thisTransform.position, thisTransform.position + endPos, value, moveType));
	}

	//coroutine to move an object along a straight line
	public IEnumerator Translation (Transform thisTransform, Vector3 startPos, Vector3 endPos, float value, MoveType moveType)
	{
		// With MoveType.Time, value is seconds; otherwise it is speed, so 2 units at value 4 takes
		// 0.5 s. Equal start and end positions give an infinite rate and finish in one frame.
		var rate = moveType != MoveType.Time? 1.0f/Vector3.Distance(startPos, endPos) * value : 1.0f/value; 
		float t = 0;
		// t can pass 1 on the last frame; Lerp clamps it, so the object ends exactly at endPos.
		while(t < 1.0f)
		{
			t += Time.deltaTime * (rate);
			thisTransform.position = Vector3.Lerp(startPos, endPos, t);
			yield return null;
		}
	}

	//coroutine to apply a specified number of degrees (in euler angles) to an object over an amount of time
	public IEnumerator Rotation (Transform thisTransform, Vector3 degrees, float time)
    {
		//store the starting rotation and calculate the degrees to move as a quaternion
		var startRotation = thisTransform.rotation;
		// Multiplying on the right applies degrees in the object's local axes.
		var endRotation = thisTransform.rotation * Quaternion.Euler(degrees);
		//increment a float value from 0 to 1 over "time" seconds (should be a positive value)
		float rate = 1.0f / time;
		float t = 0;
		while (t < 1.0f)
		{
			t += Time.deltaTime * rate;
			thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
			yield return null;
		}
	}
}
