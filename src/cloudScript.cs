using UnityEngine;

/// <summary>
/// Drifts right and destroys itself once past destroyPoint.
/// </summary>
public class cloudScript : MonoBehaviour

{ public float moveSpeed;
    public float destroyPoint;

    // Start is called before the first frame update
    void Start()
    {
        // Start overrides any inspector values: 0.5 units per second, removed at x = 10.
        moveSpeed = .5f;
        destroyPoint = 10f;

    }

    // Update is called once per frame
    void Update()
    {
        Vector2 position = transform.position;
        // Time.deltaTime is scaled, so clouds stop while the game is paused.
        position.x = position.x + moveSpeed * Time.deltaTime  ;
        transform.position = position;
        if(position.x >= destroyPoint)
        {
            Destroy(gameObject);
        }


    }
}
