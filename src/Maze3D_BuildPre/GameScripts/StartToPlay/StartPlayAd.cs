using UnityEngine;

/// <summary>
/// Empty component; Start does nothing.
/// </summary>
public class StartPlayAd : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
}
