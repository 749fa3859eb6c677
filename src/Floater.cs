using UnityEngine;

/// <summary>
/// Bobs the object vertically around its start position.
/// </summary>
public class Floater : MonoBehaviour
{
    float amplitude = 0.02f;
    float frequency = 1f;

    Vector3 posOffset = new Vector3();
    Vector3 tempPos = new Vector3();

    // Use this for initialization
    void Start()
    {
        posOffset = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        tempPos = posOffset;
        // With frequency 1 the sine has a 2-second period. The object moves ±0.02 units from its
        // start height.
        tempPos.y += Mathf.Sin(Time.fixedTime * Mathf.PI * frequency) * amplitude;

        transform.position = tempPos;
    }
}
