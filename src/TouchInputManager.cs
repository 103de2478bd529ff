/*
 * Turns on-screen button presses into smoothed axis values. UI handlers call FncRace, FncBrake,
 * FncReverse, FncSteerRight and FncSteerLeft with a pressed flag, a target value and a ramp rate.
 * While "Fire1" is held, Update moves the current values toward those targets, and GetAxis returns
 * them by name. When "Fire1" is released, steering and brake drop to zero at once while throttle
 * eases back to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchInputManager : MonoBehaviour
{

	/// <summary>
	/// In Update, race takes priority over reverse and then brake, and right steering over left.
	/// </summary>
	bool isRace;
	bool isReverse;
	bool isSteerRight;
	bool isSteerLeft;
	bool isBrake;

	float horizontalAxisPosFinalValue;
	float horizontalAxisNegFinalValue;
	float verticalAxisPositiveFinalValue;
	float verticalAxisNegativeFinalValue;
	float BrakeFinalValue;

	float horizontalAxisCurrentValue;
	float verticalAxisCurrentValue;
	float BrakeCurrentValue;

	/// <summary>
	/// sensitivityY is shared by race, brake and reverse, so whichever handler ran last sets the
	/// ramp rate for all three.
	/// </summary>
	float sensitivityX;
	float sensitivityY;

	string axisName;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		if (Input.GetButton ("Fire1")) {

			if (isRace) {
				// MoveTowards limits each step to sensitivity times deltaTime, e.g. sensitivity 2
				// at 0.02 seconds per frame gives 0.04 per frame, reaching 1 after 25 frames.
				verticalAxisCurrentValue = Mathf.MoveTowards (verticalAxisCurrentValue, verticalAxisPositiveFinalValue, sensitivityY * Time.deltaTime);
			} else if (isReverse) {
				verticalAxisCurrentValue = Mathf.MoveTowards (verticalAxisCurrentValue, verticalAxisNegativeFinalValue, sensitivityY * Time.deltaTime);
			} else if (isBrake) {
			
				BrakeCurrentValue = Mathf.MoveTowards (BrakeCurrentValue, BrakeFinalValue, sensitivityY * Time.deltaTime);
			} else {

				verticalAxisCurrentValue = Mathf.MoveTowards (verticalAxisCurrentValue, 0, sensitivityY * Time.deltaTime);
				// With no vertical button pressed, the brake is cleared at once rather than
				// ramped.
				BrakeCurrentValue = 0;
			}



			if (isSteerRight) {
				horizontalAxisCurrentValue = Mathf.MoveTowards (horizontalAxisCurrentValue, horizontalAxisPosFinalValue, sensitivityX * Time.deltaTime);
			} else if (isSteerLeft) {
				horizontalAxisCurrentValue = Mathf.MoveTowards (horizontalAxisCurrentValue, horizontalAxisNegFinalValue, sensitivityX * Time.deltaTime);
			} else {
				// Steering snaps to zero when neither side is pressed.
				horizontalAxisCurrentValue = 0;
			}
		} else {
			horizontalAxisCurrentValue = 0;
			verticalAxisCurrentValue = Mathf.MoveTowards (verticalAxisCurrentValue, 0, sensitivityY * Time.deltaTime);
			BrakeCurrentValue = 0;

		}
	}

	/// <summary>
	/// A release call passes _pointerOver false; its other arguments still overwrite the target and
	/// the rate.
	/// </summary>
	public void FncRace (bool _pointerOver, float _axisValue, float _sensitivity, string _axisName)
	{
		isRace = _pointerOver;

		verticalAxisPositiveFinalValue = _axisValue;
		sensitivityY = _sensitivity;
		axisName = _axisName;
	}
	public void FncBrake (bool _pointerOver, float _axisValue, float _sensitivity, string _axisName)
	{
		isBrake = _pointerOver;
		
		BrakeFinalValue = _axisValue;
		sensitivityY = _sensitivity;
		axisName = _axisName;
	}
	public void FncReverse (bool _pointerOver, float _axisValue, float _sensitivity, string _axisName)
	{
		isReverse = _pointerOver;

		verticalAxisNegativeFinalValue = _axisValue;
		sensitivityY = _sensitivity;
		axisName = _axisName;
	}
	public void FncSteerRight (bool _pointerOver, float _axisValue, float _sensitivity, string _axisName)
	{
		isSteerRight = _pointerOver;
		
		horizontalAxisPosFinalValue = _axisValue;
		sensitivityX = _sensitivity;
		axisName = _axisName;
	}
	public void FncSteerLeft (bool _pointerOver, float _axisValue, float _sensitivity, string _axisName)
	{
		isSteerLeft = _pointerOver;
		
		horizontalAxisNegFinalValue = _axisValue;
		sensitivityX = _sensitivity;
		axisName = _axisName;
	}
	public float GetAxis (string _axisName)
	{
		if (_axisName == "Horizontal") {
			return horizontalAxisCurrentValue;
		} else if (_axisName == "Vertical") {
			return verticalAxisCurrentValue;
		} else if (_axisName == "Jump") {
			// "Jump" is the name through which the brake value is read.
			return BrakeCurrentValue;
		}
		// Any unrecognised axis name yields 0.
		return 0;



	}


}
