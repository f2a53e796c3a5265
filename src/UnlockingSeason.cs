/*
 * Hides two lock images at start once the saved TotalStars reaches each image's threshold; a
 * missing TotalStars reads as 0, so then only thresholds of 0 or less unlock.
 */
using UnityEngine;

public class UnlockingSeason : MonoBehaviour
{
    public GameObject lockedImage;
    public GameObject lockedImage2;

    public int starsUnlocked1;
    public int starsUnlocked;

    // Use this for initialization
    void Start()
    {
      
        if(PlayerPrefs.GetInt("TotalStars") >= starsUnlocked1)
        {
            lockedImage.SetActive(false);
        }

        if (PlayerPrefs.GetInt("TotalStars") >= starsUnlocked)
        {
            lockedImage2.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
