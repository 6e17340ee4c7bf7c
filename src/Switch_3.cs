using System;
using UnityEngine;

[Serializable]
public class Switch_3 : MonoBehaviour
{
	public Transform parent;

	public Transform otherParent;

	public Transform otherSwitch;

	public Texture normal;

	public Texture lit;

	public bool flashing;

	public virtual System.Collections.IEnumerator Start()
	{
		// The loop ends once flashing is false, so a switch that starts with flashing off never
		// blinks until another switch restarts it.
		while (this.flashing == true)
		{
			this.renderer.material.SetTexture("_MainTex", this.normal);
			yield return new WaitForSeconds(1f);
			if (this.flashing == true)
			{
				this.renderer.material.SetTexture("_MainTex", this.lit);
				yield return new WaitForSeconds(0.1f);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		// Only the blinking switch swaps the blocks, so a ball through it again replays nothing.
		if (col.tag == "curr_ball" && this.flashing)
		{
			// Raises this block and plays the other block's clip backward from its end, swapping
			// which one is up.
			this.parent.animation["Puzzle_Block_short_u-d"].speed = 1f;
			this.flashing = false;
			this.parent.animation.Play();
			this.otherParent.animation["Puzzle_Block_short_u-d"].speed = -1f;
			this.otherParent.animation["Puzzle_Block_short_u-d"].time = this.otherParent.animation["Puzzle_Block_short_u-d"].length;
			this.otherParent.animation.Play();
			this.renderer.material.SetTexture("_MainTex", this.normal);
			Switch_3 other = (Switch_3)this.otherSwitch.GetComponent(typeof(Switch_3));
			other.flashing = true;
			// Turns the other switch's blinking back on as its one loop: the loop it may still be
			// waiting out from its last blinking is stopped first.
			other.StopAllCoroutines();
			other.StartCoroutine(other.Start());
		}
	}
}
