/*
 * Types text into a UI Text one character at a time, with a sound per character, and turns marker
 * characters into colored spans. Talk shows the box and starts the Typewriter coroutine unless one
 * is already running. Pressing T sets interrupt, so the remaining characters print with no sound
 * or wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextBox : MonoBehaviour
{

    private string textTyping;
    private char[] endTags = { '[', ']' };

    private char[] code = { '|', '`', '{', '}' };

    /// <summary>
    /// Each entry matches by index the marker in code that opens its span.
    /// </summary>
    private string[] color = { "0AFF83FF", "FF0000FF", "00D4FFFF", "FFFF00FF" };

    private string colorEnd = "</color>";

    private Text textOutput;

    private AudioSource sfx;

    private CanvasGroup canvasGroup;

    private bool typing;

    private bool isColoring;
    private bool interrupt;

    private float typeTime = 0.02f;

    private InputController input;

    void Start()
    {
        textOutput = transform.Find("Text").GetComponent<Text>();
        sfx = GetComponent<AudioSource>();
        canvasGroup = GetComponent<CanvasGroup>();
        input = GetComponent<InputController>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            interrupt = true;
        }
    }

    public void Talk(string txt)
    {
        // A Talk that comes during typing only shows the box, and its text is dropped.
        canvasGroup.alpha = 1;
        if (!typing)
        {
            StartCoroutine(Typewriter(txt, typeTime));    
        }
    }

    IEnumerator Typewriter(string txt, float t)
    {
        typing = true;

        for (int i = 0; i < txt.Length; i++)
        {
            int codeIndex = System.Array.IndexOf(code, txt[i]);
            if (codeIndex > -1)
            {
                // Each marker flips coloring, so any marker closes an open span whichever one
                // opened it.
                isColoring = isColoring ? false : true;
                if (isColoring)
                {
                    // An empty opening and closing tag pair is added, and later characters go
                    // inside it.
                    textTyping += "<color=#" + color[codeIndex] + ">" + colorEnd;
                }
                // The next char is read in the next pass, so it may be a marker too.
                continue;
            }

            if (isColoring)
            {
                // Inserting before colorEnd keeps the closing tag last, so the Text always
                // receives balanced tags.
                textTyping = textTyping.Insert(textTyping.Length - colorEnd.Length, txt[i].ToString());
            } else {
                textTyping += txt[i];
            }
            
            textOutput.text = textTyping;

            if (!interrupt)
            {
                sfx.Play();
                yield return new WaitForSeconds(t);
            }
        }

        // The buffer and flags are cleared so the next Talk starts empty and waits again.
        textTyping = string.Empty;
        typing = false;
        interrupt = false;
        yield return null;
    }

}
