/*
 * A one-shot trigger that plays a sound, hides its own sprite and collider, and shifts a linked
 * door by 0.5 units in a direction chosen by this object's tag. Update then slides the door toward
 * that target.
 */
using UnityEngine;

public class doorScript : MonoBehaviour {
    public GameObject door;
    public Vector2 pos;
    AudioSource source;

	
	// Start is called before the first frame update
	void Start(){
        source = GetComponent<AudioSource>();
    }

     private void Awake(){
         // Setting the target to the door's current position keeps it still until triggered.
         pos = new Vector2(door.transform.position.x, door.transform.position.y);
     }

     /// <summary>
     /// Top moves the door down, bottom up, left right and right left; any other tag leaves the
     /// target unchanged.
     /// </summary>
     private void Door(Collider2D target){
         if(gameObject.tag == "topDoor"){
             pos = new Vector2(door.transform.position.x, door.transform.position.y - 0.5f);
         }

         if(gameObject.tag == "bottomDoor"){
             pos = new Vector2(door.transform.position.x, door.transform.position.y + 0.5f);
         }

         if(gameObject.tag == "leftDoor"){
             pos = new Vector2(door.transform.position.x + 0.5f, door.transform.position.y);
         }

         if(gameObject.tag == "rightDoor"){
             pos = new Vector2(door.transform.position.x - 0.5f, door.transform.position.y);
         }

     }

     // Update is called once per frame
     void Update(){
        // At 3 units per second, the 0.5-unit shift takes about 0.17 seconds.
        door.transform.position = Vector2.MoveTowards(new Vector2(door.transform.position.x, door.transform.position.y), pos, 3 * Time.deltaTime);
        

     }

     private void OnTriggerEnter2D(Collider2D target) {
         source.Play();
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        
        Door(target);
    }
}
