using UnityEngine;

public class Touch08 : MonoBehaviour
{
    [SerializeField]
    private float _speed;

    //Variables para el touch
    private Vector2 _touchPosicionInicial;
    /// <summary>
    /// -1 means no left finger is tracked; only the first left touch steers until it ends, whatever
    /// other fingers do.
    /// </summary>
    private int _dedoIzquierdoId = -1;

    //Variables para el movimiento
    private Rigidbody _rigi;
    private Vector2 _move;

    [SerializeField]
    private GameObject _bala;

    private float _mitadPantallaHorizontal;

    // Start is called before the first frame update
    void Start()
    {
        _rigi = GetComponent<Rigidbody>();
        _mitadPantallaHorizontal = Screen.width / 2f;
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
                // Every new touch on the right half fires one shot, spawned 1.5 units above the
                // player so it does not start inside it.
                if (toque.position.x > _mitadPantallaHorizontal)
                {
                    Instantiate(_bala, transform.position + Vector3.up * 1.5f, Quaternion.identity);
                }

                if (toque.position.x < _mitadPantallaHorizontal && (_dedoIzquierdoId == -1))
                {
                    _dedoIzquierdoId = toque.fingerId;
                    _touchPosicionInicial = toque.position;
                }
            }
            if (toque.phase == TouchPhase.Moved && (_dedoIzquierdoId == toque.fingerId))
            {
                _move = toque.position - _touchPosicionInicial;
            }
            // Lifting the steering finger, or the system cancelling its touch, stops the player,
            // and freeing the id lets a new left touch take over.
            if ((toque.phase == TouchPhase.Ended || toque.phase == TouchPhase.Canceled) && (_dedoIzquierdoId == toque.fingerId))
            {
                _dedoIzquierdoId = -1;
                _move = Vector2.zero;
            }
        }
    }

    private void Movimiento()
    {
        _rigi.velocity = new Vector3(_move.normalized.x * _speed, _move.normalized.y * _speed, 0f);
        // Clamped after setting velocity to hold the player inside x [-2.7, 2.7] and y [-3.3, 5]
        // while the velocity stays unchanged.
        _rigi.position = new Vector3
            (
                Mathf.Clamp(_rigi.position.x, -2.7f,2.7f),
                Mathf.Clamp(_rigi.position.y, -3.3f,5f),
                0f
            );
    }

}
