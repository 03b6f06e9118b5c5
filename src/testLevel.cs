using UnityEngine;

public class testLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}//end Start
	
	// Update is called once per frame
	void Update () {
	
	}//end Update
	
	/// <summary>
	/// Reloads the scene at build index 5; reordering build scenes changes what restarts.
	/// </summary>
	void restartLevel(){//in InGame UI
	Application.LoadLevel(5);
	}//end restartLevel
	
	/// <summary>
	/// Scene index 0 is taken as the main menu.
	/// </summary>
	void loadMainMenu(){//in InGame UI
	Application.LoadLevel(0);
	}//end loadMainMenu

}//end class
