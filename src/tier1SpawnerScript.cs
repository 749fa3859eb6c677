/*
 * Spawns one random prefab at this object's position: Start picks an index, then a coroutine waits
 * 0.1 seconds and instantiates from the left or right array chosen by this object's tag. Any other
 * tag spawns nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tier1SpawnerScript : MonoBehaviour {

	private GameObject spawnPoint;
	public GameObject[] rightTier1Items;
	public GameObject[] leftTier1Items;
	private int randomNum;

	void Start () 
	{
		randomNum = 0;
		spawnPoint = this.gameObject;
		// The index comes from the right array's length, so the left array needs at least as many
		// entries.
		randomNum = Random.Range(0, rightTier1Items.Length);
		StopCoroutine(spawnItems());
		StartCoroutine(spawnItems());
	}

	IEnumerator spawnItems()
	{
		yield return new WaitForSeconds(0.1F);
		if (spawnPoint.tag == "leftSpawner")
		{
			Instantiate(leftTier1Items[randomNum], spawnPoint.transform.position, Quaternion.identity);
		}
		else if (spawnPoint.tag == "rightSpawner")
		{
			Instantiate(rightTier1Items[randomNum], spawnPoint.transform.position, Quaternion.identity);
		}
	}

	void Update () 
	{
	}

}
