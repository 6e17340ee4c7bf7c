/*
 * Shop entry button that, once clicked and after the 0.1-second click texture, copies its name,
 * price, description, two paren strings and element into Curr_Level and opens the purchase window.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Shop_Item : MonoBehaviour {
	
	public Texture normal;
	public Texture hover;
	public Texture click;
	
	public Transform gm; //game manager
	
	public string itemName;
	public int itemPrice;
	public string itemDescript;
	public string itemParen1;
	public string itemParen2;
	public int itemElement;
	
	public virtual void OnMouseEnter () {
		renderer.material.SetTexture("_MainTex", hover);
	}
	
	public virtual void OnMouseExit () {
		renderer.material.SetTexture("_MainTex", normal);
	}
	
	public virtual IEnumerator OnMouseDown () {
		gm.GetComponent<Curr_Level>().MiscSFX(1);
		renderer.material.SetTexture("_MainTex", click);
		yield return StartCoroutine(gm.GetComponent<Curr_Level>().YieldTimer(0.1f));
		renderer.material.SetTexture("_MainTex", normal);
		//hand item details to the game manager
		var level = gm.GetComponent<Curr_Level>();
		// Curr_Level holds one item's details at a time, so each click overwrites the last; all
		// six are set before PurchaseWinTxt and PurchaseWindowOn run, so those calls see this
		// item's values.
		level.itemElement = itemElement;
		level.itemName = itemName;
		level.itemPrice = itemPrice;
		level.itemDescript = itemDescript;
		level.itemParen1 = itemParen1;
		level.itemParen2 = itemParen2;
		level.PurchaseWinTxt();
		level.PurchaseWindowOn();
	}
}
