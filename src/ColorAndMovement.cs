/*
 * Logs the passed object's name with a fixed suffix; enabling runs nothing.
 */
using UnityEngine;

public class ColorAndMovement : MonoBehaviour {

    private void OnEnable()
    {
    }

	public void ChangePosition (GameObject g) {
        Debug.Log(g.name + "Change Position");
    }
}
