using UnityEngine;

/// <summary>
/// Holds no state; Start and Update do nothing, so attaching it has no effect.
/// </summary>
public class GameInputManager : MonoBehaviour {

    public GameInputManager()
    {
        
    }
    // Use this for initialization
    void Start () {

    }
	

	// Update is called once per frame
	void Update () {
    }
}
