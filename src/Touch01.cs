/*
 * Each frame, shows how many fingers are touching the screen in the serialized TextMeshPro label.
 */
using UnityEngine;
using TMPro;

public class Touch01 : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _Texto;

    // Update is called once per frame
    void Update()
    {
        int numeroTouches = Input.touchCount;

        _Texto.text = string.Format("Dedos tocando la pantalla: {0}", numeroTouches);
    }
}
