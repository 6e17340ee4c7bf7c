/*
 * Applies the inspector-set color to this object's GUIText material once at start.
 */
using UnityEngine;

public class Text_Color : MonoBehaviour 
{
	public Color color;

	public void Start ()
	{UpdateColor();}
	
	public void UpdateColor ()
	{guiText.material.color = color;}
}
