/*
 * Closes the story and shows the menu by turning StoryParent off and MenuParent on when ClickStory
 * is called.
 */
using System;
using UnityEngine;

[Serializable]
public class StoryButton : MonoBehaviour
{
    public GameObject MenuParent;
    public GameObject StoryParent;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void ClickStory()
    {
        StoryParent.SetActive(false);
        MenuParent.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
