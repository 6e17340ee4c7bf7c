using UnityEngine;
using System.Collections;

/// <summary>
/// The boss of lanes 30, 60 and 90: its total hit points and what is left of them. Each part
/// (Shuttle_Object) takes one from currHp per hit; Lane_Rules draws the bar from the two.
/// </summary>
public class Boss_Object : MonoBehaviour {

	public int hp;
	public int currHp;

	void Start () {
		currHp = hp;
	}
}
