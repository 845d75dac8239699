// Stand-in for the NGUI interface kit: labels, 2D sprites, grids, NGUITools and TweenPosition.
// Only the members that src/, example/ and tests/ call; nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UI2DSprite : MonoBehaviour
{
	public Sprite sprite2D;
	public int depth;
}

public class UIGrid : MonoBehaviour
{
	// Lays the children out in a row, in child order.
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).localPosition = new Vector3(i * 0.2f, 0, 0);
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
}

// Once enabled, moves its object from `from` to `to` over its duration and, when it lands, stops
// and calls onFinished.
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public Action onFinished;
	const float duration = 1f;
	float factor;

	void OnEnable()
	{
		factor = 0;
	}

	void Update()
	{
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		transform.localPosition = new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z + (to.z - from.z) * factor);
		if (factor >= 1f)
		{
			enabled = false;
			onFinished();
		}
	}
}
