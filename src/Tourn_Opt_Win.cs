/*
 * Holds the tournament button that the options window's New and Resume buttons act on.
 */
using UnityEngine;

public class Tourn_Opt_Win : MonoBehaviour 
{
	public Transform tournBtn;
}
