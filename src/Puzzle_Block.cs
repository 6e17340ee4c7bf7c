using System;
using UnityEngine;
[System.Serializable]
public class Puzzle_Block : MonoBehaviour
{

	public Transform shadow;		
	public bool up;
		
		
	/// <summary>
	/// A new bob starts only once the last one has finished playing.
	/// </summary>
	public virtual void Update ()
	{
		if (((Component)this).animation.IsPlaying ("Puzzle_Block_u-d") == false) {
			if (up == false) {
				// Rising has a 0.3% chance per frame, lowering 0.1%, so blocks stay up about three
				// times as long as down.
				if (!(UnityEngine.Random.value <= 0.997f)) {
					((Component)this).animation ["Puzzle_Block_u-d"].speed = 1;
					((Component)shadow).animation ["Puzzle_Block_shad_u-d"].speed = 1;
					((Component)this).animation.Play ();
					((Component)shadow).animation.Play ();
					up = true;
				}
			}
			else {
				// Lowering plays the same clips backwards from their end.
				if (!(UnityEngine.Random.value <= 0.999f)) {
					((Component)this).animation ["Puzzle_Block_u-d"].time = ((Component)this).animation ["Puzzle_Block_u-d"].length;
					((Component)this).animation ["Puzzle_Block_u-d"].speed = -1;
					((Component)this).animation.Play ();
					((Component)shadow).animation ["Puzzle_Block_shad_u-d"].time = ((Component)shadow).animation ["Puzzle_Block_shad_u-d"].length;
					((Component)shadow).animation ["Puzzle_Block_shad_u-d"].speed = -1;
					((Component)shadow).animation.Play ();
					up = false;
					
				
				}
			}
		}
	}
	
	
	public virtual void Main ()
	{
		
	}
}
