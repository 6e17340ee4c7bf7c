/*
 * Repaints pins that enter this trigger. An unshielded pin whose parent is tagged active_pin takes
 * this collider's flavor. Its material or texture and its hit material come from PinSetter arrays
 * indexed by that flavor.
 */
using UnityEngine;

[System.Serializable]
public class Paint_Collider : MonoBehaviour {
	public int flavor;
	public GameObject pinSetter;
	public GameObject speedZone;
	public Texture[] splatColors = new Texture[8];
	public GameObject lnRules;
	
	public void Start ()
	{
		pinSetter = GameObject.Find ("PinSetter");
		speedZone = GameObject.FindWithTag ("speedZone");
		lnRules = GameObject.Find ("Ln_Rules");
	}

	public void OnTriggerEnter (Collider col)
	{
		if (col.transform.parent != null) {
			if (col.transform.parent.tag == "active_pin" && !col.GetComponent<Pin_Properties>().shield) {
				if (col.GetComponent<Pin_Properties>().speedZone == true) {
					// The old flavor is removed before the change and the new one added after, so
					// SpeedZone's speedAry follows the pin's flavor.
					speedZone.GetComponent<SpeedZone> ().speedAry.Remove (col.GetComponent<Pin_Properties> ().flavor);
				}
				
				col.GetComponent<Pin_Properties> ().flavor = flavor;
				
				if (col.GetComponent<Pin_Properties> ().speedZone == true) {
					speedZone.GetComponent<SpeedZone> ().speedAry.Add (col.GetComponent<Pin_Properties> ().flavor);
				}
				
				// On galactic lanes only the main texture changes and the material stays;
				// otherwise the whole material is replaced.
				if (lnRules.GetComponent<Lane_Rules> ().galactic == true) {
					col.renderer.material.SetTexture ("_MainTex", pinSetter.GetComponent<PinSetter> ().pinGalacticTex [flavor]);
				} else {
					col.renderer.material = pinSetter.GetComponent<PinSetter> ().pinMats [flavor];
				}
				
				col.GetComponent<Pin_Properties> ().hitMat = pinSetter.GetComponent<PinSetter> ().pinHitMats [flavor];
			}
		}
	}
}
