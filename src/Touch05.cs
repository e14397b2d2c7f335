/*
 * Each frame, labels touches as left or right of the screen midline and adds the fingerId that
 * identifies one finger across frames.
 */
using UnityEngine;
using TMPro;

public class Touch05 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;

    private float _mitadPantallaHorizontal;
    // Start is called before the first frame update
    void Start()
    {
        // Half the width in pixels, read once at start.
        _mitadPantallaHorizontal = Screen.width / 2f;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            if (toque.position.x < _mitadPantallaHorizontal)
            {
                _Texto.text = "Izquierda: " + toque.position.x.ToString() + " dedo: " + toque.fingerId.ToString();
            }

            // With several fingers down, the last one in the loop sets the text.
            if (toque.position.x > _mitadPantallaHorizontal)
            {
                _Texto.text = "Derecha: " + toque.position.x.ToString() + " dedo: " + toque.fingerId.ToString();
            }
        }
    }
}
