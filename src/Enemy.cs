using UnityEngine;

public class Enemy : MonoBehaviour
{
    [SerializeField]
    private float _speed;

    public float _vida = 2f;

    Rigidbody _rigi;

    // Start is called before the first frame update
    void Start()
    {
        _rigi = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reassigned every frame, so collisions never change the enemy's fall for
        // longer than a frame.
        _rigi.velocity = Vector3.down * _speed; 
    }

    public void Damage(float damage)
    {
        // A hit that would leave zero or less destroys the enemy; with 2 health and 1 damage, the
        // second hit kills it.
        if(_vida - damage > 0)
        {
            _vida -= damage;
        }
        else
        {
            _vida = 0f;
            Destroy(this.gameObject);
        }   
    }
}
