/*
 * Loads the scene at build index 1 as soon as this object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class StartScene : MonoBehaviour
{
    public virtual void Start()
    {
        Application.LoadLevel(1);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
