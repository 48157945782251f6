// The example host: does the engine's part for the scripts in src/ and no more. It builds the scene
// in code as a scene file would hold it, calls Start once on every script and Update every frame of
// 0.1 s, and turns its arguments into button presses, taps, the back key and frames with no input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    // The ScreenManager methods that the scene's buttons call.
    static readonly string[] Buttons = { "Single", "Double", "Arcade", "play", "Pause", "Resume", "Home", "HidePopup", "Quit", "Hide", "Exit", "FlipSound" };

    public ScreenManager screenManager;
    Canvas[] canvases;
    // StaticCollection first: ScreenManager.Start reads the statics that it sets.
    MonoBehaviour[] scripts;
    int frame;

    public Scene()
    {
        GameObject.NewScene();
        ScreenManager m = screenManager = Add<ScreenManager>("ScreenManager");
        canvases = new[] { m.mainSvreen = Add<Canvas>("Main"), m.popupScreen = Add<Canvas>("Popup"), m.pauseScreen = Add<Canvas>("Pause"),
            m.quitScreen = Add<Canvas>("Quit"), m.gameScreen = Add<Canvas>("Game"), m.scoreScreen = Add<Canvas>("Score") };
        m.popupScreen.enabled = m.pauseScreen.enabled = m.quitScreen.enabled = false;

        MoveTarget moveTarget = Add<MoveTarget>("Target", "Target");
        new GameObject("Baw") { tag = "Baw" };
        new GameObject("New") { tag = "New" };
        Add<Text>("Score", "Score").text = "0";
        Add<Text>("ScoreApposite", "ScoreApposite").text = "0";
        Add<Text>("FinalScore", "FinalScore");
        Add<Text>("BestScore", "BestScore");

        m.gameObject.AddComponent<AudioSource>();
        ArrowShoot arrowShoot = m.arrowShoot = Add<ArrowShoot>("ArrowShoot");
        arrowShoot.screenManager = m;
        m.act = new GameObject("Act").transform;
        m.bestScore = Add<Text>("MenuBestScore");
        m.ScoreLabel1 = Add<Text>("ScoreLabel1");
        m.ScoreLabel2 = Add<Text>("ScoreLabel2");
        m.Header = Add<Text>("Header");
        m.Footer = Add<Text>("Footer");
        m.action = Add<Text>("Action");
        m.music = Add<Image>("Music");
        m.on = new Sprite();
        m.off = new Sprite();
        m.music.sprite = m.on;
        scripts = new MonoBehaviour[] { Add<StaticCollection>("StaticCollection"), m, moveTarget, arrowShoot };
    }

    static T Add<T>(string name, string tag = null) where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    public void Start()
    {
        foreach (MonoBehaviour script in scripts)
            script.gameObject.SendMessage("Start");
    }

    void Frame()
    {
        Time.time = ++frame * 0.1f;
        foreach (MonoBehaviour script in scripts)
            script.gameObject.SendMessage("Update");
        foreach (MonoBehaviour script in scripts)
            script.ResumeCoroutines();
        Input.mouseDown = Input.escapeDown = false;
    }

    // Runs one step and at least one frame; false for a step it does not know.
    public bool Step(string step)
    {
        int frames = 1;
        if (Buttons.Contains(step))
            screenManager.gameObject.SendMessage(step);
        else if (step == "tap")
            Input.mouseDown = true;
        else if (step == "back")
            Input.escapeDown = true;
        else if (!int.TryParse(step, out frames))
            return false;
        for (int i = 0; i < Math.Max(frames, 1); i++)
            Frame();
        return true;
    }

    public string Line(string step)
    {
        ScreenManager m = screenManager;
        string line = string.Join(" | ", step, string.Join(" ", canvases.Where(c => c.enabled).Select(c => c.gameObject.name)),
            "target " + StaticCollection.target.position.y.ToString("0.00"), "score " + StaticCollection.Score.text + "-" + StaticCollection.Score2.text,
            "best " + m.bestScore.text, "sound " + (ScreenManager.SoundState() ? "on" : "off"));
        if (m.scoreScreen.enabled)
            line += " | " + string.Join(" | ", m.Header.text, m.ScoreLabel1.text + " " + StaticCollection.FinalScore.text,
                m.ScoreLabel2.text + " " + StaticCollection.BestScore.text, m.Footer.text) + (m.act.localScale.x != 0 ? " | " + m.action.text : "");
        return line;
    }

    static int Main(string[] args)
    {
        Scene scene = new Scene();
        scene.Start();
        Console.WriteLine(scene.Line("start"));
        foreach (string step in args)
        {
            if (!scene.Step(step))
            {
                Console.Error.WriteLine("unknown step: " + step + "; the steps: " + string.Join(" ", Buttons) + " tap back <frames>");
                return 1;
            }
            Console.WriteLine(scene.Line(step));
            if (Application.hasQuit)
                break;
        }
        return 0;
    }
}
