using UnityEngine;
using System.Collections;

/// <summary>
/// Carries the objects riding on this conveyor (its children: PinSetter parents every pin, bonus
/// and hazard it places to the back conveyor) toward the foul line, +z, at speed units a second.
/// SpeedZone sets the speed every frame; a disabled conveyor leaves its riders standing.
/// </summary>
public class ConveyorMotion : MonoBehaviour {

	public float speed;
	Vector3 start;

	void Awake () {
		start = transform.localPosition;
	}

	void Update () {
		transform.position += new Vector3(0, 0, speed * Time.deltaTime);
	}

	/// <summary>
	/// Waits until the conveyor has carried its grid on by length, then steps back under its riders,
	/// which keep their places, so that PinSetter can fill the grid again behind them.
	/// </summary>
	public IEnumerator NextGrid (float length) {
		while (transform.localPosition.z < start.z + length) yield return null;
		transform.localPosition -= new Vector3(0, 0, length);
		foreach (Transform rider in transform) rider.localPosition += new Vector3(0, 0, length);
	}
}
