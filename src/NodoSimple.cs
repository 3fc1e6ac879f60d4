/*
 * Node that holds one element and a next link, which is null at the end of a plain list or points
 * back to the head in the ring.
 */
using System;

[Serializable]
public class NodoSimple<T> 
{
    private T element;
    private NodoSimple<T> next;

    public NodoSimple(T pElement, NodoSimple<T> pNext)
    {
        element = pElement;
        next = pNext;
    }

    public T getElement()
    {
        return element;
    }

    public void setElement(T pElement)
    {
        element = pElement;
    }

    public NodoSimple<T> getNext()
    {
        return next;
    }

    public void setNext(NodoSimple<T> pNext)
    {
        next = pNext;
    }
}
