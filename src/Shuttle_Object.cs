/*
 * Gives one boss part its own hit points, which it shares with a parent Boss_Object. A curr_ball
 * with a matching flavor flashes hitMat for 0.1 s and then takes one point from both the part and
 * the parent. At zero, the part hides and stops colliding, and if the parent is also at zero, the
 * lane's EndGame coroutine starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shuttle_Object : MonoBehaviour {
	
	public int hp;
	public int flavor;
	public int currHp;

	public Material hitMat;
	public Material normalMat;
	
	public Transform lnRules;
	public Transform parent;
	public Transform shadow;

    virtual public void Start() {
		currHp = hp;
	}
	
	 virtual public void Update () {
		// The warnings fire on exact integer halves, quarters and tenths; for example, hp 20 gives
		// 10, 5 and 2, and each value is reached because every hit takes one point.
		if (currHp == hp / 2 && !animation.IsPlaying("Boss_warning1"))
				animation.Play("Boss_warning1");
		if (currHp == hp / 4 && !animation.IsPlaying("Boss_warning2"))
				animation.Play("Boss_warning2");
		if (currHp == hp / 10)
			animation["Boss_warning2"].speed = 2;
	}
	
    virtual public IEnumerator OnCollisionEnter (Collision col) {
		if (col.transform.tag == "curr_ball"  && ((ballThrow)(col.transform.GetComponent("ballThrow"))).flavor == flavor) {
			transform.renderer.material = hitMat;
			yield return new WaitForSeconds(0.1f);
			transform.renderer.material = normalMat;
			// Damage is applied only after the 0.1 s wait, and each collision runs its own wait.
			currHp--;
			((Boss_Object)(parent.GetComponent("Boss_Object"))).currHp--;
			if (currHp < 0)
				currHp = 0;
			if (currHp == 0) {
				shadow.renderer.enabled = false;
				renderer.enabled = false;
				collider.enabled = false;
				if (((Boss_Object)(parent.GetComponent("Boss_Object"))).currHp <= 0)
					StartCoroutine(((Lane_Rules)(lnRules.GetComponent("Lane_Rules"))).EndGame());
			}
		}
	}
}
