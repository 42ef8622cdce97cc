/*
 * Drives the endless-mode overlay. InitGame fades out the intro panel and slides the tutorial
 * image away. Active runs at the end of a run: it records the coin score and animates the result
 * panel in. Awake stores the instance so other scripts can reach it through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfinityPanel : MonoBehaviour
{
    public Image panel;
    public Image panel2;
    public Image imgtutorial;
    public RectTransform btn;
    public RectTransform cointxt;
    public Text txt;

    bool ActiveAction;
    bool Init;
    int speeddown = 5;

    static InfinityPanel instance;

    void Awake()
    {
		
        instance = this;
    }

    public static InfinityPanel Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    public void Active()
    {
        int coins = SueloGenerator.Instance.Coins;
        ActiveAction = true;
        Time.timeScale = 1;

        // SaveMaxCoin returns true for a new record. Otherwise, a score within 3 of the record
        // gets the near-miss text; for example, a record of 10 and 7 coins gives 7 >= 7.
        if (DataBaseController.Get().SaveMaxCoin(coins))
        {
            txt.text = "COOL!!! <color=yellow>" + coins.ToString() + "</color>";
        }
        else
        {
            if (DataBaseController.Get().MaxCoin-3 <= coins)
                txt.text = coins.ToString() + " - <color=yellow>" + DataBaseController.Get().MaxCoin.ToString() + "</color> POR UN CHIN!!! ";
            else
                txt.text = coins.ToString() + " - <color=yellow>" + DataBaseController.Get().MaxCoin.ToString() + "</color> :( ";

        }
    }

    public void InitGame()
    {
        Init = true;
    }

    public void Retry()
    {
        Application.LoadLevel(Application.loadedLevelName);
    }

    void Update()
    {
        if (Init)
        {
            imgtutorial.transform.Translate(Vector3.up * 20);
            // Fades panel2 5% of the remaining way to clear each frame and turns it off once its
            // alpha drops below 0.01.
            panel2.color = Color.Lerp(panel2.color, Color.clear, 0.05f);
            if (panel2.color.a < 0.01f)
            {
                panel2.gameObject.SetActive(false);
                Init = false;
            }
        }

        if (ActiveAction)
        {
            // The Escape and Backspace checks only run after Active has been called.
            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Backspace) )
            {
                Application.LoadLevel("Select");
            }

            btn.position = Vector3.Lerp(btn.position, new Vector3(Screen.width / 2, (Screen.height * 0.5f) - ( btn.rect.height / 2), 0), 0.1f);
            cointxt.position = Vector3.Lerp(cointxt.position, new Vector3(Screen.width / 2, (Screen.height * 0.75f) + (cointxt.rect.height / 2), 0), 0.1f);

            panel.color = Color.Lerp(panel.color, Color.black, 0.1f);

            // Pulses the result text. It shrinks by 1 or 2 each frame, because Random.Range with
            // ints excludes 3, and jumps back to 100 once it drops below 50.
            if (txt.fontSize < 50)
            {
                txt.fontSize = 100;
                speeddown = Random.Range(1, 3);
            }

            txt.fontSize -= speeddown;

        }


    }
}
