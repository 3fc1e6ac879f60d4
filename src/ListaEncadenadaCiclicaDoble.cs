/*
 * Doubly linked ring with head and tail pointers, where the head's previous is the tail and the
 * tail's next is the head. addFirst and removeFirst relink both directions, while avanzar and
 * retroceder rotate the ring forward or backward one node without changing its contents.
 */
using System;

[Serializable]
public class ListaEncadenadaCiclicaDoble<T>
{
    protected int sizep;
    private NodoDoble<T> primerN;
    private NodoDoble<T> ultimoN;

    public ListaEncadenadaCiclicaDoble()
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

    //Añadir al inicio
    public void addFirst(T pElement)
    {
        NodoDoble<T> newNode;
        if (primerN != null)
        {
            // The node is built with next set to the old head and previous set to the tail, and
            // then both neighbours are pointed back at it.
            newNode = new NodoDoble<T>(pElement, primerN, ultimoN);
            ultimoN.cambiarSiguiente(newNode);
            primerN.cambiarAnterior(newNode);
            primerN = newNode;
        }
        else
        {
            // A sole node links to itself in both directions.
            newNode = new NodoDoble<T>(pElement, null,null);
            ultimoN = newNode;
            primerN = newNode;
            ultimoN.cambiarSiguiente(primerN);
            primerN.cambiarAnterior(ultimoN);
        }
        sizep++;
    }

    //Eliminar del inicio
    public void removeFirst()
    {
        // Throws when empty. Removing the only node clears both ends, so the next add starts a
        // fresh ring.
        primerN = primerN.darSiguiente();
        // Both links across the gap are rewritten, so the removed node drops out of the ring in
        // each direction.
        primerN.cambiarAnterior(ultimoN);
        ultimoN.cambiarSiguiente(primerN);
        sizep--;
        if (sizep == 0) primerN = ultimoN = null;
    }

    public NodoDoble<T> first()
    {
        return primerN;
    }

    public NodoDoble<T> last()
    {
        return ultimoN;
    }

    public T primero()
    {
        return primerN.darElemento();
    }

    public T ultimo()
    {
        return ultimoN.darElemento();
    }
    public void avanzar()
    {
        primerN = primerN.darSiguiente();
        ultimoN = ultimoN.darSiguiente();
    }
    public void retroceder()
    {
        // This is the reverse of avanzar: for a⇄b⇄c, head becomes c and tail becomes b.
        ultimoN = ultimoN.darAnterior();
        primerN = primerN.darAnterior();
    }
}
