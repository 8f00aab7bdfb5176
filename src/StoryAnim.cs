/*
 * Plays a story slideshow once Run is called. The current image fades in while shrinking from an
 * enlarged scale down to 1, and the previous image fades out. Once the current image reaches scale
 * 1, a 4-second timer moves AcImg to the next image, stopping at index 3. Start also writes a
 * random 30-letter string straight to PlayerPrefs.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class StoryAnim : MonoBehaviour
{
    public Image[] Images;
    public GameObject[] ImageObjects;
    public int AcImg;
    public bool isTiming;
    public float Tmr;
    public bool started;

    public virtual void Start()
    {
        GenPass();
        for (var i = 0; i < Images.Length; i++)
        {
            // Starting alpha is below zero, so the fade-in only becomes visible after the Lerp has
            // climbed back past 0.
            Images[i].color = new Color(1, 1, 1, -5);
            // The first three images grow to three times their scale (s + 2s) so they can shrink
            // into place.
            if (i < 3)
                ImageObjects[i].transform.localScale = ImageObjects[i].transform.localScale +
                                                       (Vector3)new Vector2(ImageObjects[i].transform.localScale.x * 2,
                                                           ImageObjects[i].transform.localScale.y * 2);
        }
    }

    public virtual void Update()
    {
        if (started)
        {
            if (AcImg != 0)
                Images[AcImg - 1].color = Color.Lerp(Images[AcImg - 1].color, new Color(1, 1, 1, 0), Time.deltaTime * 3);
            Images[AcImg].color = Color.Lerp(Images[AcImg].color, new Color(1, 1, 1, 1), Time.deltaTime * 3);
            // Scale drops by 4 units per second (0.5 × 8) until it reaches 1 or less.
            if (!(ImageObjects[AcImg].transform.localScale.x <= 1))
                ImageObjects[AcImg].transform.localScale = ImageObjects[AcImg].transform.localScale -
                                                           (Vector3)(new Vector2(0.5f, 0.5f) * (Time.deltaTime * 8));
            else
            {
                // Image 3 keeps whatever scale it stopped at just below 1; the others snap to
                // exactly 1.
                if (AcImg != 3)
                    ImageObjects[AcImg].transform.localScale = new Vector2(1, 1);
                // isTiming is set again on every frame the image stays at scale 1.
                Timer();
            }

            // AcImg never goes past 3, so Images and ImageObjects need at least 4 entries.
            if (isTiming && AcImg < 3)
            {
                Tmr += Time.deltaTime;
                if (!(Tmr < 4))
                {
                    AcImg++;
                    Tmr = 0;
                    isTiming = false;
                }
            }
        }
    }

    public virtual void Timer()
    {
        isTiming = true;
    }

    public virtual void Run()
    {
        started = true;
    }

    public virtual void GenPass()
    {
        var chars = CyreroPrefs.alphabet;
        string s = null;
        for (var i = 0; i < 30; i++)
            s = RuntimeServices.op_Addition(s, chars[UnityEngine.Random.Range(0, chars.Length)]);

        // This string is written with plain PlayerPrefs, not CyreroPrefs, so it is stored
        // unencrypted.
        PlayerPrefs.SetString("drowssap", s);
        PlayerPrefs.Save();
    }

    public virtual void Main()
    {
    }
}
