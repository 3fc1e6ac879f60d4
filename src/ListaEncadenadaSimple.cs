/*
 * Singly linked list with head and tail pointers that serves as the base of the queue, giving
 * constant-time insertion at either end and removal at the head.
 */
using System;
using System.Runtime.CompilerServices;

public class ListaEncadenadaSimple<T>
{
    protected int sizep;
    private NodoSimple<T> primerN;
    private NodoSimple<T> ultimoN;
    /// <summary>
    /// The fields keep their defaults, so a new list has null ends and a size of 0.
    /// </summary>
    public ListaEncadenadaSimple()
    {
    }
    public int size()
    {
        return sizep;
    }
    public Boolean isEmpty()
    {
        Boolean res = false;
        if (sizep == 0)
            res = true;
        return res;
    }
    public void addFirst(T pElement)
    {
        NodoSimple<T> newNode;
        if (primerN != null)
        {
            newNode = new NodoSimple<T>(pElement, primerN);
        }
        else{
            newNode = new NodoSimple<T>(pElement, null);
            // On an empty list the first node is also the last.
            ultimoN = newNode;
        }
        primerN = newNode;
        sizep++;
    }

    public void addLast(T pElement)
    {
        NodoSimple<T> newNode;
        newNode = new NodoSimple<T>(pElement, null);
        if (ultimoN != null)
        {
            ultimoN.setNext(newNode);
        }
        else {
            primerN = newNode;
        }
        ultimoN = newNode;
        sizep++;
    }
    public void removeFirst()
    {
        // This throws on an empty list; when the sole node goes, the tail is cleared too, so the
        // next addLast sets the head instead of linking from a stale node.
        primerN = primerN.getNext();
        if (primerN == null)
            ultimoN = null;
        sizep--;
    }
    public NodoSimple<T> first()
    {
        return primerN;
    }
    public NodoSimple<T> last()
    {
        return ultimoN;
    }
    public void vaciar()
    {
        // The list is emptied one node at a time from the head until the count reaches zero.
        while (!isEmpty())
        {
            removeFirst();
        }
        sizep = 0;
    }
}
