/*
 * Runs one round of blackjack for up to three betting spots against a dealer, all drawn from a
 * single shoe of six 52-card sets. The bet handlers step each spot's stake along the Stawki ladder
 * and take it from kasa. Deal then starts timed coroutines that deal spot 3a at once, 2a after 0.2
 * s, 1a after 0.4 s and the dealer after 0.6 s. Play moves through the hands in the fixed order
 * 3b, 3a, 2b, 2a, 1b, 1a, driven by the stawka flags that LosowanieGracza (hit), Passuje (stand),
 * DoubleFunc and the Splituj methods clear or set. When the last active hand finishes,
 * SprawdzenieKrupiera draws for the dealer, and Sprawdzanie pays out and writes the balance to
 * PlayerPrefs under "coiny". A new round reloads the scene, so every field starts from its default
 * again, and only the static Zapis bets survive the reload.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One MonoBehaviour holds the whole table state, and each hand has its own copy of every per-hand
/// field. The suffix a marks a spot's main hand and b the hand created by splitting it, so 1a/1b,
/// 2a/2b and 3a/3b always come in pairs.
/// </summary>
public class BlackJack : MonoBehaviour {

	/// <summary>
	/// A card in the shoe. Punkty is its blackjack value, with an ace counted as 11 until a total
	/// is reduced. ID, from 0 to 51, picks the prefab in kartyprefabs that is spawned for the card.
	/// </summary>
	public class Karta

	{
		public string Figura;
		public string Kolor;
		public int Punkty;
		public int ID;

		public Karta(string fig, string kol, int pkt, int ids)
		{
			Figura = fig;
			Kolor = kol;
			Punkty = pkt;
			ID = ids;
		}
	}

	/// <summary>
	/// Set in Start to the live component so that other scripts can reach this table.
	/// </summary>
	public static BlackJack instance;
	/// <summary>
	/// The shoe. Tasowanie fills it with 312 cards, and each draw removes one card, so the same
	/// instance is never dealt twice in a round.
	/// </summary>
	private List<Karta> ListaKart;
	/// <summary>
	/// Dealer's cards in the order they were drawn. LosowanieKrupiera recomputes pktkrupiera from
	/// this list.
	/// </summary>
	private List<Karta> WylosowaneKarty;
	/// <summary>
	/// Cards of the three main hands. Index 0 and 1 are the dealt pair, which the split checks
	/// compare.
	/// </summary>
	private List<Karta> WylosowaneKarty1;
	private List<Karta> WylosowaneKarty2;
	private List<Karta> WylosowaneKarty3;
	/// <summary>
	/// Cards of the split hands. Each starts with the second card moved over from the matching main
	/// hand.
	/// </summary>
	private List<Karta> WylosowaneKarty1b;
	private List<Karta> WylosowaneKarty2b;
	private List<Karta> WylosowaneKarty3b;
	private System.Random random;

	/// <summary>
	/// Bet ladder. Each spot's licznikbet value is an index into it, so a stake always equals one
	/// of these entries. Index 0 is the opening stake, and the last entry is the ceiling that
	/// Bet*plus stops at.
	/// </summary>
	private int[] Stawki = new int[]{100,250,500,1000,2500,5000,10000,15000,25000,50000,75000,100000,150000,175000,250000,350000,500000,750000,1000000,1250000,1500000,2000000,2500000,5000000,7500000};
	/// <summary>
	/// Hand totals after ace reduction. Update copies them to the labels every frame, and
	/// Sprawdzanie compares them with pktkrupiera.
	/// </summary>
	private int pktgracza1a;
	private int pktkrupiera;
	private int pktgracza1b;
	private int pktgracza2a;
	private int pktgracza2b;
	private int pktgracza3a;
	private int pktgracza3b;
	private int kasanastarcie;
	/// <summary>
	/// Player balance. Stakes are taken from it when they are placed, and payouts add back the
	/// whole returned amount, stake included.
	/// </summary>
	public int kasa;
	private int wylosowana;
	private int czysplit;
	private int wynik;
	/// <summary>
	/// Sum of the amounts returned by the last settlement. It is displayed and reported by
	/// Sprawdzanie.
	/// </summary>
	private int win;

	/// <summary>
	/// The canbet fields hold the balance minus the amount an action needs. A value of 0 or more
	/// means the action is affordable, and the result is only kept so that the branch can test it.
	/// </summary>
	private int canbet;
	private int canbet1a;
	private int canbet2a;
	private int canbet3a;
	private int canbet1b;
	private int canbet2b;
	private int canbet3b;
	/// <summary>
	/// Balance left after paying the saved bets again. SprawdzanieCor shows the rebet button only
	/// when it is 0 or more.
	/// </summary>
	private int canrebet;

	/// <summary>
	/// Current index into Stawki for each hand's stake. It starts at 0, so the first bet is
	/// Stawki[0].
	/// </summary>
	private int licznikbet1a;
	private int licznikbet2a;
	private int licznikbet3a;
	private int licznikbet1b;
	private int licznikbet2b;
	private int licznikbet3b;

	/// <summary>
	/// Number of hits taken on each hand since the deal. A value of 1 together with exactly 21 ends
	/// the hand early in LosowanieGracza.
	/// </summary>
	private int ilelosowan1a;
	private int ilelosowan2a;
	private int ilelosowan3a;
	private int ilelosowan1b;
	private int ilelosowan2b;
	private int ilelosowan3b;

	/// <summary>
	/// Scratch difference between two adjacent Stawki steps, which is moved between kasa and the
	/// stake.
	/// </summary>
	private int plus1;
	private int plus2;
	private int plus3;

	/// <summary>
	/// ID of the card most recently drawn for each hand. The Spawn methods read it to choose the
	/// prefab, so it must be set before they are called.
	/// </summary>
	private int jakakarta1a;
	private int jakakarta2a;
	private int jakakarta3a;
	private int jakakarta1b;
	private int jakakarta2b;
	private int jakakarta3b;
	private int jakakartakrupier;

	/// <summary>
	/// Number of card objects spawned into each grid. It gives the next card its draw depth and its
	/// Karta_n name.
	/// </summary>
	private int count1a;
	private int count2a;
	private int count3a;
	private int count1b;
	private int count2b;
	private int count3b;
	private int countkrupier;

	/// <summary>
	/// Set when a main hand's first two cards match and the balance can cover a second stake of the
	/// same size. kolorkikurwa reads it to decide whether to show the split button.
	/// </summary>
	private bool split1;
	private bool split2;
	private bool split3;
	/// <summary>
	/// True while a hand still has to act. The order of play comes entirely from these flags: each
	/// action branch acts on the first true flag in the order 3b, 3a, 2b, 2a, 1b, 1a.
	/// </summary>
	private bool stawka1a;
	private bool stawka1b;
	private bool stawka2a;
	private bool stawka2b;
	private bool stawka3a;
	private bool stawka3b;
	private bool savestawka1a;
	private bool savestawka2a;
	private bool savestawka3a;
	private int savebet1a;
	private int savebet2a;
	private int savebet3a;
	/// <summary>
	/// Set when a dealt pair totals 21. Such a hand is removed from play at once and paid at the
	/// blackjack rate in Sprawdzanie.
	/// </summary>
	private bool blackjack1a;
	private bool blackjack1b;
	private bool blackjack2a;
	private bool blackjack2b;
	private bool blackjack3a;
	private bool blackjack3b;

	public UILabel labelbet1a;
	public UILabel labelbet2a;
	public UILabel labelbet3a;
	public UILabel labelbet1b;
	public UILabel labelbet2b;
	public UILabel labelbet3b;
	public UILabel labelkasa;
	public UILabel pkt1a;
	public UILabel pkt2a;
	public UILabel pkt3a;
	public UILabel pkt1b;
	public UILabel pkt2b;
	public UILabel pkt3b;
	public UILabel pktk;
	public UILabel labelwin;

	/// <summary>
	/// Last card object spawned for each hand. Splituj uses the main hand's object to remove its
	/// second card from view.
	/// </summary>
	private GameObject temp1a;
	private GameObject temp2a;
	private GameObject temp3a;
	private GameObject temp1b;
	private GameObject temp2b;
	private GameObject temp3b;
	private GameObject tempk;
	/// <summary>
	/// Aces counted at 11 in the current total. The reduction loops lower the count by one each
	/// time they take 10 off.
	/// </summary>
	private int as1a;
	private int as1b;
	private int as2a;
	private int as2b;
	private int as3a;
	private int as3b;
	private int askrupier;

	/// <summary>
	/// Row background sprites. In the shown code kafelka3 marks the hand to act and winning hands,
	/// kafelka1 hands that stood, reached 21 or pushed, kafelka2 busts and losses, and kafelka4
	/// blackjacks.
	/// </summary>
	public Sprite kafelka1;
	public Sprite kafelka2;
	public Sprite kafelka3;
	public Sprite kafelka4;

	/// <summary>
	/// Matching sprites for the point-label backgrounds, used alongside the kafelka sprite of the
	/// same number.
	/// </summary>
	public Sprite kafelka1m;
	public Sprite kafelka2m;
	public Sprite kafelka3m;
	public Sprite kafelka4m;

	/// <summary>
	/// Card prefabs loaded from Resources. A Karta ID indexes straight into it, and index 52 is
	/// used for the dealer's second card.
	/// </summary>
	public static GameObject[] kartyprefabs;
	public GameObject Tlo1a;
	public GameObject Tlo2a;
	public GameObject Tlo3a;
	public GameObject Tlo1b;
	public GameObject Tlo2b;
	public GameObject Tlo3b;

	public GameObject pktbg1a;
	public GameObject pktbg2a;
	public GameObject pktbg3a;
	public GameObject pktbg1b;
	public GameObject pktbg2b;
	public GameObject pktbg3b;

	public GameObject Losujbutton;
	public GameObject Passbutton;
	public GameObject DealButton;
	public GameObject SplitButton1;
	public GameObject SplitButton2;
	public GameObject SplitButton3;
	public GameObject DoubleButton;
	public GameObject Bet1;
	public GameObject Bet2;
	public GameObject Bet3;
	public GameObject Bet1p;
	public GameObject Bet2p;
	public GameObject Bet3p;
	public GameObject Bet1m;
	public GameObject Bet2m;
	public GameObject Bet3m;

	public GameObject Grid1a;
	public GameObject Grid1b;
	public GameObject Grid2a;
	public GameObject Grid2b;
	public GameObject Grid3a;
	public GameObject Grid3b;
	public GameObject GridKrupier;
	public GameObject ReBetButton;
	public GameObject ChangeBetButton;
	public GameObject BlackJackWin;

	/// <summary>
	/// Stake currently on each hand. A bust or loss sets it to 0, and a win or blackjack replaces
	/// it with the amount returned.
	/// </summary>
	private int bet1a;
	private int bet1b;
	private int bet2a;
	private int bet2b;
	private int bet3a;
	private int bet3b;
	
	void Start () {
		Application.targetFrameRate = 60;
		instance = this;

		// The balance defaults to 5000 when no "coiny" key has been saved yet.
		kasa = PlayerPrefs.GetInt("coiny", 5000);
		kartyprefabs = Resources.LoadAll<GameObject>("Prefabs");

		kasanastarcie = kasa;
		// The shoe is rebuilt each time the scene loads, which is once per round because every
		// round ends with a scene reload.
		Tasowanie();
		Debug.Log(Zapis.zapis2a);
		// Saved bets mean the scene was reloaded by ReBetFunc, which has already charged them. The
		// round is then dealt automatically without going through the bet buttons.
		if(Zapis.zapis1a > 0 || Zapis.zapis2a > 0 || Zapis.zapis3a > 0)
		{
			if(Zapis.zapis1a > 0)
			{
				stawka1a = true;
			}
			if(Zapis.zapis2a > 0)
			{
				stawka2a = true;
			}
			if(Zapis.zapis3a > 0)
			{
				stawka3a = true;
			}
			// The stawka flags have to be set before ReBetDeal, because StartGracza checks them to
			// decide whether a dealt blackjack leaves any hand still to play.
			ReBetDeal();
		}
	}

    void Update()
    {
		// Labels are refreshed from the fields every frame, so game logic only ever changes fields
		// and never writes to the labels itself.
		labelwin.text = win.ToString();
		labelbet1a.text = bet1a.ToString();
		labelbet2a.text = bet2a.ToString();
		labelbet3a.text = bet3a.ToString();
		labelbet1b.text = bet1b.ToString();
		labelbet2b.text = bet2b.ToString();
		labelbet3b.text = bet3b.ToString();
		labelkasa.text = kasa.ToString();

		pkt1a.text = pktgracza1a.ToString();
		pkt2a.text = pktgracza2a.ToString();
		pkt3a.text = pktgracza3a.ToString();
		pkt1b.text = pktgracza1b.ToString();
		pkt2b.text = pktgracza2b.ToString();
		pkt3b.text = pktgracza3b.ToString();
		pktk.text = pktkrupiera.ToString();

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Buy.instance.ExitPanelOn();
		}

		if(Input.GetMouseButtonDown(0))
		{
			var worldMousePosition =
			    Camera.main.ScreenToWorldPoint(Input.mousePosition);
			var worldMousePosition2D = new Vector2(worldMousePosition.x,
			                                       worldMousePosition.y);
		}
    }

	/// <summary>
	/// Clears the saved bets so that the next load of this table does not deal automatically, then
	/// loads scene 0.
	/// </summary>
	public void Home()
	{
		bet1a = 0;
		bet2a = 0;
		bet3a = 0;
		Zapis.zapis1a = 0;
		Zapis.zapis2a = 0;
		Zapis.zapis3a = 0;
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Builds six copies of each of the 52 cards. Face cards are worth 10 and aces 11, and the ace
	/// value is reduced later by the total calculations.
	/// </summary>
	private void Tasowanie()
	{
		ListaKart = new List<Karta>();
		WylosowaneKarty = new List<Karta>();
		WylosowaneKarty1 = new List<Karta>();
		WylosowaneKarty2 = new List<Karta>();
		WylosowaneKarty3 = new List<Karta>();
		WylosowaneKarty1b = new List<Karta>();
		WylosowaneKarty2b = new List<Karta>();
		WylosowaneKarty3b = new List<Karta>();

		// The ID follows a fixed pattern: ranks in order from two to ace, four suits per rank, so
		// ID = 4 × rank position + suit position, giving 0 to 51.
		for(int i=0; i<6; i++) { //GENEROWANIE KART
			ListaKart.Add(new Karta( "dwa", "pik", 2, 0));
			ListaKart.Add(new Karta("dwa","zol", 2,1));
			ListaKart.Add(new Karta("dwa","ser", 2,2));
			ListaKart.Add(new Karta("dwa", "pod", 2,3));
		
			ListaKart.Add(new Karta("trzy","pik", 3,4));
			ListaKart.Add(new Karta("trzy","zol", 3,5));
			ListaKart.Add(new Karta("trzy","ser", 3,6));
			ListaKart.Add(new Karta("trzy","pod", 3,7));

			ListaKart.Add(new Karta("cztery","pik", 4,8));
			ListaKart.Add(new Karta("cztery","zol", 4,9));
			ListaKart.Add(new Karta("cztery","ser", 4,10));
			ListaKart.Add(new Karta("cztery","pod", 4,11));

			ListaKart.Add(new Karta("piec","pik", 5,12));
			ListaKart.Add(new Karta("piec","zol", 5,13));
			ListaKart.Add(new Karta("piec","ser", 5,14));
			ListaKart.Add(new Karta("piec","pod", 5,15));

			ListaKart.Add(new Karta("szesc","pik", 6,16));
			ListaKart.Add(new Karta("szesc","zol", 6,17));
			ListaKart.Add(new Karta("szesc","ser", 6,18));
			ListaKart.Add(new Karta("szesc","pod", 6,19));
		
			ListaKart.Add(new Karta("siedem","pik", 7,20));
			ListaKart.Add(new Karta("siedem","zol", 7,21));
			ListaKart.Add(new Karta("siedem","ser", 7,22));
			ListaKart.Add(new Karta("siedem","pod", 7,23));
		
			ListaKart.Add(new Karta("osiem","pik", 8,24));
			ListaKart.Add(new Karta("osiem","zol", 8,25));
			ListaKart.Add(new Karta("osiem","ser", 8,26));
			ListaKart.Add(new Karta("osiem","pod", 8,27));
		
			ListaKart.Add(new Karta("dziewiec","pik", 9,28));
			ListaKart.Add(new Karta("dziewiec","zol", 9,29));
			ListaKart.Add(new Karta("dziewiec","ser", 9,30));
			ListaKart.Add(new Karta("dziewiec","pod", 9,31));
		
			ListaKart.Add(new Karta("dziesiec","pik", 10,32));
			ListaKart.Add(new Karta("dziesiec","zol", 10,33));
			ListaKart.Add(new Karta("dziesiec","ser", 10,34));
			ListaKart.Add(new Karta("dziesiec","pod", 10,35));
		
			ListaKart.Add(new Karta("walet","pik", 10,36));
			ListaKart.Add(new Karta("walet","zol", 10,37));
			ListaKart.Add(new Karta("walet","ser", 10,38));
			ListaKart.Add(new Karta("walet","pod", 10,39));
		
			ListaKart.Add(new Karta("dama","pik", 10,40));
			ListaKart.Add(new Karta("dama","zol", 10,41));
			ListaKart.Add(new Karta("dama","ser", 10,42));
			ListaKart.Add(new Karta("dama","pod", 10,43));
		
			ListaKart.Add(new Karta("krol","pik", 10,44));
			ListaKart.Add(new Karta("krol","zol", 10,45));
			ListaKart.Add(new Karta("krol","ser", 10,46));
			ListaKart.Add(new Karta("krol","pod", 10,47));

			ListaKart.Add(new Karta("as","pik", 11,48));
			ListaKart.Add(new Karta("as","zol", 11,49));
			ListaKart.Add(new Karta("as","ser", 11,50));
			ListaKart.Add(new Karta("as","pod", 11,51));
		}
		// One generator is used for every draw in the round. random.Next(Count) picks a uniform
		// index from 0 to Count - 1.
		random = new System.Random();
	}

	/// <summary>
	/// Spawns the prefab for jakakarta1a into the 1a grid. Its depth is the count before the
	/// increment, so the first card gets depth 0 and the name Karta_1.
	/// </summary>
	private void SpawnKartaObject1a()
	{
		temp1a = Instantiate<GameObject>(kartyprefabs[jakakarta1a]);
		temp1a.transform.parent = Grid1a.transform;
		temp1a.GetComponent<UI2DSprite>().depth = count1a;
		temp1a.transform.localScale = new Vector3(1, 1, 1);
		temp1a.name = "Karta_" + (++count1a);
		// The grid is laid out again at the end of the frame, so that it includes the newly
		// parented child.
		StartCoroutine("Grid1aW8");
	}
	private void SpawnKartaObject2a()
	{
		temp2a = Instantiate<GameObject>(kartyprefabs[jakakarta2a]);
		temp2a.transform.parent = Grid2a.transform;
		temp2a.GetComponent<UI2DSprite>().depth = count2a;
		temp2a.transform.localScale = new Vector3(1, 1, 1);
		temp2a.name = "Karta_" + (++count2a);
		StartCoroutine("Grid2aW8");
	}
	private void SpawnKartaObject3a()
	{
		temp3a = Instantiate<GameObject>(kartyprefabs[jakakarta3a]);
		temp3a.transform.parent = Grid3a.transform;
		temp3a.GetComponent<UI2DSprite>().depth = count3a;
		temp3a.transform.localScale = new Vector3(1, 1, 1);
		temp3a.name = "Karta_" + (++count3a);
		StartCoroutine("Grid3aW8");
	}
	private void SpawnKartaObject1b()
	{
		temp1b = Instantiate<GameObject>(kartyprefabs[jakakarta1b]);
		temp1b.transform.parent = Grid1b.transform;
		temp1b.GetComponent<UI2DSprite>().depth = count1b;
		temp1b.transform.localScale = new Vector3(1, 1, 1);
		temp1b.name = "Karta_" + (++count1b);
		StartCoroutine("Grid1bW8");
	}
	private void SpawnKartaObject2b()
	{
		temp2b = Instantiate<GameObject>(kartyprefabs[jakakarta2b]);
		temp2b.transform.parent = Grid2b.transform;
		temp2b.GetComponent<UI2DSprite>().depth = count2b;
		temp2b.transform.localScale = new Vector3(1, 1, 1);
		temp2b.name = "Karta_" + (++count2b);
		StartCoroutine("Grid2bW8");
	}
	private void SpawnKartaObject3b()
	{
		temp3b = Instantiate<GameObject>(kartyprefabs[jakakarta3b]);
		temp3b.transform.parent = Grid3b.transform;
		temp3b.GetComponent<UI2DSprite>().depth = count3b;
		temp3b.transform.localScale = new Vector3(1, 1, 1);
		temp3b.name = "Karta_" + (++count3b);
		StartCoroutine("Grid3bW8");
	}
	private void SpawnKartaObjectKrupier()
	{
		tempk = Instantiate<GameObject>(kartyprefabs[jakakartakrupier]);
		tempk.transform.parent = GridKrupier.transform;
		tempk.GetComponent<UI2DSprite>().depth = countkrupier;
		tempk.transform.localScale = new Vector3(1, 1, 1);
		tempk.name = "Karta_" + (++countkrupier);
		StartCoroutine("GridkW8");
	}
	
	/// <summary>
	/// Spawns prefab 52, which sits after the 52 card prefabs, in place of the dealer's second
	/// card. SprawdzenieKrupiera later destroys it and spawns the real card.
	/// </summary>
	private void SpawnKartaKrupier1()
	{
		tempk = Instantiate<GameObject>(kartyprefabs[52]);
		tempk.transform.parent = GridKrupier.transform;
		tempk.GetComponent<UI2DSprite>().depth = countkrupier;
		tempk.transform.localScale = new Vector3(1, 1, 1);
		tempk.name = "Karta_" + (++countkrupier);
		StartCoroutine("GridkW8");
	}
	
	/// <summary>
	/// Each GridW8 coroutine waits until the end of the frame and then calls UIGrid.Reposition on
	/// its grid.
	/// </summary>
	private IEnumerator GridkW8()
	{
		yield return new WaitForEndOfFrame();
		GridKrupier.GetComponent<UIGrid>().Reposition();
	}

	private IEnumerator Grid1aW8()
	{
		yield return new WaitForEndOfFrame();
		Grid1a.GetComponent<UIGrid>().Reposition();
	}
	private IEnumerator Grid1bW8()
	{
		yield return new WaitForEndOfFrame();
		Grid1b.GetComponent<UIGrid>().Reposition();
	}
	private IEnumerator Grid2aW8()
	{
		yield return new WaitForEndOfFrame();
		Grid2a.GetComponent<UIGrid>().Reposition();
	}
	private IEnumerator Grid2bW8()
	{
		yield return new WaitForEndOfFrame();
		Grid2b.GetComponent<UIGrid>().Reposition();
	}
	private IEnumerator Grid3aW8()
	{
		yield return new WaitForEndOfFrame();
		Grid3a.GetComponent<UIGrid>().Reposition();
	}
	private IEnumerator Grid3bW8()
	{
		yield return new WaitForEndOfFrame();
		Grid3b.GetComponent<UIGrid>().Reposition();
	}

	/// <summary>
	/// Each W8for coroutine spawns a hand's second dealt card 1.5 s after the first. jakakarta
	/// still holds that card's ID, because the deal loop sets it on the last pass.
	/// </summary>
	private IEnumerator W8for3a()
	{
		yield return new WaitForSeconds(1.5f);
		SpawnKartaObject3a();
	}
	private IEnumerator W8for2a()
	{
		yield return new WaitForSeconds(1.5f);
		SpawnKartaObject2a();
	}
	private IEnumerator W8for1a()
	{
		yield return new WaitForSeconds(1.5f);
		SpawnKartaObject1a();
	}
	private IEnumerator W8fork()
	{
		yield return new WaitForSeconds(1.5f);
		SpawnKartaKrupier1();
	}
	
	/// <summary>
	/// Waits 1 s after the dealer finishes before Sprawdzanie settles the hands.
	/// </summary>
	private IEnumerator SprawdzanieGraczaCor()
	{
		yield return new WaitForSeconds(1);
		Sprawdzanie();
	}

	/// <summary>
	/// Runs 1 s after settlement and restores the between-round buttons. Rebet appears only when
	/// the balance can cover the saved bets again.
	/// </summary>
	private IEnumerator SprawdzanieCor()
	{
		yield return new WaitForSeconds(1);
		if (canrebet >= 0) {ReBetButton.SetActive(true);}
		ChangeBetButton.SetActive(true);
		NGUITools.SetActive(labelwin.gameObject, false);
		BlackJackWin.SetActive(false);
	}
	/// <summary>
	/// Used when every betting spot was dealt a blackjack, so the dealer is played 2.5 s later
	/// without waiting for any player action.
	/// </summary>
	private IEnumerator SprawdzenieKrupaCor()
	{
		yield return new WaitForSeconds(2.5f);
		SprawdzenieKrupiera();
	}

	/// <summary>
	/// The action buttons appear 2 s after the deal, once the second cards (1.5 s) have been
	/// spawned. Point labels are shown only for spots that carry a bet.
	/// </summary>
	private IEnumerator buttony()
	{
		yield return new WaitForSeconds(2);
		Losujbutton.SetActive(true);
		Passbutton.SetActive(true);
		DoubleButton.SetActive(true);
		if(bet1a > 0) {NGUITools.SetActive(pkt1a.gameObject, true);}
		if(bet2a > 0) {NGUITools.SetActive(pkt2a.gameObject, true);}
		if(bet3a > 0) {NGUITools.SetActive(pkt3a.gameObject, true);}
	}

	/// <summary>
	/// Deals the two opening cards of hand 1a, updates its total and split eligibility, and handles
	/// a dealt 21.
	/// </summary>
	public void StartGracza1a()
	{
		// The total is built with += from the field's starting value of 0, which the scene reload
		// restores each round.
		for(int i=0; i<2; i++){
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			pktgracza1a += temp.Punkty;
			jakakarta1a = temp.ID;
			WylosowaneKarty1.Add(temp);
			// Remove compares Karta references, because Karta does not override Equals, so it
			// takes out exactly the instance that was drawn.
			ListaKart.Remove(temp);

			if(i==0)
			{
				SpawnKartaObject1a();
			}
			else
			{
				// The second card is spawned 1.5 s later, while its points are added right away.
				StartCoroutine("W8for1a");
			}
				
		}
		// Matching Figura is what makes a pair splittable, so a ten and a king are not treated as
		// a pair even though both are worth 10.
		if(WylosowaneKarty1[1].Figura == WylosowaneKarty1[0].Figura && WylosowaneKarty1[1].Punkty == WylosowaneKarty1[0].Punkty)
		{
			// A split needs a second stake equal to bet1a. For example, kasa 400 and bet1a 250
			// gives 150, so the split is allowed.
			canbet1b = kasa - bet1a;
			if(canbet1b >= 0)
			{
				split1 = true;
			}
			if(WylosowaneKarty1[1].Figura == "as" && WylosowaneKarty1[0].Figura == "as")
			{
				// Two aces add up to 22, so one of them is counted as 1, giving 12.
				pktgracza1a = 12;
			}
		}
		
		// A dealt 21 takes the hand out of play at once. If no other main spot is active, the
		// dealer is played automatically, because no button press would otherwise end the round.
		if(pktgracza1a == 21)
		{
			stawka1a = false;
			blackjack1a = true;
			if(!stawka2a && !stawka3a)
			{
				StartCoroutine("SprawdzenieKrupaCor");
			}
		}
	}

	public void StartGracza2a()
	{
		for(int i=0; i<2; i++){
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			pktgracza2a += temp.Punkty;
			jakakarta2a = temp.ID;
			WylosowaneKarty2.Add(temp);
			ListaKart.Remove(temp);


			if(i==0)
			{
				SpawnKartaObject2a();
			}
			else
			{
				StartCoroutine("W8for2a");
			}
		}
		if(WylosowaneKarty2[1].Figura == WylosowaneKarty2[0].Figura && WylosowaneKarty2[1].Punkty == WylosowaneKarty2[0].Punkty)
		{
			canbet2b = kasa - bet2a;
			if(canbet2b >= 0)
			{
				split2 = true;
			}
			if(WylosowaneKarty2[1].Figura == "as" && WylosowaneKarty2[0].Figura == "as")
			{
				pktgracza2a = 12;
			}
		}
		
		
		if(pktgracza2a == 21)
		{
			stawka2a = false;
			blackjack2a = true;
			if(!stawka1a && !stawka3a)
			{
				StartCoroutine("SprawdzenieKrupaCor");
			}
		}
	}

	public void StartGracza3a()
	{
		for(int i=0; i<2; i++){
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			pktgracza3a += temp.Punkty;
			jakakarta3a = temp.ID;
			WylosowaneKarty3.Add(temp);
			ListaKart.Remove(temp);

			if(i==0)
			{
				SpawnKartaObject3a();
			}
			else
			{
				StartCoroutine("W8for3a");
			}

		}
		if(WylosowaneKarty3[1].Figura == WylosowaneKarty3[0].Figura && WylosowaneKarty3[1].Punkty == WylosowaneKarty3[0].Punkty)
		{
			canbet3b = kasa - bet3a;
			if(canbet3b >= 0)
			{
				split3 = true;
			}
			if(WylosowaneKarty3[1].Figura == "as" && WylosowaneKarty3[0].Figura == "as")
			{
				pktgracza3a = 12;
			}
		}
		
		if(pktgracza3a == 21)
		{
			stawka3a = false;
			blackjack3a = true;
			if(!stawka2a && !stawka1a)
			{
				StartCoroutine("SprawdzenieKrupaCor");
			}
		}
	}

	/// <summary>
	/// Deals the dealer's two cards. The second one is shown as prefab 52 until SprawdzenieKrupiera
	/// replaces it.
	/// </summary>
	public void StartKrupiera()
	{
		for(int i=0; i<2; i++){
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			pktkrupiera += temp.Punkty;
			jakakartakrupier = temp.ID;
			WylosowaneKarty.Add(temp);
			ListaKart.Remove(temp);
			
			if(i==0)
			{
				SpawnKartaObjectKrupier();
			}
			else
			{
				StartCoroutine("W8fork");
			}
		}
		// Same ace-pair rule as the player hands: 11 + 11 = 22 becomes 12.
		if(WylosowaneKarty[1].Figura == "as" && WylosowaneKarty[0].Figura == "as")
		{
			pktkrupiera = 12;
		}
	}

	/// <summary>
	/// Clears the saved bets and reloads the scene, so that the next round opens with the bet
	/// buttons instead of dealing automatically.
	/// </summary>
	public void ChangeBetFunc()
	{
		Zapis.zapis1a = 0;
		Zapis.zapis2a = 0;
		Zapis.zapis3a = 0;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Charges the previous round's bets now. Start then finds them in Zapis and deals through
	/// ReBetDeal, which does not charge them again.
	/// </summary>
	public void ReBetFunc()
	{
		kasa -= Zapis.zapis1a;
		kasa -= Zapis.zapis2a;
		kasa -= Zapis.zapis3a;
		PlayerPrefs.SetInt("coiny", kasa);
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Doubles the hand that currently has the turn, following the same precedence as
	/// LosowanieGracza. The check requires the balance to cover twice the current bet. Doubling
	/// draws exactly one card through LosowanieGracza, and a hand that card leaves open stands
	/// through Passuje. The split button for that spot is hidden
	/// because a doubled hand can no longer split.
	/// </summary>
	public void DoubleFunc ()
	{
		if(stawka3b)
		{
			// For example, with bet3b 250 and kasa 600, the check gives 100. The bet becomes 500
			// and kasa is reduced by 500/2, which is 250, leaving 350.
			canbet3b = kasa - (bet3b*2);
			if(canbet3b >= 0)
			{
				licznikbet3b++;
				bet3b = bet3b*2;
				kasa -= bet3b/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				// LosowanieGracza clears stawka3b if the card ends the hand by busting or reaching
				// 21. Otherwise the hand is still active and is stood here.
				if(stawka3b){Passuje();}
			}

		}
		else if(stawka3a && !stawka3b)
		{
			canbet3a = kasa - (bet3a*2);
			if(canbet3a >= 0)
			{
				licznikbet3a++;
				SplitButton3.SetActive(false);
				bet3a = bet3a*2;
				kasa -= bet3a/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				if(stawka3a){Passuje();}
			}
		}
		else if(stawka2b && !stawka3a && !stawka3b)
		{
			canbet2b = kasa - (bet2b*2);
			if(canbet2b >= 0)
			{
				licznikbet2b++;
				bet2b = bet2b*2;
				kasa -= bet2b/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				if(stawka2b){Passuje();}
			}
		}
		else if(stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			canbet2a = kasa - (bet2a*2);
			if(canbet2a >= 0)
			{
				licznikbet2a++;
				SplitButton2.SetActive(false);
				bet2a = bet2a*2;
				kasa -= bet2a/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				if(stawka2a){Passuje();}
			}
		}
		else if(stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			canbet1b = kasa - (bet1b*2);
			if(canbet1b >= 0)
			{
				licznikbet1b++;
				bet1b = bet1b*2;
				kasa -= bet1b/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				if(stawka1b){Passuje();}
			}
		}
		else if(stawka1a && !stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			canbet1a = kasa - (bet1a*2);
			if(canbet1a >= 0)
			{
				licznikbet1a++;
				SplitButton1.SetActive(false);
				bet1a = bet1a*2;
				kasa -= bet1a/2;
				PlayerPrefs.SetInt("coiny", kasa);
				LosowanieGracza();
				if(stawka1a){Passuje();}
			}
		}
	}

	/// <summary>
	/// Hits the first active hand in play order. It draws one card, recomputes that hand's total
	/// from its whole card list, and on a bust or 21 ends the hand and passes the highlight and
	/// split option to the next hand.
	/// </summary>
	public void LosowanieGracza()
    {
		// Split hands come before their main hand, and spot 3 comes before spot 2, which comes
		// before spot 1, so the else-if chain enforces the order of play.
		if(stawka3b)
		{
			// The split hand is highlighted and its main hand dimmed while the split hand is the
			// one acting.
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;

			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;


			ilelosowan3b++;
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta3b = temp.ID;
			SpawnKartaObject3b();
			WylosowaneKarty3b.Add(temp);
			ListaKart.Remove(temp);
			// The total is rebuilt from scratch on every hit, so ace reduction always works on the
			// full current hand.
			pktgracza3b = 0;
			as3b = 0;
			foreach (Karta k in WylosowaneKarty3b)
				{
					pktgracza3b += k.Punkty;
					if(k.Figura.Equals("as") ){as3b++;}
				}
				
			// On the first hit of a split hand, a total of exactly 21 (for example a ten moved
			// over plus an ace drawn) ends the hand before ace reduction, and the highlight moves
			// to 3a.
			if(pktgracza3b == 21 && ilelosowan3b == 1)
			{
				Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				stawka3b = false;
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				return;
			}
			
			// Each ace still counted at 11 can drop to 1 while the total is over 21. For example
			// A, 9, 5 gives 25, which drops to 15, and A, A, 9 gives 31, then 21.
			if(as3b > 0){
				while(pktgracza3b > 21){
					if(as3b == 0) {
						break;
					}else{
						as3b -= 1;
						pktgracza3b -= 10;
					}
				}								
			}
			
			// A bust forfeits the stake at once by setting the bet to 0. Sprawdzanie sees the
			// total over 21 and leaves it at 0.
			if(pktgracza3b > 21)
			{
				Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				stawka3b = false;

				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				bet3b = 0;
			}
			else if(pktgracza3b == 21)
			{
				stawka3b = false;
				Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
		}
		else if(stawka3a && !stawka3b)
		{
			
			// Hitting removes the option to split this spot, so its split button is hidden.
			ilelosowan3a++;
			SplitButton3.SetActive(false);
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta3a = temp.ID;
			SpawnKartaObject3a();
			WylosowaneKarty3.Add(temp);
			ListaKart.Remove(temp);
			pktgracza3a = 0;
			as3a = 0;
			foreach (Karta k in WylosowaneKarty3)
			{
				pktgracza3a += k.Punkty;
				if(k.Figura.Equals("as") ){as3a++;}
			}
				
			// Reaching exactly 21 on the first hit ends the hand. When no lower spot is active,
			// the dealer is played here.
			if(pktgracza3a == 21 && ilelosowan3a == 1)
			{
				
				// The highlight moves to the next active main hand, unless that hand already has a
				// blackjack, which keeps its kafelka4 look.
				if(!stawka2a && stawka1a && !blackjack1a)
				{
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				if(!stawka2a && !stawka1a){SprawdzenieKrupiera();}
				stawka3a = false;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				if(!blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}

				// When spot 2a becomes the hand to act, its own pair is checked again so that its
				// split button is offered only if the balance can still cover a second stake.
				if(stawka2a && !blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
					if(WylosowaneKarty2[1].Figura == WylosowaneKarty2[0].Figura && WylosowaneKarty2[1].Punkty == WylosowaneKarty2[0].Punkty)
					{
						canbet2b = kasa - bet2a;
						if(canbet2b >= 0)
						{
							split2 = true;
							SplitButton2.SetActive(true);
						}
					}
				}
				return;
			}
			
			
			// Ace reduction runs only after the early-21 check, because a total of exactly 21
			// never needs reducing.
			if(as3a > 0){
				while(pktgracza3a > 21){
					if(as3a == 0) {
						break;
					}else{
						as3a -= 1;
						pktgracza3a -= 10;
					}
				}								
			}
			
			// Bust on 3a. If spots 2a and 1a are both out, the dealer plays now. Otherwise the
			// highlight passes to the next active spot, and blackjack spots are repainted with
			// kafelka4.
			if(pktgracza3a > 21)
			{
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				// SprawdzenieKrupiera can run before the background updates below, because it only
				// starts the dealer play and the settlement, which waits a coroutine delay.
				if(!stawka2a && !stawka1a){SprawdzenieKrupiera();}
				if(!stawka2a && stawka1a && !blackjack1a)
				{
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
				}
				if(blackjack2a && !blackjack1a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(blackjack1a)
				{
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
				}
				
				stawka3a = false;

				
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				if(!blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				// The stake is forfeited as soon as the hand busts.
				bet3a = 0;
				if(stawka2a && !blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
					if(WylosowaneKarty2[1].Figura == WylosowaneKarty2[0].Figura && WylosowaneKarty2[1].Punkty == WylosowaneKarty2[0].Punkty)
					{
						canbet2b = kasa - bet2a;
						if(canbet2b >= 0)
						{
							split2 = true;
							SplitButton2.SetActive(true);
						}
					}
				}
			}
			else if(pktgracza3a == 21)
			{
				// Reaching 21 on a later hit ends the hand the same way as a bust, but uses the
				// stood sprite kafelka1 and keeps the bet.
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				if(!stawka2a && !stawka1a){SprawdzenieKrupiera();}
				if(!stawka2a && stawka1a && !blackjack1a)
				{
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
				}
				if(blackjack2a && !blackjack1a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(blackjack1a)
				{
					Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
					pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
				}
				
				stawka3a = false;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				if(!blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(stawka2a && !blackjack2a)
				{
					Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
					pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
					if(WylosowaneKarty2[1].Figura == WylosowaneKarty2[0].Figura && WylosowaneKarty2[1].Punkty == WylosowaneKarty2[0].Punkty)
					{
						canbet2b = kasa - bet2a;
						if(canbet2b >= 0)
						{
							split2 = true;
							SplitButton2.SetActive(true);
						}
					}
				}
			}
		}
		else if(stawka2b && !stawka3a && !stawka3b)
		{
			// Split hand 2b acts before main hand 2a, so 2b is highlighted and 2a dimmed.
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			ilelosowan2b++;
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta2b = temp.ID;
			SpawnKartaObject2b();
			WylosowaneKarty2b.Add(temp);
			ListaKart.Remove(temp);
			pktgracza2b = 0;
			as2b = 0;
			foreach (Karta k in WylosowaneKarty2b)
				{
					pktgracza2b += k.Punkty;
					if(k.Figura.Equals("as") ){as2b++;}
				}
				
			// On the first hit of 2b, exactly 21 ends it, and the highlight returns to 2a.
			if(pktgracza2b == 21 && ilelosowan2b == 1)
			{
				Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				stawka2b = false;
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				return;
			}
			
			if(as2b > 0){
				while(pktgracza2b > 21){
					if(as2b == 0) {
						break;
					}else{
						as2b -= 1;
						pktgracza2b -= 10;
					}
				}								
			}
			
			if(pktgracza2b > 21)
			{
				Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				stawka2b = false;
				bet2b = 0;
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
			else if(pktgracza2b == 21)
			{
				Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				stawka2b = false;
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
		}
		else if(stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			// Main hand 2a takes its turn only once spot 3 and split hand 2b are finished.
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			SplitButton2.SetActive(false);
			ilelosowan2a++;
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta2a = temp.ID;
			SpawnKartaObject2a();
			WylosowaneKarty2.Add(temp);
			ListaKart.Remove(temp);
			pktgracza2a = 0;
			as2a = 0;
			foreach (Karta k in WylosowaneKarty2)
			{
				pktgracza2a += k.Punkty;
				if(k.Figura.Equals("as") ){as2a++;}
			}
				
			// Reaching exactly 21 on the first hit ends 2a. If spots 3a and 1a are out, the dealer
			// plays. Otherwise spot 1a is highlighted next, and its split option is checked again.
			if(pktgracza2a == 21 && ilelosowan2a == 1)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				if(!stawka3a && !stawka1a){SprawdzenieKrupiera();}
				stawka2a = false;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				if(stawka1a)
				{
					if(WylosowaneKarty1[1].Figura == WylosowaneKarty1[0].Figura && WylosowaneKarty1[1].Punkty == WylosowaneKarty1[0].Punkty)
					{
						canbet1b = kasa - bet1a;
						if(canbet1b >= 0)
						{
							split1 = true;
							SplitButton1.SetActive(true);
						}
					}
				}
				return;
			}
			
			if(as2a > 0){
				while(pktgracza2a > 21){
					if(as2a == 0) {
						break;
					}else{
						as2a -= 1;
						pktgracza2a -= 10;
					}
				}								
			}
			
			// Bust on 2a forfeits its stake. The dealer plays if no other main spot is active, and
			// otherwise spot 1a becomes the hand to act.
			if(pktgracza2a > 21)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				if(!stawka3a && !stawka1a){SprawdzenieKrupiera();}
				stawka2a = false;
				bet2a = 0;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				
				if(stawka1a && WylosowaneKarty1[1].Figura == WylosowaneKarty1[0].Figura && WylosowaneKarty1[1].Punkty == WylosowaneKarty1[0].Punkty)
				{
					canbet1b = kasa - bet1a;
					if(canbet1b >= 0)
					{
						split1 = true;
						SplitButton1.SetActive(true);
					}
				}
			}
			else if(pktgracza2a == 21)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				if(!stawka3a && !stawka1a){SprawdzenieKrupiera();}
				stawka2a = false;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				if(stawka1a && WylosowaneKarty1[1].Figura == WylosowaneKarty1[0].Figura && WylosowaneKarty1[1].Punkty == WylosowaneKarty1[0].Punkty)
				{
					canbet1b = kasa - bet1a;
					if(canbet1b >= 0)
					{
						split1 = true;
						SplitButton1.SetActive(true);
					}
				}
			}

		}
		else if(stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			// Split hand 1b acts before 1a. It is highlighted and 1a is dimmed.
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			ilelosowan1b++;
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta1b = temp.ID;
			SpawnKartaObject1b();
			WylosowaneKarty1b.Add(temp);
			ListaKart.Remove(temp);
			pktgracza1b = 0;
			as1b = 0;
			foreach (Karta k in WylosowaneKarty1b)
				{
					pktgracza1b += k.Punkty;
					if(k.Figura.Equals("as") ){as1b++;}
				}
				
			if(pktgracza1b == 21 && ilelosowan1b == 1)
			{
				Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				stawka1b = false;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				return;
			}
			
			if(as1b > 0){
				while(pktgracza1b > 21){
					if(as1b == 0) {
						break;
					}else{
						as1b -= 1;
						pktgracza1b -= 10;
					}
				}								
			}
			
			if(pktgracza1b > 21)
			{
				Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				stawka1b = false;
				bet1b = 0;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
			else if(pktgracza1b == 21)
			{
				Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				stawka1b = false;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
		}
		else if(stawka1a && !stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			// Spot 1a is last in the order of play, so each way it can end below calls
			// SprawdzenieKrupiera without checking the other spots.
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			SplitButton1.SetActive(false);
			ilelosowan1a++;
			Karta temp = ListaKart[random.Next(ListaKart.Count)];
			jakakarta1a = temp.ID;
			SpawnKartaObject1a();
			WylosowaneKarty1.Add(temp);
			ListaKart.Remove(temp);
			pktgracza1a = 0;
			as1a = 0;
			foreach (Karta k in WylosowaneKarty1)
			{
				
				pktgracza1a += k.Punkty;
				if(k.Figura.Equals("as") ){as1a++;}
			}
			// Exactly 21 on the first hit ends 1a and starts the dealer.
			if(pktgracza1a == 21 && ilelosowan1a == 1)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				SprawdzenieKrupiera();
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				stawka1a = false;
				return;
			}
			
			if(as1a > 0){
				while(pktgracza1a > 21){
					if(as1a == 0) {
						break;
					}else{
						as1a -= 1;
						pktgracza1a -= 10;
					}
				}								
			}
			
			// Bust on 1a forfeits the stake and starts the dealer.
			if(pktgracza1a > 21)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
				SprawdzenieKrupiera();
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
				stawka1a = false;
				bet1a = 0;
			}
			else if(pktgracza1a == 21)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				SprawdzenieKrupiera();
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
				stawka1a = false;
			}

		}
    }

	/// <summary>
	/// Splits main hand 1 into two single-card hands and takes a second stake of the same size. The
	/// moved card's points leave pktgracza1a and go to pktgracza1b, so both totals stay correct
	/// without a recount.
	/// </summary>
	public void Splituj1()
	{
		// Split hand 1b is highlighted because it is played first. Main hand 1a is dimmed until 1b
		// finishes.
		Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
		Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
		pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		stawka1b = true;
		bet1b = bet1a;
		kasa -= bet1b;
		PlayerPrefs.SetInt("coiny", kasa);
		
		// The second dealt card moves to the split hand. For example, a pair of eights leaves 8 in
		// 1a and 8 in 1b.
		Karta temp = WylosowaneKarty1[1];
		pktgracza1b += temp.Punkty;
		pktgracza1a -= temp.Punkty;
		jakakarta1b = temp.ID;
		WylosowaneKarty1b.Add(temp);
		NGUITools.SetActive(labelbet1b.gameObject, true);
		NGUITools.SetActive(pkt1b.gameObject, true);
		// temp1a is the last card object spawned for 1a, which before any hit is its second dealt
		// card, so that card disappears from the 1a grid.
		Destroy(temp1a);
		// jakakarta1a still holds the ID of the second dealt card, the same card that was moved to
		// 1b, so the matching prefab is spawned into the 1b grid.
		temp1b = Instantiate<GameObject>(kartyprefabs[jakakarta1a]);
		temp1b.transform.parent = Grid1b.transform;
		temp1b.GetComponent<UI2DSprite>().depth = count1b;
		temp1b.transform.localScale = new Vector3(1, 1, 1);
		temp1b.name = "Karta_" + (++count1b);
		StartCoroutine("Grid1bW8");
		// The card is removed from the 1a list only after it has been read and copied, so index 1
		// stays valid during the steps above.
		WylosowaneKarty1.Remove(temp);
		SplitButton1.SetActive(false);

	}

	/// <summary>
	/// Same split steps as Splituj1, applied to spot 2.
	/// </summary>
	public void Splituj2()
	{
		Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
		Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
		pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		stawka2b = true;
		bet2b = bet2a;
		kasa -= bet2b;
		PlayerPrefs.SetInt("coiny", kasa);
		
		Karta temp = WylosowaneKarty2[1];
		pktgracza2b += temp.Punkty;
		pktgracza2a -= temp.Punkty;
		jakakarta2b = temp.ID;
		WylosowaneKarty2b.Add(temp);
		NGUITools.SetActive(labelbet2b.gameObject, true);
		NGUITools.SetActive(pkt2b.gameObject, true);
		Destroy(temp2a);
		temp2b = Instantiate<GameObject>(kartyprefabs[jakakarta2a]);
		temp2b.transform.parent = Grid2b.transform;
		temp2b.GetComponent<UI2DSprite>().depth = count2b;
		temp2b.transform.localScale = new Vector3(1, 1, 1);
		temp2b.name = "Karta_" + (++count2b);
		StartCoroutine("Grid2bW8");
		WylosowaneKarty2.Remove(temp);
		SplitButton2.SetActive(false);
	}

	/// <summary>
	/// Same split steps as Splituj1, applied to spot 3.
	/// </summary>
	public void Splituj3()
	{
		Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
		Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
		pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		stawka3b = true;
		bet3b = bet3a;
		kasa -= bet3b;
		PlayerPrefs.SetInt("coiny", kasa);
		
		Karta temp = WylosowaneKarty3[1];
		pktgracza3b += temp.Punkty;
		pktgracza3a -= temp.Punkty;
		jakakarta3b = temp.ID;
		WylosowaneKarty3b.Add(temp);
		NGUITools.SetActive(labelbet3b.gameObject, true);
		NGUITools.SetActive(pkt3b.gameObject, true);
		Destroy(temp3a);
		temp3b = Instantiate<GameObject>(kartyprefabs[jakakarta3a]);
		temp3b.transform.parent = Grid3b.transform;
		temp3b.GetComponent<UI2DSprite>().depth = count3b;
		temp3b.transform.localScale = new Vector3(1, 1, 1);
		temp3b.name = "Karta_" + (++count3b);
		StartCoroutine("Grid3bW8");
		WylosowaneKarty3.Remove(temp);
		SplitButton3.SetActive(false);
	}

	/// <summary>
	/// Opens a bet on spot 1 at the lowest stake, Stawki[0], and shows the plus and minus buttons.
	/// </summary>
	public void bet1()
	{
	
		// For example, with kasa 5000 the result is 4900, which is then stored as the new balance.
		canbet1a = kasa - Stawki[0];
		if(canbet1a >= 0)
		{
			kasa = canbet1a;
			bet1a = Stawki[0];
			stawka1a = true;
			Bet1.GetComponent<BoxCollider>().enabled = false;
			Bet1p.SetActive(true);
			Bet1m.SetActive(true);
		}
		else{
			// The bet button is disabled even when the balance is too low, so it cannot be pressed
			// again this round.
			Bet1.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void bet2()
	{
		canbet2a = kasa - Stawki[0];
		if(canbet2a >= 0)
		{
			kasa = canbet2a;
			bet2a = Stawki[0];
			stawka2a = true;
			Bet2.GetComponent<BoxCollider>().enabled = false;
			Bet2p.SetActive(true);
			Bet2m.SetActive(true);
		}
		else{
			Bet2.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public void bet3()
	{
		canbet3a = kasa - Stawki[0];
		if(canbet3a >= 0)
		{
			kasa = canbet3a;
			bet3a = Stawki[0];
			stawka3a = true;
			Bet3.GetComponent<BoxCollider>().enabled = false;
			Bet3p.SetActive(true);
			Bet3m.SetActive(true);
		}
		else{
			Bet3.GetComponent<BoxCollider>().enabled = false;
		}
	}

	/// <summary>
	/// Raises spot 1's stake by one ladder step and charges only the difference between the steps.
	/// </summary>
	public void Bet1plus()
	{
		// At the top step, the last index of Stawki, nothing happens.
		if(licznikbet1a >= (Stawki.Length -1)){}
		else
		{
			// The check equals kasa minus the cost of the step. For example, going from 100 to 250
			// with kasa 120 gives -30, so the stake stays at 100.
			canbet1a = kasa - Stawki[licznikbet1a+1] + Stawki[licznikbet1a] ;
			if(canbet1a >= 0)
			{
				plus1 = Stawki[licznikbet1a+1] - Stawki[licznikbet1a];
				kasa -= plus1;
				licznikbet1a++;
				bet1a = Stawki[licznikbet1a];
			}
		}	
	}

	public void Bet2plus()
	{
		if(licznikbet2a >= (Stawki.Length -1)){}
		else
		{
			canbet2a = kasa - Stawki[licznikbet2a+1] + Stawki[licznikbet2a] ;
			if(canbet2a >= 0)
			{
				plus2 = Stawki[licznikbet2a+1] - Stawki[licznikbet2a];
				kasa -= plus2;
				licznikbet2a++;
				bet2a = Stawki[licznikbet2a];
			}
		}		
	}

	public void Bet3plus()
	{
		if(licznikbet3a >= (Stawki.Length -1)){}
		else
		{
			canbet3a = kasa - Stawki[licznikbet3a+1] + Stawki[licznikbet3a] ;
			if(canbet3a >= 0)
			{
				plus3 = Stawki[licznikbet3a+1] - Stawki[licznikbet3a];
				kasa -= plus3;
				licznikbet3a++;
				bet3a = Stawki[licznikbet3a];
			}
		}	
	}

	/// <summary>
	/// Lowers spot 1's stake by one step and refunds the difference. At index 0 it does nothing, so
	/// a placed bet can drop to Stawki[0] but never back to zero.
	/// </summary>
	public void Bet1minus()
	{
		if(licznikbet1a <= 0)
		{

		}
		else
		{
			// For example, going from index 2 (500) to index 1 (250) refunds 250 to kasa.
			plus1 = Stawki[licznikbet1a] - Stawki[licznikbet1a-1];
			kasa += plus1;
			licznikbet1a--;
			bet1a = Stawki[licznikbet1a];
		}
	}

	public void Bet2minus()
	{
		if(licznikbet2a <= 0)
		{

		}
		else
		{
			plus2 = Stawki[licznikbet2a] - Stawki[licznikbet2a-1];
			kasa += plus2;
			licznikbet2a--;
			bet2a = Stawki[licznikbet2a];
		}
	}

	public void Bet3minus()
	{
		if(licznikbet3a <= 0)
		{

		}
		else
		{
			plus3 = Stawki[licznikbet3a] - Stawki[licznikbet3a-1];
			kasa += plus3;
			licznikbet3a--;
			bet3a = Stawki[licznikbet3a];
		}
	}

	/// <summary>
	/// Starts a round from the bets placed this scene. It stores them in Zapis for a later rebet,
	/// hides the betting controls, saves the balance and starts the timed deal.
	/// </summary>
	public void Deal()
	{
		// The whole block runs only if at least one spot has a bet. Without one, neither the
		// dealer nor any hand is dealt.
		if(stawka1a || stawka2a || stawka3a)
		{
			GPgamesScript.Instance.checkBetAchive(1);
			// The saved bets outlive the scene reload that starts the next round, and ReBetFunc,
			// ChangeBetFunc and Home read or clear them.
			Zapis.zapis1a = bet1a;
			Zapis.zapis2a = bet2a;
			Zapis.zapis3a = bet3a;
			StartCoroutine("buttony");
			DealButton.SetActive(false);
			Bet1.SetActive(false);
			Bet2.SetActive(false);
			Bet3.SetActive(false);
			ChangeBetButton.SetActive(false);
			Bet1p.SetActive(false);
			Bet1m.SetActive(false);
			Bet2p.SetActive(false);
			Bet2m.SetActive(false);
			Bet3p.SetActive(false);
			Bet3m.SetActive(false);
			// The stakes were already taken from kasa when the bets were placed, so saving here
			// records the balance after the stakes.
			PlayerPrefs.SetInt("coiny", kasa);
			StartCoroutine("sekpol");
		}
		// GPgamesScript receives a different code for each condition: any bet, all three spots, a
		// top-ladder stake, a rebet deal and a blackjack.
		if(stawka1a && stawka2a && stawka3a)
		{
			GPgamesScript.Instance.checkBetAchive(3);
		}
		if(bet1a == Stawki[Stawki.Length - 1] || bet2a == Stawki[Stawki.Length - 1] || bet3a == Stawki[Stawki.Length - 1])
		{
			GPgamesScript.Instance.checkBetAchive(2);
		}
		// Spot 3a is dealt at once, 2a after 0.2 s and 1a after 0.4 s, so the cards appear from
		// spot 3 to spot 1.
		if(bet1a > 0)
		{
			StartCoroutine("sek");
		}
		if(bet2a > 0)
		{
			StartCoroutine("polsek");
		}
		if(bet3a > 0)
		{
			StartGracza3a();
		}
		
		// The highlight for the first hand to act is applied 2 s after the deal, once the opening
		// blackjacks are known.
		StartCoroutine("kolorkikurwaCor");
	}

	/// <summary>
	/// Deals a round with the Zapis bets after the scene reload. The balance has already been
	/// charged by ReBetFunc, so it only saves the balance here.
	/// </summary>
	public void ReBetDeal()
	{
		// Copies the saved stakes into the live bet fields, which Update shows and the deal steps
		// below read.
		if(Zapis.zapis1a > 0 || Zapis.zapis2a > 0 || Zapis.zapis3a > 0)
		{
			bet1a = Zapis.zapis1a;
			bet2a = Zapis.zapis2a;
			bet3a = Zapis.zapis3a;
			GPgamesScript.Instance.checkBetAchive(4);
			StartCoroutine("buttony");
			DealButton.SetActive(false);
			Bet1.SetActive(false);
			Bet2.SetActive(false);
			Bet3.SetActive(false);
			ChangeBetButton.SetActive(false);
			Bet1p.SetActive(false);
			Bet1m.SetActive(false);
			Bet2p.SetActive(false);
			Bet2m.SetActive(false);
			Bet3p.SetActive(false);
			Bet3m.SetActive(false);
			PlayerPrefs.SetInt("coiny", kasa);
			StartCoroutine("sekpol");
			
		}
		if(bet1a > 0)
		{
			StartCoroutine("sek");
		}
		if(bet2a > 0)
		{
			StartCoroutine("polsek");
		}
		if(bet3a > 0)
		{
			StartGracza3a();
		}
		
		StartCoroutine("kolorkikurwaCor");
	}

	/// <summary>
	/// polsek, sek and sekpol delay the deal of spot 2a, spot 1a and the dealer by 0.2 s, 0.4 s and
	/// 0.6 s.
	/// </summary>
	private IEnumerator polsek()
	{
		yield return new WaitForSeconds(0.2f);
		StartGracza2a();
	}

	private IEnumerator sek()
	{
		yield return new WaitForSeconds(0.4f);
		StartGracza1a();
	}
	private IEnumerator sekpol()
	{
		yield return new WaitForSeconds(0.6f);
		StartKrupiera();
	}

	private IEnumerator kolorkikurwaCor()
	{
		yield return new WaitForSeconds(2);
		kolorkikurwa();
	}

    /// <summary>
    /// Dealer draws one card at a time and recurses until the soft-adjusted total reaches at least
    /// 17, then settles. The recursion ends because every draw adds at least 2 to the sum of the
    /// cards, and each ace can take only 10 off it.
    /// </summary>
    public void LosowanieKrupiera()
    {

        // The card is drawn and spawned before the total is recomputed, so the displayed cards
        // always match pktkrupiera.
        Karta temp = ListaKart[random.Next(ListaKart.Count)];
        WylosowaneKarty.Add(temp);
		jakakartakrupier = temp.ID;
		SpawnKartaObjectKrupier();
		ListaKart.Remove(temp);                
		pktkrupiera = 0;
		askrupier = 0;
		foreach (Karta k in WylosowaneKarty)
        {
            pktkrupiera += k.Punkty;
			if(k.Figura.Equals("as") ){askrupier++;}
        }
		
		
		// Same reduction as the player hands. For example, 10, 6, A gives 27, which drops to 17,
		// so the dealer stands.
		if(askrupier > 0){
			while(pktkrupiera > 21){
				if(askrupier == 0) {
					break;
				}else{
					askrupier -= 1;
					pktkrupiera -= 10;
				}
			}
							
		}

        // The dealer draws on 16 or less and stands on every 17, whether or not an ace is still
        // counted at 11.
        if (pktkrupiera < 17)
        {
			LosowanieKrupiera();            
        }
		else
		{
			SprawdzenieKrupiera();
		}
	}

	/// <summary>
	/// Stands on the first active hand in play order. A split hand only hands the turn back to its
	/// main hand, while a main hand passes the highlight on or starts the dealer.
	/// </summary>
	public void Passuje()
	{
		if(stawka3b)
		{
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			stawka3b = false;
		}
		else if(stawka3a)
		{
			// A blackjack hand keeps its kafelka4 look instead of the stood sprite.
			if(!blackjack3a)
			{
				Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
				pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			}
			
			stawka3a = false;
			// When spot 2a becomes the hand to act, its split option is checked again against the
			// current balance.
			if(stawka2a && !blackjack2a)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				if(WylosowaneKarty2[1].Figura == WylosowaneKarty2[0].Figura && WylosowaneKarty2[1].Punkty == WylosowaneKarty2[0].Punkty)
				{
					canbet2b = kasa - bet2a;
					if(canbet2b >= 0)
					{
						split2 = true;
						SplitButton2.SetActive(true);
					}
				}
			}
			if(!stawka2a && stawka1a && !blackjack1a)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
			if(blackjack2a)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
			}
			if(blackjack2a && !blackjack1a)
			{
				Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
				pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			}
			if(blackjack1a)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
			}
			SplitButton3.SetActive(false);
			// The dealer plays only when no lower main spot still needs to act.
			if(!stawka2a && !stawka1a){SprawdzenieKrupiera();}
		}
		else if(stawka2b)
		{
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			stawka2b = false;
		}
		else if(stawka2a)
		{
			// Spot 2a stands. Spot 1a is highlighted next if it is active and has no blackjack,
			// and its pair is checked for a split.
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			stawka2a = false;
			if(stawka1a && !blackjack1a)
			{
				if(!blackjack2a){
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
				}
				if(WylosowaneKarty1[1].Figura == WylosowaneKarty1[0].Figura && WylosowaneKarty1[1].Punkty == WylosowaneKarty1[0].Punkty)
				{
					canbet1b = kasa - bet1a;
					if(canbet1b >= 0)
					{
						split1 = true;
						SplitButton1.SetActive(true);
					}
				}
			}
			if(blackjack1a)
			{
				Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
				pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
			}
			SplitButton2.SetActive(false);
			if(!stawka3a && !stawka1a){SprawdzenieKrupiera();}
		}
		else if(stawka1b)
		{
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			stawka1b = false;
		}
		else if(stawka1a)
		{
			// Spot 1a is the last hand, so standing always starts the dealer.
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
			stawka1a = false;
			SplitButton1.SetActive(false);
			SprawdzenieKrupiera();
		}

	}

	/// <summary>
	/// Runs 2 s after the deal. It paints blackjack spots with kafelka4, then highlights the first
	/// hand able to act and shows its split button if the deal found a split to be possible.
	/// </summary>
	void kolorkikurwa()
	{
		if(blackjack3a)
		{
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack2a)
		{
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack1a)
		{
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		// The else-if chain picks only the first active hand. Main hands with a blackjack are
		// skipped because their stawka flag was already cleared.
		if(stawka3b)
		{
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		}
		else if(stawka3a && !stawka3b && !blackjack3a)
		{
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			if(split3)
			{
				SplitButton3.SetActive(true);
			}
		}
		else if(stawka2b && !stawka3a && !stawka3b)
		{
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		}
		else if(stawka2a && !stawka2b && !stawka3a && !stawka3b && !blackjack2a)
		{
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			if(split2)
			{
				SplitButton2.SetActive(true);
			}
		}
		else if(stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b)
		{
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
		}
		else if(stawka1a && !stawka1b && !stawka2a && !stawka2b && !stawka3a && !stawka3b && !blackjack1a)
		{
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			if(split1)
			{
				SplitButton1.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Plays the dealer once the players are done. It replaces the placeholder second card with the
	/// real card, shows the dealer total, draws while the total is below 17, and then schedules
	/// settlement.
	/// </summary>
	public void SprawdzenieKrupiera()
	{
		if(pktkrupiera < 17)
		{
			// The last child is the most recently spawned dealer card. On the first call this is
			// the prefab 52 placeholder, and jakakartakrupier still holds the second card's ID.
			Destroy(GridKrupier.transform.GetChild(GridKrupier.transform.childCount - 1).gameObject);
			SpawnKartaObjectKrupier();
			NGUITools.SetActive(pktk.gameObject, true);
			LosowanieKrupiera();
		}
		else if(pktkrupiera > 21)
		{
			// The opening two cards total at most 21, so a bust is only possible after
			// LosowanieKrupiera has drawn, and its cards are already shown, so no replacement is
			// needed here.
			StartCoroutine("SprawdzanieGraczaCor");

		}
		else if(pktkrupiera >= 17 && pktkrupiera <=21)
		{
			// The destroyed card is respawned from jakakartakrupier, which after any dealer draw
			// is the ID of that same last card.
			Destroy(GridKrupier.transform.GetChild(GridKrupier.transform.childCount - 1).gameObject);
			SpawnKartaObjectKrupier();
			NGUITools.SetActive(pktk.gameObject, true);
			StartCoroutine("SprawdzanieGraczaCor");
		}
	}

	/// <summary>
	/// Settles every hand against the dealer. Payouts come in the order blackjack, win, loss, push,
	/// and each step rewrites the bet field to the amount returned, so that win can sum them at the
	/// end.
	/// </summary>
	public void Sprawdzanie()
	{
		Debug.Log(canrebet);
		if(blackjack3b)
		{
			// Blackjack returns 2.5 times the stake with integer division. For example, a bet of
			// 100 becomes 250, and a bet of 250 becomes 625.
			bet3b = bet3b*2 + bet3b/2;
			kasa += bet3b;
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack3a)
		{
			bet3a = bet3a*2 + bet3a/2;
			kasa += bet3a;
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack2b)
		{
			bet2b = bet2b*2 + bet2b/2;
			kasa += bet2b;
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack2a)
		{
			bet2a = bet2a*2 + bet2a/2;
			kasa += bet2a;
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack1b)
		{
			bet1b = bet1b*2 + bet1b/2;
			kasa += bet1b;
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack1a)
		{
			bet1a = bet1a*2 + bet1a/2;
			kasa += bet1a;
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka4;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka4m;
		}
		if(blackjack1a || blackjack2a || blackjack3a || blackjack1b || blackjack2b || blackjack3b)
		{
			GPgamesScript.Instance.checkBetAchive(5);
			BlackJackWin.SetActive(true);
		}
		// A win returns twice the stake. This happens when the hand beats the dealer without
		// busting, or when the dealer busts and the hand does not, so 100 returns 200.
		if((pktgracza3b > pktkrupiera && pktgracza3b <=21 && !blackjack3b) || (pktgracza3b <=21 && !blackjack3b && pktkrupiera > 21))
		{
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;	
			bet3b = bet3b*2;
			kasa += bet3b;
		}
		if((pktgracza3a > pktkrupiera && pktgracza3a <=21 && !blackjack3a) || (pktgracza3a <=21 && !blackjack3a && pktkrupiera > 21))
		{
			
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			bet3a = bet3a*2;
			kasa += bet3a;
		}
		if((pktgracza2b > pktkrupiera && pktgracza2b <=21 && !blackjack2b) || (pktgracza2b <=21 && !blackjack2b && pktkrupiera > 21))
		{
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			bet2b = bet2b*2;
			kasa += bet2b;
		}
		if((pktgracza2a > pktkrupiera && pktgracza2a <=21 && !blackjack2a) || (pktgracza2a <=21 && !blackjack2a && pktkrupiera > 21))
		{
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			bet2a = bet2a*2;
			kasa += bet2a;
		}
		if((pktgracza1b > pktkrupiera && pktgracza1b <=21 && !blackjack1b) || (pktgracza1b <=21 && !blackjack1b && pktkrupiera > 21))
		{
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka3m;	
			bet1b = bet1b*2;
			kasa += bet1b;
		}
		if((pktgracza1a > pktkrupiera && pktgracza1a <=21 && !blackjack1a) || (pktgracza1a <=21 && !blackjack1a && pktkrupiera > 21))
		{
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka3;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka3m;
			bet1a = bet1a*2;
			kasa += bet1a;
		}
		//prega
		if((pktgracza3b < pktkrupiera && pktkrupiera <=21) || pktgracza3b > 21)
		{
			// A loss zeroes the bet. A spot with no bet has 0 points, so it falls here whenever
			// the dealer holds 17 to 21, and only its sprites change.
			bet3b = 0;
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		if((pktgracza3a < pktkrupiera && pktkrupiera <= 21) || pktgracza3a > 21)
		{
			bet3a = 0;
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		if((pktgracza2b < pktkrupiera && pktkrupiera <=21) || pktgracza2b > 21)
		{
			bet2b = 0;
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		if((pktgracza2a < pktkrupiera && pktkrupiera <= 21) || pktgracza2a > 21)
		{
			bet2a = 0;
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		if((pktgracza1b < pktkrupiera && pktkrupiera <=21) || pktgracza1b > 21)
		{
			bet1b = 0;
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		if((pktgracza1a < pktkrupiera && pktkrupiera <= 21) || pktgracza1a > 21)
		{
			bet1a = 0;
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka2;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka2m;
		}
		//takeback
		if(pktgracza3b == pktkrupiera && !blackjack3b && pktgracza3b <=21)
		{
			// A push returns the unchanged stake. Blackjack hands are excluded because they were
			// already paid at 2.5 times.
			kasa += bet3b;
			Tlo3b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg3b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}
		if(pktgracza3a == pktkrupiera && !blackjack3a && pktgracza3a <= 21)
		{
			kasa += bet3a;
			Tlo3a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg3a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}
		if(pktgracza2b == pktkrupiera && !blackjack2b && pktgracza2b <=21)
		{
			kasa += bet2b;
			Tlo2b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg2b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}
		if(pktgracza2a == pktkrupiera && !blackjack2a && pktgracza2a <= 21)
		{
			kasa += bet2a;
			Tlo2a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg2a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}
		if(pktgracza1b == pktkrupiera && !blackjack1b && pktgracza1b <=21)
		{
			kasa += bet1b;
			Tlo1b.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg1b.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}
		if(pktgracza1a == pktkrupiera && !blackjack1a && pktgracza1a <= 21)
		{
			kasa += bet1a;
			Tlo1a.GetComponent<UI2DSprite>().sprite2D = kafelka1;
			pktbg1a.GetComponent<UI2DSprite>().sprite2D = kafelka1m;
		}

		// Lost hands are 0, so the sum is what the table paid back. For example, a win on 100, a
		// push on 250 and a loss give 200 + 250 + 0 = 450.
		win = bet1a + bet1b + bet2a + bet2b + bet3a + bet3b;
		// The balance is saved after every payout has been added, so a scene reload keeps the
		// settled amount.
		PlayerPrefs.SetInt("coiny", kasa);
		GPgamesScript.Instance.sendWalletScore(kasa);
		Losujbutton.SetActive(false);
		Passbutton.SetActive(false);
		DoubleButton.SetActive(false);
		// Works out whether the same bets could be placed again from the new balance.
		// SprawdzanieCor reads it to show or hide the rebet button.
		canrebet = kasa - Zapis.zapis1a - Zapis.zapis2a - Zapis.zapis3a;
		Debug.Log(canrebet);
		StartCoroutine("SprawdzanieCor");
		NGUITools.SetActive(labelwin.gameObject, true);
		GPgamesScript.Instance.sendHighestWin(win);
	}
	
}
