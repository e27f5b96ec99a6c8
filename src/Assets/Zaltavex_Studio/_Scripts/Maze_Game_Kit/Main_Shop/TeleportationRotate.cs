/*
 * Spins the object about Y every frame at _speed degrees per second times _direction, so a
 * _direction of 0 stops it. Unless the object is named "0", it also bobs 0.1 below and above its
 * start height. iTween chains the moves: Up's completion calls Down, and Down's calls Up.
 */
using UnityEngine;

public class TeleportationRotate : MonoBehaviour {
    [SerializeField]private Color _TargetColor;
    float m_y;
    float _yDown;
    float _yUp;
    [SerializeField] private float _speed = 15.0f;
    [Range(-1,1), SerializeField] int _direction = 1;
    

    // Use this for initialization
    void Start () {
        m_y = transform.position.y;
        _yDown = m_y-0.1f;
        _yUp = m_y+0.1f;
        if (gameObject.name!="0")
        {
            Up();
        }
    }
	
	// Update is called once per frame
	void Update ()
	{
	  transform.Rotate(0, _speed * Time.deltaTime*_direction, 0);
	}

    void Up()
    {
        
        // Each leg waits 0.1 seconds and then lasts _speed times 0.1 seconds; at the default of 15
        // that is 1.5 seconds.
        iTween.MoveTo(gameObject, iTween.Hash("y", _yDown, "time", _speed * 0.1f, "delay", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "loopType", "none",
                "oncomplete", "Down", "oncompletetarget", gameObject));
    }

    void Down()
    {

        iTween.MoveTo(gameObject, iTween.Hash("y", _yUp, "time", _speed * 0.1f, "delay", 0.1f, "easeType", iTween.EaseType.easeInOutQuad, "loopType", "none",
                "oncomplete", "Up", "oncompletetarget", gameObject));
    }

}
