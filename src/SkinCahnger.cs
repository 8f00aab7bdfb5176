/*
 * Dresses the character when the scene starts, using the skin index saved under "ActualSkin". One
 * sprite for each body part is chosen from parallel arrays by that index, so every array needs an
 * entry at every index that can be saved. Skins 4 and 5 also show a coat overlay.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinCahnger : MonoBehaviour
{
    public SpriteRenderer Coat;
    public Sprite[] Coats;
    public int ActualSkin;
    public SpriteRenderer Head;
    public SpriteRenderer Anvil;
    public SpriteRenderer Body;
    public SpriteRenderer Hands;
    public SpriteRenderer LeftLeg;
    public SpriteRenderer RightLeg;
    public Sprite[] Heads;
    public Sprite[] Anvils;
    public Sprite[] Bodys;
    public Sprite[] Handss;
    public Sprite[] LeftLegs;
    public Sprite[] RightLegs;

    public virtual void Start()
    {
        ActualSkin = CyreroPrefs.GetInt("ActualSkin");
        // The coat is shown opaque only for skins 4 and 5; for every other skin it is hidden with
        // alpha 0.
        if (ActualSkin == 4 || ActualSkin == 5)
            Coat.color = new Color(1, 1, 1, 1);
        else
            Coat.color = new Color(1, 1, 1, 0);
        if (ActualSkin == 4)
        {
            Coat.sprite = Coats[0];
            // With skin 4 the hands draw behind the coat at order -2; every other skin draws them
            // in front at 2.
            Hands.sortingOrder = -2;
        }
        else
        {
            Hands.sortingOrder = 2;
        }

        if (ActualSkin == 5)
            Coat.sprite = Coats[1];
        // When nothing has been saved, GetInt returns 0, so the first entry of each array is used.
        Head.sprite = Heads[ActualSkin];
        Anvil.sprite = Anvils[ActualSkin];
        Body.sprite = Bodys[ActualSkin];
        Hands.sprite = Handss[ActualSkin];
        LeftLeg.sprite = LeftLegs[ActualSkin];
        RightLeg.sprite = RightLegs[ActualSkin];
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
