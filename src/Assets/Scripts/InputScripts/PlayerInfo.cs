using UnityEngine;

public partial class PlayerInfo : MonoBehaviour {
    public GameObject BubbbleEffect;
	// Use this for initialization
	void Start () {
        // BubbbleEffect starts hidden and must be assigned in the Inspector.
        BubbbleEffect.SetActive(false);
    }
	
}
