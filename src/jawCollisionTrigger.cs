using UnityEngine;

/// <summary>
/// Sits on the digger's jaw; digs terrain, raises dust and hints, and picks up and drops pipes it
/// senses below.
/// </summary>
public class jawCollisionTrigger : MonoBehaviour {

public TerrainDeformer deformer;
public GameObject dustParticle;
public GameObject tempParticle;
public bool spawnParticle;
public int hitCounter;
public excavatorControlManager excav;
public GameObject player;

//pipe vars
public GameObject pipe;//pipe being held by excavator jaw
public bool pipeRelease;
public bool canSensePipe;//trigger raycast to see when pipe is in front trigger area
public GameObject joint3;
public GameObject joint2;

	// Use this for initialization
	void Start () {
	if (GameObject.FindGameObjectWithTag("Terrain") != null){
	deformer = GameObject.FindGameObjectWithTag("Terrain").transform.GetComponent<TerrainDeformer>();
	}
player = GameObject.FindGameObjectWithTag("Player");
excav = player.transform.GetComponent<excavatorControlManager>();

joint3 = GameObject.FindGameObjectWithTag("joint3");
joint2 = GameObject.FindGameObjectWithTag("joint2");
	}//end Start
	
	/// <summary>
	/// Only upward velocity is zeroed, so the jaw can still fall and move sideways but never lift
	/// off.
	/// </summary>
	void FixedUpdate () {//keep on grond
	Vector3 temp;
    temp = GetComponent<Rigidbody>().velocity;
     if (temp.y > 0f) {
         temp.y = 0f;
         GetComponent<Rigidbody>().velocity = temp;
     }
	}//end FixedUpdate

	void Update () {
	if (joint3 == null){
	joint3 = GameObject.FindGameObjectWithTag("joint3");
	}
	
	// Runs every frame while a pipe is held, so several delayed releases may queue; the first to
	// run cancels the rest.
	if (joint3.GetComponent<MouseLook>().rotationY < 25 && pipe != null){//release pipe
	Invoke("releasePipe",1);
	}
	
	if (joint2.GetComponent<MouseLook>().rotationY < -50 && pipe != null){
	Invoke("releasePipe",1);
	}
	
	if (Input.GetKeyDown(KeyCode.T) && pipe != null){//Drops pipe
	releasePipe();
	}
	
	// The ray points along local down, reaching 2 units from the jaw.
	var up = transform.TransformDirection(Vector3.up);
	Debug.DrawRay(transform.position, -up*2, Color.green);
	RaycastHit hit;
	if (Physics.Raycast (transform.position, -up, out hit, 2)){//if raycast hits anything

		// pipeRelease blocks a second pickup until releasePipe clears it.
		if (hit.collider.gameObject.tag == "Pipe" && pipeRelease == false && canSensePipe == true){
		pipe = hit.collider.gameObject;//pick up pipe
		// Freezing the body stops physics from pulling the pipe off the jaw while parented.
		pipe.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		pipe.GetComponent<Collider>().gameObject.transform.parent = transform;
		pipeRelease = true;
		}
	
		if (hit.collider.gameObject.tag == "Terrain") {//hit the dirt
		excav.jointSpeed = 1;
		// Digs every frame the ray touches terrain, so depth grows with contact time.
		deformer.Damage(hit.point, 20);
		hitCounter++;
		GameObject.FindGameObjectWithTag("Player").SendMessage ("activateSand",1);//turn on GUI sand gesture message

			// At most one dust effect exists at a time; a new one spawns only after the last is
			// destroyed.
			if (tempParticle == null && spawnParticle == true){
		    tempParticle = Instantiate(dustParticle, hit.point, transform.rotation);
			}
		
			// After five terrain hits the repeat hint is sent on every later hit.
			if (hitCounter > 4){
			GameObject.FindGameObjectWithTag("Player").SendMessage ("activateSand2");//turn on second (repeat) GUI sand gesture message
			}
		}
	}	

	}//end Update
	
		void releasePipe(){
		if (pipe != null){
		pipe.GetComponent<Collider>().gameObject.transform.parent = null;
		pipe.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		pipe=null;
		pipeRelease = false;
		CancelInvoke("releasePipe");
		}
		}//end releasePipe
	
		void OnCollisionEnter(Collision other) {
		if (other.gameObject.tag == "Terrain"){
		// Only the first contact point dents the terrain, with a smaller value than the ray dig.
		ContactPoint contact = other.contacts[0];
		deformer.Damage(contact.point, 15);
		}
		}//end OnCollisionEnter

}//end class
