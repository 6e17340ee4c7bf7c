/*
 * Holds song clips assigned in the inspector; it has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Music_Manager : MonoBehaviour
{
	public AudioClip[] songs;
}
