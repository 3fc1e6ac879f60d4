using UnityEngine;

public class EntradaAdmin : MonoBehaviour
{
    public enum Estados : byte
    {
        APAGADO,
        MENU_PRINCIPAL,
        MENU_EXPLORADOR,
        MENU_DESCUBRIMIENTO,
        JUEGO
    }
    public GameObject Administrador;
    private Administrador admin;
    private Estados actual;

    // Start is called before the first frame update
    public void Start()
    {
        admin = Administrador.GetComponent<Administrador>();
        // Starts with no input handled until cambiarEstado moves it into a menu.
        actual = Estados.APAGADO;
    }

    // Update is called once per frame
    public void Update()
    {
        // APAGADO and JUEGO read no keys at all.
        switch (actual)
        {
            case Estados.MENU_PRINCIPAL:
                if (Input.GetKeyDown(KeyCode.Space)) 
                    admin.eventoMenuExplorador();
                break;
            //El gameplay no está pensado para tocar las teclas, por tanto solo tiene entrada en los menus
                case Estados.MENU_EXPLORADOR:
                if (Input.GetKeyDown(KeyCode.Space)) 
                    admin.eventoMenuDescubrimiento();
                break;
            case Estados.MENU_DESCUBRIMIENTO:
                // Any key, not only Space, starts the game from this menu.
                if (Input.anyKeyDown)
                    admin.eventoDescubrimientoJugar();
                break;
        }
    }

    public void cambiarEstado(Estados pEstado)
    {
        actual = pEstado;
    }
}
