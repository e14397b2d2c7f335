using UnityEngine;

public class Bala : MonoBehaviour
{
    [SerializeField]
    private float _speed;

    [SerializeField]
    private float _damage = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves in local space, so if the bullet is ever parented, its path follows the parent's
        // frame rather than the world.
        transform.localPosition += Vector3.up * _speed * Time.deltaTime;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Hits on anything not tagged Enemy are ignored and the bullet keeps flying.
        if (other.tag == "Enemy")
        {
            other.GetComponent<Enemy>().Damage(_damage);
            Destroy(this.gameObject);
        }
    }
}
