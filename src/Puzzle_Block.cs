/*
 * Raises and lowers the block and its shadow at random. Whenever the up-down clip is idle, a
 * lowered block starts rising with a 0.3% chance per frame, and a raised block starts lowering
 * with a 0.1% chance by playing the clips backward from their end.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Puzzle_Block : MonoBehaviour
{

	public Transform shadow;		
	/// <summary>
	/// Direction of the last played move; it picks which way the next move goes.
	/// </summary>
	public bool up;
		
		
	public virtual void Update ()
	{
		if (this.animation.IsPlaying ("Puzzle_Block_u-d") == false) {
			if (up == false) {
				if (!(UnityEngine.Random.value <= 0.997f)) {
					this.animation ["Puzzle_Block_u-d"].speed = 1;
					shadow.animation ["Puzzle_Block_shad_u-d"].speed = 1;
					this.animation.Play ();
					shadow.animation.Play ();
					up = true;
				}
			}
			else {
				if (!(UnityEngine.Random.value <= 0.999f)) {
					this.animation ["Puzzle_Block_u-d"].time = this.animation ["Puzzle_Block_u-d"].length;
					this.animation ["Puzzle_Block_u-d"].speed = -1;
					this.animation.Play ();
					shadow.animation ["Puzzle_Block_shad_u-d"].time = shadow.animation ["Puzzle_Block_shad_u-d"].length;
					shadow.animation ["Puzzle_Block_shad_u-d"].speed = -1;
					shadow.animation.Play ();
					up = false;
					
				
				}
			}
		}
	}
	
	
	public virtual void Main ()
	{
		
	}
}
