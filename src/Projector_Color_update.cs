/*
 * Copies color onto the projector material every frame, so changes to it show at once.
 */
using UnityEngine;

[System.Serializable]
public class Projector_Color_update:MonoBehaviour {
	
	public Color color;
	public Projector projector;
	
	public virtual void Update () {
		projector.material.color = color;
	}
}
