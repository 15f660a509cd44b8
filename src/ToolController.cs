/*
 * Eases a tool back to its saved local position when released: OnPress sets isPress, and startPos
 * is copied from initialPosition after a delay by Start or SeeToolInitialPosition.
 */
using UnityEngine;

public class ToolController : MonoBehaviour {

	public bool isPress = true;
	internal Vector3 initialPosition;
	internal Quaternion initialRotation;
	Vector3 startPos;
	public bool initial_pos_flag;
	public GameObject _gesture;

	// Use this for initialization
	void Start () {
		if (initial_pos_flag) {
			initialPosition = this.transform.localPosition;
			initialRotation = this.transform.localRotation;
			Invoke("SetStartPosition",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!isPress){
			// Each frame closes 8% of the x and y gap, so 100 units away becomes 92, then about
			// 84.6; z stays unchanged.
			this.transform.localPosition = new Vector3 ( Mathf.Lerp (this.transform.localPosition.x, startPos.x, 0.08f),Mathf.Lerp (this.transform.localPosition.y, startPos.y, 0.08f),this.transform.localPosition.z);
			this.transform.localRotation = initialRotation;
		}
	}

	public void OnPress(bool isPressed)
	{
		isPress = isPressed;
		// Any press or release hides the gesture object.
		if (_gesture != null)
			_gesture.SetActive (false);
	}

	public void SeeToolInitialPosition()
	{
		initialPosition = this.transform.localPosition;
		initialRotation = this.transform.localRotation;
		Invoke("SetStartPosition",2);
	}

	void SetStartPosition()
	{
		startPos = initialPosition;
	}
}
