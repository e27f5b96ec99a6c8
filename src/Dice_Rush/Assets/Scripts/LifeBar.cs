using UnityEngine;
/// <summary>
/// Adaptive heart container system
/// </summary>
public partial class LifeBar : MonoBehaviour
{
    int _lives;
    /// <summary>
    /// The current count of hearts
    /// </summary>
    public int lives
    {
        get
        {
            return _lives;
        }
        set
        {
            _lives = value;
            // Only the first capacity hearts exist. Lives above capacity show all of them, and 0
            // or less shows none. The hearts must have been built in Awake first.
            for(int i = 0; i < capacity; i++)
            {
                hearts[i].SetActive(i < _lives);
            }
        }
    }
    /// <summary>
    /// The capacity to pre-instantiate on awake
    /// </summary>
    public int capacity = 10;
    /// <summary>
    /// The current max lives
    /// </summary>
    public int maxLives = 5;
    /// <summary>
    /// The heart containers
    /// </summary>
    GameObject[] hearts;
    /// <summary>
    /// The heart to copy
    /// </summary>
    public GameObject heartPrefab;
    
    void Awake()
    {
        hearts = new GameObject[capacity];
        for(int i = 0; i < capacity; i++)
        {
            // Each copy is placed under this object with a reset local transform and starts
            // hidden.
            GameObject heart = GameObject.Instantiate(heartPrefab);
            heart.transform.SetParent(transform);
            heart.transform.localScale = Vector3.one;
            heart.transform.localPosition = Vector3.zero;
            heart.transform.localRotation = Quaternion.identity;
            heart.SetActive(false);
            hearts[i] = heart;
        }
        heartPrefab.SetActive(false);
        // Called after the hearts exist, because the lives setter indexes them.
        Restore();
    }

    /// <summary>
    /// Resizes the containers' size
    /// </summary>
    /// <param name="l">L.</param>
    public void SetMaxLives(int l)
    {

        // Raising the max adds the difference to current lives, so 3 of 5 raised to 7 gives 5.
        // Lowering it leaves current lives unchanged.
        int add = l - maxLives;
        if (add > 0)
        {
            lives += add;
        }
        maxLives = l;
    }
    /// <summary>
    /// Restore the lives to max lives
    /// </summary>
    public void Restore()
    {
        lives = maxLives;
    }
}
