/*
 * Runs the game's behaviour against the stub engine in one process. Each test builds a scene with
 * Load, which also runs one step so every Start runs, then advances frames with Engine.Run, Hold
 * or Until and checks fields, texts, angles and positions. The scene, held keys and kept objects
 * are all static and shared across tests, so the assembly attribute turns off parallel runs. The
 * constructor re-registers the builders and clears held keys, so one test's leftovers do not steer
 * the next. Objects kept by DontDestroyOnLoad stay in Engine.scene from test to test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game through the example's scenes: load, run frames, press keys and buttons,
/// read the objects and texts. Every wait outlasts the longest random interval.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Held keys are cleared because a test that fails inside Hold never reaches its Remove.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        Input.held.Clear();
    }

    [Fact]
    public void StartButtonOpensMain()
    {
        Load("Title");
        Find<StartButton>("StartB").OnClick();
        Engine.Step();
        Assert.Null(GameObject.Find("StartB"));
        Assert.Null(GameObject.Find("SETUMEI"));
        foreach (string name in new[] { "KOSEN BOY", "sponer_left", "sponer_right", "sponer_runner", "sponer_police" })
        {
            Assert.NotNull(GameObject.Find(name));
        }
    }

    [Fact]
    public void ExplanationOpensAndCloses()
    {
        Load("Title");
        GameObject[] title = { GameObject.Find("text"), GameObject.Find("StartB"), GameObject.Find("SETUMEI") };
        Assert.Null(GameObject.Find("photo"));
        Assert.Null(GameObject.Find("SYOKYO"));
        // No step runs between a click and its checks, so only the direct effects of OnClick are
        // tested.
        title[2].GetComponent<SETUMEI_BUTTON>().OnClick();
        GameObject[] page = { GameObject.Find("photo"), GameObject.Find("SYOKYO") };
        Assert.All(page, Assert.NotNull);
        Assert.All(title, o => Assert.False(o.activeSelf));
        page[1].GetComponent<SYOUKYO>().OnClick();
        Assert.All(title, o => Assert.True(o.activeSelf));
        Assert.All(page, o => Assert.False(o.activeSelf));
    }

    [Fact]
    public void CountdownShowsEachSecondThenHides()
    {
        Load("main");
        Text countdown = Find<Text>("Start_text");
        // Run(0.5f) is 25 steps; each later check falls mid-second, at 0.5, 1.5, 2.5 and 3.5 s,
        // away from the frames where the text switches.
        Engine.Run(0.5f);
        foreach (string shown in new[] { "3", "2", "1", "START" })
        {
            Assert.True(countdown.enabled);
            Assert.Equal(shown, countdown.text);
            Engine.Run(1);
        }
        Assert.False(countdown.enabled);
    }

    [Fact]
    public void PassersByFallOnEachSide()
    {
        Load("main");
        random_sponer_left left = Find<random_sponer_left>("sponer_left");
        Fall(-6.5f, () => left.pop_left);
        // Reloading drops the left copies, since LoadScene removes every unkept object.
        Load("main");
        random_spone_r right = Find<random_spone_r>("sponer_right");
        Fall(6.5f, () => right.pop_right);
    }

    [Fact]
    public void ScoreCountsEachArrivalOnceAndTimeFromFourSeconds()
    {
        Load("main");
        random_sponer_left left = Find<random_sponer_left>("sponer_left");
        random_spone_r right = Find<random_spone_r>("sponer_right");
        SCORE board = Find<SCORE>("SCORE");
        int score = 0;
        // Each step compares the flags before and after; a flag that rises adds 10, and the board
        // must show that sum after every step.
        void Play(float seconds)
        {
            for (int i = 0; i < seconds / Time.deltaTime; i++)
            {
                bool wasLeft = left.pop_left;
                bool wasRight = right.pop_right;
                Balance();
                Engine.Step();
                score += (left.pop_left && !wasLeft ? 10 : 0) + (right.pop_right && !wasRight ? 10 : 0);
                Assert.Equal("SCORE : " + score, board.score_boad.text);
            }
        }
        // The load step plus 195 steps is about 3.92 s, under four, so TIME still reads 0; after
        // 430 more steps, about 12.52 s, it reads 8.
        Play(3.9f);
        Assert.Equal("TIME : 0", board.time_boad.text);
        Play(8.6f);
        Assert.Equal("TIME : 8", board.time_boad.text);
        Assert.InRange(score, 20, 40);
        Input.held.Clear();
        Input.held.Add(KeyCode.LeftArrow);
        Until(() => Boy.GAMEOVER, 10);
        string[] frozen = { board.score_boad.text, board.time_boad.text };
        // Three more seconds after game over must leave both texts unchanged.
        Engine.Run(3);
        Assert.Equal(frozen, new[] { board.score_boad.text, board.time_boad.text });
        int final = int.Parse(frozen[0].Substring("SCORE : ".Length));
        // The finish title comes from the frozen score: 20 or less, then 40 or less, then above; a
        // score of 30 gets the middle one.
        string title = final <= 20 ? "「オナゴ探知機」" : final <= 40 ? "「絶頂の覇者」" : "「超高専生」";
        Assert.Equal("あなたは\n" + title, board.finish_score.text);
    }

    [Fact]
    public void ArrivalAfterGameOverScoresNothing()
    {
        Load("main");
        Hold(KeyCode.LeftArrow, 1);
        Assert.True(Boy.GAMEOVER);
        // Seven seconds lets passers-by arrive, as their first one comes within 6.1 s, yet the
        // score must stay 0 after game over.
        Engine.Run(7);
        SCORE board = Find<SCORE>("SCORE");
        Assert.Equal("SCORE : 0", board.score_boad.text);
        Assert.Equal("TIME : 0", board.time_boad.text);
        Assert.Equal("あなたは\n「オナゴ探知機」", board.finish_score.text);
    }

    [Fact]
    public void RunnerIsAnnouncedThenRuns()
    {
        Load("main");
        spone_runner runner = Find<spone_runner>("sponer_runner");
        Text announce = Find<Text>("text_anaunce");
        Until(() => announce.enabled, 40.1f);
        bool fromLeft = announce.text == "左 ▲RUNNER 注意!!▲";
        Assert.True(fromLeft || announce.text == "右 ▲RUNNER 注意!!▲");
        // Until returns steps, so 100 steps times 0.02 gives the 2 s expected between announcement
        // and runner.
        Assert.Equal(2, Until(() => Copies<Runner>().Any(), 2.1f) * Time.deltaTime, 3);
        Assert.False(announce.enabled);
        GameObject copy = Assert.Single(Copies<Runner>());
        Assert.Equal(fromLeft ? -5f : 5f, copy.transform.position.x);
        Assert.Equal(-7f, copy.transform.position.y);
        (float up, float last) = Track(copy, () => runner.pop_runner, 0.2f);
        Assert.True(last > 7 && last < 7.2f);
        // The runner climbs 0.2 a step and must stop just past 7; its flag stays up about 1.5 s.
        Assert.Equal(1.5f, up, 1);
    }

    [Fact]
    public void PatrolsComeAfterTwentySecondsAndNarrowTheOutlines()
    {
        Load("main");
        sponer_police police = Find<sponer_police>("sponer_police");
        Engine.Run(19.9f);
        Assert.Empty(Copies<POLICE>());
        // Indexed by the patrol count before the step: 0 patrols keep the outlines at 90 and 270,
        // 3 at 40 and 320; a count of 4 would throw.
        float[] allowed = { 90, 70, 55, 40 };
        Dictionary<GameObject, int> born = new Dictionary<GameObject, int>();
        int most = 0;
        for (int i = 0; i < 10000; i++)
        {
            int before = police.pop_police;
            Engine.Step();
            List<GameObject> copies = Copies<POLICE>();
            foreach (GameObject copy in copies.Where(c => !born.ContainsKey(c)))
            {
                born[copy] = Engine.frame;
            }
            foreach (GameObject gone in born.Keys.Except(copies).ToList())
            {
                // Precision 1 rounds both values to one decimal, so each patrol must last about 15
                // s from the step after it appeared.
                Assert.Equal(15, (Engine.frame - born[gone]) * Time.deltaTime, 1);
                born.Remove(gone);
            }
            Assert.Equal(copies.Count, police.pop_police);
            most = Math.Max(most, copies.Count);
            Assert.Equal(allowed[before], GameObject.Find("OutLine_left").transform.localEulerAngles.z);
            Assert.Equal(360 - allowed[before], GameObject.Find("OutLine_right").transform.localEulerAngles.z);
        }
        Assert.NotEqual(0, most);
    }

    [Fact]
    public void PushAndKeysTurnTheFigureAndLeavingTheAngleEndsTheGame()
    {
        Load("main");
        random_sponer_left left = Find<random_sponer_left>("sponer_left");
        random_spone_r right = Find<random_spone_r>("sponer_right");
        Until(() => left.pop_left || right.pop_right, 6.1f);
        float push = (left.popGIRL1 ? 0.8f : left.popWOMAN1 ? 1.6f : 0) - (right.popGIRL2 ? 0.8f : right.popWOMAN2 ? 1.6f : 0);
        Engine.Step();
        // (Angle + 180) % 360 - 180 maps 0..360 onto -180..180, so 359.2 reads as -0.8, the push
        // of a right-side GIRL2.
        Assert.Equal(push, (Angle + 180) % 360 - 180, 3);

        Load("main");
        Hold(KeyCode.LeftArrow, 0.2f);
        Hold(KeyCode.RightArrow, 0.02f);
        // Ten left steps and one right step give 18, as with 2° a step for either key.
        Assert.Equal(18, Angle);
        foreach ((KeyCode key, float edge, float stop) in new[] { (KeyCode.LeftArrow, 90f, 92f), (KeyCode.RightArrow, 270f, 268f) })
        {
            Load("main");
            // Forty-five steps reach the edge exactly without ending the game; one more step
            // passes it, and holding the key after that no longer turns the figure.
            Hold(key, 0.9f);
            Assert.Equal(edge, Angle);
            Assert.False(Boy.GAMEOVER);
            Hold(key, 0.02f);
            Assert.True(Boy.GAMEOVER);
            Hold(key, 1);
            Assert.Equal(stop, Angle);
        }
    }

    [Fact]
    public void GameOverShowsTheOverlay()
    {
        Load("main");
        Text text = Find<Text>("finish_text");
        Assert.Null(GameObject.Find("finish_screen"));
        Assert.Null(GameObject.Find("finish_Button"));
        Assert.False(text.enabled);
        Hold(KeyCode.RightArrow, 1);
        Assert.NotNull(GameObject.Find("finish_screen"));
        Assert.NotNull(GameObject.Find("finish_Button"));
        Assert.True(text.enabled);
        Assert.Equal("GAME OVER", text.text);
    }

    [Fact]
    public void FinishButtonReturnsToTitle()
    {
        Load("main");
        Hold(KeyCode.LeftArrow, 1);
        Find<GameOverButton>("finish_Button").OnClick();
        Engine.Step();
        Assert.NotNull(GameObject.Find("StartB"));
        Assert.Null(GameObject.Find("KOSEN BOY"));
    }

    [Fact]
    public void ScoreBoardIsKeptAcrossLoads()
    {
        // Kept boards from earlier tests stay in the scene, so the counts are taken relative to
        // this one.
        int kept = Copies<ScoreBoad>().Count;
        Load("main");
        GameObject board = Find<SCORE>("SCORE").score_boad.gameObject;
        Load("Title");
        Assert.Contains(board, Copies<ScoreBoad>());
        Assert.Equal(kept + 1, Copies<ScoreBoad>().Count);
        Load("main");
        Assert.Equal(kept + 2, Copies<ScoreBoad>().Count);
    }

    static void Fall(float x, Func<bool> flag)
    {
        // Copies are matched on exact x; the spawn must land on the spawner's x and height 7.
        Until(() => Copies<Enemy>().Any(o => o.transform.position.x == x), 6.1f);
        GameObject copy = Copies<Enemy>().First(o => o.transform.position.x == x);
        Assert.Equal(7f, copy.transform.position.y);
        (float up, float last) = Track(copy, flag, -0.1f);
        Assert.True(last < -7 && last > -7.2f);
        Assert.Equal(2.8f, up, 1);
    }

    /// <summary>
    /// Follows a copy that moves by the given step each step until it is gone and the flag is down;
    /// returns the seconds the flag was up and the copy's last height.
    /// </summary>
    static (float, float) Track(GameObject copy, Func<bool> flag, float step)
    {
        int up = 0;
        float last = 0;
        // Continues while the copy is in the scene or the flag is up; 500 steps caps the wait at
        // 10 s.
        for (int i = 0; Engine.scene.Contains(copy) || flag(); i++)
        {
            Assert.True(i < 500);
            up += flag() ? 1 : 0;
            bool seen = Engine.scene.Contains(copy);
            float y = copy.transform.position.y;
            Engine.Step();
            // Movement is checked only for steps that began with the copy present, so last is its
            // height after its last step in the scene.
            if (seen)
            {
                last = copy.transform.position.y;
                Assert.Equal(y + step, last, 3);
            }
        }
        return (up * Time.deltaTime, last);
    }

    static void Balance()
    {
        Input.held.Clear();
        // Holds the key that turns the figure back toward 0; at exactly 0 or 180 no key is held.
        if (Angle > 0 && Angle < 180)
        {
            Input.held.Add(KeyCode.RightArrow);
        }
        else if (Angle > 180)
        {
            Input.held.Add(KeyCode.LeftArrow);
        }
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene, LoadSceneMode.Single);
        // One step runs every Start in the new scene, as the host program does after loading.
        Engine.Step();
    }

    static void Hold(KeyCode key, float seconds)
    {
        Input.held.Add(key);
        // Run rounds seconds to steps, so 0.9 s is 45 steps and 0.02 s is one.
        Engine.Run(seconds);
        Input.held.Remove(key);
    }

    /// <summary>
    /// Steps until the condition holds, failing past the given seconds; returns the steps taken.
    /// </summary>
    static int Until(Func<bool> done, float seconds)
    {
        int steps = 0;
        for (; !done(); steps++)
        {
            // The bound is in steps: 6.1 s fails after 305 steps.
            Assert.True(steps < seconds / Time.deltaTime, "not within " + seconds + " s");
            Engine.Step();
        }
        return steps;
    }

    static T Find<T>(string name)
    {
        // Throws NullReferenceException when no active object has that name.
        return GameObject.Find(name).GetComponent<T>();
    }

    static List<GameObject> Copies<T>()
    {
        return Engine.scene.Where(o => o.GetComponent<T>() != null).ToList();
    }

    static KOSENBOY Boy
    {
        get { return Find<KOSENBOY>("KOSEN BOY"); }
    }

    static float Angle
    {
        get { return GameObject.Find("KOSEN BOY").transform.localEulerAngles.z; }
    }
}
