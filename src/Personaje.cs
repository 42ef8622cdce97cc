/*
 * Controls the player. It rides the NuveGoku cloud until that cloud arrives, jumps off once, runs
 * right while on the ground, jumps on click, and rides the goal cloud after passing its x. Static
 * fields share state with the cloud scripts, whose published positions steer it each frame.
 * Collisions handle the reset point, grounding and hazards. In endless mode a hazard ends the run
 * through InfinityPanel; otherwise it counts a death with particles and sound. Triggers tagged
 * with a Fuerza direction launch it on click, and OnGUI draws the death counter and a pause
 * button.
 */
using UnityEngine;

public class Personaje : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts reach the latest player through Instance.
    /// </summary>
    private static Personaje instance;
    Rigidbody2D Elrigi;
    Animator animacion;
    public Transform myTansform;
    private bool salto = true;
    private bool TocarSuelo;
    private bool SaltarNuve;

    /// <summary>
    /// Set when a hazard is hit outside endless mode; while it is true, Update pins the player to
    /// the NuveGoku rider point with zero velocity.
    /// </summary>
    public static bool colisiono = false;
    public static float PosicionXPerson;
    /// <summary>
    /// Set once the player passes the goal cloud's x. Awake clears it because static values survive
    /// scene loads.
    /// </summary>
    public static bool TocaNube = false;


    #region CountDeath & Ads 

    public Texture deathimg;
    public GameObject Explosion;
    public GUIStyle deathLbl;
    public GUIStyle pausaPlay;
    public int DeathCount = 0;

    /// <summary>
    /// Counts endless-mode runs ended by hazards, across scenes; every third one shows an
    /// interstitial ad.
    /// </summary>
    static int adsintermedio = 0;


    #endregion


    public int Positiony;

    public Texture aTexture;
    public GUIStyle customButton;
    public GUIStyle default_style;

    private float Positionx;
    public float x = 1.5f;
    public float Dist = .1f;

    public float Ancho = 25;
    public float Alto = 25;

    bool BolaFuerza = false;
    bool clicFuerza = false;


    public AudioClip Saltos;
    public AudioClip Ouch;

    private ParticleSystem particleExplocion;
    /// <summary>
    /// Base font size of deathLbl, read in Awake. Death triples the label size and FontEffect
    /// shrinks it back by 25 per frame.
    /// </summary>
    int fontsize;

    public static Personaje Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    void Awake()
    {
        myTansform = transform;
        fontsize = deathLbl.fontSize;
        // Creates one explosion particle system at the origin; hazard deaths emit from it at the
        // player's position.
        particleExplocion = ((GameObject)Instantiate(Explosion, Vector3.zero, Quaternion.identity)).GetComponent<ParticleSystem>();
        Elrigi = GetComponent<Rigidbody2D>();
        animacion = GetComponent<Animator>();
        TocaNube = false;
        Ancho = 25;
        Alto = 25;

        instance = this;
    }

    public bool infinity = false;

    void FontEffect()
    {
        if (deathLbl.fontSize > fontsize)
        {
            deathLbl.fontSize = Mathf.Max(deathLbl.fontSize - 25, fontsize);
        }
    }


    float currentscaletime;

    void Update()
    {
        FontEffect();
        // clicFuerza copies BolaFuerza, so it only becomes true if the click lands while the
        // player is inside a trigger.
        if (Input.GetMouseButtonDown(0)) clicFuerza = BolaFuerza;
        if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Backspace))
        {
            Time.timeScale = 1;
            Application.LoadLevel("Select");
        }
            
        PosicionXPerson = myTansform.position.x;
        if (colisiono == true)
        {
            myTansform.position = new Vector2(NuveGoku.NuveX, NuveGoku.NuveY);
            rigidbody2D.velocity = new Vector2(0, 0);
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (!audio.mute)
            {
                audio.mute = true;
            }
            else
            {
                audio.mute = false;
            }
        }

        if (NuveGoku.llego == true)
        {
            if (TocarSuelo == true)
            {
                // Endless mode runs at 4 units per second, levels at 2.
                myTansform.Translate(Time.deltaTime * (infinity?4:2), 0, 0);
                // salto blocks further jumps until a "suelo" collision clears it.
                if (salto == false && Input.GetMouseButtonDown(0))
                {
                    animacion.SetBool("TocandoSuelo", false);                                                            
                                        
                    if (infinity)
                    {
                        // Endless mode sets the velocity outright, so every jump is the same
                        // whatever the current speed; levels add forces instead.
                        Elrigi.velocity = new Vector2(1, 10);
                    }
                    else
                    {
                        Elrigi.AddForce(Vector2.up * 300);
                        Elrigi.AddForce(Vector2.right * 50);
                    }

                    audio.clip = Saltos;
                    audio.Play();

                    salto = true;
                }
            }
        }
        else
        {
            // Until the start cloud arrives, the player is held at its rider point.
            myTansform.position = new Vector2(NuveGoku.NuveX, NuveGoku.NuveY);
        }

        if (NuveGoku.llego == true)
        {
            rigidbody2D.isKinematic = false;
        }

        // Passing the goal cloud's x outside endless mode sets TocaNube, and from then on the
        // player sits on that cloud.
        if (myTansform.position.x > NuveGokuMeta.MetaX && !Instance.infinity)
        {
            TocaNube = true;
        }

        if (TocaNube == true)
        {
            myTansform.position = new Vector2(NuveGokuMeta.MetaX - 0.5f, NuveGokuMeta.MetaY + 0.8f);
            animacion.SetBool("TocandoSuelo", false);
        }

        if (NuveGoku.llego == true)
        {
            // SaltarNuve makes the jump off the start cloud happen once, on the first frame that
            // llego is true.
            if (SaltarNuve == false)
            {
                Elrigi.AddForce(Vector2.up * 250);
                Elrigi.AddForce(Vector2.right * 125);
                audio.clip = Saltos;
                audio.Play();
                SaltarNuve = true;
            }
        }
        // Resets the rotation every frame so the character stays upright after collisions.
        myTansform.rotation = Quaternion.Euler(0, 0, 0);
    }

    void OnCollisionEnter2D(Collision2D coli)
    {
        if (coli.gameObject.tag == "abajo")
        {
            // Hitting an "abajo" object moves the player to the fixed point (9.2, -4.6).
            myTansform.position = new Vector2(9.2f, -4.6f);
        }

        if (coli.gameObject.tag == "suelo")
        {
            salto = false;
            TocarSuelo = true;
            // Endless mode sets gravity to 3 on landing; levels set it to 1.
            rigidbody2D.gravityScale = (infinity?3:1);
            animacion.SetBool("TocandoSuelo", true);
        }

        if (coli.gameObject.tag == "mierda")
        {
            if (infinity)
            {                
                // Endless mode hides the player and shows the result panel instead of counting a
                // death.
                gameObject.SetActive(false);
                InfinityPanel.Instance.Active();

                adsintermedio++;
                if (adsintermedio % 3 == 0)
                {
                    AdsManager.Instance.ShowInterstitial();
                }
            }
            else
            {
                Death();

                Vector3 postmp = myTansform.position;
                postmp.z = -2f;
                // Emits 20 white particles at z -2, each with a random velocity up to 6, a size
                // from 0.5 to 1 and a 2 second lifetime.
                for (int i = 0; i < 20; i++)
                {
                    particleExplocion.Emit(postmp, Random.insideUnitCircle * Random.Range(1f, 6f), Random.Range(0.5f, 1), 2, Color.white);
                }
                audio.clip = Ouch;
                audio.Play();

                TocarSuelo = false;
                // colisiono hands the player back to the start cloud on the next Update.
                colisiono = true;
                Elrigi.gravityScale = 1.0f;
                rigidbody2D.gravityScale = 1.0f;
            }
        }
    }
    void OnTriggerStay2D(Collider2D Coli)
    {
        // Every trigger sets BolaFuerza, so a click inside any trigger arms clicFuerza.
        BolaFuerza = true;
        if (BolaFuerza && clicFuerza)
        {
            // A launch clears the click, stops the body and drops grounding. Each Fuerza tag then
            // adds a force of 500 along its direction and turns gravity off.
            clicFuerza = false;
            TocarSuelo = false;
            BolasFuerza.Explotar = true;
            rigidbody2D.velocity = new Vector2(0, 0);

            if (Coli.gameObject.tag == "FuerzaUp")
            {
                Elrigi.AddForce(Vector2.up * 500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaRight")
            {
                Elrigi.AddForce(Vector2.right * 500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaDown")
            {
                Elrigi.AddForce(Vector2.up * -500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaLeft")
            {
                Elrigi.AddForce(Vector2.right * -500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaUp+Right")
            {
                Elrigi.AddForce(Vector2.right * 500);
                Elrigi.AddForce(Vector2.up * 500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaUp+Left")
            {
                Elrigi.AddForce(Vector2.right * -500);
                Elrigi.AddForce(Vector2.up * 500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaDown+Left")
            {
                Elrigi.AddForce(Vector2.right * -500);
                Elrigi.AddForce(Vector2.up * -500);
                rigidbody2D.gravityScale = 0f;
            }

            if (Coli.gameObject.tag == "FuerzaDown+Rightt")
            {
                Elrigi.AddForce(Vector2.right * 500);
                Elrigi.AddForce(Vector2.up * -500);
                rigidbody2D.gravityScale = 0f;
            }
        }
    }


    void OnGUI()
    {
        if (TocaNube == false)
        {
            // CountDeath & Ads
            if (!infinity)
            {
                GUI.DrawTexture(new Rect(20, Screen.height - 220, 100, 100), deathimg);
                GUI.Label(new Rect(140, Screen.height - 200, 100, 100), DeathCount.ToString(), deathLbl);
            }
          
           
            // At time scale 0, a full-screen PLAY button restores the scale saved when pausing;
            // otherwise a small pause button saves the scale and sets it to 0.
            if (Time.timeScale == 0)
            {
                GUI.backgroundColor = new Color(1, 1, 1, 0.9f);
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
                if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "PLAY", pausaPlay))
                {
                    Time.timeScale = currentscaletime;
                }
            }
            else if (GUI.Button(new Rect(0, 0, 150, 100), "I I", pausaPlay))
            {
                currentscaletime = Time.timeScale;
                Time.timeScale = 0;
            }
        }
    }

    void Death()
    {
        DeathCount++;
        deathLbl.fontSize = fontsize * 3;
        deathLbl.normal.textColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        // Every seventh death, such as the 7th and the 14th, shows an interstitial ad.
        if (DeathCount % 7 == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }

    void OnTriggerExit2D()
    {
        // Leaving a trigger disarms the click and resets BolasFuerza.Explotar.
        BolaFuerza = false;
        clicFuerza = false;
        BolasFuerza.Explotar = false;
    }
}
