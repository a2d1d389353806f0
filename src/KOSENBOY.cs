/*
 * Tilts the player object around z on each physics step and decides when the game is over. The
 * left and right spawners push it positive or negative, a runner pushes it toward one side, and
 * the police count narrows the allowed tilt, which the two outline objects are turned to show. The
 * arrow keys rotate it back. Once the angle read at the start of a step falls in the forbidden
 * band, GAMEOVER is set and this class never clears it; GameOverManager and SCORE read it.
 */
using UnityEngine;

public class KOSENBOY : MonoBehaviour
{
    random_sponer_left scriptleft;
    random_spone_r scriptright;
    spone_runner scriptrun;
    sponer_police scriptpoli;
    public GameObject OutLine_right;
    public GameObject OutLine_left;
    public bool GAMEOVER;
    /// <summary>
    /// Rotation amounts per step, in degrees. Each one returns to its base whenever its spawn flag
    /// is off, so every new spawn's push restarts from the base.
    /// </summary>
    private float power_GI1;
    private float power_GI2;
    private float power_WO1;
    private float power_WO2;
    private float power_RU;

    private int direction_RU;
    /// <summary>
    /// Tilt limit in degrees on either side of upright, chosen from the police count on each step.
    /// </summary>
    private float OverAngle = 90;
    // Start is called before the first frame update
    void Start()
    {

        scriptleft = GameObject.Find("sponer_left").GetComponent<random_sponer_left>();
        scriptright = GameObject.Find("sponer_right").GetComponent<random_spone_r>();
        scriptrun = GameObject.Find("sponer_runner").GetComponent<spone_runner>();
        scriptpoli = GameObject.Find("sponer_police").GetComponent<sponer_police>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {

        //---outline^position---
        Transform transformOK = this.transform;
        // localEulerAngles.z lies in [0, 360), so a right tilt shows as values near 360. Every
        // check below uses this value from before this step's rotations.
        float OKangle = transformOK.localEulerAngles.z;
        Transform R = OutLine_right.transform;
        Vector3 AngleR = R.localEulerAngles;
        Transform L = OutLine_left.transform;
        Vector3 AngleL = L.localEulerAngles;
        //-------




        //---Poweradder_zero---
        if (scriptleft.popGIRL1 == false)
        {
            power_GI1 = 0.8f;
        }
        if (scriptleft.popWOMAN1 == false)
        {
            power_WO1 = 1.6f;
        }
        if (scriptright.popGIRL2 == false)
        {
            power_GI2 = 0.8f;
        }
        if (scriptright.popWOMAN2 == false)
        {
            power_WO2 = 1.6f;
        }
        if (scriptrun.pop_runner == false)
        {
            power_RU = 1.9f;
        }
        //---------------------


        //---speed_adder---
        if (scriptleft.pop_left == true)
        {
            if (scriptleft.popGIRL1 == true)
            {
                transformOK.Rotate(0, 0, power_GI1);
                // Each step of one spawn pushes a little harder: 0.8, then 0.81, then 0.82
                // degrees, and so on.
                power_GI1 += 0.01f;
            }
            else if (scriptleft.popWOMAN1 == true)
            {
                transformOK.Rotate(0, 0, power_WO1);
                power_WO1 += 0.005f;
            }
        }
        if(scriptright.pop_right == true)
        {
            if (scriptright.popGIRL2 == true)
            {
                transformOK.Rotate(0, 0, -1f * power_GI2);
                power_GI2 += 0.01f;
            }
            else if (scriptright.popWOMAN2 == true)
            {
                transformOK.Rotate(0, 0, -1f * power_WO2);
                power_WO2 += 0.005f;
            }
        }
        if (scriptrun.pop_runner == true)
        {
            // pop_rand is only 1 or 2; direction_RU keeps its previous value otherwise, and
            // starts at 0.
            switch (scriptrun.pop_rand)
            {
                case 1:
                    direction_RU = 1;
                    break;
                case 2:
                    direction_RU = -1;
                    break;
            }
            // power_RU starts at 1.9 and falls by 0.02 per step, so the push reaches zero after 95
            // steps and turns the other way if the runner flag is still on.
            transformOK.Rotate(0,0,direction_RU*power_RU);
            power_RU -= 0.02f;
        }

        // More active police shrink the limit: counts of 0, 1, 2 or 3 give 90, 70, 55 or 40
        // degrees, and any other count keeps the last value.
        switch (scriptpoli.pop_police)
        {
            
            case 0:
                OverAngle = 90;
                break;
            case 1:
                OverAngle = 70;
                break;
            case 2:
                OverAngle = 55;
                break;
            case 3:
                OverAngle = 40;
                break;
        }
        //----------------




        //---outline_re_ajustment---
        AngleL.z = OverAngle;
        // The right outline mirrors the left; a limit of 70 puts it at 290.
        AngleR.z = 360 - OverAngle;
        L.localEulerAngles = AngleL;
        R.localEulerAngles = AngleR;

        //---------------------------



        //---key_pot---
        if ((OKangle > 90 && OKangle < 180) == false)
        {if (Input.GetKey(KeyCode.LeftArrow) == true)
            {
                transformOK.Rotate(0, 0, 2);
            }
             
        }
        // The right arrow subtracts 2 unless the angle lies strictly between 180 and 270.
        if ((OKangle < 270 && OKangle > 180) == false)
        {
            if (Input.GetKey(KeyCode.RightArrow) == true)
            {
                transformOK.Rotate(0, 0, -2);
            }
            
        }
        //---


        //---Gameover section---

        if (OKangle >= OverAngle && OKangle <= 180)
        {
            // Left-tilt band [OverAngle, 180]: with a limit of 70, an angle of 75 ends the game
            // and 65 does not.
            GAMEOVER = true;
        }
        if (OKangle <= (360 - OverAngle) && OKangle >= 180)
        {
            // Mirror band for right tilts: with a limit of 70, any angle from 180 to 290 ends the
            // game, for example 285.
            GAMEOVER = true;
        }

        //----------------------

    }
}
