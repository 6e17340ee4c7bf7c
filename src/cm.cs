using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class cm : MonoBehaviour
{
	public virtual void Update()
	{
		// Adding 0 leaves x unchanged, so the position is written back as it was.
		float newX = this.transform.position.x + 0f;
		Vector3 position = this.transform.position;
		float x;
		position.x = x = newX;
		Vector3 newPosition;
		this.transform.position = newPosition = position;
	}
}
