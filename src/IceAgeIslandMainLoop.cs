/*
 * Hides the six tutorial scenery objects when the component wakes. TutorialOn hides these objects
 * and TutorialOff shows them.
 */
using System;
using UnityEngine;

[Serializable]
public class IceAgeIslandMainLoop : MonoBehaviour
{
	public GameObject[] TutorialScenearyObj = new GameObject[6];

	public virtual void  Awake()
	{
		TutorialOn();
	}

	public virtual void  TutorialOn()
	{
		// All six slots must be assigned.
		for (int i = 0; i < 6; i++) {
			TutorialScenearyObj[i].SetActive( false );
		}
	}

	public virtual void  TutorialOff()
	{
		for (int i = 0; i < 6; i++) {
			TutorialScenearyObj[i].SetActive( true );
		}
	}

	public virtual void  Main()
	{
	}

}
