/*
 * Fades a full-screen image from black to clear on start. On the title screen it then waits for
 * the Start input, fades back to black and loads "sceneDemoMain". canGo is set only when the
 * opening fade ends, so input is ignored until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleDemo : MonoBehaviour
{
    public bool isTitle = true;

    public Image fader;

    bool canGo;
    
    InputController input;
    void Start()
    {
        input = GetComponent<InputController>();
        StartCoroutine(Fade(Color.black, Color.clear));
    }

    // Update is called once per frame
    void Update()
    {
        if (isTitle && input.Start(1) && canGo)
        {       
            // canGo is cleared so holding Start begins one fade.
            canGo = false;
            StartCoroutine(Fade(Color.clear, Color.black, true));
        }
    }

    IEnumerator Fade(Color start, Color end, bool endScene = false)
    {
        float elapsedTime = 0.0f;
        float fadeTime = 0.5f;

        while (elapsedTime < fadeTime)
        {
            elapsedTime += Time.deltaTime;

            // Lerp clamps t at 1, so an overshooting last frame still lands on end. At 60 fps the
            // fade takes about 30 frames.
            fader.color = Color.Lerp(start, end, elapsedTime / fadeTime);
            yield return null;
        }

        if (endScene)
        {
            SceneManager.LoadScene("sceneDemoMain");
        }
        else
        {
            canGo = true;
        }

    }

    
}
