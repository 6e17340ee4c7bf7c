/*
 * Copies color onto the GUIText material every frame, so edits to it show at once.
 */
using UnityEngine;

public class Text_Color_update : MonoBehaviour 
{
	public Color color;
	public bool txtActive;
	
	public void Update ()
	{guiText.material.color = color;}
}
