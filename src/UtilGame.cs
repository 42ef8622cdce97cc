/*
 * Static helpers that map the mouse or touch position onto the main camera's world plane, cache
 * the view's extent, recolour sprites, measure angle differences and check or reload the current
 * scene.
 */
using UnityEngine;

public class UtilGame
{
    private static Vector2 screenWordSize = new Vector2(-1, -1);
    public static Vector2 getPositionTouch()
    {
        return getPositionTouch(Input.mousePosition);        
    }
    public static Vector2 getPositionTouch(Vector3 pos)
    {        
        // Using the camera's distance along z as depth maps the point onto the z = 0 plane when
        // the camera sits on the z axis.
        pos.z = Mathf.Abs(Camera.main.transform.position.z);
        return Camera.main.ScreenToWorldPoint(pos);
    }
    public static void ChangeColor(SpriteRenderer[] spriters, Color c)
    {
        foreach (SpriteRenderer spriter in spriters)
        {
            spriter.color = c;
        }
    }

    public static Vector2 getWordScreenSize()
    {
        if (screenWordSize.x == -1)
        {
            // Computed only on the first call, while x is still the -1 marker, as the top-right
            // corner measured from the camera position. Later camera moves or resolution changes
            // are not reflected.
            screenWordSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height));
            screenWordSize.x-= Camera.main.transform.position.x;
            screenWordSize.y-= Camera.main.transform.position.y;
        }
        return screenWordSize;
    }
    
    public static Vector3 getPositionTouchVector3()
    {
        Vector3 pos = Input.mousePosition;        
        pos.z = Mathf.Abs(Camera.main.transform.position.z);
        return Camera.main.ScreenToWorldPoint(pos);
    }
    public static float GetAngleDistance(float angleA, float angleB)
    {
        
        float distance = angleB - angleA;
        // C# % keeps the sign of the dividend: angles 10 and -400 give -410 % 360 = -50, so
        // results lie strictly between -360 and 360.
        distance = distance % 360;        
        return distance;
    }
    public static bool IsPause()
    {
        return Time.timeScale == 0;
    }
    public static void ReloadLvl()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
