/*
 * Shows a one-time instruction image the first time the score reaches 5. It disables Generator and
 * Manager, sends ActionRem to floating objects, destroys bombs and fades the image in. The second
 * Clicked call re-enables both scripts and fades the image out. The Info pref, saved at once,
 * stops the image from showing on later runs.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Info : MonoBehaviour
{
	public Manager manager;
	public GameObject image;
	public Generator generator;
	public GameObject[] ObjectsToStop;
	public GameObject[] Bombs;
	public bool action;
	public int clickcount;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Info") == 1)
		{
			// If the image was already seen on an earlier run, the component and its image are
			// removed so Update never runs.
			Destroy(this);
			Destroy(image);
		}
	}

	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("Info") == 0 && manager.Score >= 5)
		{
			action = true;
			generator.enabled = false;
			image.SetActive(true);
			manager.enabled = false;
			PlayerPrefs.SetInt("Info", 1);
			PlayerPrefs.Save();
			StopObjects();
		}
		if (action)
			image.GetComponent<Image>().color = Color.Lerp(image.GetComponent<Image>().color, new Color(1, 1, 1, 1), Time.deltaTime * 10);
		else
			image.GetComponent<Image>().color = Color.Lerp(image.GetComponent<Image>().color, new Color(1, 1, 1, 0), Time.deltaTime * 10);
		// The image is deactivated only after the fade-out takes its alpha below 0.1.
		if (!(image.GetComponent<Image>().color.a > 0.1f) && !action)
		{
			image.SetActive(false);
		}
	}

	public virtual void StopObjects()
	{
		ObjectsToStop = GameObject.FindGameObjectsWithTag("ToExplode");
		Bombs = GameObject.FindGameObjectsWithTag("Bomb");
		for (int i = 0;i < ObjectsToStop.Length; i++)
		{
			ObjectsToStop[i].SendMessage("ActionRem");
		}
		for (int i = 0;i < Bombs.Length; i++)
		{
			Destroy(Bombs[i]);
		}
	}

	public virtual void Clicked()
	{
		// clickcount is checked before it is incremented, so the first click does nothing and the
		// second one ends the instructions.
		if (clickcount == 1)
			Endofstory();
		clickcount++;
	}

	public virtual void Endofstory()
	{
		action = false;
		generator.enabled = true;
		manager.enabled = true;
	}
}
