/*
 * Turns touch swipes into a swimmer's strokes, kicks and lane changes, and pushes a moving group's
 * rigidbody with the force that results. Each frame, Update reads touches through checkTouchInput.
 * A downward swipe on either half of the screen scrubs that side's stroke animation until the
 * swipe covers mMaxSwipePixel or the finger lifts. setLeftStrokeSpeed or setRightStrokeSpeed then
 * scores the stroke and locks that side until resetLeft or resetRight is called. moveWater turns
 * the animator's stroke and kick multipliers into a backward force, while checkStrife and
 * charStrife move the character between three columns. Power-up timers, damage, game over and
 * reset are public methods that work on these same shared flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class InputControl : MonoBehaviour {
	/// <summary>
	/// Set in Start; a second instance logs an error and then replaces the first one anyway.
	/// </summary>
	public static InputControl Instance { get; protected set; }
	public GameSFXController SFXScript;

	private bool mTouchLeft = false;
	private bool mTouchRight = false;

	/// <summary>
	/// A value of 5 means kicking is stopped: kickLegs drops it to 0 and addKick counts it back up
	/// to 5.
	/// </summary>
	public int kickCount = 5;

	public float defaultScreenHeight;
	private float mInputMultiplier;

	public Animator charAnimator;
	public float releasedAnimationNormalizedTime; // stroke animation runs between (0 - released) and (released - 1)
	public float animationSpeedMultiplier;

	public Color lowestSpeedColor;
	public Color highestSpeedColor;
	public Color defaultColor;

	private Color mLineLColor;
	private Color mLineRColor;

	/// <summary>
	/// Set once a stroke on that side has been released. It blocks further swipe accumulation on
	/// that side and makes moveWater apply the released-stroke force, until resetLeft or resetRight
	/// clears it.
	/// </summary>
	private bool mLeftReset;
	private bool mRightReset;

	private float mLeftTimer;
	private float mRightTimer;

	public float speedForceRatio;
	private float mLStrokeSpeed;
	private float mRStrokeSpeed;
	public float baseStrokeMulti; //default stroke multiplier

	/// <summary>
	/// Swipe speeds in pixels per second. A speed at or below the minimum gives the base multiplier
	/// and 10 points; a speed at or above the maximum gives the top multiplier and 20 points.
	/// </summary>
	private float mMinSwipeSpeed = 1000f;
	private float mMaxSwipeSpeed = 10000f;
	/// <summary>
	/// The manual factor scales the live speed while dragging; the auto factor scales the
	/// released-stroke force in moveWater.
	/// </summary>
	private float mManualStrokeSpeedMulti = 0.2f;
	private float mAutoStrokeSpeedMulti = 2.6f;

	private bool mPerfectR;
	private bool mPerfectL;

	public GameObject perfectFX;

	/// <summary>
	/// fingerId of the finger that owns each half of the screen; set to -1 by resetLeftTouch and
	/// resetRightTouch.
	/// </summary>
	private int mLeftTouchIdx;
	private int mRightTouchIdx;

	private Vector3 mLeftOrig;
	private Vector3 mLeftDest;
	private Vector3 mRightOrig;
	private Vector3 mRightDest;

	private float mLeverOrigY;

	private Vector3 mForceOnWater;

	/// <summary>
	/// Horizontal drag in pixels summed over frames; checkStrife compares it with
	/// mMaxHorizontalPixel and then clears it.
	/// </summary>
	private float mDeltaXTotal;

	public bool disableInput;
	private bool mDisableStrife;


	public GameObject movingGrp;
	public GameObject charOGrp;

	private bool mStrifingLeft;
	private bool mStrifingRight;
	/// <summary>
	/// Column index, kept between -1 and 1 by checkStrife; charStrife places the character at x =
	/// 0.8 times this value.
	/// </summary>
	private float charcolumn;

	/// <summary>
	/// True for damageTime seconds after takeDamage; it blocks stroke input and moveWater.
	/// </summary>
	private bool mHit;
	private bool mRecover;

	public float damageTime;
	private float damageTimer;

	public float maxSwipeDist;
	public float maxHorizontalDist;
	/// <summary>
	/// Pixel thresholds computed by setInputMulti from the inch distances in the fields above.
	/// </summary>
	private float mMaxSwipePixel;
	private float mMaxHorizontalPixel;
	private float mDeltaYL;
	/// <summary>
	/// The Temp distances keep counting downward travel even after a stroke has locked. They are
	/// used to tell a tap (under 0.1 inch) from a swipe.
	/// </summary>
	private float mDeltaYLTemp;
	private float mDeltaYR;
	private float mDeltaYRTemp;

	private bool mGameOver;

	public Animator headPieceAnim;
	public Animator buttPieceAnim;

	private Vector3 mMousePosOld;
	private Vector3 mMousePosNew;
	private bool mMouseReset;

	public bool autoSwim;
	public bool rockBreaker;
	public bool timetoMagnet;
	public float autoSwimTime;
	private float mAutoSwimTimer;

	public bool rockBreaking;
	public float rockBreakingTime;
	private float mRockBreakingTimer;

	public GameObject powerUp01Grp;
	public Image powerUp01Gauge;

	public UIDisplayControl UIScript;

	private int combo;

	public bool runTutorial;
	public bool disableLeftStroke;
	public bool disableRightStroke;
	public bool disableKick;
	public bool disableStrife;

	public GameObject pauseBtn;
	public bool gamePaused;
	public bool stageReady;

	// Use this for initialization
	void Start() {
		if (Instance != null)
			Debug.LogError("InputControl conflict");
		Instance = this;

		mGameOver = false;
		
		// Must run before any input is read, because checkTouchInput divides swipe distance by
		// mMaxSwipePixel.
		setInputMulti();
	}

	// Update is called once per frame
	void Update() {
		//manage left/right
		if (mStrifingLeft || mStrifingRight) {
			// Keeps easing the character toward its column each frame until charStrife clears both
			// flags.
			charStrife();
		}

		if (mRecover) {
			// Eases the character's z back to 0 by a fraction of deltaTime each frame, then snaps
			// to 0 once it is within 0.05.
			Vector3 vectorTemp = new Vector3(charOGrp.transform.position.x,
				charOGrp.transform.position.y, 0);
			charOGrp.transform.position = Vector3.Lerp(charOGrp.transform.position, vectorTemp, Time.deltaTime);
			if (Vector3.Distance(charOGrp.transform.position, vectorTemp) < 0.05f) {
				charOGrp.transform.position = vectorTemp;
				mRecover = false;
			}
		}
		

		if(!disableInput)
			checkTouchInput();

		// Force is applied only during play, outside hit stun and the tutorial, and only after
		// stageReady has been set.
		if (!mGameOver && !mHit && !runTutorial && stageReady) {
			moveWater ();
		}

		if (autoSwim) { // if player powered up with autoswim mode
			// The gauge counts down from 1 to 0; with autoSwimTime 10, after 4 seconds fillAmount
			// is 0.6.
			if (mAutoSwimTimer >= autoSwimTime) { // power up time out
				autoSwimDeactivated();
			} else {
				mAutoSwimTimer += Time.deltaTime;
				powerUp01Gauge.fillAmount = 1 - (mAutoSwimTimer / autoSwimTime);
			}
		}

		// Shares powerUp01Grp and powerUp01Gauge with autoswim, so whichever timer ends first
		// hides the group.
		if (rockBreaking) { // if player powered up with damage mitigation mode
			if (mRockBreakingTimer >= rockBreakingTime) { // power up time out
				rockBreaking = false;
				mRockBreakingTimer = 0f;
				powerUp01Grp.SetActive(false);
			} else {
				mRockBreakingTimer += Time.deltaTime;
				powerUp01Gauge.fillAmount = 1 - (mRockBreakingTimer / rockBreakingTime);
			}
		}
	}

	void setInputMulti() { // automatically sets swipe thresholds based on screen dpi
		// These Screen.dpi values are overwritten below by the display's ydpi and xdpi.
		float dpiV = Screen.dpi;
		float dpiH = Screen.dpi;

		//get dpi of current device
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
		currentActivity.Call<AndroidJavaObject>("getWindowManager")
			.Call<AndroidJavaObject>("getDefaultDisplay")
			.Call("getMetrics", metrics);
		dpiV = metrics.Get<float>("ydpi");
		dpiH = metrics.Get<float>("xdpi");

		//calculate actual dimension (inch)
		float actualHeight = Screen.height / dpiV;
		float actualWidth = Screen.width / dpiH;

		//calculate swipe thresholds based on screen size
		if(Application.platform == RuntimePlatform.WindowsEditor) {
			// In the editor the dpi is ignored, and the screen is treated as 2.5 inches tall and 4
			// inches wide.
			mMaxSwipePixel = Screen.height * maxSwipeDist/2.5f;
			mMaxHorizontalPixel = Screen.width * maxHorizontalDist / 4f;
		} else {
			// Converts the inch distances into pixels. With 1920 px, 4 inches and maxSwipeDist 1,
			// mMaxSwipePixel is 1920 * 0.25 = 480 px, so a full stroke takes the same physical
			// drag on any screen.
			mMaxSwipePixel = Screen.height * (maxSwipeDist / actualHeight);
			mMaxHorizontalPixel = Screen.width * (maxHorizontalDist / actualWidth);
		}
	}

	//input manager. priortize first finger touch
	void checkTouchInput() {
		// Visits every touch each frame; a side is driven only by the finger whose id is stored in
		// mLeftTouchIdx or mRightTouchIdx.
		for (int i = 0; i < Input.touchCount; i++) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {//if new touch
				// During autoswim a new touch claims no side, so no manual stroke can start.
				if (!autoSwim) {
					mLStrokeSpeed = 0;
					mRStrokeSpeed = 0;
					// A new touch claims the half of the screen it lands on, replacing any earlier
					// finger on that half.
					if (Input.GetTouch(i).position.x < Screen.width / 2) {
						mTouchLeft = true;
						mLeftTouchIdx = Input.GetTouch (i).fingerId;
					}
					if (Input.GetTouch(i).position.x >= Screen.width / 2) {
						mTouchRight = true;
						mRightTouchIdx = Input.GetTouch (i).fingerId;
					}
				}
			} else if (Input.GetTouch(i).phase == TouchPhase.Moved) {//if moving touch
				// A finger sliding into a free half takes it over, unless that finger already owns
				// the other half.
				if(Input.GetTouch(i).position.x < Screen.width / 2 && !mTouchLeft) {
					if(mRightTouchIdx != Input.GetTouch(i).fingerId) {
						mTouchLeft = true;
						mLeftTouchIdx = Input.GetTouch (i).fingerId;
					}
				}
				if(Input.GetTouch(i).position.x >= Screen.width / 2 && !mTouchRight) {
					if(mLeftTouchIdx != Input.GetTouch(i).fingerId) {
						mTouchRight = true;
						mRightTouchIdx = Input.GetTouch (i).fingerId;
					}
				}
				Vector2 deltaMovement = Input.GetTouch(i).deltaPosition;
				// Drags more than 30 degrees away from straight down add to the horizontal total.
				// Between 30 and 60 degrees, a drag counts both toward a lane change and toward a
				// stroke.
				if(deltaMovement.x != 0 && Vector2.Angle(Vector2.down, deltaMovement) > 30)
					mDeltaXTotal += deltaMovement.x;
				
				if (!autoSwim && !mHit) {
					if (mLeftTouchIdx == Input.GetTouch (i).fingerId && !disableLeftStroke) {
						// Only downward drags within 60 degrees of straight down advance the
						// stroke; any other movement zeroes that side's live speed.
						if (deltaMovement.y < 0 && Vector2.Angle(Vector2.down, deltaMovement) <= 60) {
							mDeltaYLTemp += Mathf.Abs (deltaMovement.y);
							if (mTouchLeft && !mLeftReset) {
								mLeftTimer += Time.deltaTime;
								mDeltaYL += Mathf.Abs (deltaMovement.y);

								// Live speed in inches per second, negative because the drag goes
								// down; moveWater takes its absolute value while the stroke is
								// unreleased.
								mLStrokeSpeed = deltaMovement.y/Screen.dpi / Time.deltaTime * animationSpeedMultiplier * mManualStrokeSpeedMulti;

								//set swimming animation
								float tempAni = releasedAnimationNormalizedTime * mDeltaYL / mMaxSwipePixel;
								charAnimator.Play ("L_stroke", 2, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
								if(headPieceAnim != null)
									headPieceAnim.Play ("Stroke_L", 1, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
								// The swipe has covered mMaxSwipePixel, so the stroke releases
								// early. Speed is the average px/s times the square root of the
								// distance ratio (about 1 here); for example, 480 px in 0.1 s
								// gives 4800.
								if (tempAni >= releasedAnimationNormalizedTime && !mLeftReset) {
									setLeftStrokeSpeed(mDeltaYL / mLeftTimer * Mathf.Sqrt(mDeltaYL / mMaxSwipePixel));

									// Frees the finger slot; mLeftReset keeps the side locked even
									// if the same finger keeps dragging.
									resetLeftTouch();
									mDeltaYLTemp = 0;
								}
							}
						} else {
							mLStrokeSpeed = 0;
						}
					}
					if (mRightTouchIdx == Input.GetTouch (i).fingerId && !disableRightStroke) {
						if (deltaMovement.y < 0 && Vector2.Angle(Vector2.down, deltaMovement) <= 60) {
							mDeltaYRTemp += Mathf.Abs (deltaMovement.y);
							if (mTouchRight && !mRightReset) {
								mRightTimer += Time.deltaTime;
								mDeltaYR += Mathf.Abs (deltaMovement.y);

								mRStrokeSpeed = deltaMovement.y/Screen.dpi / Time.deltaTime * animationSpeedMultiplier * mManualStrokeSpeedMulti;

								// Mirrors the left side, with R_stroke on charAnimator layer 1 and
								// the head piece on layer 2.
								float tempAni = releasedAnimationNormalizedTime * mDeltaYR / mMaxSwipePixel;
								charAnimator.Play ("R_stroke", 1, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
								if(headPieceAnim != null)
									headPieceAnim.Play ("Stroke_R", 2, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
								if (tempAni >= releasedAnimationNormalizedTime && !mRightReset) {
									setRightStrokeSpeed(mDeltaYR / mRightTimer * Mathf.Sqrt(mDeltaYR / mMaxSwipePixel));

									resetRightTouch();
									mDeltaYRTemp = 0;
								}
							}
						} else {
							mRStrokeSpeed = 0;
						}
					}
				}
			} else if (Input.GetTouch (i).phase == TouchPhase.Stationary) {//if holding touch
				// A finger that is held still gives its side no live speed.
				if (!autoSwim) {
					if (mLeftTouchIdx == Input.GetTouch (i).fingerId) {
						mLStrokeSpeed = 0;
					}
					if (mRightTouchIdx == Input.GetTouch (i).fingerId) {
						mRStrokeSpeed = 0;
					}
				}
			} else if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
				// Every lift checks whether the accumulated horizontal drag is enough for a lane
				// change.
				if (!mDisableStrife && !disableStrife)
					checkStrife();

                if (!autoSwim) {
					if (mLeftTouchIdx == Input.GetTouch (i).fingerId) {
						// A stroke lifted before reaching the maximum uses the plain distance
						// ratio capped at 1 instead of the square root: 240 px in 0.1 s gives 2400
						// * 0.5 = 1200.
						if (!mLeftReset && mLeftTimer > 0) {
							setLeftStrokeSpeed(mDeltaYL / mLeftTimer * Mathf.Min(mDeltaYL / mMaxSwipePixel, 1));

						}
						if (!disableKick) {
							// A lift with under 0.1 inch of downward travel, no lane change in
							// progress and away from the pause button counts as a tap and triggers
							// a kick.
							if (!checkBtnOverlay (Input.GetTouch (i).position) && Mathf.Abs (mDeltaYLTemp / Screen.dpi) < 0.1f && !mStrifingLeft && !mStrifingRight) { // check if player performed a tap for kicking
								if (!checkBtnOverlay (Input.GetTouch (i).position)) {
									kickLegs ();
								}
							}
						}
						resetLeftTouch();
						mDeltaYLTemp = 0;
					}	
					if (mRightTouchIdx == Input.GetTouch (i).fingerId) {
						if (!mRightReset && mRightTimer > 0) {
							setRightStrokeSpeed(mDeltaYR / mRightTimer * Mathf.Min(mDeltaYR / mMaxSwipePixel, 1));
						}
						if (!disableKick && Mathf.Abs (mDeltaYRTemp / Screen.dpi) < 0.1f && !mStrifingLeft && !mStrifingRight) { // check if player performed a tap for kicking
							if (!checkBtnOverlay (Input.GetTouch (i).position)) {
								kickLegs ();
							}
						}
						resetRightTouch();
						mDeltaYRTemp = 0;
					}
				}
			}


		}
	}

	/// <summary>
	/// Scores and applies a released left stroke. A speed of 0 or less gives multiplier 0 and no
	/// score, but still locks the side and plays the sound.
	/// </summary>
	void setLeftStrokeSpeed(float swipeSpeed) {
		float powerMulti;
		if (swipeSpeed > 0) {
			powerMulti = getStrokeMulti (swipeSpeed);

			// Points range from 10 to 20: a speed of 5500 gives 4500 / 9000 = 0.5, which rounds to
			// 5, for 15 points.
			int points = (Mathf.RoundToInt (Mathf.Min (Mathf.Max (0, swipeSpeed - mMinSwipeSpeed) / (mMaxSwipeSpeed - mMinSwipeSpeed), 1) * 10)) + 10;
			UIDisplayControl.Instance.addScore ("left", points);
		} else {
			powerMulti = 0;
		}

		charAnimator.SetFloat ("strokeL_multiplier", powerMulti); 
		if (headPieceAnim != null) {
			headPieceAnim.SetFloat ("strokeL_multiplier", powerMulti);
		}
		mLeftReset = true;
		// The sound receives the multiplier divided by 0.6, so a multiplier of 0.6 plays at 1.
		SFXScript.leftStroke (powerMulti / 0.6f);


		if(TutorialLevel.Instance != null)
			TutorialLevel.Instance.leftStrokeDone = true;
	}

	void resetLeftTouch() {
		mTouchLeft = false;
		mDeltaYL = 0;
		mLeftTimer = 0;
		mLeftTouchIdx = -1;
		mLStrokeSpeed = 0;
	}

	/// <summary>
	/// Maps speed to the multiplier in steps of 0.08 above baseStrokeMulti: 5500 gives 0.5, rounded
	/// to 0.5, times 0.8 = 0.4 plus base; 10000 or more gives 0.8 plus base.
	/// </summary>
	float getStrokeMulti(float swipeSpeed) {
		float multi = Mathf.Min(Mathf.Max(0, swipeSpeed - mMinSwipeSpeed)/(mMaxSwipeSpeed - mMinSwipeSpeed), 1) * 1f;
		multi = Mathf.Round (multi * 10) / 10 * 0.8f;
		multi += baseStrokeMulti;
		return multi;
	}

	void setRightStrokeSpeed(float swipeSpeed) {
		float powerMulti;
		if(swipeSpeed > 0) {
			powerMulti = getStrokeMulti(swipeSpeed);

			int points = (Mathf.RoundToInt(Mathf.Min(Mathf.Max(0, swipeSpeed - mMinSwipeSpeed)/(mMaxSwipeSpeed - mMinSwipeSpeed), 1) * 10)) + 10;
			UIDisplayControl.Instance.addScore ("right", points);
		}
		else {
			powerMulti = 0;
		}

		charAnimator.SetFloat ("strokeR_multiplier", powerMulti);
		if(headPieceAnim != null) {
			headPieceAnim.SetFloat ("strokeR_multiplier", powerMulti);
		}
		mRightReset = true;
		SFXScript.rightStroke (powerMulti / 0.6f);


		if(TutorialLevel.Instance != null)
			TutorialLevel.Instance.rightStrokeDone = true;
	}

	void resetRightTouch() {
		mTouchRight = false;
		mRightTimer = 0;
		mDeltaYR = 0;
		mRightTouchIdx = -1;
		mRStrokeSpeed = 0;
	}

	/// <summary>
	/// Perfect when the stroke layer's normalized time is strictly between 0.6 and 0.9; the left
	/// check reads layer 1 and the right check layer 2. A hit scores 10 plus the current combo and
	/// raises the combo; a miss resets it to 0.
	/// </summary>
	public void checkPerfect(bool left) {
		if(left) {
			if(Mathf.Abs (charAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime - 0.75f) < 0.15f) {
				mPerfectL = true;
				AddPerfectFX ();
				UIDisplayControl.Instance.addScore("perfect", 10 + combo);
				combo++;
				UIScript.showCombo (combo);

				if(TutorialLevel.Instance != null && TutorialLevel.Instance.getTutorialState() == 2)
					TutorialLevel.Instance.perfectStrokeDone = true;
			} else {
				combo = 0;
				UIScript.hideCombo ();
			}
		} else {
			if(Mathf.Abs (charAnimator.GetCurrentAnimatorStateInfo(2).normalizedTime - 0.75f) < 0.15f) {
				mPerfectR = true;
				AddPerfectFX ();
				UIDisplayControl.Instance.addScore("perfect", 10 + combo);
				combo++;
				UIScript.showCombo (combo);

				if(TutorialLevel.Instance != null && TutorialLevel.Instance.getTutorialState() == 2)
					TutorialLevel.Instance.perfectStrokeDone = true;
			} else {
				combo = 0;
				UIScript.hideCombo ();
			}
		}

	}

	//Cross platform input manager
	void checkMouseInput() {
		if(Input.touchCount == 0) {
			if(Input.GetMouseButtonDown(0)) {
				mMousePosNew = mMousePosOld = Input.mousePosition;
				mMouseReset = true;

				if(Input.mousePosition.x < Screen.width/2)
					mTouchLeft = true;
				else
					mTouchRight = true;
			}

			if(Input.GetMouseButton(0) && mMouseReset) {
				mMousePosNew = Input.mousePosition;
				float deltaYM = mMousePosNew.y - mMousePosOld.y;
				float deltaXM = mMousePosNew.x - mMousePosOld.x;
				mMousePosOld = mMousePosNew;

				mDeltaXTotal += deltaXM;

				mLStrokeSpeed = 0;
				mRStrokeSpeed = 0;
				// Counts only downward moves steeper than 45 degrees; a zero horizontal delta
				// makes the ratio infinite, so the move passes.
				if(!autoSwim && deltaYM < 0 && Mathf.Abs(deltaYM)/Mathf.Abs(deltaXM) > 1) {
					if (mTouchLeft && !mLeftReset) {
						mLeftTimer += Time.deltaTime;
						mDeltaYL += Mathf.Abs (deltaYM);
						mDeltaYLTemp += Mathf.Abs (deltaYM);

						mLStrokeSpeed = deltaYM/Screen.dpi / Time.deltaTime * animationSpeedMultiplier * mManualStrokeSpeedMulti;

						//set swimming animation
						float tempAni = releasedAnimationNormalizedTime * mDeltaYL / mMaxSwipePixel;
						charAnimator.Play ("L_stroke", 2, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
						if(headPieceAnim != null)
							headPieceAnim.Play ("Stroke_L", 1, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
						if (tempAni >= releasedAnimationNormalizedTime && !mLeftReset) {
							// Unlike the touch path, release sets the multiplier from timing
							// alone: max(released time / timer, 0.6) times
							// animationSpeedMultiplier times the distance ratio, with no score or
							// sound. A released time of 0.5 and a timer of 0.25 give 2 before the
							// other factors.
							charAnimator.SetFloat ("strokeL_multiplier", Mathf.Max (1f / (mLeftTimer / releasedAnimationNormalizedTime), 0.6f) * animationSpeedMultiplier * mDeltaYL / mMaxSwipePixel);
							if(headPieceAnim != null)
								headPieceAnim.SetFloat ("strokeL_multiplier", Mathf.Max (1f / (mLeftTimer / releasedAnimationNormalizedTime), 0.6f) * animationSpeedMultiplier * mDeltaYL / mMaxSwipePixel);
							mDeltaYL = 0;
							mLeftTimer = 0;
							mLeftReset = true;
						}
					}
					if (mTouchRight && !mRightReset) {
						mRightTimer += Time.deltaTime;
						mDeltaYR += Mathf.Abs (deltaYM);
						mDeltaYRTemp += Mathf.Abs (deltaYM);

						mRStrokeSpeed = deltaYM/Screen.dpi / Time.deltaTime * animationSpeedMultiplier * mManualStrokeSpeedMulti;

						float tempAni = releasedAnimationNormalizedTime * mDeltaYR / mMaxSwipePixel;
						charAnimator.Play ("R_stroke", 1, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
						if(headPieceAnim != null)
							headPieceAnim.Play ("Stroke_R", 2, Mathf.Min(releasedAnimationNormalizedTime, tempAni));
						if (tempAni >= releasedAnimationNormalizedTime && !mRightReset) {
							charAnimator.SetFloat ("strokeR_multiplier", Mathf.Max (1f / (mRightTimer / releasedAnimationNormalizedTime), 0.6f) * animationSpeedMultiplier * mDeltaYR / mMaxSwipePixel);
							if(headPieceAnim != null)
								headPieceAnim.SetFloat ("strokeR_multiplier", Mathf.Max (1f / (mRightTimer / releasedAnimationNormalizedTime), 0.6f) * animationSpeedMultiplier * mDeltaYR / mMaxSwipePixel);
							mRightTimer = 0;
							mDeltaYR = 0;
							mRightReset = true;
						}
					}
				}
			}

			if(Input.GetMouseButtonUp(0)) {
				checkStrife();
				// A tap kick needs both sides' downward travel to be under 0.1 inch.
				if (mDeltaYLTemp / Screen.dpi < 0.1f && mDeltaYRTemp / Screen.dpi < 0.1f && !mStrifingLeft && !mStrifingRight && !checkBtnOverlay(Input.mousePosition)) { // check if player performed a tap for kicking
					kickLegs ();
				}
				mDeltaYRTemp = 0;
				mDeltaYLTemp = 0;

				if(!autoSwim) {
					mLStrokeSpeed = 0;
					mRStrokeSpeed = 0;
				}

				mTouchLeft = false;
				mTouchRight = false;

				mMousePosOld = mMousePosNew = Input.mousePosition;
				mMouseReset = false;
			}
		}
	}

	/// <summary>
	/// Fire1 and Fire2 replay a stroke from its start and release it at speed 60, which is below
	/// mMinSwipeSpeed, so the stroke gets the base multiplier and 10 points.
	/// </summary>
	void checkKeyboardInput() {
		if(Input.GetButtonDown("Fire1")) {
			charAnimator.Play ("L_stroke", 2, 0f);
			setLeftStrokeSpeed (60);
		}
		if(Input.GetButtonDown("Fire2")) {
			charAnimator.Play ("R_stroke", 1, 0f);
			setRightStrokeSpeed (60);
		}
		if(Input.GetButtonDown("Fire3")) {
			kickLegs();
		}

		if (Input.GetButtonDown ("MoveLeft")) {
			// 1.5 times the threshold ensures that checkStrife sees enough drag to move.
			mDeltaXTotal = -1.5f * mMaxHorizontalPixel;
			checkStrife ();
		}
		if (Input.GetButtonDown ("MoveRight")) {
			mDeltaXTotal = 1.5f * mMaxHorizontalPixel;
			checkStrife ();
		}
	}

	/// <summary>
	/// Compares the input position with the button's transform position directly, using a radius of
	/// 50 units.
	/// </summary>
	bool checkBtnOverlay(Vector3 inputPos) {
		if(Vector3.Distance(inputPos, pauseBtn.transform.position) < 50)
			return true;
		else
			return false;
	}

	/// <summary>
	/// Starts the kick at multiplier 1. The kickTrans transition plays only when kicking was
	/// stopped (kickCount 5). Setting the count to 0 means five addKick calls are needed before
	/// kicking stops.
	/// </summary>
	public void kickLegs() {
		charAnimator.SetFloat ("kick_multiplier", 1);
		if(buttPieceAnim != null)
			buttPieceAnim.SetFloat ("kick_multiplier", 1);
		if(kickCount == 5) {
			charAnimator.Play ("kickTrans", 3);
			if(buttPieceAnim != null)
				buttPieceAnim.Play ("kickTrans", 1);
		}
		kickCount = 0;

		SFXScript.playKick ();

		if(TutorialLevel.Instance != null)
			TutorialLevel.Instance.kickDone = true;
	}

	/// <summary>
	/// Each call scores 2, and the call that brings the count to 5 stops the kick animation and
	/// sound. Calls are ignored while input is disabled or during autoswim.
	/// </summary>
	public void addKick() {
		if (!disableInput && !autoSwim) {
			kickCount++;
			UIDisplayControl.Instance.addScore ("kick", 2);
			if (kickCount == 5) {
				charAnimator.SetFloat ("kick_multiplier", 0);
				charAnimator.Play ("kickStopped", 3);

				SFXScript.stopKick ();

				if (buttPieceAnim != null) {
					buttPieceAnim.SetFloat ("kick_multiplier", 0);
					buttPieceAnim.Play ("kickStopped", 1);
				}
			} 
		}
	}

	/// <summary>
	/// Reads layers 1 and 2. A released left stroke pushes while layer 2, where L_stroke plays, is
	/// at or before 0.75. An unreleased drag pushes with its live speed only while layer 2 is in
	/// (0, 0.25]. The right side mirrors this with layer 1.
	/// </summary>
	void moveWater() {
		float leftAniTime = charAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime;
		float rightAniTime = charAnimator.GetCurrentAnimatorStateInfo (2).normalizedTime;
		if (!autoSwim) {
			if (mLeftReset && rightAniTime <= 0.75f) {
				mLStrokeSpeed = charAnimator.GetFloat ("strokeL_multiplier") * speedForceRatio * mAutoStrokeSpeedMulti;
				if (mPerfectL) {
					// A perfect stroke pushes 1.8 times as hard until resetLeft clears the flag
					// during autoswim.
					mLStrokeSpeed = mLStrokeSpeed * 1.8f;
				}
			} else if (!mLeftReset && rightAniTime <= 0.25f && rightAniTime > 0) {
				mLStrokeSpeed = Mathf.Abs (mLStrokeSpeed) * speedForceRatio;
			} else {
				mLStrokeSpeed = 0;
			}

			if (mRightReset && leftAniTime <= 0.75f) {
				mRStrokeSpeed = charAnimator.GetFloat ("strokeR_multiplier") * speedForceRatio * mAutoStrokeSpeedMulti;
				if (mPerfectR) {
					mRStrokeSpeed = mRStrokeSpeed * 1.8f;
				}
			} else if (!mRightReset && leftAniTime <= 0.25f && leftAniTime > 0) {
				mRStrokeSpeed = Mathf.Abs (mRStrokeSpeed) * speedForceRatio;
			} else {
				mRStrokeSpeed = 0;
			}
		} else {
			// In autoswim both sides push continuously with the animator multipliers, which
			// autoSwimActivated sets to 1.
			mLStrokeSpeed = charAnimator.GetFloat ("strokeL_multiplier") * speedForceRatio * mAutoStrokeSpeedMulti;
			mRStrokeSpeed = charAnimator.GetFloat ("strokeR_multiplier") * speedForceRatio * mAutoStrokeSpeedMulti;
		}
		// Only the larger of the two side speeds counts, and negative values count as zero; the
		// force points along -z.
		Vector3 forceOnWater = Vector3.back * Mathf.Max (0, Mathf.Max (mLStrokeSpeed, mRStrokeSpeed));
		// With kicking stopped (multiplier 0) the force drops by 40%; otherwise each unit of kick
		// multiplier adds 4 backward.
		if (charAnimator.GetFloat ("kick_multiplier") == 0) {
			forceOnWater *= 0.6f;
		} else {
			forceOnWater += Vector3.back * charAnimator.GetFloat ("kick_multiplier") * 4;
		}
		mForceOnWater = forceOnWater;
		// A force stronger than 100 backward is not applied at all.
		if (forceOnWater.z > -100) {
			movingGrp.GetComponent<Rigidbody>().AddForce(forceOnWater);
		}
	}

	/// <summary>
	/// Unlocks the left side after a released stroke by clearing mLeftReset and rewinding the
	/// animation with multiplier 0. In autoswim the lock is kept, the stroke replays, and the
	/// perfect bonus is cleared.
	/// </summary>
	public void resetLeft() {
		if (!autoSwim) {
			mLeftReset = false;

			//set to idle animation on the left swimming layer
			charAnimator.Play ("L_stroke", 2, 0f);
			charAnimator.SetFloat ("strokeL_multiplier", 0f);

			if (headPieceAnim != null) {
				headPieceAnim.SetFloat ("strokeL_multiplier", 0f);
			}
		} else {
			//set back to swimmming animation on the left swimming layer
			charAnimator.Play ("L_stroke", 2);
			mPerfectL = false;

			if (headPieceAnim != null) {
				headPieceAnim.Play ("Stroke_L", 1);
			}
		}
	}

	public void resetRight() {
		if (!autoSwim) {
			mRightReset = false;

			//set to idle animation on the right swimming layer
			charAnimator.Play ("R_stroke", 1, 0f);
			charAnimator.SetFloat ("strokeR_multiplier", 0f);

			if (headPieceAnim != null) {
				headPieceAnim.SetFloat ("strokeR_multiplier", 0f);
			}

		} else {
			//set back to swimmming animation on the right swimming layer
			charAnimator.Play ("R_stroke", 1);
			mPerfectR = false;

			if (headPieceAnim != null) {
				headPieceAnim.Play ("Stroke_R", 2);
			}
		}
	}

	/// <summary>
	/// Moves only when the absolute drag exceeds mMaxHorizontalPixel. Moving one way re-enables the
	/// other way, and reaching column 1 or -1 blocks further moves that way, which keeps the column
	/// in -1..1. The drag total is always cleared, so it never carries over between lifts.
	/// </summary>
	void checkStrife() {
		if (Mathf.Abs (mDeltaXTotal) > mMaxHorizontalPixel) {
			if (mDeltaXTotal > 0 && mCanStrifeRight) {
				charcolumn++;
				mStrifingRight = true;
				mStrifingLeft = false;
				mCanStrifeLeft = true;
				charAnimator.SetBool ("rollRight", true);
				charAnimator.SetBool ("rollLeft", false);
				charAnimator.Play ("rollRight", 5, 0.4f);
				if(headPieceAnim != null) {
					headPieceAnim.Play ("Roll_R", 4, 0.4f);
				}
				if(buttPieceAnim != null) {
					buttPieceAnim.SetBool ("rollRight", true);
					buttPieceAnim.SetBool ("rollLeft", false);
					buttPieceAnim.Play ("rollRight", 2, 0.4f);
				}
			} else if (mDeltaXTotal < 0 && mCanStrifeLeft) {
				charcolumn--;
				mStrifingLeft = true;
				mStrifingRight = false;
				mCanStrifeRight = true;
				charAnimator.SetBool ("rollRight", false);
				charAnimator.SetBool ("rollLeft", true);
				charAnimator.Play ("rollLeft", 5, 0.4f);
				if(headPieceAnim != null) {
					headPieceAnim.Play ("Roll_L", 3, 0.4f);
				}
				if(buttPieceAnim != null) {
					buttPieceAnim.SetBool ("rollRight", false);
					buttPieceAnim.SetBool ("rollLeft", true);
					buttPieceAnim.Play ("rollLeft", 2, 0.4f);
				}
				
			}
			if(TutorialLevel.Instance != null)
				TutorialLevel.Instance.strifeDone = true;
		}
		if (charcolumn == 1) {
			mCanStrifeRight = false;
		}
		if (charcolumn == -1) {
			mCanStrifeLeft = false;
		}
		mDeltaXTotal = 0;
	}

	/// <summary>
	/// Lane-change permissions, updated by checkStrife and set back to true by resetGame.
	/// </summary>
	bool mCanStrifeLeft = true;
	bool mCanStrifeRight = true;
	/// <summary>
	/// Eases x toward 0.8 * charcolumn at 6 * deltaTime per frame; charcolumn -1 targets -0.8.
	/// Within 0.02 it snaps into place, clears the strafe and roll flags, and lifts the block set
	/// by stopStrife.
	/// </summary>
	void charStrife() {
		Vector3 tempVect = new Vector3 (0.8f * charcolumn, charOGrp.transform.position.y, charOGrp.transform.position.z);
		charOGrp.transform.position = Vector3.Lerp (charOGrp.transform.position, tempVect, Time.deltaTime * 6f);
		UIDisplayControl.Instance.scoreUIStrife (charcolumn);
		if (Vector3.Distance (charOGrp.transform.position, tempVect) < 0.02f) {
			mDisableStrife = false;
			charOGrp.transform.position = tempVect;
			mStrifingLeft = mStrifingRight = false;
			charAnimator.SetBool ("rollRight", false);
			charAnimator.SetBool ("rollLeft", false);
		}
	}

	/// <summary>
	/// Stops the moving group and blocks touch lane changes until charStrife finishes. If the hit
	/// is on the side being moved toward, a full screen width of opposite drag is passed to
	/// checkStrife to send the character back.
	/// </summary>
	public void stopStrife(bool hitRght) {
		movingGrp.GetComponent<Rigidbody>().velocity = Vector3.zero;
		mDisableStrife = true;
		if(mStrifingLeft && !hitRght) {
			mDeltaXTotal = Screen.width;
			checkStrife();
		}
		else if(mStrifingRight && hitRght) {
			mDeltaXTotal = Screen.width * -1;
			checkStrife();
		}
	}

	/// <summary>
	/// Zeroes velocity, then pushes along +z by the size of the last applied force plus 100: a
	/// mForceOnWater.z of -30 gives 130. hitResponse then holds mHit for damageTime seconds.
	/// </summary>
	public void takeDamage() {
		float pushForce = mForceOnWater.z * -1 + 100;
		movingGrp.GetComponent<Rigidbody>().velocity = Vector3.zero;
		movingGrp.GetComponent<Rigidbody>().AddForce (0, 0, pushForce);
		StartCoroutine("hitResponse");
	}

	public void reduceEnergy(float amount) {
	}

	IEnumerator hitResponse() {
		mHit = true;
		yield return new WaitForSeconds(damageTime);
		mHit = false;
	}

	public void hitEnd() {
		disableInput = false;
		charAnimator.SetLayerWeight(6, 0);
	}


	/// <summary>
	/// Disables the character's collider, freezes the moving group, and lets the character's own
	/// rigidbody drift under a -16 z force. Input stays disabled, and the zero-stamina animation
	/// plays on layer 6.
	/// </summary>
	public void endGame() {
		charOGrp.GetComponent<BoxCollider>().enabled = false;
		mGameOver = true;
		pauseBtn.SetActive (false);
		movingGrp.GetComponent<Rigidbody>().velocity = Vector3.zero;
		movingGrp.GetComponent<Rigidbody>().isKinematic = true;
		charOGrp.GetComponent<Rigidbody>().isKinematic = false;
		charOGrp.GetComponent<Rigidbody> ().AddForce (0, 0, -16);

		disableInput = true;

		charAnimator.Play ("zeroStamina", 6);
		if(headPieceAnim != null) {
			headPieceAnim.Play ("noStamina", 5);
		}

		charAnimator.SetFloat ("kick_multiplier", 0);
		if(buttPieceAnim != null)
			buttPieceAnim.SetFloat ("kick_multiplier", 0);

		SFXScript.stopKick ();
	}

	/// <summary>
	/// Stops kicking and rewinds both stroke sides; during autoswim, resetLeft and resetRight only
	/// replay the strokes.
	/// </summary>
	public void stopChar() {
		disableInput = true;
		charAnimator.SetFloat ("kick_multiplier", 0);
		if(buttPieceAnim != null)
			buttPieceAnim.SetFloat ("kick_multiplier", 0);
		resetLeft();
		resetRight();
	}

	/// <summary>
	/// Undoes endGame: restores the collider, places the kinematic character at (0, -0.05, 0) in
	/// column 0 with both lane directions open, and unfreezes the moving group at the origin.
	/// disableInput is left as it is.
	/// </summary>
	public void resetGame() {
		mGameOver = false;
		pauseBtn.SetActive (true);
		charOGrp.GetComponent<BoxCollider>().enabled = true;
		charOGrp.GetComponent<Rigidbody>().isKinematic = true;
		charOGrp.GetComponent<Rigidbody>().velocity = Vector3.zero;
		charOGrp.transform.position = new Vector3(0, -0.05f, 0);
		charcolumn = 0;
		mCanStrifeRight = true;
		mCanStrifeLeft = true;
		charAnimator.Play ("noAct", 6);
		if(headPieceAnim != null) {
			headPieceAnim.Play ("noAct", 5);
		}
		movingGrp.GetComponent<Rigidbody> ().isKinematic = false;
		movingGrp.transform.position = Vector3.zero;
	}

	/// <summary>
	/// Offsets the two stroke layers by half a cycle so they alternate, continuing from whichever
	/// side was further along. With right at 0.7 and left at 0.3, L_stroke restarts at 0.7 and
	/// R_stroke at 0.2. Ends by calling kickLegs.
	/// </summary>
	public void autoSwimActivated() {
		autoSwim = true;

		mPerfectL = mPerfectR = false;

		//power up timer
		mAutoSwimTimer = 0;

		float currentLAnim = charAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime;
		float currentRAnim = charAnimator.GetCurrentAnimatorStateInfo (2).normalizedTime;

		//make the character continuously swim from where he was before
		if(currentRAnim > currentLAnim) {
			if(currentRAnim > 0.5f) {
				charAnimator.Play ("L_stroke", 2, currentRAnim);
				charAnimator.Play ("R_stroke", 1, currentRAnim - 0.5f);
			} else {
				charAnimator.Play ("L_stroke", 2, 0.5f);
				charAnimator.Play ("R_stroke", 1, 0f);
			}
		} else {
			if(currentLAnim > 0.5f) {
				charAnimator.Play ("R_stroke", 1, currentLAnim);
				charAnimator.Play ("L_stroke", 2, currentLAnim - 0.5f);
			} else {
				charAnimator.Play ("L_stroke", 2, 0f);
				charAnimator.Play ("R_stroke", 1, 0.5f);
			}
		}
		charAnimator.SetFloat ("strokeR_multiplier", 1); 
		charAnimator.SetFloat ("strokeL_multiplier", 1); 

		if(headPieceAnim != null) {
			headPieceAnim.SetFloat ("strokeL_multiplier", 1);
			headPieceAnim.SetFloat ("strokeR_multiplier", 1);
			// The head piece copies the body's layer times, crossing layers to match L_stroke on
			// layer 2 and R_stroke on layer 1.
			headPieceAnim.Play ("Stroke_L", 1, charAnimator.GetCurrentAnimatorStateInfo (2).normalizedTime);
			headPieceAnim.Play ("Stroke_R", 2, charAnimator.GetCurrentAnimatorStateInfo (1).normalizedTime);
		}

		kickLegs ();
	}

	public void autoSwimDeactivated() {
		autoSwim = false;

		//power up timer
		mAutoSwimTimer = 0;

		//hide power up UI
		powerUp01Grp.SetActive(false);
	}

	/// <summary>
	/// Sets the rockBreaking flag, shows the shared gauge, and restarts its timer, which Update
	/// counts down to rockBreakingTime.
	/// </summary>
	public void rockBreakerActivated() {
		rockBreaking = true;

		//show power up UI
		powerUp01Grp.SetActive(true);

		//power up timer
		mRockBreakingTimer = 0;
	}

	/// <summary>
	/// Spawns the effect at the character's position, rotated -90 degrees around x.
	/// </summary>
	void AddPerfectFX () {
		Instantiate (perfectFX, charOGrp.transform.position, Quaternion.Euler (-90, 0, 0));
	}
}
