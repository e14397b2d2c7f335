using UnityEngine;

public class Touch07 : MonoBehaviour
{
    [SerializeField]
    private float _speed;

    //Variables para el touch
    private Vector2 _touchPosicionInicial;

    //Variables para el movimiento
    private Rigidbody _rigi;
    private Vector2 _move;
    private Vector2 _moveAux;

    // Start is called before the first frame update
    void Start()
    {
        _rigi = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        TouchInput();
        Movimiento();
    }

    private void TouchInput()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            if (toque.phase == TouchPhase.Began)
            {
                _touchPosicionInicial = toque.position;
            }
            if (toque.phase == TouchPhase.Moved)
            {
                // Only the direction counts, because it is normalized later, so a small drag moves
                // as fast as a long one.
                _move = toque.position - _touchPosicionInicial;
                _moveAux = _move;
            }
            if (toque.phase == TouchPhase.Ended || toque.phase == TouchPhase.Canceled)
            {
                // Lifting the finger, or a touch the system cancels, stops the body. The start point
                // is shared by all fingers, so several fingers interfere.
                _move = Vector2.zero;
            }
        }
    }

    private void Movimiento()
    {
        // A zero drag normalizes to zero, so the body stands still while no drag is active.
        _rigi.velocity = new Vector3(_move.normalized.x * _speed, _move.normalized.y * _speed, 0f);
    }

}
