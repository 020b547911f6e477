/*
 * Turns downward swipes on each half of the screen into left and right stroke energy, and
 * alternating kick calls into kick energy. All three drain every frame. The weaker side sets
 * strokeSpeed, which with the leg tilt from kick energy drives caculateSpeed. Horizontal drag over
 * one gesture shifts movingGrp sideways on release. Mouse input is read only when no finger is
 * down, and endGame zeroes everything and stops further updates.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {

	public float strokeSpeed = 0f;
	private bool mTouchLeft = false;
	private float mLeftEnergy;
	private float mRightEnergy;
	private float mKickEnergy;
	public float defaultEnergyLevel;
	public float defaultScreenHeight;
	private float mInputMultiplier;
	public float maxEnergy;
	public float maxStrokeSpeed;
	public float energyFillRatio;
	public float energyConsumeRate;
	public float energySpeedRatio;
	public float kickFillRate;
	public float maxKickEnergy;

	private bool mLeftKick = false;
	public Animator strokeAnim;
	public Animator kickAnim;
	public RectTransform leftEnergyMeter;
	public RectTransform rightEnergyMeter;
	public GameObject lowerBody;
	public GameObject movingGrp;
	private float mDeltaXTotal;
	private bool disableInput = false;


	// Use this for initialization
	void Start () {
		// Scales swipe pixels to a reference height: with defaultScreenHeight 1920 on a 960 pixel
		// screen, each pixel counts double.
		mInputMultiplier = defaultScreenHeight / Screen.height;
		// Overrides any inspector value, so full energy on both sides makes the stroke animation
		// run at exactly 1.3.
		maxStrokeSpeed = maxEnergy * energySpeedRatio;
		mLeftEnergy = mRightEnergy = defaultEnergyLevel;
		mKickEnergy = defaultEnergyLevel;

		strokeSpeed = mLeftEnergy * energySpeedRatio;

		changeKickSpeed();
		changeStrokeSpeed();

	}
	
	// Update is called once per frame
	void Update () {
		if(!disableInput){
			checkTouchInput();
			checkMouseInput();

			// Decay runs only while energy is positive, but one step can overshoot below zero.
			// That is why the meters and strokeSpeed clamp with Max(0, ...).
			if(mLeftEnergy > 0f){
				mLeftEnergy = mLeftEnergy - (energyConsumeRate * Time.deltaTime);
			}
			if(mRightEnergy > 0f){
				mRightEnergy = mRightEnergy - (energyConsumeRate * Time.deltaTime);
			}
			if(mKickEnergy > 0f){
				mKickEnergy = mKickEnergy - (energyConsumeRate * Time.deltaTime);
			}


			leftEnergyMeter.localScale = new Vector3(1f,(Mathf.Max(0f,mLeftEnergy)/maxEnergy),1f);
			rightEnergyMeter.localScale = new Vector3(1f,(Mathf.Max(0f,mRightEnergy)/maxEnergy),1f);

			// The lower side limits speed. The animator speed is refreshed only on release, damage
			// or endGame, not here.
			strokeSpeed = Mathf.Max(0f,Mathf.Min(mLeftEnergy,mRightEnergy)) * energySpeedRatio;

			changeLegAngle();
		}

	}

	private void checkTouchInput (){
		if (Input.touchCount > 0){

			if(Input.GetTouch(0).phase == TouchPhase.Began){
				// Only the first touch is tracked, and the half of the screen where it began
				// decides which side later swipes fill.
				if(Input.GetTouch(0).position.x < Screen.width/2){
					mTouchLeft = true;
				}else{
					mTouchLeft = false;
				}
			}

		}

		if (Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
				mDeltaXTotal += deltaPos.x;

				// Counts only downward moves steeper than a 1:2 slope; a deltaPos.x of 0 gives an
				// infinite ratio, which passes. This path adds without Mathf.Min, so energy can
				// end a frame above maxEnergy.
				if(deltaPos.y < 0 && Mathf.Abs(deltaPos.y)/Mathf.Abs(deltaPos.x) > 0.5f ){
					if(mTouchLeft){
						if(mLeftEnergy < maxEnergy){
							mLeftEnergy = mLeftEnergy + Mathf.Abs(deltaPos.y) * mInputMultiplier * energyFillRatio * Time.deltaTime;
						}
					}else{
						if(mRightEnergy < maxEnergy){
							mRightEnergy = mRightEnergy + Mathf.Abs(deltaPos.y) * mInputMultiplier * energyFillRatio * Time.deltaTime;
						}	
					}
				}

			}	
		}

		if (Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				checkStrife();
				changeStrokeSpeed();
			}
		}
	}

	private Vector3 mMousePosOld;
	private Vector3 mMousePosNew;
	private bool mMouseReset;
	private void checkMouseInput(){

		// Mirrors the touch path with a steeper 1:1 slope. mMouseReset ignores a held button until
		// a press has been seen.
		if(Input.touchCount == 0){ // check mouse input if there's no touch input, use for debug

			if(Input.GetMouseButtonDown(0)){
				mMouseReset = true;

				if(Input.mousePosition.x < Screen.width/2){
					mTouchLeft = true;
				}else{
					mTouchLeft = false;
				}

				mMousePosOld = mMousePosNew = Input.mousePosition;
			}

			if(Input.GetMouseButton(0) && mMouseReset){
				mMousePosNew = Input.mousePosition;
				float deltaY = mMousePosNew.y - mMousePosOld.y; 
				float deltaX = mMousePosNew.x - mMousePosOld.x; 

				mDeltaXTotal += deltaX;

				// When both deltas are 0 the ratio is NaN and the test fails, so a still mouse
				// adds nothing.
				if(deltaY < 0 && Mathf.Abs(deltaY)/Mathf.Abs(deltaX) > 1f ){
					if(mTouchLeft){
						if(mLeftEnergy < maxEnergy){
							mLeftEnergy = Mathf.Min(maxEnergy,mLeftEnergy + Mathf.Abs(deltaY) * mInputMultiplier * energyFillRatio * Time.deltaTime);
						}
					}else{
						if(mRightEnergy < maxEnergy){
							mRightEnergy = Mathf.Min(maxEnergy,mRightEnergy + Mathf.Abs(deltaY) * mInputMultiplier * energyFillRatio * Time.deltaTime);
						}	
					}
				}
				mMousePosOld = mMousePosNew;
			}

			if(Input.GetMouseButtonUp(0)){
				mMousePosOld = mMousePosNew = Input.mousePosition;
				checkStrife();
				changeStrokeSpeed();
				mMouseReset = false;
			}

		}
	}

	public void changeStrokeSpeed(){
		strokeAnim.speed = strokeSpeed/maxStrokeSpeed * 1.3f;
	}

	public void changeKickSpeed(){
		kickAnim.speed = Mathf.Max(0f,mKickEnergy)/maxKickEnergy * 3f * 1.3f;
	}

	private void changeLegAngle(){
		// Full kick energy keeps the legs at 0 degrees; empty tilts them to -70, and half to -35.
		float eulerX = (1 -(mKickEnergy / maxKickEnergy)) * -70;
		lowerBody.transform.rotation = Quaternion.Euler(eulerX, 0, 0);
	}

	public void leftKick(){
		// Kicks must alternate: a second left kick before a right one adds nothing.
		if(mLeftKick == false){
			mLeftKick = true;
			mKickEnergy = Mathf.Min(maxKickEnergy,mKickEnergy + kickFillRate);
			changeKickSpeed();
		}
	}

	public void rightKick(){
		if(mLeftKick == true){
			mLeftKick = false;
			mKickEnergy = Mathf.Min(maxKickEnergy,mKickEnergy + kickFillRate);
			changeKickSpeed();
		}

	}

	public float caculateSpeed(){
		// The absolute cosine of the lower body's rotation quaternion x component lowers the
		// result as changeLegAngle tilts the legs.
		return strokeSpeed * Mathf.Abs(Mathf.Cos(lowerBody.transform.rotation.x));
	}

	private void checkStrife(){
		Debug.Log(mDeltaXTotal);

		// A drag must exceed a fifth of the screen width, for example 216 pixels at width 1080.
		// Dragging left moves the group +1 on x, and dragging right moves it -1.
		if(Mathf.Abs(mDeltaXTotal) > Screen.width/5f){
			if(mDeltaXTotal < 0){
				movingGrp.transform.Translate(new Vector3(1,0,0));
			}
			if(mDeltaXTotal > 0){
				movingGrp.transform.Translate(new Vector3(-1,0,0));
			}
		}

		mDeltaXTotal = 0;

	}

	/// <summary>
	/// Strips the same amount from all three energies, clamped at zero. strokeSpeed itself is
	/// recomputed only in the next Update.
	/// </summary>
	public void takeDamage(float amount){
		if(mLeftEnergy > 0f){
			mLeftEnergy = Mathf.Max(0f,mLeftEnergy - amount);
		}
		if(mRightEnergy > 0f){
			mRightEnergy = Mathf.Max(0f,mRightEnergy - amount);
		}
		leftEnergyMeter.localScale = new Vector3(1f,(mLeftEnergy/maxEnergy),1f);
		rightEnergyMeter.localScale = new Vector3(1f,(mRightEnergy/maxEnergy),1f);

		if(mKickEnergy > 0f){
			mKickEnergy = Mathf.Max(0f,mKickEnergy - amount);
		}
		changeKickSpeed();
		changeStrokeSpeed();
	}

	public void endGame(){
		// Energies are zeroed before input is disabled, so both animator speeds drop to 0.
		mLeftEnergy = mRightEnergy = mKickEnergy = strokeSpeed = 0f;
		disableInput = true;
		changeKickSpeed();
		changeStrokeSpeed();
	}
}
