/*
 * When it touches an active pin whose shield is up, strips the shield: both layers through
 * HitShield2 if emp is set, otherwise one layer through HitShield.
 */
using System;
using UnityEngine;
[System.Serializable]
public class Power_Collider : MonoBehaviour
{

	public bool emp;
		
	
	
	public virtual void OnTriggerEnter (Collider col)
	{
		if (col.transform.parent != null)
		if (col.transform.parent.tag == "active_pin")
		if (((Pin_Properties)col.GetComponent (typeof(Pin_Properties))).shield == true) {
			if (emp == true) {
				StartCoroutine (((Pin_Properties)col.GetComponent (typeof(Pin_Properties))).HitShield2 ());
			}
			else {
				StartCoroutine (((Pin_Properties)col.GetComponent (typeof(Pin_Properties))).HitShield ());
			}
		}
	}
	
	
	public virtual void Main ()
	{
		
	}
}
