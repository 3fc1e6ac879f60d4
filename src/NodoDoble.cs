/*
 * Node for the doubly linked ring that holds one element plus next and previous links, which the
 * list rewires through the cambiar methods; it does no checks itself.
 */
using System;

[Serializable]
public class NodoDoble<T>
{
    private T elemento;
    private NodoDoble<T> siguiente;
    private NodoDoble<T> anterior;

    /// <summary>
    /// Next comes before previous, which matches the list's addFirst call.
    /// </summary>
    public NodoDoble(T pElemento, NodoDoble<T> pSiguiente, NodoDoble<T> pAnterior)
    {
        elemento = pElemento;
        siguiente = pSiguiente;
        anterior = pAnterior;
    }
    public T darElemento()
    {
        return elemento;
    }

    public void cambiarElemento(T pElemento)
    {
        elemento = pElemento;
    }

    public NodoDoble<T> darSiguiente()
    {
        return siguiente;
    }

    public void cambiarSiguiente(NodoDoble<T> pSiguiente)
    {
        siguiente = pSiguiente;
    }

    public NodoDoble<T> darAnterior()
    {
        return anterior;
    }

    public void cambiarAnterior(NodoDoble<T> pAnterior)
    {
        anterior = pAnterior;
    }
}
