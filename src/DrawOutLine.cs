using UnityEngine;

/** 
 *  This script draws a debug cube in the Scene view while the object is selected.
 * 
 */

public class DrawOutLine : MonoBehaviour {
    private void OnDrawGizmosSelected()
    {
        // Alpha 0.5 gives a half-transparent red cube, 0.3 units wide.
        Gizmos.color = new Color(1, 0, 0, .5F);
        Gizmos.DrawCube(transform.position, new Vector3(.3f, .3f, .3f));
    }
}
