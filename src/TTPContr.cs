/*
 * Makes a UI Text pulse by adding a small alpha step every frame and reversing the step when alpha
 * passes the upper or lower bound set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTPContr : MonoBehaviour
{
    private float rangoSup;
    private float rangoInf;
    private float cambio;
    // Use this for initialization
    void Start()
    {
        rangoSup = .98039215686275f;
        rangoInf = .27450980392157f;
        cambio = .01568627450980f;
    }

    // Update is called once per frame
    void Update()
    {
        titilar();
    }

    public void titilar()
    {
        Color colorActual = GetComponent<Text>().color;
        // The direction flips only after alpha has passed a bound, so alpha can overshoot by up to
        // one step before turning back.
        if ((colorActual.a > rangoSup && cambio > 0) || (colorActual.a < rangoInf && cambio < 0))
        {
            cambio *= -1;
        }
        Color colorNuevo = new Color(colorActual.r, colorActual.g, colorActual.b, colorActual.a + cambio);
        GetComponent<Text>().color = colorNuevo;
    }
}
