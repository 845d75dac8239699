/*
 * MonoBehaviour holding two public integers for the inspector or other scripts to set.
 */
using UnityEngine;

public class SomeOtherValues : MonoBehaviour {

	public int integer;
	public int score;
	
}
