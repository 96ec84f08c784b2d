/*
 * Makes a passenger watch for the train and board it. Each frame a ray from eyes hits a
 * turnTrigger; if that object's NavMeshAgent moves at 2 or less, the passenger walks forward at 2
 * units per second with Animator "Arrived" on. Touching a turnTrigger adds one to onBoard on its
 * parent's Passengers component and destroys the passenger.
 */
using UnityEngine;

public class PassengerBehaviour : MonoBehaviour {

    RaycastHit hit;

    Ray ray;
    public GameObject eyes;
    Animator anim;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        ray = new Ray(eyes.transform.position, eyes.transform.forward);


        Debug.DrawRay(eyes.transform.position, eyes.transform.forward);

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.tag == "turnTrigger")
            {
                // Needs a NavMeshAgent on every turnTrigger the ray can hit. A faster train turns
                // "Arrived" off and stops the walk.
                if (hit.collider.gameObject.GetComponent<NavMeshAgent>().speed <= 2f)
                {
                    transform.Translate(Vector3.forward * 2 * Time.deltaTime);
                   
                    anim.SetBool("Arrived",true);
                }
                else {
                    
                    anim.SetBool("Arrived", false);
                }
                
            }
        }
  
     
	}
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "turnTrigger") {
            
            // Needs a Passengers component on the trigger's parent; one boarding adds exactly one
            // to the count.
            col.gameObject.transform.parent.GetComponent<Passengers>().onBoard++;
            Destroy(this.gameObject);
        }
    }
}
