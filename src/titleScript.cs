/*
 * Fades the level title and its two bars in, later fades them out, and then destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class titleScript : MonoBehaviour
{

    public bool fadeIntitle = true;

    // Use this for initialization
    void Start()
    {

        // Alpha is zeroed first so that the three-second cross-fade starts from invisible. The
        // fade-out begins at 5 s and ends at 11 s, and the object is destroyed at 13 s.
        if (fadeIntitle == true)
        {
            GameObject.Find("LevelTitle").GetComponent<CanvasRenderer>().SetAlpha(0);
            GameObject.Find("titleBar1").GetComponent<CanvasRenderer>().SetAlpha(0);
            GameObject.Find("titleBar2").GetComponent<CanvasRenderer>().SetAlpha(0);

            GameObject.Find("LevelTitle").GetComponent<TMPro.TextMeshProUGUI>().CrossFadeAlpha(1, 3f, false);
            GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(1, 3f, false);
            GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(1, 3f, false);

            Invoke("fader", 5f);
            Invoke("faderDest", 13f);
        }
        else
        {
            // Without the fade-in, the title keeps its current alpha; the fade-out runs from 4 s
            // to 10 s and the object is destroyed at 12 s.
            Invoke("fader", 4f);
            Invoke("faderDest", 12f);
        }
    }

    void fader()
    {
        GameObject.Find("LevelTitle").GetComponent<TMPro.TextMeshProUGUI>().CrossFadeAlpha(0, 6, false);
        GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(0, 6, false);
        GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(0, 6, false);
    }

    void faderDest()
    {

        Destroy(gameObject);
    }
}
