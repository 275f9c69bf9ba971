/*
 * Drives the reward panel shown after a store action: a pop-in tween of the item image, particle
 * effects through TimeControl, and hiding of the store and leaderboard buttons while it is open.
 * SetState opens or closes it for team items, while ActiveCoinStoreScreen and
 * ActiveDiveStoreScreen open it for coin and dive packs, mapping the pack id to an amount for the
 * label. Coin packs are also credited here, because the store catalog sells them as plain goods.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Soomla;
using Soomla.Store;

/*
 * Script to control the state and action of the item that 
 * is binded to store button
 * This handles the state to-be-played,lock,and 
 * shows the visual clue for new item.
 * Also controls the full view animation when clicked on the 
 * item image in a store panel.
 */

public interface IStoreItemControl
{
	void Change(Sprite sprite, string nm);
	void SetState(int n);
	void ActiveCoinStoreScreen(SpacialPackID currentID);
	void ActiveDiveStoreScreen(SpacialPackID currentID);
	int GetCoinPackValue(SpacialPackID currentID);
	int GetDivePackValue(SpacialPackID currentID);
}

public class StoreItemControl : MonoBehaviour, IStoreItemControl
{
    public GameObject playButton;
    public GameObject Panel;
    public GameObject Item;
    public GameObject StoreButton;
    public GameObject LeaderButton;

    public GameObject NewItemObject;

    public Text TeamName;
    public TeamGen teamGen;
	public SpacialPackID n;


    /// <summary>
    /// Sets the label and image, then renames the Item object after the new sprite.
    /// </summary>
    public void Change(Sprite sprite, string nm)
    {
        TeamName.text = nm;
        this.Item.GetComponent<Image>().sprite = sprite;
        Item.name = Item.GetComponent<Image>().sprite.name;




    }

    /// <summary>
    /// State 1 opens the panel with the victory sound and pop tween; states 2 and 3 close it and
    /// show the store and leaderboard buttons again; any other value only activates the play button
    /// and the new-item marker.
    /// </summary>
    public void SetState(int n)
    {
        playButton.SetActive(true);
        NewItemObject.SetActive(true);
        switch (n)
        {

            case 1:
                ToggleObject(true);
                SoundControl.instance.PlayClip(SoundList.Victory);
                Twn(); 
                break;
            case 2:
                ToggleObject(false);
                break;
            case 3:
                ToggleObject1(false);
                break;
        }
    }


	/// <summary>
	/// Coins granted per pack, for example 1500 for COIN3; any id that is not a coin pack gives 0.
	/// </summary>
	public int GetCoinPackValue(SpacialPackID currentID)
	{
		switch (currentID) 
		{
		case SpacialPackID.COIN2:
			return 200;
		case SpacialPackID.COIN3:
			return 1500;
		case SpacialPackID.COIN4:
			return 4000;
		case SpacialPackID.COIN5:
			return 10000;
		}
		return 0;
	}

	/// <summary>
	/// Must match the unit counts of the dive packs in Store (5, 10, 20); it only feeds the label,
	/// since the purchase itself adds the dives.
	/// </summary>
	public int GetDivePackValue(SpacialPackID currentID)
	{
		switch (currentID) 
		{
		case SpacialPackID.DIVE2:
			return 5;
		case SpacialPackID.DIVE3:
			return 10;
		case SpacialPackID.DIVE5:
			return 20;
		}
		return 0;
	}

	public void ActiveCoinStoreScreen(SpacialPackID currentID)
	{
		Twn ();
		this.gameObject.SetActive (true);
		NewItemObject.SetActive (false);
		playButton.SetActive (false);
		TimeControl.instance.StoreCoinParticle (true);
		Panel.SetActive (true);
		StoreButton.SetActive (false);
		LeaderButton.SetActive (false);

		int packValue = GetCoinPackValue (currentID);

		// Credits the amount to the coin currency; for an id that is not a coin pack the amount is
		// 0 and the label keeps its old text.
		StoreInventory.GiveItem (Store.GOLD_COIN_ID, packValue);

		if (packValue > 0) 
		{
			TeamName.text = "COINS X " + packValue.ToString ();
		}
	}

	public void ActiveDiveStoreScreen(SpacialPackID currentID)
	{
		int packValue = GetDivePackValue (currentID);
		TeamName.text = "DIVES X " + packValue.ToString ();
		Twn ();
		NewItemObject.SetActive (false);
		this.gameObject.SetActive (true);
		playButton.SetActive (false);
		TimeControl.instance.StoreDiveParticle (true);
		Panel.SetActive (true);
		StoreButton.SetActive (false);
		LeaderButton.SetActive (false);
	}

    void Twn()
    {
        // Resetting the scale first makes each call replay the pop from 0.2 up to 0.75 over 0.5 s,
        // with OutBack overshoot.
        Item.transform.localScale = new Vector3(.2f, .2f, 1);
        Item.transform.DOScale(new Vector3(.75f, .75f, 1), .5f).SetEase(Ease.OutBack);
    }

    void ToggleObject(bool em)
    {
        this.gameObject.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        StoreButton.SetActive(!em);
        LeaderButton.SetActive(!em);
        Panel.SetActive(em);

        // Store particles are stopped whether the panel opens or closes.
        TimeControl.instance.StoreDiveParticle(false);
        TimeControl.instance.StoreCoinParticle(false);

    }

    void ToggleObject1(bool em)
    {
        this.gameObject.SetActive(em);
        TimeControl.instance.ParticleToggle(em);
        StoreButton.SetActive(!em);
        LeaderButton.SetActive(!em);
        Panel.SetActive(em);

		TimeControl.instance.StoreDiveParticle(false);
		TimeControl.instance.StoreCoinParticle(false);
    }
}
