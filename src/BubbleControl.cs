/*
 * When it starts, moves the object to a random x from -50 to 49, with y -80 and z 0.
 */
using UnityEngine;

public class BubbleControl : MonoBehaviour {
    public static BubbleControl instance = null;
    float x, y, z;
    Vector3 pos;

    void Start() {
        // The integer overload of Random.Range excludes its upper bound, so 50 is never chosen.
        x = Random.Range(-50, 50);
        y = -80;
        z = 0;
        pos = new Vector3(x, y, z);
        transform.position = pos;
    }
}
