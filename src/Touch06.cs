/*
 * Shows how far a touch has moved from where it began, as a screen-pixel Vector2 in a label.
 */
using UnityEngine;
using TMPro;

public class Touch06 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;
    private float _mitadPantallaHorizontal;
    /// <summary>
    /// Set when a touch begins and kept until the next one begins, and shared by all fingers.
    /// </summary>
    private Vector2 _touchPosicionInicial;

    // Start is called before the first frame update
    void Start()
    {
        _mitadPantallaHorizontal = Screen.width / 2f;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            if(toque.phase == TouchPhase.Began)
            {
                _touchPosicionInicial = toque.position;
            }
            if(toque.phase == TouchPhase.Moved)
            {
                // For example, a touch that began at (100,200) and is now at (160,150) gives
                // (60,-50).
                Vector2 distanciaTocada = toque.position - _touchPosicionInicial;
                _Texto.text = "Movimiento : " + distanciaTocada.ToString();
            }
        }
    }
}
