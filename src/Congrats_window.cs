/*
 * Start runs as a coroutine, so congratsWin appears one second after this component starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Congrats_window : MonoBehaviour
{
	public Transform congratsWin;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		congratsWin.gameObject.SetActive(true);
	}
}
