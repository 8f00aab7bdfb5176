/*
 * Randomly picks a background and a weather state, then eases the visuals toward them every frame.
 * WeatherGen runs BackgroundGen first, so the snow check sees the new BGN. It then rolls rain,
 * snow or clear, and Rain or Snow spawn the effect instance. Update reads BGN, isRaining,
 * isSnowing and BGAnim each frame. From these it scales the sun, fades the rain and snow overlays,
 * and crossfades the background sprite.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RainController : MonoBehaviour
{
	/// <summary>
	/// Last roll from WeatherGen: 0 is rain, 1 is snow, and 2 or higher is clear. A snow roll on
	/// background 2 is turned into 2.
	/// </summary>
	public int Weather;

	public GameObject RainEffect;

	public GameObject SnowEffect;

	public GameObject EffectSnow;

	public GameObject EffectRain;

	public GameObject RainSound;

	public bool isRaining;

	public bool isSnowing;

	public GameObject ActuRainEffect;

	public GameObject ActuSnowEffect;

	public SpriteRenderer BackgroundObject;

	public Sprite[] Backgrounds;

	public string[] BGNames;

	public Sprite[] Snows;

	public Sprite[] Rains;

	public int BGN;

	public int BGMax;

	public GameObject[] Components;

	public bool BGAnim;

	public SpriteRenderer AnimBG;

	/// <summary>
	/// Stays false until the first BackgroundGen call, which only sets it, so backgrounds start
	/// changing from the second call.
	/// </summary>
	public bool startone;

	public GameObject Sun;

	public RainController()
	{
		BGMax = 1;
	}

	public virtual void Start()
	{
		WeatherGen();
	}

	public virtual void Update()
	{
		// Background 2 never keeps snow: any snow effect is destroyed and the overlay fades out
		// every frame.
		if (BGN == 2)
		{
			if (ActuSnowEffect != null)
			{
				Destroy(ActuSnowEffect);
			}
			isSnowing = false;
			Sun.transform.localScale = Vector3.Lerp(Sun.transform.localScale, new Vector2(1.23f, 1.23f), Time.deltaTime * 2);
		}
		// The sun eases toward a scale set by the background: 1.23 on 2, 0.7 on 1 and 0.85
		// otherwise. At 60 fps, deltaTime*2 closes about 3% of the gap per frame.
		if (BGN != 2 && BGN != 1)
		{
			Sun.transform.localScale = Vector3.Lerp(Sun.transform.localScale, new Vector2(0.85f, 0.85f), Time.deltaTime * 2);
		}
		if (BGN == 1)
		{
			Sun.transform.localScale = Vector3.Lerp(Sun.transform.localScale, new Vector2(0.7f, 0.7f), Time.deltaTime * 2);
		}
		if (isRaining)
		{
			EffectRain.GetComponent<SpriteRenderer>().color = Color.Lerp(EffectRain.GetComponent<SpriteRenderer>().color, new Color(1, 1, 1, 1), Time.deltaTime * 5);
		}
		else
		{
			EffectRain.GetComponent<SpriteRenderer>().color = Color.Lerp(EffectRain.GetComponent<SpriteRenderer>().color, new Color(1, 1, 1, 0), Time.deltaTime * 5);
		}
		if (isSnowing)
		{
			EffectSnow.GetComponent<SpriteRenderer>().color = Color.Lerp(EffectSnow.GetComponent<SpriteRenderer>().color, new Color(1, 1, 1, 1), Time.deltaTime * 5);
		}
		else
		{
			EffectSnow.GetComponent<SpriteRenderer>().color = Color.Lerp(EffectSnow.GetComponent<SpriteRenderer>().color, new Color(1, 1, 1, 0), Time.deltaTime * 5);
		}
		// AnimBG fades in over the hidden BackgroundObject. Once it reads fully opaque, its sprite
		// is copied to BackgroundObject and AnimBG is made clear.
		if (BGAnim)
		{
			AnimBG.color = Color.Lerp(AnimBG.color, new Color(1, 1, 1, 1), Time.deltaTime * 4);
			BackgroundObject.color = new Color(1, 1, 1, 0);
			if (AnimBG.color == new Color(1, 1, 1, 1))
			{
				BackgroundObject.sprite = Backgrounds[BGN];
				AnimBG.color = new Color(1, 1, 1, 0);
				BackgroundObject.color = new Color(1, 1, 1, 1);
				BGAnim = false;
			}
		}
	}

	public virtual void WeatherGen()
	{
		BackgroundGen();
		// The top bound is exclusive, giving 0 to 3, so clear sky comes up on two of four rolls.
		Weather = UnityEngine.Random.Range(0, 4);
		if (Weather == 0)
		{
			Rain();
		}
		if (Weather == 1)
		{
			if (BGN != 2)
			{
				Snow();
			}
			else
			{
				Weather = 2;
			}
		}
		if (Weather >= 2)
		{
			RainSound.SetActive(false);
			isRaining = false;
			isSnowing = false;
			Destroy(ActuRainEffect);
			Destroy(ActuSnowEffect);
		}
	}

	public virtual void Rain()
	{
		isRaining = true;
		isSnowing = false;
		ActuRainEffect = (GameObject)Instantiate(RainEffect, new Vector2(0, 0), Quaternion.identity);
		RainSound.SetActive(true);
		EffectRain.SetActive(true);
		Destroy(ActuSnowEffect);
	}

	public virtual void Snow()
	{
		isSnowing = true;
		isRaining = false;
		ActuSnowEffect = (GameObject)Instantiate(SnowEffect, new Vector2(0, 12), Quaternion.identity);
		EffectSnow.SetActive(true);
		RainSound.SetActive(true);
		Destroy(ActuRainEffect);
	}

	public virtual void BackgroundGen()
	{
		if (startone)
		{
			// BGN also indexes Snows, Rains and Components, which therefore need at least
			// Backgrounds.Length entries.
			BGN = UnityEngine.Random.Range(0, Backgrounds.Length);
			EffectSnow.GetComponent<SpriteRenderer>().sprite = Snows[BGN];
			EffectRain.GetComponent<SpriteRenderer>().sprite = Rains[BGN];
			AnimBG.sprite = Backgrounds[BGN];
			BGAnim = true;
			// Entries are compared by reference: any entry equal to Components[BGN] is turned on,
			// the rest off, and null slots are skipped.
			for (int i = 0; i < Components.Length; i++)
			{
				if (Components[i] != Components[BGN] && Components[i] != null)
				{
					Components[i].SetActive(false);
				}
				if (Components[i] == Components[BGN] && Components[i] != null)
				{
					Components[i].SetActive(true);
				}
			}
		}
		else
		{
			startone = true;
		}
	}

	public virtual Sprite GetBG(int num)
	{
		return Resources.Load(BGNames[num]) as Sprite;
	}
}
