/*
 * Toggles two puzzle blocks when a curr_ball enters this trigger. One block's Puzzle_Block_Up clip
 * plays forward and the other's plays in reverse, with blockLeft and blockRight recording which
 * side is raised. Separately, Start makes the texture blink.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[System.Serializable]
public class Switch_1 : MonoBehaviour {
	public Transform leftObj;
	public Transform rightObj;
	
	public bool blockLeft = true;
	public bool blockRight;
	
	public Texture normal;
	
	public Texture lit;
	
    /// <summary>
    /// This coroutine never ends: it shows the normal texture for 1 s and the lit one for 0.1 s,
    /// repeating while the object is active.
    /// </summary>
    virtual public IEnumerator Start() {
		for(;;) {
			this.renderer.material.SetTexture("_MainTex", normal);
			yield return new WaitForSeconds(1);
			this.renderer.material.SetTexture("_MainTex", lit);
			yield return new WaitForSeconds(.1f);
		}
	}
	 virtual public void OnTriggerEnter (Collider col) {
		if (col.tag == "curr_ball") {
			if (blockLeft == true) {
				blockLeft = false;
				leftObj.animation["Puzzle_Block_Up"].speed = 1;
				leftObj.animation.Play();
				blockRight = true;
				rightObj.animation["Puzzle_Block_Up"].speed = -1;
				// Reverse play starts at the clip's end, using the left clip's length, so it
				// matches the right clip's end only when both clips are the same length.
				rightObj.animation["Puzzle_Block_Up"].time = leftObj.animation["Puzzle_Block_Up"].length;
				rightObj.animation.Play();
			}
			else {
				blockRight = false;
				rightObj.animation["Puzzle_Block_Up"].speed = 1;
				rightObj.animation.Play();
				blockLeft = true;
				leftObj.animation["Puzzle_Block_Up"].speed = -1;
				leftObj.animation["Puzzle_Block_Up"].time = leftObj.animation["Puzzle_Block_Up"].length;
				leftObj.animation.Play();
			}
		}
	}
}
