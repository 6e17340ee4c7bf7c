/*
 * Each frame writes the object's x position back to itself, adding zero.
 */
using System;
using UnityEngine;

[Serializable]
public class cm : MonoBehaviour
{
	public virtual void Update()
	{
		float newX = this.transform.position.x + 0f;
		Vector3 position = this.transform.position;
		position.x = newX;
		this.transform.position = position;
	}
}
