/*
 * Each frame, labels touches as left or right of the screen's vertical midline and shows their x
 * position.
 */
using UnityEngine;
using TMPro;

public class Touch03 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;

    private float _mitadPantallaHorizontal;
    // Start is called before the first frame update
    void Start()
    {
        // Computed once at start, so a 1080-pixel-wide screen gives 540.
        _mitadPantallaHorizontal = Screen.width / 2f;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0;i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            if(toque.position.x < _mitadPantallaHorizontal)
            {
                _Texto.text = "Izquierda: " + toque.position.x.ToString();
            }

            // A touch exactly on the midline matches neither branch, so the text stays unchanged.
            if(toque.position.x > _mitadPantallaHorizontal)
            {
                _Texto.text = "Derecha: " + toque.position.x.ToString();
            }
        }
    }
}
