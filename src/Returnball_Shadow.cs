/*
 * Moves this shadow every frame to follow the object tagged return_ball, offset by +0.03 in x,
 * +0.55 in y and -0.04 in z; if no such object was found at Start, the shadow stays where it is.
 */
using UnityEngine;

[System.Serializable]
public class Returnball_Shadow : MonoBehaviour {
	
	public GameObject targetObject;

    virtual public void Start() {
		targetObject = GameObject.FindWithTag("return_ball");
	}
	
	 virtual public void Update () {
		if (targetObject != null) {
			var posX = transform.position;
			posX.x = targetObject.transform.position.x + 0.03f;
			transform.position = posX;
			var posY = transform.position;
			posY.y = targetObject.transform.position.y + 0.55f;
			transform.position = posY;
			var posZ = transform.position;
			posZ.z = targetObject.transform.position.z - 0.04f;
			transform.position = posZ;
		}
	}
}
