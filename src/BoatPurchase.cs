/*
 * Runs a boat selection and purchase screen. The left and right buttons step shownBoat, and
 * OnClickWeapon shows the matching model and detail panel. It then either records an owned boat as
 * the chosen one or shows the price and buy button for an unowned one. Buy methods subtract the
 * price from the saved cash or, when cash is short, open the shop panel; the first three also
 * store an ownership flag. Cash, flags and the selection live in PlayerPrefs under keys from
 * Constant. A rewarded video requested through AdsNetwork adds 500 cash through IncentiveAdReward
 * while this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BoatPurchase : MonoBehaviour
{


	/// <summary>
	/// Weapon, cashtxt, buy and wDetail are parallel arrays indexed by boat number minus one. Start
	/// and OnClickWeapon loop over Weapon.Length and index the others with the same i, so they must
	/// be at least that long.
	/// </summary>
	public GameObject[] Weapon;
	public Text[] cashtxt;
	public Button[] buy;
	public GameObject nextbutton;
	public GameObject CashBg;
	public GameObject _shop;
	public GameObject _boatPanel;
	public GameObject[] wDetail;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Prices by the same zero-based index. Start reads Wprice[i] for each Weapon entry, so Weapon
	/// can hold at most five entries.
	/// </summary>
	float[] Wprice = {500, 15000, 30000, 35000, 42000};
	int tempCount;

	// Use this for initialization
	void Start ()
	{	
		// Forces normal time speed on entering this screen.
		Time.timeScale = 1;
		for (int i = 0; i < Weapon.Length; i++) {	
			cashtxt[i].text = "Price: "+Wprice[i].ToString()+" $";
			cashtxt[i].gameObject.SetActive (false);
			buy [i].gameObject.SetActive (false);
			wDetail [i].SetActive (false);
		}
		// Only the first boat's detail panel starts visible, matching shownBoat = 1.
		wDetail [0].SetActive (true);
		CashBg.SetActive(false);
	}

	void OnEnable()
	{
		AdsNetwork.IncentiveAdReward += RewardShown;
	}
		
	void OnDisable()
	{
		AdsNetwork.IncentiveAdReward -= RewardShown;
	}

	public void _OnRewardVideo()
	{
		AdsNetwork.ShowIncentiveAd("unity");
		AudioManager._Instance.buttonSound ();
	}

	void RewardShown()
	{
		// 520 is the starting cash when nothing is saved, so a fresh install that finishes a video
		// saves 1020.
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520f);
		float tempRewardCash = tempCash + 500;
		PlayerPrefs.SetFloat (Constant._Cash, tempRewardCash);
	}

	/// <summary>
	/// One-based number of the displayed boat; only the arrow buttons change it.
	/// </summary>
	int shownBoat = 1;
	void Update()
	{
		// shownBoat is the boat shown, starting at 1: left is off at 1, both are on at 2, and right
		// is off from 3 on.
		if (shownBoat == 1) {
			left.GetComponent<Button> ().interactable = false;
			right.GetComponent<Button> ().interactable = true;
		} else if (shownBoat > 0 && shownBoat <= 2) {
			left.GetComponent<Button> ().interactable = true;
			right.GetComponent<Button> ().interactable = true;
		} else {
			// From 3 upward the right button is disabled, so the arrows reach only boats 1 to 3.
			left.GetComponent<Button> ().interactable = true;
			right.GetComponent<Button> ().interactable = false;
		}
	}



	/// <summary>
	/// The left button is disabled at 1 by Update, which keeps the index from reaching 0 through
	/// the UI.
	/// </summary>
	public void _OnLeftButton()
	{
		shownBoat--;
		OnClickWeapon (shownBoat);

	}
	public void _OnRightButton()
	{
		shownBoat++;
		OnClickWeapon (shownBoat);
	}


	public void NextButton()
	{
		AudioManager._Instance.buttonSound ();
		SceneManager.LoadScene ("GamePromtion");
	}


	public void BackButton()
	{
		SceneManager.LoadScene ("MainMenu");
		AudioManager._Instance.buttonSound ();
	}

	public void BuyWeapon1()
	{
		// Example: with saved cash 520 and price 500, 20 is saved and boat 1 is flagged as owned.
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520f);
		float tempWP = Wprice[0];

		if (tempCash >= tempWP) {
			PlayerPrefs.SetInt (Constant._Weapon1,1);

			tempCash = tempCash - tempWP;

			PlayerPrefs.SetFloat (Constant._Cash, tempCash);
			buy [1].gameObject.SetActive (false);
			cashtxt[1].gameObject.SetActive (false);
			nextbutton.GetComponent<Button> ().interactable = true;
			CashBg.SetActive(false);
		} else {
			// Short of cash: the shop panel replaces the boat panel, and OnCross switches them
			// back.
			_shop.SetActive(true);
			CashBg.SetActive(true);			
			_boatPanel.SetActive(false);
		}

		AudioManager._Instance.buttonSound ();
	}

	public void BuyWeapon2()
	{
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520);
		float tempWP = Wprice[1];

		if (tempCash >= tempWP) {
			PlayerPrefs.SetInt (Constant._Weapon2,1);

			tempCash = tempCash - tempWP;

			PlayerPrefs.SetFloat (Constant._Cash, tempCash);
			buy [1].gameObject.SetActive (false);
			cashtxt[1].gameObject.SetActive (false);
			nextbutton.GetComponent<Button> ().interactable = true;
			CashBg.SetActive(false);
		} else {
			_shop.SetActive(true);
			CashBg.SetActive(true);			
			_boatPanel.SetActive(false);
		}

		AudioManager._Instance.buttonSound ();
	}

	public void BuyWeapon3()
	{
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520);
		float tempWP = Wprice [2];


		if (tempCash >= tempWP) {
			PlayerPrefs.SetInt (Constant._Weapon3,1);
			tempCash = tempCash - tempWP;

			PlayerPrefs.SetFloat (Constant._Cash, tempCash);
			buy [2].gameObject.SetActive (false);
			cashtxt[2].gameObject.SetActive (false);
			nextbutton.GetComponent<Button> ().interactable = true;
		} else {
			_shop.SetActive(true);
			CashBg.SetActive(true);			
			_boatPanel.SetActive(false);
		}

		AudioManager._Instance.buttonSound ();
	}


	public void OnCross()
	{
		_shop.SetActive(false);
		_boatPanel.SetActive(true);
		AudioManager._Instance.buttonSound1 ();
	}

	public void BuyWeapon4()
	{
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520);
		float tempWP = Wprice [3];
		AudioManager._Instance.buttonSound ();
		if (tempCash >= tempWP) {
			tempCash = tempCash - tempWP;
			PlayerPrefs.SetFloat (Constant._Cash, tempCash);
			buy [3].gameObject.SetActive (false);
			cashtxt[3].text = "0";
			nextbutton.GetComponent<Button> ().interactable = true;
		} else {
			_shop.SetActive(true);
			CashBg.SetActive(true);
			_boatPanel.SetActive(false);
		}
	}

	public void BuyWeapon5()
	{
		float tempCash = PlayerPrefs.GetFloat (Constant._Cash, 520);
		float tempWP = Wprice [4];
		AudioManager._Instance.buttonSound ();
		if (tempCash >= tempWP) {
			tempCash = tempCash - tempWP;
			PlayerPrefs.SetFloat (Constant._Cash, tempCash);
			buy [4].gameObject.SetActive (false);
			nextbutton.GetComponent<Button> ().interactable = true;
			cashtxt[4].text = "0";
		} else {
			_shop.SetActive(true);
			_boatPanel.SetActive(false);
		}
	}

	/// <summary>
	/// The index is one-based. Everything is hidden first, then only the chosen model and detail
	/// are shown, plus the price and buy button if the boat is unowned. An index of 0 or above
	/// Weapon.Length makes wDetail[index - 1] out of range.
	/// </summary>
	public void OnClickWeapon (int index) {
		for (int i = 0; i < Weapon.Length; i++) {
			Weapon [i].SetActive (false);
			cashtxt[i].gameObject.SetActive (false);
			buy [i].gameObject.SetActive (false);
			wDetail [i].SetActive (false);
		}
		nextbutton.GetComponent<Button> ().interactable = true;
		wDetail [index - 1].SetActive (true);
		AudioManager._Instance.buttonSound1 ();
		switch (index) {
		case 1:
			Weapon [index - 1].SetActive (true);
			nextbutton.GetComponent<Button> ().interactable = true;
			// Boat 1's flag defaults to 1, so it counts as owned unless another value is stored;
			// boats 2 and 3 default to 0, unowned.
			if (PlayerPrefs.GetInt (Constant._Weapon1,1) == 1) {
				// Viewing an owned boat also saves it as the selection in Constant._Weapon, so
				// just browsing changes the chosen boat.
				PlayerPrefs.SetInt (Constant._Weapon, 1);
				cashtxt [index - 1].gameObject.SetActive (false);
				buy [index - 1].gameObject.SetActive (false);
				Debug.Log ("IFF...");
				CashBg.SetActive(false);
			} else {				
					nextbutton.GetComponent<Button> ().interactable = false;
				Debug.Log ("Else...");
				CashBg.SetActive(true);
			}
			break;
		case 2:
			Weapon [index - 1].SetActive (true);
			if (PlayerPrefs.GetInt (Constant._Weapon2,0) == 1) {
				PlayerPrefs.SetInt (Constant._Weapon,2);
				cashtxt [index - 1].gameObject.SetActive (false);
				buy [index - 1].gameObject.SetActive (false);
				nextbutton.GetComponent<Button> ().interactable = true;
				CashBg.SetActive(false);
			} else {
				cashtxt [index - 1].gameObject.SetActive (true);
				buy [index - 1].gameObject.SetActive (true);
				nextbutton.GetComponent<Button> ().interactable = false;
				CashBg.SetActive(true);
			}
			break;
		case 3:
			Weapon [index - 1].SetActive (true);
			if (PlayerPrefs.GetInt (Constant._Weapon3,0) == 1) {
				PlayerPrefs.SetInt (Constant._Weapon, 3);
				cashtxt [index - 1].gameObject.SetActive (false);
				buy [index - 1].gameObject.SetActive (false);
				nextbutton.GetComponent<Button> ().interactable = true;
				CashBg.SetActive(false);
			} else {
				cashtxt [index - 1].gameObject.SetActive (true);
				buy [index - 1].gameObject.SetActive (true);
				nextbutton.GetComponent<Button> ().interactable = false;
				CashBg.SetActive(true);
			}
			break;
		case 4:
			Weapon [index - 1].SetActive (true);
			break;
		case 5:
			Weapon [index - 1].SetActive (true);
			break;

		}
	}

}
