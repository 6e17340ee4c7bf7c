/*
 * Sets a named animation clip's start time and speed on load.
 */
using UnityEngine;

public class SelectBallColors : MonoBehaviour
{
	public string anim;
	public float speed;
	public float startTime;

	public void Start()
	{
		animation[anim].time = startTime;
		animation[anim].speed = speed;	
	}
}
