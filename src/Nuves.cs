/*
 * The scene's clouds. GetNube hands out a cloud made from the prefab, reusing one that has gone
 * inactive, and puts it just right of the camera's view at a random height within it. ResetList
 * forgets the previous scene's clouds.
 */
using UnityEngine;

public class Nuves
{
    static Pooling pooling;

    public static void ResetList()
    {
        pooling = null;
    }

    public static GameObject GetNube(GameObject nuve)
    {
        if (pooling == null)
            pooling = new Pooling(nuve);
        GameObject nube = pooling.Get();
        Vector2 size = UtilGame.getWordScreenSize();
        nube.transform.position = new Vector2(Camera.main.transform.position.x + size.x + 1, Random.Range(-size.y, size.y));
        return nube;
    }
}
