using UnityEngine;

public class pipeAttachJaw : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}//end Start
	
	// Update is called once per frame
	void Update () {
	
	}//end Update
	
	/// <summary>
	/// Makes a touching pipe kinematic and childs it to this object, then pauses the editor.
	/// </summary>
	void OnCollisionEnter( Collision other ){//collision is needed - trigger only senses motion
		if (other.collider.tag == "Pipe"){
		other.gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
		other.gameObject.transform.parent = gameObject.transform;
		Debug.Break();
		}//end if
	}//end OnCollisionEnter
	
	/// <summary>
	/// Only pauses the editor when a pipe enters; nothing is attached here.
	/// </summary>
	void OnTriggerEnter( Collider other ){//collision is needed - trigger only senses motion
		if (other.GetComponent<Collider>().tag == "Pipe"){
		Debug.Break();
		}//end if
	}//end OnTriggerEnter

}//end class
