/*
 * Marks the goal cloud. It publishes its position for Personaje. Once Personaje.TocaNube is set,
 * it flies up and to the right, saves the next level as unlocked one time, and shows a Next
 * button.
 */
using UnityEngine;

public class NuveGokuMeta : MonoBehaviour
{
    public GUISkin defaultSkin;

    static public float MetaX;
    static public float MetaY;
    private int Nivel;
    bool trigger = false;
    int currentlvl;
    string nextlvl;

    void Start()
    {        
        // The scene name must be "nivel" followed by digits; for example, "nivel4" gives 4 and a
        // nextlvl of "nivel5". Any other name makes Convert.ToInt32 throw.
        currentlvl = System.Convert.ToInt32(Application.loadedLevelName.Replace("nivel",string.Empty));
        nextlvl = "nivel" + (currentlvl + 1).ToString();
    }

    void Update()
    {
        MetaX = transform.position.x;
        MetaY = transform.position.y;
        if (Personaje.TocaNube == true)
        {
            transform.Translate(Time.deltaTime * 5, Time.deltaTime * 5, 0);
            // trigger limits the save to a single write per scene.
            if (!trigger)
            {
                DataBaseController.Get().UpdateLvl(currentlvl+1);
                DataBaseController.Save();                
                
                trigger = true;
            }
        }
    }

    void OnGUI()
    {
        GUI.skin = defaultSkin;
        if (Personaje.TocaNube == true)
        {
            GUI.Box(new Rect(Screen.width * 0.15f, Screen.height * 0.1f, Screen.width * 0.6f, Screen.height * 0.6f), "LORRINIX Soft");
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.3f), "Next"))
                Application.LoadLevel(nextlvl);
        }
    }
}
