/*
 * Shows a splash image that brightens and then dims over 7 seconds, and afterwards loads the menu
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LaVaina : MonoBehaviour
{
    private Image Ren;
    private float timestart;
    private float duration = 7;

    // Use this for initialization
    void Start()
    {
        Ren = GetComponent<Image>();
        timestart = Time.time;
    }


    float DeltaTime()
    {
        return Time.time - timestart;
    }

    public void GoToNext()
    {
        Application.LoadLevel("menu");
    }

    // Update is called once per frame
    void Update()
    {
        if (DeltaTime() > duration)
        {
            GoToNext();
        }
        else
        {
            // Brightness is 0.1 + 0.9·sin(π·t/7). It is 0.1 at the start, full white at 3.5
            // seconds and back to 0.1 at 7 seconds.
            Ren.color = Color.Lerp(Color.black, Color.white, Mathf.Lerp(Mathf.Sin(Mathf.PI * (DeltaTime() / duration)), 1, 0.1f));
        }
        Debug.Log(DeltaTime());
    }


}
