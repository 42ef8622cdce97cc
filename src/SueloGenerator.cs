/*
 * Keeps this object level with the character's x and places random obstacle patterns ahead of it,
 * using a Pooling of the chocke prefab. Each frame, Update moves the object, shrinks the score
 * text, recounts the points and then spawns at most one pattern. The point count is the number of
 * choqueAdd steps the object has passed beyond the first spawn x. Each new value pops up at size
 * 400 in a random colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SueloGenerator : MonoBehaviour {
    Transform myTransform;
    public GameObject chocke;
    private Pooling pooling;
    public float currentPositiongeneratorx;
    public float choqueAdd;
    public int Coins;
    private float initpositioncoin;
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened generator.
    /// </summary>
    private static SueloGenerator instance;
    public Text coinword;
    private Camera camera;
    private Color nextcolor = Color.white;
    public static SueloGenerator Instance
    {
        get { return instance; }
        set { instance = value; }
    }
    void Awake()
    {
        instance = this;
        myTransform = transform;
        // Creates 15 obstacles up front and leaves them inactive. Get instantiates more whenever
        // nothing has been handed back through AddGameObject.
        pooling = new Pooling(chocke, 15);
        // Taken once from the inspector value of currentPositiongeneratorx, before anything
        // spawns, so counting starts where the first pattern appears.
        initpositioncoin = NextPosition().x;
        camera = Camera.main;
        nextcolor = camera.backgroundColor;
    }
    void Effect()
    {

        // From the 400 that SetCoin sets, steps of 10 reach 0 after 40 frames and then stop,
        // because the check needs a size above 1.
        if (coinword.fontSize > 1)
        {
            coinword.fontSize -= 10;
        }

    }    
    private int NextCoin()
    {
        // The cast truncates toward zero: with initpositioncoin 20 and choqueAdd 5, an x of 32
        // gives 12 / 5 = 2.4, which becomes 2, plus 1 is 3.
        return (int)((myTransform.position.x - initpositioncoin) / choqueAdd) + 1;        
    }
    private void SetCoin()
    {
        int nextcoin = NextCoin();
        // The x >= initpositioncoin test holds the count back until the first spawn point.
        // Comparing with Coins makes the pop-up fire once per new value.
        if ((Personaje.Instance.myTansform.position.x != 0) && (Personaje.Instance.myTansform.position.x >= initpositioncoin) && (nextcoin != Coins))
        {
            Coins = nextcoin;
            coinword.fontSize = 400;
            coinword.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
            coinword.text = Coins.ToString();
        }
    }
    void Update()
    {
        
        
        // Only x follows the character; y and z stay fixed, so the spawn height never changes.
        myTransform.position = new Vector3(Personaje.Instance.myTansform.position.x, myTransform.position.y, myTransform.position.z);
        Effect();
        SetCoin();
        // Spawns at most one pattern per frame. If the character leaps several steps ahead, later
        // frames catch up one choqueAdd at a time.
        if (currentPositiongeneratorx < myTransform.position.x + choqueAdd)
        {
            Generate();
            currentPositiongeneratorx += choqueAdd;
        }

    }
    private Vector3 NextPosition()
    {
        // Offsets the cursor by the x that getWordScreenSize returns and raises it 1.5 above this
        // object.
        return new Vector3(currentPositiongeneratorx + UtilGame.getWordScreenSize().x, myTransform.position.y + 1.5f, 0);
    }
    private void Generate()
    {
        // The int overload excludes its maximum, so cases 0 to 8 are equally likely.
        int formGenerator = Random.Range(0, 9);
        switch (formGenerator)
        {
            case 0:
                GameObject go = GetGameObjectChoque();
                go.transform.position = NextPosition();
                break;
            case 1:
                GameObject go2 = GetGameObjectChoque();
                go2.transform.position = NextPosition();
                GameObject go22 = GetGameObjectChoque();
                go22.transform.position = NextPosition() + new Vector3(0, 0.5f, 0);
                break;
            case 2:
                GameObject go3 = GetGameObjectChoque();
                go3.transform.position = NextPosition() + new Vector3(0, 1.5f, 0);
                break;
            case 3:
                GameObject go4 = GetGameObjectChoque();
                go4.transform.position = NextPosition();
                GameObject go44 = GetGameObjectChoque();
                go44.transform.position = NextPosition() + new Vector3(0.5f, 0, 0);
                break;
            case 4:
                GameObject go5 = GetGameObjectChoque();
                go5.transform.position = NextPosition();
                GameObject go55 = GetGameObjectChoque();
                go55.transform.position = NextPosition() + new Vector3(0.5f, 0, 0);
                GameObject go555 = GetGameObjectChoque();
                go555.transform.position = NextPosition() + new Vector3(0.5f, 0.5f, 0);
                break;
            case 5:
                GameObject go6 = GetGameObjectChoque();
                go6.transform.position = NextPosition();
                GameObject go66 = GetGameObjectChoque();
                go66.transform.position = NextPosition() + new Vector3(0.5f, 0, 0);
                GameObject go666 = GetGameObjectChoque();
                go666.transform.position = NextPosition() + new Vector3(0.5f, 0.5f, 0);
                GameObject go6666 = GetGameObjectChoque();
                go6666.transform.position = NextPosition() + new Vector3(0, 0.5f, 0);
                break;
            case 6:
                GameObject go7 = GetGameObjectChoque();
                go7.transform.position = NextPosition();
                GameObject go77 = GetGameObjectChoque();
                go77.transform.position = NextPosition() + new Vector3(0.5f, 0.5f, 0);
                break;
            case 7:
                GameObject go11 = GetGameObjectChoque();
                go11.transform.position = NextPosition() + new Vector3(0f, 1.5f, 0);
                GameObject go22222 = GetGameObjectChoque();
                go22222.transform.position = NextPosition() + new Vector3(0.5f, 1.5f, 0);
                break;
            // Unlike the 0.5-step offsets of the other patterns, this one puts its second obstacle
            // 2.5 ahead and 1.5 higher.
            case 8:
                GameObject go13 = GetGameObjectChoque();
                go13.transform.position = NextPosition();
                GameObject go133 = GetGameObjectChoque();
                go133.transform.position = NextPosition() + new Vector3(2.5f,1.5f , 0);
                break;
        }
        
        
        
      
        
        
    }
    private GameObject GetGameObjectChoque()
    {
        return pooling.Get();
    }
}
