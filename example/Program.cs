// The host, in the engine's place: builds the scene, then runs the commands typed, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

static class Program
{
    static TouchHold hold;
    static UnlockingSeason season;

    /// <summary>
    /// With pivot 0.5, the 200 by 200 local rect runs from -100 to 100 on each axis around (540,
    /// 300), where a released handle is expected back.
    /// </summary>
    static RectTransform Handle()
    {
        var r = new GameObject().AddComponent<RectTransform>();
        r.sizeDelta = new Vector2(200, 200);
        r.pivot = new Vector2(0.5f, 0.5f);
        r.position = new Vector2(540, 300);
        return r;
    }

    static void Build()
    {
        new GameObject().AddComponent<Camera>();
        hold = Handle().gameObject.AddComponent<TouchHold>();
        hold.cube = new GameObject();
        hold.cube.transform.position = new Vector3(0.05f, 0, 0);
        hold.rectReference = Handle();
        season = new GameObject().AddComponent<UnlockingSeason>();
        season.lockedImage = new GameObject();
        season.lockedImage2 = new GameObject();
        season.starsUnlocked1 = 10;
        season.starsUnlocked = 20;
        // Build runs again after each load, so every load adds another controller, and the printed
        // count shows how many remain in the scene.
        new GameObject().AddComponent<UnityAdsController>();
    }

    /// <summary>
    /// An active lock image means the season is still locked.
    /// </summary>
    static string State(GameObject image) => image.activeSelf ? "locked" : "open";

    static void Main()
    {
        Build();
        string line;
        // ReadLine gives null at the end of input. Every line, blank or unknown ones included,
        // still prints one status line, since the switch has no default.
        while ((line = Console.ReadLine()) != null)
        {
            var a = line.Split(' ');
            PointerEventData Touch()
            {
                // Setting Input.mousePosition too keeps the global pointer and the event at the
                // same point.
                Input.mousePosition = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
                return new PointerEventData { position = Input.mousePosition };
            }
            switch (a[0])
            {
                case "pref": PlayerPrefs.SetInt(a[1], int.Parse(a[2])); break;
                // Load removes every object not marked by DontDestroyOnLoad, then Build
                // repopulates the scene and repoints hold and season at the new objects.
                case "load": GameObject.LoadScene(); Build(); break;
                case "frame": GameObject.Frame(); break;
                case "down": hold.OnPointerDown(Touch()); break;
                case "drag": hold.OnDrag(Touch()); break;
                case "up": hold.OnPointerUp(Touch()); break;
                case "rewarded": UnityAdsController.instance.showRewardedVideo(); break;
                // The word must name a ShowResult member, or Enum.Parse throws.
                case "close": Advertisement.Close(Enum.Parse<ShowResult>(a[1])); break;
            }
            var h = hold.GetComponent<RectTransform>();
            // The tests split output after each "controllers N", so the status line must end with
            // that count.
            Console.WriteLine($"handle {h.position.x},{h.position.y} pivot {h.pivot.x},{h.pivot.y} cube {hold.cube.transform.localPosition.x}"
                + $" | seasons {State(season.lockedImage)},{State(season.lockedImage2)} | ad {(Advertisement.isShowing ? "showing" : "none")} timeScale {Time.timeScale}"
                + $" | coins {PlayerPrefs.GetInt("TotalCoins")} ShowUnity {PlayerPrefs.GetInt("ShowUnity")} | controllers {GameObject.scene.Count(g => g.GetComponent<UnityAdsController>() != null)}");
        }
    }
}
