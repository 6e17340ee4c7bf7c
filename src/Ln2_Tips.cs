/*
 * Shows five Hot Streak meter tips in a row at one fixed position. Start shows the first tip and
 * sets tip1, and each mouse press moves on by one. The last press clears the message and runs
 * Resume, which turns the conveyors back on and then calls the objective button.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ln2_Tips : MonoBehaviour
{
    public GameObject gm;

    public bool tip1;
    public bool tip2;
    public bool tip3;
    public bool tip4;
    public bool tip5;

    public void Start()
    {
        gm = GameObject.Find("Game Manager");
        ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("This meter keeps track of\nyour Hot Streaks.", new Vector3(0.5f, 0.73f, 0f));
                    


        // Sets the first stage flag, so the next mouse press shows the second tip.
        tip1 = true;
    }

    public void Update()
    {

        // The blocks are checked from tip5 down to tip1 because GetMouseButtonDown stays true for
        // the whole frame. In the other order, the flag raised by one block would be seen by the
        // next block in the same frame, and one press would jump through every tip.
        if (tip5 == true && Input.GetMouseButtonDown(0))
        {
            tip5 = false;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips(string.Empty, new Vector3(0.5f, 0.73f, 0f));
            StartCoroutine(Resume());
        }

        if (tip4 == true && Input.GetMouseButtonDown(0))
        {
            tip4 = false;
            tip5 = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("When the meter is full you can\nunleash a STREAK Ball.", new Vector3(0.5f, 0.73f, 0f));
        }

        if (tip3 == true && Input.GetMouseButtonDown(0))
        {
            tip3 = false;
            tip4 = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Combos of 6 or more pins will\nraise the meter more quickly.", new Vector3(0.5f, 0.73f, 0f));
        }

        if (tip2 == true && Input.GetMouseButtonDown(0))
        {
            tip2 = false;
            tip3 = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Knocking down fewer than 3\npins will lower the meter.", new Vector3(0.5f, 0.73f, 0f));
        }

        if (tip1 == true && Input.GetMouseButtonDown(0))
        {
            tip1 = false;
            tip2 = true;
            ((Curr_Level)gm.GetComponent(typeof(Curr_Level))).Tips("Knock down 3 or more pins at\nonce to increase the meter.", new Vector3(0.5f, 0.73f, 0f));
        }
    }

    public IEnumerator Resume()
    {
        // Unlike Ln1_Tips.Startup, this does not check for null, so both tagged conveyors must
        // exist.
        GameObject convBack = GameObject.FindWithTag("back_conveyor");
        GameObject convFront = GameObject.FindWithTag("front_conveyor");

        ((ConveyorMotion)convBack.GetComponent(typeof(ConveyorMotion))).enabled = true;
        ((ConveyorMotion)convFront.GetComponent(typeof(ConveyorMotion))).enabled = true;

        // Waits 2.6 seconds after the conveyors restart before the objective is shown.
        yield return new WaitForSeconds(2.6f);

        GameObject objBtn = GameObject.Find("GUI_Objective_button");
        ((Objective_Button)objBtn.GetComponent(typeof(Objective_Button))).Objective();

    }
    
}
