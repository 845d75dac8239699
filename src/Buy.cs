using UnityEngine;

/// <summary>
/// A singleton set in Start, in the menu and the table alike, so calls made before this object's
/// first frame find instance null.
/// </summary>
public class Buy : MonoBehaviour {
	public static Buy instance;
	public GameObject buyPanel;
	public GameObject ExitPanel;
	public int kasa;
	void Start () {
		instance = this;
	}

	void Update () {

	}

	/// <summary>
	/// Opening a panel disables every BoxCollider tagged "Colliders" so taps can't reach the board
	/// behind it, and the matching Off method re-enables them. Every tagged object must carry a
	/// BoxCollider.
	/// </summary>
	public void BuyPanelOn()
	{
		this.buyPanel.SetActive (true);
		GameObject[] BoxObjects = GameObject.FindGameObjectsWithTag("Colliders");
		foreach( GameObject item in BoxObjects )
		{
			item.gameObject.GetComponent<BoxCollider>().enabled = false;
		}

	}
	public void BuyPanelOff()
	{
		this.buyPanel.SetActive (false);
		GameObject[] BoxObjects = GameObject.FindGameObjectsWithTag("Colliders");
		foreach( GameObject item in BoxObjects )
		{
			item.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}
	public void ExitPanelOn()
	{
		ExitPanel.SetActive (true);
		GameObject[] BoxObjects = GameObject.FindGameObjectsWithTag("Colliders");
		foreach( GameObject item in BoxObjects )
		{
			item.gameObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	public void ExitPanelOff()
	{
		ExitPanel.SetActive (false);
		GameObject[] BoxObjects = GameObject.FindGameObjectsWithTag("Colliders");
		foreach( GameObject item in BoxObjects )
		{
			item.gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}
	public void ExitGame()
	{
		Application.Quit();
	}
	public void MovieOn()
	{
		Wungiel.Instance.playVideo();

	}
	/// <summary>
	/// Adds to the balance saved under "coiny", the same key Menu and Wungiel write, and persists it.
	/// </summary>
	public void addMoney(int val)
	{
		kasa = PlayerPrefs.GetInt ("coiny", 5000) + val;
		PlayerPrefs.SetInt ("coiny", kasa);
	}
}
