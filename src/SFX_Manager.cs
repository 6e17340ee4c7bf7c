/*
 * Holds inspector-assigned arrays of audio clips grouped by category and has no behaviour of its
 * own.
 */
using UnityEngine;

[System.Serializable]
public class SFX_Manager : MonoBehaviour {
	public AudioClip[] miscSFX;
	public AudioClip[] ballSFX;
	public AudioClip[] shrinkBallSFX;
	public AudioClip[] pinSFX;
	public AudioClip[] pinToppleSFX;
	public AudioClip[] pinJumpSFX;
	public AudioClip[] shieldHitSFX;
}
