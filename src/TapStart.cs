/*
 * Pairs two tap zones that reference each other through OtherTap. Each zone sets its Count to 1
 * when tapped, and once both counts add up to 2, the first zone to notice activates Generator and
 * removes its own component.
 */
using System;
using UnityEngine;

[Serializable]
public class TapStart : MonoBehaviour
{
    public int TapCount;
    public TapStart OtherTap;
    public int Count;
    public GameObject Generator;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Tapping the same zone again leaves its Count at 1, so one zone alone can never reach 2;
        // OtherTap must be assigned.
        TapCount = Count + OtherTap.Count;
        if (TapCount >= 2)
        {
            Generator.SetActive(true);
            Destroy(this);
        }
    }

    public virtual void AddCount()
    {
        // Asks the components on this object to run FadeOutFunction before the tap is counted.
        SendMessage("FadeOutFunction");
        Count = 1;
    }

    public virtual void Main()
    {
    }
}
