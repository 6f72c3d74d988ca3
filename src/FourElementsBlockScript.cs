/*
 * Keeps four small elements pinned to the corners of a block: once four are added, each Update
 * places them 3 units out diagonally with rising z offsets and gives them the block's rotation.
 * Destroy stops this and sets Moving on each remaining element.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FourElementsBlockScript : MonoBehaviour {

	public List<GameObject> FourSmallElements;

	bool Destroyed = false;

	void Awake()
	{
		FourSmallElements = new List<GameObject>();
	}


	void Update()
	{
		if(FourSmallElements.Count > 3 && !Destroyed)
		{
			FourSmallElements[0].transform.position = transform.position + new Vector3(3f, 3f, 0.25f);
			FourSmallElements[0].transform.rotation = transform.rotation;
			
			FourSmallElements[1].transform.position = transform.position + new Vector3(-3f, 3f, 0.5f);
			FourSmallElements[1].transform.rotation = transform.rotation;
			
			FourSmallElements[2].transform.position = transform.position + new Vector3(-3f, -3f, 0.75f);
			FourSmallElements[2].transform.rotation = transform.rotation;
			
			FourSmallElements[3].transform.position = transform.position + new Vector3(3f, -3f, 1f);
			FourSmallElements[3].transform.rotation = transform.rotation;
		}
	}

	public void Add(GameObject GameObj)
	{
		FourSmallElements.Add(GameObj);
		int Rand = UnityEngine.Random.Range(0, 180);
		// The random tilt is -90 to 89 degrees and lasts only until a fourth element is added,
		// when Update starts copying the block's rotation.
		FourSmallElements[FourSmallElements.Count-1].transform.rotation = Quaternion.Euler(0, 0, -90 + Rand);
		
	}

	public void Destroy()
	{
		for(int i = 0; i < FourSmallElements.Count; i++)
		{
			// Entries already null are skipped; the rest are handed back to their own movement by
			// setting Moving.
			if(FourSmallElements[i] != null)
			{
				ElementScript ElementScript = FourSmallElements[i].GetComponent<ElementScript>();
				ElementScript.Moving = true;
			}
		}
		Destroyed = true;
	}
}
