using UnityEngine;

[System.Serializable]
public class Quit_UpSell : MonoBehaviour {
	
	public virtual void Update () {
		if(Input.anyKey){
		#if !UNITY_EDITOR
		#if !UNITY_WEBPLAYER
		System.Diagnostics.Process.GetCurrentProcess().Kill();
		#endif
		#endif
		}
	}
}
