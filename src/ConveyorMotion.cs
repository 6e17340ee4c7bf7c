using UnityEngine;
using System.Collections;

/// <summary>
/// Carries the objects riding on this conveyor (its children: PinSetter parents every pin, bonus
/// and hazard it places to the back conveyor) toward the foul line, +z, at speed units a second.
/// SpeedZone sets the speed every frame; a disabled conveyor leaves its riders standing.
/// </summary>
public class ConveyorMotion : MonoBehaviour {

	public float speed;

	void Update () {
		foreach (Transform rider in transform) {
			Vector3 pos = rider.position;
			pos.z += speed * Time.deltaTime;
			rider.position = pos;
		}
	}
}
