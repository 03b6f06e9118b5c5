using UnityEngine;

/// <summary>
/// Sits on the Player; holds the arm's joint speed and shows the sand gesture hints.
/// </summary>
public class excavatorControlManager : MonoBehaviour {

public float jointSpeed = 2;
public GameObject sandHint;
public GameObject sandHint2;

	void activateSand(int on){
	sandHint.SetActive(on == 1);
	}//end activateSand

	void activateSand2(){
	sandHint2.SetActive(true);
	}//end activateSand2

}//end class
