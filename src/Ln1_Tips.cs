/*
 * Runs the first lane's tutorial as a chain of stages driven by the tip flags, which Update checks
 * every frame. Each stage waits for a mouse press, for both practice flags, or for the last object
 * tagged active_pin to go, then clears its flag and raises the next. Nothing in this class sets
 * tip1, practice1 or practice2, so the chain starts and moves on only when those are set from
 * outside. All messages, score and GUI calls go to the Curr_Level component on the object found in
 * Start. The final click runs Startup, which turns pins, conveyors and GUI back on for play.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ln1_Tips : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Start by a lookup by name, so any value set in the inspector is replaced.
    /// </summary>
    public GameObject gm;

    /// <summary>
    /// Each block in Update clears its own flag before it raises the next, so each stage fires
    /// once.
    /// </summary>
    public bool tip1;
    public bool tip2;
    public bool tip3;
    public bool tip4;
    public bool tip5;

    public GameObject clickPlane;

    /// <summary>
    /// The tip2 stage waits until both of these are true, whatever order they are set in.
    /// </summary>
    public bool practice1;
    public bool practice2;

    public Transform ballRight;
    public Transform ballCenter;
    public Transform ballLeft;

    /// <summary>
    /// Lets the tip3 stage ignore its first mouse press.
    /// </summary>
    public bool circleTest1;

    public Transform puzzle;
    public Transform foulLine;

    public void Start()
    {
        gm = GameObject.Find("Game Manager");
        clickPlane = GameObject.Find("Ball Click Plane");

        // Only the renderers are hidden here; Tip3 shows them again and turns on their colliders.
        if (!((Curr_Level)gm.GetComponent(typeof(Curr_Level))).introSeen)
        {
            ballRight.renderer.enabled = false;
            ballCenter.renderer.enabled = false;
            ballLeft.renderer.enabled = false;
        }
    }

    public void Update()
    {
        // The collider on the click plane is turned on here so lane clicks register, and Tip5
        // turns it off again.
        if (tip1 == true && Input.GetMouseButtonUp(0))
        {
            tip1 = false;
            tip2 = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Click on the lane to throw\na couple practice balls.", new Vector3(0.5f, 0.7f, 0f));
            clickPlane.collider.enabled = true;
        }

        if (tip2 == true && practice1 == true && practice2 == true)
        {
            tip2 = false;
            tip3 = true;
            StartCoroutine(Tip3());
        }

        if (tip3 == true && Input.GetMouseButtonDown(0)) 
        {
            // This is checked before circleTest1 is set, so the press that sets it does not also
            // advance. With circleTest1 starting false, the second press during tip3 starts Tip4.
            if (circleTest1 == true)
            {
                tip3 = false;
                StartCoroutine(Tip4());
            }
    
            if (!circleTest1)
                circleTest1 = true;
        }
 
        if (tip4 == true)
        {
            // Polled every frame while tip4 is set: once no object tagged active_pin is left, the
            // lesson ends and Tip5 runs.
            GameObject activePin = GameObject.FindWithTag("active_pin");
            if (activePin == null)
            {
                tip4 = false;
                Tip5();
            }
        }

        if (tip5 == true && Input.GetMouseButtonDown(0))
        {
            tip5 = false;
            StartCoroutine(Startup());
        }

    }

    public IEnumerator Tip3()
    {
        // Waits two seconds before the ball circles appear with their colliders and the circle tip
        // is shown.
        yield return new WaitForSeconds(2f);
            ballRight.renderer.enabled = true;
            ballCenter.renderer.enabled = true;
            ballLeft.renderer.enabled = true;
            ballRight.collider.enabled = true;
            ballCenter.collider.enabled = true;
            ballLeft.collider.enabled = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Click a circle to change\nyour ball's starting position.", new Vector3(0.5f, 0.215f, 0f));
    }
    
    public IEnumerator Tip4()
    {
        // Set before the one-second wait, so the pin polling in Update starts at once and does not
        // wait for the message.
        tip4 = true;
        puzzle.gameObject.SetActive(true);

        yield return new WaitForSeconds(1);

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Throw white balls at white pins\nred balls at red pins, etc.", new Vector3(0.496f, 0.7f, 0f));

    }

    public void Tip5()
    {
        tip4 = false;
        // Ball circles, the puzzle and the lane click plane are all turned off before the foul
        // line warning.
        ballRight.collider.enabled = false;
        ballCenter.collider.enabled = false;
        ballLeft.collider.enabled = false;
        puzzle.gameObject.SetActive(false);
        clickPlane.collider.enabled = false;
        GameObject speedZone = GameObject.FindWithTag("speedZone");
        ((SpeedZone)speedZone.GetComponent(typeof(SpeedZone))).speedSet = false;

        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("To avoid defeat, don't let\nthe pins reach the foul line.", new Vector3(0.5f, 0.23f, 0f));
        // Marks the foul line while the warning shows; Startup sets it back to black.
        foulLine.renderer.material.color = Color.red;
        tip5 = true;
    }

    public IEnumerator Startup()
    {
        foulLine.renderer.material.color = Color.black;
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips(string.Empty, new Vector3(0.496f, 0.7f, 0f));
                        
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).SavedScoreToScreen();

        GameObject pinSetter = GameObject.Find("PinSetter");
        GameObject convBack = GameObject.FindWithTag("back_conveyor");
        GameObject convFront = GameObject.FindWithTag("front_conveyor");

        ((PinSetter)pinSetter.GetComponent(typeof(PinSetter))).enabled = true;
        // Only the back conveyor is checked for null; when it exists, the front conveyor is taken
        // to exist too.
        if (convBack != null)
        {   
            ((ConveyorMotion)convBack.GetComponent(typeof(ConveyorMotion))).enabled = true;
            ((ConveyorMotion)convFront.GetComponent(typeof(ConveyorMotion))).enabled = true;
        }
                                    
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).laneTotal = 0;
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).ResetProgressBar();

        // GUIRightOn runs alongside GUILeftOn, and only GUILeftOn is awaited before the text is
        // shown.
        StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).GUIRightOn());
        yield return StartCoroutine(((Curr_Level)gm.GetComponent(typeof(Curr_Level))).GUILeftOn());
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).LightenText();
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).TextOn();
                        
        
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).started = false;
        // After 1.3 seconds the objective button's Objective is called.
        yield return new WaitForSeconds(1.3f);
        
        GameObject objectiveBtn = GameObject.Find("GUI_Objective_button");
        ((Objective_Button)objectiveBtn.GetComponent(typeof(Objective_Button))).Objective();

    }
    
}
