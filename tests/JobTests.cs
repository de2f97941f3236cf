/*
 * Checks the demo scripts against the stub engine. Each test builds the objects a scene would,
 * drives them with Engine.Frame and stub Input, and asserts on fields the scripts write. The
 * constructor clears the scene and the held buttons, but the clock, frame count and axes carry
 * over between tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test joins the scripts as a scene would and plays it through Engine.Frame.
public class JobTests
{
    public JobTests()
    {
        Engine.Reset();
        Input.held.Clear();
    }

    static void Play(int frames, float dt = 0.02f)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(dt);
        }
    }

    [Fact]
    public void DummyIsPushedAwayFromThePlayerByTheLastHitAlone()
    {
        new GameObject("Player");
        var dummy = new GameObject("Dummy");
        dummy.transform.position = new Vector3(3, 0, 4);
        var body = dummy.AddComponent<Rigidbody>();
        var punch = dummy.AddComponent<PunchingDummy>();

        punch.CaneHit(5);
        punch.CaneHit(2);
        // (7.2, 0, 9.6) is 12 times the unit vector (0.6, 0, 0.8) from the player at the origin to
        // the dummy at (3, 0, 4); no frame is played in between.
        Assert.Equal("(7.2, 0, 9.6)", body.velocity.ToString());
    }

    [Fact]
    public void OrbitCameraKeepsItsDistanceAndLooksAtTheTarget()
    {
        var target = new GameObject("Target");
        target.transform.position = new Vector3(1, 0, 1);
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(1, 0, -1);
        camera.AddComponent<SlerpTest>().target = target.transform;

        Play(1);
        Assert.Equal("(1, 0, -9)", camera.transform.position.ToString());
        Input.axes["Mouse X"] = 30;
        Play(1);
        // A Mouse X of 30 for one frame swings the camera a quarter turn about the target, from 10
        // units along -z to 10 along -x, and leaves it facing the target.
        Assert.Equal("(-9, 0, 1)", camera.transform.position.ToString());
        Assert.Equal("(1, 0, 0)", (camera.transform.rotation * new Vector3(0, 0, 1)).ToString());
    }

    [Fact]
    public void CameraPoseIsFrozenAtTheTimeAsked()
    {
        var camera = new GameObject("Camera");
        var animator = camera.AddComponent<Animator>();
        var pose = camera.AddComponent<PlayerCameraOld>();

        Play(1);
        Assert.Equal(("CameraPlayerV", 0.5f, 0f), (animator.state, animator.normalizedTime, animator.speed));
        // Set back to 1 so that the next assert shows AnimTime itself stops the animator.
        animator.speed = 1;
        pose.AnimTime(0.25f);
        Assert.Equal((0.25f, 0f), (animator.normalizedTime, animator.speed));
    }

    [Fact]
    public void SpinnerAndWaterMoveWithTime()
    {
        var spinner = new GameObject("Sturm").AddComponent<SturmRun>();
        var water = new GameObject("Water").AddComponent<WaterDemo>();
        water.matWater = new Material();

        Play(50);
        // 50 frames of 0.02 s make one second, and (0.94, 0, 0.34) is (sin 70°, 0, cos 70°), a
        // forward turned 70° about y.
        Assert.Equal("(0.94, 0, 0.34)", (spinner.transform.rotation * new Vector3(0, 0, 1)).ToString());
        // Compared with Time.time itself, because the clock is not reset between tests.
        Assert.Equal(0.2f * Time.time, water.matWater.mainTextureOffset.x);
    }

    static Image Title(bool isTitle)
    {
        var title = new GameObject("Title");
        title.AddComponent<InputController>();
        var demo = title.AddComponent<TitleDemo>();
        demo.fader = title.AddComponent<Image>();
        demo.isTitle = isTitle;
        Input.held.Add("joystick 1 button 7");
        return demo.fader;
    }

    [Fact]
    public void TitleIgnoresStartUntilFadedInThenFadesOutAndLoadsTheMainScene()
    {
        var fader = Title(true);

        Play(1, 0.125f);
        Assert.Equal(0.75f, fader.color.a);
        Play(4, 0.125f);
        Input.held.Clear();
        Play(1, 0.125f);
        // After six 0.125 s frames, five with Start held, alpha is 0 and nothing is loaded, so
        // Start was ignored while fading in.
        Assert.Equal(0, fader.color.a);

        Input.held.Add("joystick 1 button 7");
        Play(1, 0.125f);
        Input.held.Clear();
        Play(3, 0.125f);
        // Four frames (0.5 s) after the press bring alpha to 1 with no scene loaded yet; the next
        // frame loads it.
        Assert.Equal((1f, null), (fader.color.a, SceneManager.loaded));
        Play(1, 0.125f);
        Assert.Equal("sceneDemoMain", SceneManager.loaded);
    }

    [Fact]
    public void StartDoesNothingWhenNotTheTitle()
    {
        var fader = Title(false);

        Play(20, 0.125f);
        // Alpha stays at 0, the stub's default colour, through 2.5 s with Start held.
        Assert.Equal((0f, null), (fader.color.a, SceneManager.loaded));
    }

    [Fact]
    public void DialogueBoxTypesColouredSpansAndTSkipsToTheEnd()
    {
        var box = new GameObject("Box");
        var label = new GameObject("Text");
        label.transform.parent = box.transform;
        var text = label.AddComponent<Text>();
        var sfx = box.AddComponent<AudioSource>();
        var group = box.AddComponent<CanvasGroup>();
        box.AddComponent<InputController>();
        var textBox = box.AddComponent<TextBox>();
        Play(1);

        textBox.Talk("a|b|}cd}efg");
        // Talk shows the first character and plays one sound at once.
        Assert.Equal((1f, "a", 1), (group.alpha, text.text, sfx.plays));
        Play(4);
        textBox.Talk("zzz");
        const string typed = "a<color=#0AFF83FF>b</color><color=#FFFF00FF>cd</color>e";
        // Four frames typed b, c, d and e, one per frame with one sound each; text between the
        // bars and between the braces got colour tags, and Talk during typing changed nothing.
        Assert.Equal((typed, 5), (text.text, sfx.plays));
        Input.down.Add(KeyCode.T);
        Play(1);
        // T finishes the line at once and plays no sound for fg.
        Assert.Equal((typed + "fg", 5), (text.text, sfx.plays));
    }
}
