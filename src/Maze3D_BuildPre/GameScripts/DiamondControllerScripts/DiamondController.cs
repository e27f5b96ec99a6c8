/*
 * Handles diamond pickup. When a collider tagged Player enters the trigger, it adds a point
 * through MazeGameManager, stops the diamond's iTween motion and destroys the diamond.
 */
using UnityEngine;

public partial class DiamondController : MonoBehaviour {
    private int MouseDownCount;
    [SerializeField]
    private GameObject DiamondParticle;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            MazeGameManager.Inter.AddScore();
            iTween.Stop(gameObject);
            DieSource();
            Destroy(gameObject);
        }
    }

    private void DieSource()
    {
        // The sound and the particle effect live on separate objects at the diamond's position
        // because the diamond is destroyed at once. They remove themselves after 2.35 and 3
        // seconds.
        GameObject die = new GameObject(gameObject.name + "Source");
        GameObject pa = Instantiate(DiamondParticle);

        die.transform.position = transform.position;
        pa.transform.position = transform.position;

        pa.transform.Translate(Vector3.up*1.5f);

        die.AddComponent<AudioSource>();
        die.GetComponent<AudioSource>().minDistance = 5;
        die.GetComponent<AudioSource>().spatialBlend = 1;
        AudioManager.Inter.Play(die.GetComponent<AudioSource>(),MazeAudioType.GetDiamond);
        Destroy(die, 2.35f);
        Destroy(pa, 3f);
    }
}
