/*
 * Shows a message in a dialog panel and later hides it along with any extra objects registered
 * when it was shown. Each ShowInformation overload sets the text and activates the panel, and
 * HideDialoges deactivates the panel and the stored extra objects, then resets them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InfoDialoge : MonoBehaviour
{
    public Text infoText;
    public GameObject infoDialogeMenu;

    [SerializeField]GameObject extraDialogeToHide;

    [SerializeField]List<GameObject> extraDialogesToHide;



    public void ShowInformation(string msg)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);

    }

    public void ShowInformation(string msg , GameObject extraObj)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);
        // Replaces any object stored by an earlier call that has not been hidden yet.
        extraDialogeToHide = extraObj;
    }

    public void ShowInformation(string msg, List<GameObject> extraObjs)
    {
        infoText.text = msg;
        infoDialogeMenu.SetActive(true);
        extraDialogesToHide = extraObjs;
    }

    public void HideDialoges()
    {
        infoDialogeMenu.SetActive(false);

        if ( extraDialogeToHide != null)
            extraDialogeToHide.SetActive(false);

        if (extraDialogesToHide.Count > 0)
        {

            foreach (GameObject obj in extraDialogesToHide)
                obj.SetActive(false);
        }

        extraDialogeToHide = null;
        // Clear empties the list the caller passed in, because the field holds that same
        // reference.
        extraDialogesToHide.Clear();
    }


   



}
