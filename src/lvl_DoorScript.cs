/*
 * Slides a separate door object 0.485 units when something enters this trigger, in a direction set
 * by this object's tag, then keeps easing the door toward that target every frame.
 */
using UnityEngine;

public class lvl_DoorScript : MonoBehaviour
{
    public GameObject door;
    public Vector2 pos;
    private AudioSource source;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    private void Awake()
    {
        // Awake runs before Start, so the target starts at the door's own position and Update
        // leaves the door still until triggered.
        pos = new Vector2(door.transform.position.x, door.transform.position.y);
    }

    private void Door(Collider2D target)
    {
        // A tag matching none of the four leaves pos unchanged, so the door does not move.
        if (gameObject.tag == "topDoor")
        {
            pos = new Vector2(door.transform.position.x, door.transform.position.y - 0.485f);
        }
        if (gameObject.tag == "bottomDoor")
        {
            pos = new Vector2(door.transform.position.x, door.transform.position.y + 0.485f);
        }
        if (gameObject.tag == "leftDoor")
        {
            pos = new Vector2(door.transform.position.x + 0.485f, door.transform.position.y);
        }
        if (gameObject.tag == "rightDoor")
        {
            pos = new Vector2(door.transform.position.x - 0.485f, door.transform.position.y);
        }
    }

    private void Update()
    {
        // At 60 fps each step is 3/60 = 0.05 units, so a 0.485 slide takes about 10 frames.
        door.transform.position = Vector2.MoveTowards(new Vector2(door.transform.position.x, door.transform.position.y), pos, 3 * Time.deltaTime);

    }

    private void OnTriggerEnter2D(Collider2D target)
    {
        source.Play();
        gameObject.GetComponent<SpriteRenderer>().sprite = null;
        // With the collider off, later entries cannot replay the sound or reset the target.
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        Door(target);
    }
}
