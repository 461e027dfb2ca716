/*
 * Builds a shared static list of waypoint sets when the component wakes. On each late frame it
 * lowers the shared heat value and, while fewer than MaxBird birds are counted, spawns a Gull at
 * one of six random spawn points every five seconds.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Core : MonoBehaviour
{
	public GameObject[] waypointGroup;
	public UnityScript.Lang.Array waypoints;
	[NonSerialized]
	public static int BirdOnScene;
	public Transform Spawn1;
	public Transform Spawn2;
	public Transform Spawn3;
	public Transform Spawn4;
	public Transform Spawn5;
	public Transform Spawn6;
	public float TimeSpawn;
	public GameObject Gull;
	public int MaxBird = 4;
	[NonSerialized]
	public static UnityScript.Lang.Array waypointList = new UnityScript.Lang.Array();
	[NonSerialized]
	public static float heat;

	public virtual void  Awake()
	{
		GetWaypoints();
	}

	public virtual void  GetWaypoints()
	{
		for (int i = 0; i < waypointGroup.Length; i++) {
			// The result includes the group's own transform, which the check below skips, leaving
			// only descendants.
			Component[] componentsInChildren = waypointGroup[i].GetComponentsInChildren(typeof(Transform));
			waypoints = new UnityScript.Lang.Array();
			foreach (Transform item in componentsInChildren) {
				if (item != waypointGroup[i].transform) {
					waypoints[waypoints.length] = item;
				}
			}
			Core.waypointList.Add(waypoints);
		}
	}

	public virtual void  LateUpdate()
	{
		// Counts down by elapsed seconds; the last step can undershoot, e.g. 0.01 - 0.016 =
		// -0.006.
		if (Core.heat > 0) {
			Core.heat -= Time.deltaTime;
		}
		if (Core.BirdOnScene < MaxBird) {
			TimeSpawn += Time.deltaTime;
		}
		if (Core.BirdOnScene < MaxBird && TimeSpawn >= 5) {
			// The int overload returns 1 to 6 inclusive, so each spawn point can be picked and
			// rounding changes nothing.
			float spawnNo = Mathf.Round(UnityEngine.Random.Range(1, 7));
			if (spawnNo == 1) {
				UnityEngine.Object.Instantiate(Gull, Spawn1.transform.position, Quaternion.identity);
			}
			if (spawnNo == 2) {
				UnityEngine.Object.Instantiate(Gull, Spawn2.transform.position, Quaternion.identity);
			}
			if (spawnNo == 3) {
				UnityEngine.Object.Instantiate(Gull, Spawn3.transform.position, Quaternion.identity);
			}
			if (spawnNo == 4) {
				UnityEngine.Object.Instantiate(Gull, Spawn4.transform.position, Quaternion.identity);
			}
			if (spawnNo == 5) {
				UnityEngine.Object.Instantiate(Gull, Spawn5.transform.position, Quaternion.identity);
			}
			if (spawnNo == 6) {
				UnityEngine.Object.Instantiate(Gull, Spawn6.transform.position, Quaternion.identity);
			}
			TimeSpawn = 0;
		}
	}

	public virtual void  Main()
	{
	}

}
