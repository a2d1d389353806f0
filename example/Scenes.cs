/*
 * Builds the "Title" and "main" scenes in code and registers the two builders by name, so
 * SceneManager.LoadScene can call them after clearing unkept objects. Each object made by Place or
 * Label joins Engine.scene from its constructor; the builders then add scripts and set their
 * public fields to the exact objects they use. Prefab makes templates and takes them back out of
 * the scene, so only their copies run. Register has to run before any LoadScene, which looks
 * builders up by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's part: builds the scenes "Title" and "main" in code, with the objects,
/// names, prefabs and field wiring that the scripts look up.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Assigning through the indexer replaces any earlier entry, so Register can run again, as
        // each test does, without throwing.
        SceneManager.builders["Title"] = Title;
        SceneManager.builders["main"] = Game;
    }

    static void Title()
    {
        GameObject text = Label("text", 0, 3, "TITLE").gameObject;
        GameObject StartB = Label("StartB", 0, -1, "START").gameObject;
        StartB.AddComponent<StartButton>();
        GameObject SETUMEI = Label("SETUMEI", 0, -3, "SETUMEI").gameObject;
        GameObject photo = Place("photo", 0, 0);
        GameObject SYOKYO = Label("SYOKYO", 6, 4, "CLOSE").gameObject;
        // Both button scripts get the same photo, text and StartB instances, so opening and
        // closing act on shared objects.
        SETUMEI_BUTTON open = SETUMEI.AddComponent<SETUMEI_BUTTON>();
        open.photo = photo;
        open.SYOKYO = SYOKYO;
        open.text = text;
        open.StartB = StartB;
        SYOUKYO close = SYOKYO.AddComponent<SYOUKYO>();
        close.photo = photo;
        close.text = text;
        close.StartB = StartB;
        close.SETUMEI = SETUMEI;
    }

    static void Game()
    {
        KOSENBOY boy = Place("KOSEN BOY", 0, -2).AddComponent<KOSENBOY>();
        boy.OutLine_right = Place("OutLine_right", 0, -2);
        boy.OutLine_left = Place("OutLine_left", 0, -2);
        random_sponer_left left = Place("sponer_left", -6.5f, 7).AddComponent<random_sponer_left>();
        left.WOMAN1 = Prefab<Enemy>("WOMAN1");
        left.GIRL1 = Prefab<Enemy>("GIRL1");
        random_spone_r right = Place("sponer_right", 6.5f, 7).AddComponent<random_spone_r>();
        right.WOMAN2 = Prefab<Enemy>("WOMAN2");
        right.GIRL2 = Prefab<Enemy>("GIRL2");
        spone_runner runner = Place("sponer_runner", 0, -7).AddComponent<spone_runner>();
        runner.RUNNER = Prefab<Runner>("RUNNER");
        runner.text_anaunce = Label("text_anaunce", 0, 4, "");
        // The announcement label starts disabled; the runner test waits for it to become enabled.
        runner.text_anaunce.enabled = false;
        Place("sponer_police", 0, 0).AddComponent<sponer_police>().POLICE = Prefab<POLICE>("POLICE");
        SCORE score = Place("SCORE", 0, 0).AddComponent<SCORE>();
        score.score_boad = Label("score_boad", -6, 4.5f, "");
        // The score label's object carries ScoreBoad; the tests expect that object to outlive a
        // load of "Title".
        score.score_boad.gameObject.AddComponent<ScoreBoad>();
        score.time_boad = Label("time_boad", 6, 4.5f, "");
        score.finish_score = Label("finish_score", 0, 0, "");
        Place("START", 0, 0).AddComponent<START>().Start_text = Label("Start_text", 0, 1, "");
        GameOverManager over = Place("GameOverManager", 0, 0).AddComponent<GameOverManager>();
        over.finish_screen = Place("finish_screen", 0, 0);
        over.finish_text = Label("finish_text", 0, 2, "");
        over.finish_Button = Label("finish_Button", 0, -3, "TITLE").gameObject;
        over.finish_Button.AddComponent<GameOverButton>();
    }

    static GameObject Place(string name, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static Text Label(string name, float x, float y, string text)
    {
        Text label = Place(name, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// A prefab is not in the scene; only its copies are. Passers-by, runners and patrols carry no
    /// art here, only their script.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = Place(name, 0, 0);
        prefab.AddComponent<T>();
        // Out of the scene the template gets no Start or Update, and GameObject.Find cannot see
        // it; Instantiate still copies its components with their field values.
        Engine.scene.Remove(prefab);
        return prefab;
    }
}
