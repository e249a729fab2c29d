using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class makes an image scale up and down.
/// </summary>
public class FingerFlash : MonoBehaviour
{
	public bool isActive { get; set; }

	/// <summary>
	/// Runs once at the start.
	/// </summary>
	void Start()
	{
		isActive = true;
		StartCoroutine( flash() );
	}

	/// <summary>
	/// called every frame.
	/// </summary>
	void Update()
	{

	}

	/// <summary>
	/// Scales image.
	/// </summary>
	/// <returns></returns>
	IEnumerator flash()
	{
		float standardSize = 60f;
		float bigSize = 70f;
		float timeToWait = 0.5f;
		while( true )
		{
			if( isActive )
			{
				transform.localScale = new Vector3( standardSize, standardSize, 0 );
				// Wait
				yield return new WaitForSeconds( timeToWait );
				transform.localScale = new Vector3( bigSize, bigSize, 0 );
				yield return new WaitForSeconds( timeToWait );
			}
			else
			{
				transform.localScale = new Vector3( standardSize, standardSize, 0 );
				// Wait
				yield return null;
			}

		}
	}
}
