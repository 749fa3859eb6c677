/*
 * Spawns clouds at spawnPoint in a repeating cycle of cloud1, cloud2, cloud3, one every
 * timeInterval seconds of level time. Because timeToSpawn starts at 0, the first cloud appears on
 * the first frame. With the 12-second interval, spawns fall at 0, 12, 24 and 36 seconds, the last
 * restarting the cycle with cloud1.
 */
using UnityEngine;

public class cloudSpawnScript : MonoBehaviour
{

    public GameObject spawnPoint;

    public GameObject cloud1;
    public GameObject cloud2;
    public GameObject cloud3;

    public float timeInterval;
    public float timeToSpawn;
    public int cloudCount;

    // Start is called before the first frame update
    void Start()
    {
        timeInterval = 12f;
        timeToSpawn = 0f;
        cloudCount = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeSinceLevelLoad >= timeToSpawn)
        {
            
                if(cloudCount == 1)
                {
                    Instantiate(cloud1, spawnPoint.transform.position, Quaternion.identity);
                cloudCount = cloudCount + 1;
                }
            else if (cloudCount == 2)
            {
                Instantiate(cloud2, spawnPoint.transform.position, Quaternion.identity);
                cloudCount = cloudCount + 1;
            }
            else if (cloudCount == 3)
            {
                Instantiate(cloud3, spawnPoint.transform.position, Quaternion.identity);
                cloudCount = 1;
            }
            // The next spawn is scheduled from the current level time, so a late frame pushes back
            // every later spawn.
            timeToSpawn = Time.timeSinceLevelLoad + timeInterval;

        }
    }
}
