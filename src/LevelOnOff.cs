/*
 * Switches an episode UI between two layouts and eases the first episode panel between two
 * anchored positions. Clicked flips check and sets which episodes and level are shown. Update then
 * pulls Episodes[0] toward episode1Temp while check is true and toward T otherwise.
 */
using UnityEngine;

public class LevelOnOff : MonoBehaviour
{
    public float currentTime ;
    public float TimeOfTravel= 5;
    public float normalizedValue ;
    public RectTransform[] Episodes;
    public GameObject[] level;
    public RectTransform episode1Temp;
    public RectTransform T;
    public bool check = false;
    public bool updateCheck;
    public float speed;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(check)
        {
            // Lerp(a, b, t) lands at a + (b - a) * t. So t = 0 snaps the panel to the target, t =
            // 1 leaves it where it is, and t = 0.25 closes 75% of the remaining gap each frame.
            Episodes[0].anchoredPosition = Vector3.Lerp(episode1Temp.anchoredPosition, Episodes[0].anchoredPosition, normalizedValue);

        }  


        if (check == false)
        {
             Episodes[0].anchoredPosition = Vector3.Lerp(T.anchoredPosition,  Episodes[0].anchoredPosition, normalizedValue);
          

        }


      
    }


    void LerpObject()
    {
        if (currentTime <= TimeOfTravel)
        {
            currentTime += Time.deltaTime;
            // After 2.5 seconds with TimeOfTravel 5 this gives 0.5, and once currentTime passes
            // TimeOfTravel the branch stops running.
            normalizedValue = currentTime / TimeOfTravel;
            Episodes[0].anchoredPosition = Vector3.Lerp(Episodes[0].anchoredPosition, episode1Temp.anchoredPosition, normalizedValue);


        }

    }
    void BackLerpObject()
    {
        if (currentTime <= TimeOfTravel)
        {
            currentTime += Time.deltaTime;
            normalizedValue = currentTime / TimeOfTravel;
            Episodes[0].anchoredPosition = Vector3.Lerp(Episodes[0].anchoredPosition, episode1Temp.anchoredPosition, normalizedValue);


        }

    }


    public void Clicked()
    {
        if(check == true)
        {

            level[0].SetActive(false);
            Episodes[0].gameObject.SetActive(true);
            Episodes[1].gameObject.SetActive(true);
            Episodes[2].gameObject.SetActive(true);

            check = false;
           

        }
      else  if(check == false)
        {
            // Opening a level hides the second and third episodes, leaving only the first shown.
            level[0].SetActive(true);
            Episodes[0].gameObject.SetActive(true);
            Episodes[1].gameObject.SetActive(false);
            Episodes[2].gameObject.SetActive(false);
            check = true;

        }


    }
}
