/*
 * Lets the player drag and fling the skin strip horizontally with the mouse or a touch. Pressing
 * stops all motion and records where the pointer and the strip started. Holding moves the strip by
 * the pointer's offset, and releasing pushes the Rigidbody2D with a force scaled by swipe speed.
 * Every frame the strip is held between -SkinsCount*2+4 and SkinsCount*2. When the strip is slow
 * and not held, Alignment, which Skin calls, eases it so the centred entry moves toward x = 0.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SkinSelector : MonoBehaviour
{
    public float MousePosView;
    public GameObject Skins;
    public float MouseStartPos;
    public float OnDownSkinsPos;
    public float MouseEndPos;
    public float MouseForce;
    public float SlideTimer;
    public Rigidbody2D SkinsRb;
    public GameObject SkinsObject;
    public GameObject MaxLeftSkin;
    public GameObject MaxRightSkin;
    public float MaxLeftPos;
    public float MaxRightPos;
    public int ActualSkin;
    public bool[] bools;
    public int SkinsCount;
    public Skin likeSkin;

    public virtual void Start()
    {
        // Skin 0 is marked unlocked on every start.
        CyreroPrefs.SetInt(RuntimeServices.op_Addition("unlocked", "0"), 1);
        Vector3 startPos = SkinsObject.transform.position;
        // The strip starts at its right limit, so 5 skins put it at x = 10.
        startPos.x = SkinsCount * 2;
        SkinsObject.transform.position = startPos;
        MaxRightPos = MaxRightSkin.transform.position.x;
        MaxLeftPos = MaxLeftSkin.transform.position.x;
    }

    public virtual void Update()
    {
        ActualSkin = CyreroPrefs.GetInt("ActualSkin");
        if (Input.GetMouseButtonDown(0))
        {
            SkinsRb.velocity = Vector2.zero;
            SlideTimer = 0;
            MouseStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            OnDownSkinsPos = Skins.transform.position.x;
        }

        if (Input.GetMouseButton(0))
        {
            var mouseX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            MousePosView = mouseX;

            Vector3 skinsPos = Skins.transform.position;
            // The strip moves against the pointer: with the pointer starting at 1 and the strip at
            // 0, moving the pointer to 3 puts the strip at 1 + 0 - 3 = -2.
            skinsPos.x = MouseStartPos + OnDownSkinsPos - mouseX;
            Skins.transform.position = skinsPos;
            SlideTimer += Time.deltaTime;
        }

        if (Input.GetMouseButtonUp(0))
        {
            MouseEndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            // This is the pointer's travel divided by how long it was held: a swipe of 2 units
            // over 0.5 s gives 4, which applies a force of (-80, 0).
            MouseForce = (-MouseStartPos - -MouseEndPos) / SlideTimer;
            SkinsRb.AddForce(new Vector2(-MouseForce, 0) * 20);
        }

        // The clamp is skipped on the release frame so that the fling force just added is not
        // cancelled.
        if (!(Skins.transform.position.x <= SkinsCount * 2))
            if (!Input.GetMouseButtonUp(0))
            {
                SkinsRb.velocity = Vector2.zero;
                Vector3 rightPos = Skins.transform.position;
                // The strip is pinned 0.05 past the limit, so this check keeps holding it there on
                // later frames.
                rightPos.x = SkinsCount * 2 + 0.05f;
                Skins.transform.position = rightPos;
            }

        if (!(Skins.transform.position.x >= -SkinsCount * 2 + 4))
            if (!Input.GetMouseButtonUp(0))
            {
                SkinsRb.velocity = Vector2.zero;
                Vector3 leftPos = Skins.transform.position;
                leftPos.x = -SkinsCount * 2 + 3.95f;
                Skins.transform.position = leftPos;
            }
    }

    public virtual void Alignment(float pos)
    {
        // Alignment only acts when horizontal speed is under 3 in both directions and the pointer
        // is not held.
        if (!(SkinsRb.velocity.x >= 3))
            if (!(SkinsRb.velocity.x <= -3))
                if (!Input.GetMouseButton(0))
                {
                    SkinsRb.velocity = Vector2.zero;
                    Vector3 alignedPos = Skins.transform.position;
                    // The strip moves by pos * 10 * deltaTime, so an offset of 1 at 60 fps moves
                    // it about 0.17 in that frame, and the steps shrink as the offset shrinks.
                    alignedPos.x = Skins.transform.position.x - pos * Time.deltaTime * 10;
                    Skins.transform.position = alignedPos;
                }
    }

    public virtual void LikeUnlock()
    {
        // Opens an external web page, then records skin 1 as unlocked under "unlocked1", the key
        // Skin reads for number 1.
        Application.OpenURL("https://www.facebook.com/example-game-page/");
        CyreroPrefs.SetInt("unlocked1", 1);
        likeSkin.unlocked = 1;
    }

    public virtual void Main()
    {
    }
}
