/*
 * Times ten thousand reads of world position, then of local position, and logs each elapsed tick
 * count divided by ten million.
 */
using UnityEngine;
using System.Diagnostics;

public class TestTransformSpeed : MonoBehaviour
{
	void Start ()
	{
		Stopwatch watch = new Stopwatch();

		watch.Start();
		for (int i = 0; i < 10000; ++i)
		{
			var test = transform.position;
		}
		watch.Stop();
		
		UnityEngine.Debug.Log(watch.ElapsedTicks / 10000000f);

		watch.Reset();
		watch.Start();
		for (int i = 0; i < 10000; ++i)
		{
			var test = transform.localPosition;
		}
		watch.Stop();

		UnityEngine.Debug.Log(watch.ElapsedTicks / 10000000f);
	}
	
}
