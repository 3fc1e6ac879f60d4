/*
 * Singly linked ring with head and tail pointers in which, once any node exists, the tail's next
 * points back to the head. Adding at either end and removing from the head each re-close the ring,
 * and advance rotates it by one node.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class ListaEncadenadaCiclica<T>
{
    /// <summary>
    /// Every add and remove updates this count, and size and isEmpty read only it, not the links.
    /// </summary>
    protected int sizep;
    private NodoSimple<T> primerN;
    private NodoSimple<T> ultimoN;

    public ListaEncadenadaCiclica()
    {
        sizep = 0;
        primerN = null;
        ultimoN = null;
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
        // The new node points at the old head; on an empty list it also becomes the tail, and the
        // relink below makes it point to itself.
        if (primerN != null)
        {
            newNode = new NodoSimple<T>(pElement, primerN);
        }
        else
        {
            newNode = new NodoSimple<T>(pElement, null);
            ultimoN = newNode;
        }
        primerN = newNode;
        ultimoN.setNext(primerN);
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
        else
        {
            primerN = newNode;
        }
        ultimoN = newNode;
        // The tail links back to the head, so adding c to a→b gives a→b→c→a.
        ultimoN.setNext(primerN);
        sizep++;
    }

    public void removeFirst()
    {
        // Calling this on an empty list throws. Removing the only node clears both ends, so the
        // next add starts a fresh ring.
        primerN = primerN.getNext();
        ultimoN.setNext(primerN);
        sizep--;
        if (sizep == 0) primerN = ultimoN = null;
    }

    public NodoSimple<T> first()
    {
        return primerN;
    }

    public NodoSimple<T> last()
    {
        return ultimoN;
    }

    public T primero()
    {
        return primerN.getElement();
    }

    public T ultimo()
    {
        return ultimoN.getElement();
    }
    public void advance()
    {
        // Moving both ends one step keeps the tail's next equal to the head: for a→b→c→a, head
        // becomes b and tail becomes a. This throws on an empty list.
        primerN = primerN.getNext();
        ultimoN = ultimoN.getNext();
    }
}
