/*
 * Spawns a fixed stock of pins, balls and power-up objects from inspector-assigned prefabs. Start
 * waits one frame, looks up the GUI player list object by name, then calls FillQueue. FillQueue
 * creates 91 pins and 3 balls, calls each Fill method to create as many copies of its prefab as
 * its count field says, and then creates one each of four more prefabs. Balls are placed at (-1,
 * -2, 3) and every other object at (0, -2, 3); none is parented or kept in a field. Every method
 * is virtual, so a subclass can override any single step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class QueueStartup : MonoBehaviour {
	
    // Prefab references for the objects we will instantiate
	public Transform pinPrefab; 
    public Transform ballPrefab;
    public Transform twoX;               
    public Transform threeX;               
    public Transform fourX;
    public Transform dollar;              
    public Transform coin;              
    public Transform gem;
    public Transform alarmClock;
    public Transform shrinker; 
    public Transform nukeCell; 
    public Transform meteor;
    public Transform spike;
    public Transform circles;
    public Transform foulArrow;
    
    // Power-up properties
    public int twoXNum;
    public int threeXNum;
    public int fourXNum;
    public int dollarNum;
    public int coinNum;
    public int gemNum;
    public int nukeCellNum;
    public int meteorNum;
    public int spikeNum;

    //gui
    public GameObject playList;
    
	/// <summary>
	/// Yielding null first pushes the name lookup and the filling to the next frame; if no object
	/// named GUI_Player List exists, playList stays null.
	/// </summary>
	virtual public IEnumerator Start () {
		yield return null; 
		playList = GameObject.Find("GUI_Player List");
		FillQueue();
	}

    // Instantiate references for pins and other objects
    virtual public void FillQueue() {
        
        // Fill the queue with pins
        for (int i = 0; i < 91; i++)
            Object.Instantiate(pinPrefab, new Vector3(0, -2, 3), Quaternion.identity);

		// Balls use x = -1 rather than 0; this is the only spawn point that differs.
		for (int i = 0; i < 3; i++)
			Object.Instantiate(ballPrefab, new Vector3(-1, -2, 3), Quaternion.identity);
		
        // Fill the queue with power-ups (call sub-functions)
        Fill2X();
        Fill3X();
        Fill4X();
        FillDollar();
        FillCoin();
        FillGem();
        FillNukeCells();
        FillMeteor();
        FillSpike();
        
        // Instantiate static power-ups
        Object.Instantiate(alarmClock, new Vector3(0, -2, 3), Quaternion.identity);
        Object.Instantiate(shrinker, new Vector3(0, -2, 3), Quaternion.identity);
        Object.Instantiate(circles, new Vector3(0, -2, 3), Quaternion.identity);
		Object.Instantiate(foulArrow, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    /// <summary>
    /// Each Fill method repeats the same loop for one prefab reference and its count.
    /// </summary>
    virtual public void Fill2X() {
        // Instantiate 2x power-ups
        for (int i = 0; i < twoXNum; i++)
            Object.Instantiate(twoX, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void Fill3X() {
        // Instantiate 3x power-ups
        for (int i = 0; i < threeXNum; i++)
            Object.Instantiate(threeX, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void Fill4X() {
        // Instantiate 4x power-ups
        for (int i = 0; i < fourXNum; i++)
            Object.Instantiate(fourX, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void FillDollar() {
        // Instantiate dollar power-ups
        for (int i = 0; i < dollarNum; i++)
            Object.Instantiate(dollar, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void FillCoin() {
        // Instantiate coin power-ups
        for (int i = 0; i < coinNum; i++)
            Object.Instantiate(coin, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void FillGem() {
        // Instantiate gem power-ups
        for (int i = 0; i < gemNum; i++)
            Object.Instantiate(gem, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void FillNukeCells() {
        // Instantiate nuke cell power-ups    
        for (int i = 0; i < nukeCellNum; i++)
            Object.Instantiate(nukeCell, new Vector3(0, -2, 3), Quaternion.identity);
    }

    virtual public void FillMeteor() {
        // Instantiate meteor
        for (int i = 0; i < meteorNum; i++)
            Object.Instantiate(meteor, new Vector3(0, -2, 3), Quaternion.identity);
    }
    
    virtual public void FillSpike() {
        // Instantiate spikes    
        for (int i = 0; i < spikeNum; i++)
            Object.Instantiate(spike, new Vector3(0, -2, 3), Quaternion.identity);
    }
}
