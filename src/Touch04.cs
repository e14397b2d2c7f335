/*
 * Each frame, labels touches as below or above the screen's horizontal midline and shows their y
 * position.
 */
using UnityEngine;
using TMPro;

public class Touch04 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;

    private float _mitadPantallaVertical;
    // Start is called before the first frame update
    void Start()
    {
        // Screen y starts at the bottom, so a screen 1920 pixels tall gives 960.
        _mitadPantallaVertical = Screen.height / 2f;
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0;i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            if(toque.position.y < _mitadPantallaVertical)
            {
                _Texto.text = "Abajo: " + toque.position.y.ToString();
            }

            // A touch exactly at the midline matches neither branch and changes nothing.
            if(toque.position.y > _mitadPantallaVertical)
            {
                _Texto.text = "Arriba: " + toque.position.y.ToString();
            }
        }
    }
}
