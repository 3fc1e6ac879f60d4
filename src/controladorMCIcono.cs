/*
 * Updates a settings icon: its child Text shows the language, and its Image shows a sprite loaded
 * from Resources by name for music, effects or control settings. All three sprite methods write
 * the same Image, so each call replaces the last.
 */
using UnityEngine;
using UnityEngine.UI;
public class controladorMCIcono : MonoBehaviour {
    public void actualizarIdioma(string pIdioma)
    {
        GetComponentInChildren<Text>().text = pIdioma;
        GetComponentInChildren<Text>().color = Color.white;
        // The label is 77% of this icon's width at the same height; a 200×80 icon gives a 154×80
        // label.
        GetComponentInChildren<Text>().rectTransform.sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x * 0.77f, GetComponent<RectTransform>().sizeDelta.y);
    }
    public void actualizarMusiPref(bool pMusiPref)
    {
        // True and false pick different sprites.
        if (pMusiPref)
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.01", typeof(Sprite)) as Sprite;
        else
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.02", typeof(Sprite)) as Sprite;

    }
    public void actualizarEfecPref(bool pEfecPref)
    {

        if (pEfecPref)
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.03", typeof(Sprite)) as Sprite;
        else
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.04", typeof(Sprite)) as Sprite;

    }
    public void actualizarControl(Usuario.Controles pControl)
    {

        // Any value other than ACELEROMETRO shows the second control sprite.
        if (pControl == Usuario.Controles.ACELEROMETRO)
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.06", typeof(Sprite)) as Sprite;
        else
            GetComponent<Image>().sprite = Resources.Load("sprite.MC.07", typeof(Sprite)) as Sprite;
    }
}
