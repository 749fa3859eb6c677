/*
 * Makes the camera follow its player vertically, but only while the player's height lies between
 * startLock and endLock inclusive. Outside that band the camera stays where it last was, and its x
 * and z never change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

public class cameraScript : MonoBehaviour
{
    public GameObject player;
    public float startLock;
    public float endLock;

    private bool lockCamera;

    void Start()
    {
        lockCamera = false;
    }

    void Update()
    {
        if ((player.transform.position.y >= startLock) && (player.transform.position.y <= endLock)) {
            lockCamera = true;
        }
        else
        {
            lockCamera = false;
        }
        if (lockCamera)
        {
            transform.position = new Vector3(transform.position.x, player.transform.position.y, transform.position.z);
        }
    }
}
