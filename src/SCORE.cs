/*
 * Keeps the score and elapsed time on screen and, after game over, shows a title chosen by the
 * final score. Each new left or right spawn adds 10 points, found by watching the spawners' pop
 * flags rise. The timer starts only after a 4-second delay. Score and board updates stop once
 * KOSENBOY's GAMEOVER turns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SCORE : MonoBehaviour
{
    KOSENBOY script;
    random_sponer_left scriptleft;
    random_spone_r scriptright;
    public Text score_boad;
    public Text time_boad;
    int score;
    public Text finish_score;
    /// <summary>
    /// Edge latches stay true while the matching spawner's flag is still set, so one spawn scores
    /// once even though its flag stays on for many frames.
    /// </summary>
    bool left;
    bool right;
    /// <summary>
    /// Set by STart after 4 s; until then time stays at 0.
    /// </summary>
    bool Timeend;
    float time;
    // Start is called before the first frame update
    void Start()
    {
        script = GameObject.Find("KOSEN BOY").GetComponent<KOSENBOY>();
        scriptleft = GameObject.Find("sponer_left").GetComponent<random_sponer_left>();
        scriptright = GameObject.Find("sponer_right").GetComponent<random_spone_r>();
        score_boad.text = "SCORE:" + score;
        StartCoroutine("STart");
    }
 
    // Update is called once per frame
    void Update()
    {
        if (Timeend)
        {
            time += Time.deltaTime; 
        }
        
        // Scoring needs a clear latch and no game over, so spawns after the end add nothing.
        if (left == false && script.GAMEOVER == false)
        {
            if (scriptleft.pop_left == true)
            {
                score += 10;
                left = true;
            }
        }
        if (right == false && script.GAMEOVER == false)
        {
            if (scriptright.pop_right == true)
            {
                score += 10;
                right = true;
            }
        }
        // A latch clears only when its flag drops, which readies the next spawn to score.
        if (scriptleft.pop_left == false)
        {
            left = false;
        }
        if (scriptright.pop_right == false)
        {
            right = false;
        }

        if (script.GAMEOVER == false)
        {
            score_boad.text = "SCORE : " + score;
            // Elapsed seconds are cut off for display, so 12.9 shows as 12.
            time_boad.text = "TIME : " + (int)time;
        }
        if (script.GAMEOVER == true)
        {
            // Bands are tested in rising order and the first upper bound the score does not pass
            // wins. Score grows in tens, so 30 lands in the second band, and anything over 400
            // gets the last of the thirteen labels.
            if (score <= 20)
            {
                finish_score.text = "あなたは\n「オナゴ探知機」";
            }
            else if( score <= 40)
            {
                finish_score.text = "あなたは\n「絶頂の覇者」";
            }
            else if( score <= 60)
            {
                finish_score.text = "あなたは\n「超高専生」";
            }
            else if (score <= 100)
            {
                finish_score.text = "あなたは\n「ただの高専生」";
            }
            else if (score <= 140)
            {
                finish_score.text = "あなたは\n「名は一流。中身はCHERRY」";
            }
            else if ( score <= 160)
            {
                finish_score.text = "あなたは\n「認めたがらない高専生」";
            }
            else if (score <= 200)
            {
                finish_score.text = "あなたは\n「ラプラスの高専悪魔」";
            }
            else if (score <= 220)
            {
                finish_score.text = "あなたは\n「フェデラーの最終高専生」";
            }
            else if (score <= 250)
            {
                finish_score.text = "あなたは\n「大賢者高専生」";
            }
            else if (score <= 300)
            {
                finish_score.text = "あなたは\n「日本オタク文化の守護者」";
            }
            else if (score <= 350)
            {
                finish_score.text = "あなたは\n「微分で二次元になる学究の徒」";
            }
            else if (score <= 400)
            {
                finish_score.text = "あなたは\n「二次元の超越者」";
            }
            else
            {
                finish_score.text = "あなたは\n「神と高専生のクォーター」";
            }

        }
    }
    IEnumerator STart()
    {
        // Four seconds, the length of the START countdown's four one-second steps.
        yield return new WaitForSeconds(4.0f);
        Timeend = true;
    }
}
