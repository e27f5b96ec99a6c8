using UnityEngine;

public partial class PlayerInfo : MonoBehaviour {
	// Use this for initialization
	void Start () {
        BubbbleEffect.SetActive(false);
    }
	
}
