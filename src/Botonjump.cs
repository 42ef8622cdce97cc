/*
 * Handles the main menu. Its buttons load the level select, the endless scene or a random level,
 * quit the game, or toggle sound. The sound setting lives in DataBaseController: ToggleSound flips
 * it, saves it, refreshes the icon and then calls CheckSound, in that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class Botonjump : MonoBehaviour
{
    public Sprite sprSoundOff;
    public Sprite sprSoundOn;
    public Image soundimg;

    void Start()
    {
        UpdateImageSound();
        DataBaseController.CheckSound();
    }

    public void OnDale()
    {
        Application.LoadLevel("Select");
        // Time scale survives scene loads, so it is set back to 1 and the loaded scene does not
        // start frozen.
        Time.timeScale = 1;
    }

    public void GoToInfinity()
    {
        Application.LoadLevel("infinite");
        Time.timeScale = 1;
    }

    public void OnRandomLvl()
    {
        Application.LoadLevel(DataBaseController.Get().getRandomLvl());
        Time.timeScale = 1;
    }

    public void ApplicationQuit()
    {
        Application.Quit();
    }

    public void ToggleSound()
    {
        DataBaseController.Get().ToggleSound();
        DataBaseController.Save();
        UpdateImageSound();
        DataBaseController.CheckSound();
    }

    void Update()
    {
        // Holding Escape or Backspace in any frame quits the application.
        if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Backspace))
        {
            ApplicationQuit();
        }
    }

    public void UpdateImageSound()
    {
        soundimg.sprite = (DataBaseController.Get().soundToggle ? sprSoundOn : sprSoundOff);
    }
}
