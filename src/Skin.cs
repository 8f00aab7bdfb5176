/*
 * Drives one entry in a horizontally scrolling skin carousel. Each frame it dims itself if it is
 * locked or SkinCS is set, and shrinks as it moves away from x = 0. While it is within 2 units of
 * the centre, it reports its offset to cam through "Alignment" and, if unlocked, saves its number
 * as "ActualSkin". Its unlock state is read and written under the key "unlocked" plus its number,
 * and Unlock pays for it out of "Money".
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class Skin : MonoBehaviour
{
    public int number;
    public int cost = 2000;
    public int unlocked;
    public GameObject cam;
    public SkinSelector SkinScript;
    public float height;
    public float width;
    public bool Debug;
    public bool SkinCS;
    public GameObject[] AllSkins;
    public float farthest;
    public GameObject farthestObject;
    public float distancepos;

    public virtual void Start()
    {
        // The full visible height of an orthographic camera is twice its orthographicSize.
        height = 2 * Camera.main.orthographicSize;
        width = height * Camera.main.aspect;
        // Every object tagged "Skin" is appended to whatever entries were already set in the
        // inspector.
        AllSkins =
            (GameObject[])RuntimeServices.AddArrays(typeof(GameObject), AllSkins,
                GameObject.FindGameObjectsWithTag("Skin"));
        // A value of 1 set in the inspector skips the saved lookup.
        if (unlocked != 1)
            unlocked = CyreroPrefs.GetInt(RuntimeServices.op_Addition("unlocked", number.ToString()));
    }

    public virtual void Update()
    {
        if (unlocked == 0 || SkinCS)
            gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.4f);
        else
            gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // Scale is 1 - |x| / 8, so x = 2 gives 0.75 and x = -4 gives 0.5.
        if (!(gameObject.transform.position.x < 0))
            gameObject.transform.localScale = new Vector2(1 - gameObject.transform.position.x / 8,
                1 - gameObject.transform.position.x / 8);
        else
            gameObject.transform.localScale = new Vector2(1 + gameObject.transform.position.x / 8,
                1 + gameObject.transform.position.x / 8);


        Vector3 scale = gameObject.transform.localScale;
        // Clamping to 0.5 keeps far entries visible instead of shrinking to zero or flipping past
        // |x| = 8.
        scale.x = Mathf.Max(gameObject.transform.localScale.x, 0.5f);
        gameObject.transform.localScale = scale;

        Vector3 scaleAfter = gameObject.transform.localScale;
        // y copies the clamped x so the scale stays uniform.
        scaleAfter.y = Mathf.Max(gameObject.transform.localScale.x, 0.5f);
        gameObject.transform.localScale = scaleAfter;
        // Only an entry strictly inside (-2, 2) acts as the centred one.
        if (!(gameObject.transform.position.x <= -2))
            if (!(gameObject.transform.position.x >= 2))
            {
                // SendMessage calls any method named Alignment on cam's components, passing this
                // entry's offset from the centre.
                cam.SendMessage("Alignment", gameObject.transform.position.x);

                if (!SkinCS && unlocked >= 1)
                {
                    // This is saved every frame for as long as the entry stays centred.
                    CyreroPrefs.SetInt("ActualSkin", number);
                    PlayerPrefs.Save();
                }
            }
    }

    public virtual void FindFarthest()
    {
        for (var i = 0; i < AllSkins.Length; i++)
        {
            var d = Vector2.Distance(transform.position, AllSkins[i].transform.position);
            if (!(d <= farthest))
            {
                distancepos = d;
                farthest = i;
                farthestObject = AllSkins[i];
            }
        }
    }

    public virtual void Unlock()
    {
        // Money must be strictly greater than cost, so 2000 Money with a cost of 2000 buys
        // nothing.
        if (CyreroPrefs.GetInt("Money") > cost && unlocked == 0)
        {
            CyreroPrefs.SetInt("Money", CyreroPrefs.GetInt("Money") - cost);
            unlocked = 1;
            // This is the same key that Start reads, so the unlock persists across scenes.
            CyreroPrefs.SetInt(RuntimeServices.op_Addition("unlocked", number.ToString()), 1);
        }
    }

    public virtual void Main()
    {
    }
}
