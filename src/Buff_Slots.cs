using UnityEngine;

public class Buff_Slots : MonoBehaviour {

	public int[] slotArray; //0 for empty, 1 for wide, 2 for stick, 3 for life, 4 for block1, 5 for block2, 6 for block3
	public Vector3[] slotPosArray; //The positions of the buffs in the play area

	/// <summary>
	/// Writes indices 0–5, so slotPosArray must hold at least six entries in the inspector.
	/// </summary>
	void Start () {
		//Wide buff slot positions
		slotPosArray[0] = new Vector3 (2.0f,5.835f,-0.9801659f);
		// Each slot sits 0.3 units left of the one before.
		slotPosArray[1] = new Vector3 (1.7f,5.835f,-0.9801659f);
		slotPosArray[2] = new Vector3 (1.4f,5.835f,-0.9801659f);
		
		//Stick buff slot positions
		slotPosArray[3] = new Vector3 (2.0f,5.497f,-0.9801659f);
		slotPosArray[4] = new Vector3 (1.7f,5.497f,-0.9801659f);
		slotPosArray[5] = new Vector3 (1.4f,5.497f,-0.9801659f);
	}
}
