/*
 * Builds a scene that holds the demo scripts and plays one frame. Each line of standard input then
 * becomes a command that feeds the stub Input, calls a script directly or sets a wait. After each
 * command the loop plays whole 60 Hz frames, drops the held buttons and axes, and prints one line
 * of the state the scripts change.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the engine's part: builds the scene and plays it with the commands on standard input.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
var player = new GameObject("Player");
var dummy = new GameObject("Dummy");
dummy.transform.position = new Vector3(0, 0, 2);
var body = dummy.AddComponent<Rigidbody>();
var punch = dummy.AddComponent<PunchingDummy>();
var camera = new GameObject("Camera");
camera.transform.position = new Vector3(0, 2, -5);
var animator = camera.AddComponent<Animator>();
var pose = camera.AddComponent<PlayerCameraOld>();
pose.target = player.transform;
camera.AddComponent<SlerpTest>().target = player.transform;
var spinner = new GameObject("Sturm").AddComponent<SturmRun>();
var water = new GameObject("Water").AddComponent<WaterDemo>();
water.matWater = new Material();
var box = new GameObject("TextBox");
var label = new GameObject("Text");
label.transform.parent = box.transform;
var text = label.AddComponent<Text>();
box.AddComponent<AudioSource>();
var group = box.AddComponent<CanvasGroup>();
box.AddComponent<InputController>();
var textBox = box.AddComponent<TextBox>();
var title = new GameObject("Title");
title.AddComponent<InputController>();
var fader = title.AddComponent<Image>();
title.AddComponent<TitleDemo>().fader = fader;
// Awake already ran inside AddComponent, so this frame runs each script's Start and first Update
// before any command.
Engine.Frame(1f / 60);

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits at the first space only, so the text given to talk keeps its spaces.
    string[] words = line.Split(' ', 2);
    string arg = words.Length > 1 ? words[1] : "";
    float seconds = 0;
    switch (words[0])
    {
        case "wait": seconds = float.Parse(arg); break;
        // Engine.Frame empties Input.down after one frame, so the key counts as pressed in the
        // first frame alone.
        case "key": Input.down.Add(Enum.Parse<KeyCode>(arg)); break;
        case "start": Input.held.Add("joystick 1 button 7"); break;
        case "mouse": Input.axes["Mouse X"] = float.Parse(arg); break;
        case "talk": textBox.Talk(arg); break;
        case "hit": punch.CaneHit(int.Parse(arg)); break;
        case "anim": pose.AnimTime(float.Parse(arg)); break;
        default: Console.WriteLine("unknown command: " + line); continue;
    }
    // Rounds the wait to whole frames, with at least one: wait 0.5 gives 30 frames, and any other
    // command gives 1.
    for (int i = 0; i < Math.Max(1, Math.Round(seconds * 60)); i++)
    {
        Engine.Frame(1f / 60);
    }
    Input.held.Clear();
    Input.axes.Clear();
    Console.WriteLine($"{Time.time:0.00}s box \"{text.text}\" {group.alpha} fader {fader.color.a:0.##} scene {SceneManager.loaded} dummy {body.velocity} camera {camera.transform.position} {animator.normalizedTime} spinner {spinner.transform.rotation * new Vector3(0, 0, 1)} water {water.matWater.mainTextureOffset.x:0.###}");
}
