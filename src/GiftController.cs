/*
 * Counts race time once a second, shows it as mm:ss, keeps audio muted for the opening seconds,
 * switches headlights from a UI button, and turns collisions into level completion, score or
 * failure. The seconds and minutes counters updated by Timer feed both the volume check in Update
 * and the score in OnCollisionEnter. Outcomes are reported through static flags on GamePlayValues,
 * and the score is stored in PlayerPrefs.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class GiftController : MonoBehaviour {

	public AudioClip brake;
	public AudioClip engineOn;
	public AudioClip engineOff;

	public static bool braked;
	private AudioSource audio;

	public Button headlights;
	private GameObject gift;
	bool GiftGrabbed;

	public Light BacklightLeft,BacklightRight;
	public Light HeadlightLeft,HeadlightRight;

	/// <summary>
	/// Headlights are treated as on at start, so the first button press turns them off.
	/// </summary>
	bool ON=true;

	 public int lightFactor = 4;

	public Text timeText;
	int time;
	int minutes;

	bool planeFirstTime;

	void Start()
	{
		audio = GetComponent <AudioSource> ();

		// Timer first runs one second after Start, then every second.
		InvokeRepeating("Timer",1f,1f);


		headlights.onClick.AddListener(() =>
		{
			TurnOnandOff ();
		});

		AudioListener.volume = 0;
	}

	void Timer()
	{
		// Seconds roll over from 59 to 0 and carry into minutes, so 0:59 becomes "01:00".
		if(time.Equals(59))
		{
			time = 0;
			minutes++;
		}else{
			time++;
		}

		if(time<10 && minutes <10)
		{
			timeText.text = ("0" + minutes.ToString() + ":0" + time.ToString());

		}else if(time>=10 && minutes <10)
		{
			timeText.text = ("0" + minutes.ToString() + ":" + time.ToString());

		}else if(minutes >=10)
		{
			// From ten minutes on, only the seconds are zero-padded, giving for example "12:05".
			timeText.text = (minutes.ToString() + ":" + time.ToString("00"));
		}
	
	}

	float ULerp(float from,float to, float value)
	{
		// Linear interpolation: ULerp(2, 6, 0.25) gives 0.75*2 + 0.25*6 = 3, and UInverseLerp(2,
		// 6, 3) gives back 0.25.
		return (1.0f - value) * from + value * to;
	
	}
	float UInverseLerp(float from , float to , float value)
	{
		return (value - from)/(to - from);
	}
		
	void Update()
	{
		// Sound stays muted for the first three timer ticks of the race.
		if(time<3 && minutes<1)
		{
			AudioListener.volume = 0f;
		}else{
			AudioListener.volume = 0.5f;
		}
		if(Input.GetButton("Jump")) 
		{
		}
		else if(Input.GetAxis("Vertical") < 0) 
		{
		}	
	}



	void OnCollisionEnter (Collision collision) 
	{
		
		// Debug-draw all contact points and normals
		foreach (ContactPoint contact in collision.contacts) {	
			Debug.DrawRay (contact.point, contact.normal, Color.white);
		}
		if(collision.collider.tag.Equals("FinalDestination"))
		{
			Debug.Log ("Final Destination !!");
			gift = collision.collider.gameObject;
			GiftGrabbed = true;
			int levelNumber = PlayerPrefs.GetInt ("levelNumber");
			Debug.Log (gift.name);
			Debug.Log ("level no " +levelNumber);
			if(gift.name == "FinalDestination_end")
			{
				// Odd levels finish at the "_end" marker and even levels finish at the "_start"
				// marker.
				if(levelNumber==1 || levelNumber==3 || levelNumber==5 || levelNumber==7 || levelNumber==9)
				{
					GamePlayValues.islevelCompleted = true;

					if(minutes>0)
					{
						// Faster finishes score more, and the division is integer: level 2 at 1:30
						// gives 400000/270 = 1481 points added.
						int sum = (minutes*180) + ((time)*3);
						int y  = PlayerPrefs.GetInt ("GameScore");
						PlayerPrefs.SetInt ("GameScore", y+PlayerPrefs.GetInt ("levelNumber")*200000/(sum));

					}else{
						// For example, level 3 finished in 20 seconds gives 600000/60 = 10000
						// points added.
						int sum = (time)*3;
						int y  = PlayerPrefs.GetInt ("GameScore");
						PlayerPrefs.SetInt ("GameScore", y+PlayerPrefs.GetInt ("levelNumber")*200000/(sum));
					}
				}
			}else if(gift.name == "FinalDestination_start")
			{
				if(levelNumber==2 || levelNumber==4 || levelNumber==6 || levelNumber==8 || levelNumber==10)
				{
					GamePlayValues.islevelCompleted = true;

					if(minutes>0)
					{
						int sum = (minutes*180) + ((time)*3);
						int y  = PlayerPrefs.GetInt ("GameScore");
						PlayerPrefs.SetInt ("GameScore", y+PlayerPrefs.GetInt ("levelNumber")*200000/(sum));

					}else{
						int sum = (time)*3;
						int y  = PlayerPrefs.GetInt ("GameScore");
						PlayerPrefs.SetInt ("GameScore", y+PlayerPrefs.GetInt ("levelNumber")*200000/(sum));
					}

				}
			}
		}
		if(collision.collider.name.Equals("block")) 
		{
			GamePlayValues.isLevelFailed = true;

		}
		if(collision.collider.name.Equals("Road") || collision.collider.name.Equals("Road1")) 
		{
			// Once the car has touched a road, hitting an obstacle in the next check fails the
			// level.
			planeFirstTime = true;
		}
		if(collision.collider.name.Equals("block")||collision.collider.name.Equals("FirstRock") || collision.collider.name.Equals("SecondRock") ||collision.collider.name.Equals("ThirdRock") || collision.collider.name.Equals("DestinationBelow") || collision.collider.name.Equals("Plane"))
		{
			if (planeFirstTime) {
				GamePlayValues.isLevelFailed = true;
			}
		}

	}
		
	public void TurnOnandOff()
	{
		if(ON)
		{
			HeadlightLeft.enabled = false;
			HeadlightRight.enabled = false;
			ON = false;
		}else{
			HeadlightLeft.enabled = true;
			HeadlightRight.enabled = true;
			ON = true;
		}
	}
}
