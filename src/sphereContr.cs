using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class sphereContr : MonoBehaviour
{

    public enum Estado { DESACTIVADA, VOLANDO, EN_MOVIMIENTO };
    public enum Accion { NIGUNA, SALTO, IMPULSO };
    private Administrador administrador;
    private Estado estado;
    private Accion accion;
    private float horizontalVel;
    private float sphereVel;
    private float fuerzaSalto;
    private float fuerzaSaltoVerde;
    private GameObject ultimaPlat;
    private bool impulsada;
    private float movimientoHorizontal;
    private bool protegidaMorir;
    private bool colision;
    // Use this for initialization
    void Start()
    {
        estado = Estado.DESACTIVADA;
        accion = Accion.NIGUNA;
        horizontalVel = 30;
        sphereVel = 20;
        fuerzaSalto = 1500;
        fuerzaSaltoVerde = 2650;
        administrador = GameObject.Find("Administrador").GetComponent<Administrador>();

        colision = false; //bndera para evitar multiples eventos por colisiones
        protegidaMorir = false;
        impulsada = false;
    }


    // Update is called once per frame
    void Update()
    {
        if (estado == Estado.VOLANDO)
            administrador.actualizarPuntaje((int)transform.position.z);

        movimientoHorizontal = Input.GetAxis("Horizontal") * horizontalVel;

        if (estado != Estado.DESACTIVADA)
        {
            if (Input.GetButtonDown("Jump"))
            {
                activarAccion();
            }

            //power up
            if (Input.GetButtonDown("Power"))
            {
                activarPoder();
            }
        }
    }

    void FixedUpdate()
    {
        if (estado != Estado.DESACTIVADA)
            GetComponent<Rigidbody>().velocity = new Vector3(movimientoHorizontal * (1/ Time.timeScale), GetComponent<Rigidbody>().velocity.y, sphereVel);
    }

    //funcion que retorna el estado de la esfera
    public Estado darEstado()
    {
        return estado;
    }

    public bool darProtegidaMorir()
    {
        return protegidaMorir;
    }

    public void cambiarProtegidaMorir(bool pProtegidaMorir)
    {
        protegidaMorir = pProtegidaMorir;
    }

    public void cambiarEstado(Estado pEstado)
    {
        estado = pEstado;
    }

    //tratar cada una de las colisiones
    void OnCollisionEnter(Collision colision)
    {
        //revisar si hay una colision (evitar multiples)
        if (!this.colision)
        {
            this.colision = true;

            /** COLISION CON PLATAFORMA **/
            if (colision.collider.tag.Contains("Plt") && estado != Estado.DESACTIVADA)
            {
                administrador.actualizarPuntaje((int)colision.transform.position.z);			//actualiza el puntaje del nivel
                ultimaPlat = colision.transform.parent.gameObject;							//guarda la ultima plataforma por la que paso el jugador
            }

            /** COLISION CON PLATAFORMA ESPECIALES **/
            if (colision.collider.tag.Contains("Slt"))
            {
                accion = Accion.SALTO;
            }
            else if (colision.collider.tag.Contains("Imp"))
            {
                accion = Accion.IMPULSO;
            }
            else if (colision.collider.tag.Contains("Up"))
            {
                accion = Accion.NIGUNA;
                // Green platform: the force is applied once per contact and any pending jump or
                // impulse is cancelled.
                GetComponent<Rigidbody>().AddForce(new Vector2(0, fuerzaSaltoVerde));
            }
            else if (colision.collider.tag.Contains("Que"))
            {
                detener();
                // The breakable platform's Animator sits on a parent of the collider, not on the
                // collider itself. The ball stops here before the platform breaks.
                colision.collider.GetComponentInParent<Animator>().SetTrigger("quebrar");

                int randNum = UnityEngine.Random.Range(0, 2);
            }
            /** COLISION CON OBSTACULO RETO ASTEROIDES **/
            else if (colision.collider.tag.Equals("Stone"))
            {
                administrador.eventoRetoPerdido();
            }
        }

        //excutar metodo de ruitina para colocar en false la bandera, de forma que se pueda admitir la siguiente colision
        StartCoroutine(reactivarColision());
    }

    IEnumerator tomaVelocidad()
    {
        yield return new WaitForSecondsRealtime(0.00000001f);
        Debug.Log("Velocidad x: " + GetComponent<Rigidbody>().velocity.x + "Velocidad y: " + GetComponent<Rigidbody>().velocity.y + "Velocidad z: " + GetComponent<Rigidbody>().velocity.z);
    }

    //tratar cada uno de los trigger (monedas, obstaculos, inicio de movimiento)
    void OnTriggerEnter(Collider hit)
    {
        if (!colision)
        {
            colision = true;

            /** TOMAR MONEDAS **/
            if (hit.gameObject.tag.Contains("Coin"))
            {      //colision con moneda
                administrador.eventoJuegoMoneda(hit.gameObject);
            }
            /** COLISION CON OBSTACULO RETO ASTEROIDES **/
            else if (hit.gameObject.tag.Equals("Stone"))
            {             //colision con obstaculo reto asteroides
                administrador.eventoRetoPasoObstaculo();
            }
        }

        //excutar metodo de ruitina para colocar en false la bandera, de forma que se pueda admitir la siguiente colision
        StartCoroutine(reactivarColision());
    }

    //dejar de controlar plataforma impulso al salir del trigger
    void OnTriggerExit(Collider hit)
    {
        if (!colision)
        {
            colision = true;

            /** COLISION CON PLATAFORMA IMPULSO **/
            if (hit.gameObject.tag.Contains("Imp"))
            {
                accion = Accion.NIGUNA;
            }
        }

        //excutar metodo de ruitina para colocar en false la bandera, de forma que se pueda admitir la siguiente colision
        StartCoroutine(reactivarColision());
    }

    //rutina que se excuta despues de un frame para reactivar las coliciones
    IEnumerator reactivarColision()
    {
        // A tiny delay is enough to yield at least one frame. That suppresses duplicate contact
        // events reported in the same physics step.
        yield return new WaitForSeconds(0.001f);
        colision = false;
    }

    public void activarAccion()
    {
        switch (accion)
        {
            case Accion.SALTO:
                accion = Accion.NIGUNA;
                //salto
                GetComponent<Rigidbody>().AddForce(new Vector2(0, fuerzaSalto));
                break;

            case Accion.IMPULSO:
                accion = Accion.NIGUNA;
                //impulso
                plataforma2Contr.Potencia potencia = ultimaPlat.GetComponentInParent<plataforma2Contr>().darPotenciaActivacion();
                administrador.eventoJuegoImpulsoPlataformaRoja(potencia);
                // Order matters: accion is cleared first, so a second Jump press cannot fire the
                // same impulse twice.
                impulsada = true;
                break;
        }
    }

    public void activarPoder()
    {
        administrador.eventoJuegoPoder();
    }

    public void activarJugador()
    {
        estado = Estado.EN_MOVIMIENTO;
    }

    /// <summary>
    /// Returns the listed platform closest in z that lies ahead of the ball by more than
    /// distanciaMin. Gaps of 1000 or more are never chosen, and null is returned when nothing
    /// qualifies.
    /// </summary>
    public GameObject zPlatCercana(float distanciaMin)
    {
        Cola<GameObject> listaPlataformas = administrador.GetComponent<Administrador>().darPlataformasNiveles();
        GameObject zCercaGO = null;
        float diferenciaZMin = 1000.0f;
        for (NodoSimple<GameObject> actual = listaPlataformas.first(); actual != null; actual = actual.getNext())
        {
            float zPlataforma = actual.getElement().transform.position.z;

            if (zPlataforma > transform.position.z)
            {
                var tmpDistanciaZ = zPlataforma - transform.position.z;
                if (tmpDistanciaZ < diferenciaZMin && tmpDistanciaZ > distanciaMin)
                {
                    zCercaGO = actual.getElement();
                    diferenciaZMin = tmpDistanciaZ;
                }
            }
        }
        return zCercaGO;
    }

    public void detener()
    {
        estado = Estado.DESACTIVADA;
    }

    public void impulsoRojo(float pVelocidad, float pTiempoEspera, float pAlturaEscenario)
    {
        StartCoroutine(impulsoRojoRutina(pVelocidad, pTiempoEspera, pAlturaEscenario));
    }



    //hacer que la esfera vuelva a la ultima plataforma por la que paso
    public void volverUltimaPlat()
    {
        // Puts the ball 10 units above the saved platform. This throws if no platform has been
        // touched yet.
        Vector3 pos = new Vector3(ultimaPlat.transform.position.x, ultimaPlat.transform.position.y + 10, ultimaPlat.transform.position.z);

        transform.position = pos;
    }

    //adicionar o quitar fuerza de salto
    public void multiplicarFuerzaSalto(float pMultiplicador)
    {
        // Always scales from the base of 1500, not from the current force, so repeated calls do
        // not compound. Example: 1.5 gives 2250.
        fuerzaSalto = 1500 * pMultiplicador;
    }

    /*************************
	 * 		   RUTINAS
	 * ***********************/

    //rutina de flecha roja
    IEnumerator impulsoRojoRutina(float pVelocidad, float pTiempoEspera, float pAlturaEscenario)
    {
        estado = Estado.VOLANDO;
        sphereVel = pVelocidad;
        horizontalVel = 0;

        yield return new WaitForSeconds(0.7f);                                      //tiempo de reaccion para que las fichas caigan despues del impulso
        administrador.eventoPintarMonedasPlatRoja(ultimaPlat, this.gameObject);     //pintar monedas despues que la esfera y las monedas hayan subido

        horizontalVel = 30;

        yield return new WaitForSeconds(0.1f);

        //esperar a que el impulso termine de el primer empujon y empiece a caer
        while (GetComponent<Rigidbody>().velocity.y > 0)
        {
            yield return new WaitForSeconds(0.1f);
        }

        //Frenar movimiento
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;  //bloquear el rigidbody al llegar a una altura de 10(posicion de la platafoma roja)

        yield return new WaitForSeconds(pTiempoEspera);                                 //tiempo para que la esfera empiece a caer luego de tocar la plataforma roja

        // Free-fall time from rest, t = sqrt(2h / g), where h is the current height above
        // pAlturaEscenario. Example: h = 20 and g = 9.81 gives about 2.02 s. This assumes vertical
        // velocity is zero here, which the wait for velocity.y to stop being positive is meant to
        // ensure.
        float tiempoCaida = Mathf.Sqrt((2 * (this.transform.position.y - pAlturaEscenario)) / -Physics.gravity.y);  //tiempo por caer, la plataforma donde debe acabar de caer

        // Forward distance covered while falling at the current sphereVel. Example: 40 * 2.02 is
        // about 81 units. Only platforms farther ahead than this are candidates, so the ball can
        // still land on the chosen one.
        float distanciaMin = sphereVel * tiempoCaida;                                                               //distancia a compara para que cercas de la encuentre(velocidad por tiempo)
        // When no listed platform lies ahead beyond distanciaMin the ball itself is the target, so
        // it is released at once and the camera focuses where it is.
        GameObject zCercaGO = zPlatCercana(distanciaMin) ?? gameObject;

        // Holds the ball frozen until it is within distanciaMin of the target platform in z.
        // Releasing it then lets the fall time and the forward travel end together over the
        // platform.
        yield return new WaitUntil(() => !(this.transform.position.z < zCercaGO.transform.position.z - distanciaMin));


        //Enfocar el punto desde donde se caera y se mostrara las monedas
        GameObject focusObject = new GameObject();
        focusObject.transform.position = new Vector3(transform.position.x, zCercaGO.transform.position.y, zCercaGO.transform.position.z);
        Camera.main.GetComponent<camaraContr>().enfocarObjeto(focusObject, 20.0f);

        //desbloquear esfera
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        //esperar la caida
        yield return new WaitForSeconds(tiempoCaida);

        //reducir velocidad
        StartCoroutine(cambiarVelocidadProgresivamente(40 - sphereVel, 1.0f));

        yield return new WaitForSeconds(1.0f);

        Camera.main.GetComponent<camaraContr>().rotar(Quaternion.Euler(20, 0, 0), 80);
        estado = Estado.EN_MOVIMIENTO;

        impulsada = false;
        sphereVel = 20;
    }

    IEnumerator cambiarVelocidadProgresivamente(float pCambioVel, float pTiempo)
    {
        float divisiones = 10;
        float velFraccion = pCambioVel / divisiones;
        float tiempoFraccion = pTiempo / divisiones;
        float i = 0;

        while (i < divisiones)
        {
            sphereVel += velFraccion;
            i++;

            yield return new WaitForSeconds(tiempoFraccion);
        }
    }

}
