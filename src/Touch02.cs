/*
 * Each frame, shows the horizontal screen position of a touch in a label.
 */
using UnityEngine;
using TMPro;

public class Touch02 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch toque = Input.GetTouch(i);

            // With several touches, the last one in the loop overwrites the others.
            _Texto.text = "Posición en x: " + toque.position.x.ToString();
        }
    }
}
