/*
 * Turns mouse or touch input into gameplay actions. A press records its start point; on release
 * the drag is sorted by angle into left, right, up or down. The swipe then updates the matching
 * mission counter and calls PlayerScript. A second press within 0.2 s uses a full coin bar for a
 * random power. Setting startCount runs a one-second 3-2-1 countdown that blocks input and then
 * resumes play.
 */
using System;
using UnityEngine;

public class SwipeControl: MonoBehaviour {

	public static SwipeControl instance;
	public float maxTimeToConsiderSwipe=1f;
	public float minDistanceToConsiderSwipe = 0.5f;
	/// <summary>
	/// Game.SaveGame sets this so the first release after resuming is skipped instead of being read
	/// as a swipe.
	/// </summary>
	internal bool fromSaveMe;

	private float touchStartingTime;
	private float touchEndingTime;

	internal Vector2 touchStartingPos;
	internal Vector2 touchEndingPos;

	float delay=0.2f;
	bool one_click = false;
	bool timer_running=false;

	float timer_for_double_click;

    internal bool startCount;
    private bool isCounting;
    private int counter=3;

    // Use this for initialization
    void Start () {
		if (instance == null) {
			instance = this;
		}
	}

    /// <summary>
    /// Shows 3, 2 and 1 on successive calls. The fourth call clears the text, restores timeScale 1
    /// and Playing, and resets counter for the next resume.
    /// </summary>
    void Counting()
    {
        if(counter == 0)
        {
            Debug.Log("counter == 0");
            GamePlayGUI.instance.resumeCounter.text = string.Empty;
            Time.timeScale = 1;
            isCounting = false;
            Game.gameState = Game.GameState.Playing;
            PlayerAnimationController.instance.GetComponent<Animation>().enabled = true;
			// The run animation is queued only when no power is active, so power clips are left
			// playing.
			if (!PlayerPowerManager.instance.inPowerUpMode) {
				PlayerAnimationController.instance.Invoke ("PlayRunAnimation", 0.3f);
			}
				
			counter = 3;
            CancelInvoke("Counting");
        }
        else
        {
            Debug.Log("counter == 0 : " + counter);
            GamePlayGUI.instance.resumeCounter.text = "" + counter;
            counter--;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (startCount)
        {
            startCount = false;
            isCounting = true;
            InvokeRepeating("Counting",0f,1f);
            return;
        }
        
        if (Input.GetMouseButtonDown(0) && !isCounting)
        {	
			// A second press within delay seconds of the first counts as a double tap and never
			// reaches OnMouseDown1.
			if (!one_click) 
			{
				one_click = true;
				timer_for_double_click = Time.time; 
				OnMouseDown1 ();
			}else{
	 			one_click = false;
				if (GamePlayGUI.instance.coinFillBar.fillAmount >= 1) {
					print ("RandomPowerUpGenerated");
					GamePlayGUI.instance.currentFillBarCount = 0;
					GamePlayGUI.instance.coinFillBar.fillAmount = 0;
					GamePlayGUI.instance.imageBlink = false;
					GamePlayGUI.instance.check = false;
					// Range(0, 5) yields 0 to 4. While the jetpack is on, case 0 gives a coin
					// doubler instead of a magnet.
					switch (UnityEngine.Random.Range (0, 5)) {
					case 0:
						if (!PlayerPowerManager.instance.isJetpackEnabled) {
							PlayerPowerManager.instance.EnableMagnet ();
						} else {
							PlayerPowerManager.instance.EnableCoinDoubler ();
						}
						break;
					case 1:
						PlayerPowerManager.instance.EnableJetPack ();
						break;
					case 2:
						PlayerPowerManager.instance.EnableShield ();
						break;
					case 3:
						PlayerPowerManager.instance.EnableCoinDoubler ();
						break;
					case 4:
						PlayerPowerManager.instance.Enable2xMultiplier ();
						break;
					}
				}
			}
		}
        else if (Input.GetMouseButtonUp(0) && !isCounting)
        {	
				OnMouseUp1 ();
        }
		if (one_click)
        {	
			if ((Time.time - timer_for_double_click) > delay) 
			{ 
				one_click = false; 
			} 
		}
	}
		

	void OnMouseDown1()
	{
        if (Game.gameState != Game.GameState.Playing)
			return;
		touchStartingTime = Time.time;
		touchStartingPos = Input.mousePosition;

    }

	void OnMouseUp1()
	{
		if (fromSaveMe) {
			fromSaveMe = false;
			return;
		}
		if (Game.gameState != Game.GameState.Playing)
			return;

		touchEndingPos = Input.mousePosition;
		touchEndingTime = Time.time;


		float distBetweenTouches = Vector2.Distance (touchStartingPos,touchEndingPos);

		if (distBetweenTouches < 20f){
			return;
		}

		Vector2 dirTouch = touchEndingPos - touchStartingPos;
		// angle is measured from the left direction, from 0 to 180, so 0 is leftward and 180
		// rightward; the y test splits up from down. A drag of (0, 100) gives 90 and goes Up, and
		// (10, -100) gives about 96 and goes Down.
		float angle = Vector2.Angle (dirTouch, -Vector2.right);
		if (touchEndingPos.y > touchStartingPos.y) {
			if(angle >=0 && angle <45 ) {
				Swiped (SwipeDirection.Left);
			} else if(angle >=45f && angle <135f ) {
				Swiped (SwipeDirection.Up);
			} else if (angle >= 150f && angle <= 180f) {
				Swiped (SwipeDirection.Right);
			} else {
				Debug.Log ("Click Angle : " + angle);
			}
		} else {
			if (angle >= 0 && angle < 45) {
				Swiped (SwipeDirection.Left);
			} else if (angle >= 67.5f && angle < 135f) {
				Swiped (SwipeDirection.Down);
			} else if (angle >= 150f && angle <= 180f) {
				Swiped (SwipeDirection.Right);
			} else {
				Debug.LogError (angle);
			} 
		}

	}
	 
	void Swiped(SwipeDirection swipedDirection)
	{
		print (swipedDirection);
		if (swipedDirection == SwipeDirection.Up) {
			if (MissionPanel.instance.isJumpsIncluded) {
				MissionPanel.instance.UpdateMissionJumpsCollected (1);
			}
			PlayerScript.instance.UpSwiped ();
		} else if (swipedDirection == SwipeDirection.Right) {
			if (MissionPanel.instance.isSwipeRightIncluded) {
				MissionPanel.instance.UpdateMissionSwipeRightCollected (1);
			}
			PlayerScript.instance.RightSwiped ();
		} else if (swipedDirection == SwipeDirection.Left) {
			if (MissionPanel.instance.isSwipeLeftIncluded) {
				MissionPanel.instance.UpdateMissionSwipeLeftCollected (1);
			}
			PlayerScript.instance.LeftSwiped ();
		} else if (swipedDirection == SwipeDirection.Down) {
			if (MissionPanel.instance.isSlidesIncluded) {
				MissionPanel.instance.UpdateMissionSlidesCollected (1);
			}
			PlayerScript.instance.DownSwiped ();
		}
	}
}
