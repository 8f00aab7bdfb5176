/*
 * Spawns falling items at random intervals above one of three lanes. Start works out the lane x
 * positions from the camera's visible width. Update counts time, and when the interval passes,
 * GenTime rerolls the interval, the item, the lane and a 0–99 roll that picks a bomb, a power-up
 * or an ordinary object.
 */
using UnityEngine;

[System.Serializable]
public class Generator : MonoBehaviour
{
	public GameObject[] Objects;
	public GameObject Bomb;
	public int ActualObject;
	public float Interval;
	public float Timer;
	public float MinTime = 0.5f;
	public float MaxTime = 1;
	public Vector2 InstaPos;
	public float height;
	public float width;
	public Vector2[] InstaPositions;
	public Vector2 LastPos;
	public int OtherGen;
	public GameObject[] PowerUps;

	public virtual void Start()
	{
		height = 2f * Camera.main.orthographicSize;
		width = height * Camera.main.aspect;
		InstaPos.y = transform.position.y;
		// Lanes sit at ±width/2.5; for example, orthographic size 5 and aspect 0.5625 give a width
		// of 5.625 and lanes at -2.25, 0 and 2.25. InstaPositions needs at least three entries.
		InstaPositions[0].x = -width / 2.5f;
		InstaPositions[1].x = 0;
		InstaPositions[2].x = width / 2.5f;
	}

	public virtual void Update()
	{
		Timer += Time.deltaTime;
		if (Timer >= Interval)
		{
			GenTime();
			// A roll of 0–9 spawns a bomb (10%), 10–11 a power-up (2%) and 12–99 an ordinary
			// object (88%).
			if (OtherGen >= 12)
				Instantiate(Objects[ActualObject], InstaPos, Quaternion.identity);
			if (OtherGen >= 0 && OtherGen < 10)
				Instantiate(Bomb, InstaPos, Quaternion.identity);
			if (OtherGen >= 10 && OtherGen < 12)
				Instantiate(PowerUps[Random.Range(0, 4)], InstaPos, Quaternion.identity);
			Timer = 0;
		}
	}

	public virtual void GenTime()
	{
		Interval = Random.Range(MinTime, MaxTime);
		ActualObject = Random.Range(0, UnityScript.Lang.Extensions.get_length(Objects));
		InstaPos = InstaPositions[Random.Range(0, UnityScript.Lang.Extensions.get_length(InstaPositions))];
		OtherGen = Random.Range(0, 100);
		// Repeating the previous lane rerolls everything, so two spawns in a row never share a
		// lane.
		if (LastPos != InstaPos)
			LastPos = InstaPos;
		else
			GenTime();
	}
}
