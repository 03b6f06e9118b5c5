using UnityEngine;

/// <summary>
/// Turns an arm joint with the mouse's Y axis, at the Player's joint speed.
/// </summary>
public class MouseLook : MonoBehaviour {

public float sensitivityY = 1F;
public float minimumY = -60F;
public float maximumY = 60F;
public float rotationY;

	void Update () {
	rotationY += Input.GetAxis("Mouse Y") * sensitivityY * GameObject.FindGameObjectWithTag("Player").GetComponent<excavatorControlManager>().jointSpeed;
	rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
	transform.localEulerAngles = new Vector3(-rotationY, 0, 0);
	}//end Update

}//end class
