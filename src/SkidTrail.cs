using UnityEngine;
using System.Collections;

/// Simple script which makes a trail smoothly disappear after it has persisted
public class SkidTrail : MonoBehaviour
{
	[SerializeField]
	private float persistTime
		; // how long should trail remain before start to disappeare
	[SerializeField]
	private float fadeDuration
		;//how long should the trail take to fade once it starts to disappeare
	private float startAlpha;

	private IEnumerator Start()
	{
		while( true )
		{
			yield return new WaitForSeconds( 1 );
			// Fading begins only once the trail is detached from its parent, checked once per
			// second.
			if( transform.parent == null )
			{
				Color startCol = gameObject.GetComponent<Renderer>().material.color;
				yield return new WaitForSeconds( persistTime ); //wait before start to fade
				float t = Time.time;
				while( Time.time < t + fadeDuration )
				{
					// Alpha drops linearly from full to zero; halfway through fadeDuration, alpha
					// is halved.
					float i = Mathf.InverseLerp( t, t+fadeDuration, Time.time ); // get interpolation
					gameObject.GetComponent<Renderer>().material.color = startCol * new Color( 1, 1, 1, 1 - i );
					yield return null;
				}
				Destroy( gameObject );
			}
		}
	}
}
