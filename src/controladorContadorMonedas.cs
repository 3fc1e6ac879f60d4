/*
 * Holds a coin count and mirrors it into the Text under the second child. cambiarMonedas sets the
 * count outright and agregarMonedas adds to it.
 */
using UnityEngine;
using UnityEngine.UI;
public class controladorContadorMonedas : MonoBehaviour {

    private int monedas;

	public int darMonedas()
    {
        return monedas;
    }
    public void cambiarMonedas(int pMonedas)
    {
        monedas = pMonedas;
        transform.GetChild(1).GetComponentInChildren<Text>().text = monedas + "";
    }
    public void agregarMonedas(int pMonedas)
    {
        monedas += pMonedas;
        transform.GetChild(1).GetComponentInChildren<Text>().text = monedas + "";
    }
}
