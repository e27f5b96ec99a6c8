/*
 * Reacts to CharacterController hits. A Diamond adds score through MazeGameManager, has its iTween
 * animation stopped and is destroyed. A Teleportation Circle arms a timer in Update, and once more
 * than 0.2 seconds have built up it ends the game and disarms.
 */
using UnityEngine;

public class RoleCollisionController : MonoBehaviour
{
    private float OnTtime;

    private bool isOn;

    // Update is called once per frame
    void Update()
    {
        if (isOn)
        {
            OnTtime += Time.deltaTime;
            if (OnTtime > 0.2f)
            {
                MazeGameManager.Inter.EndGame();
                isOn = false;
            }
                
        }
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.CompareTag("Diamond"))
        {
            MazeGameManager.Inter.AddScore();
            iTween.Stop(hit.gameObject);
            Destroy(hit.gameObject);
        }

        if (hit.gameObject.CompareTag("Teleportation Circle")&&!isOn)
        {
            isOn = true;
        }
    }

  

}
