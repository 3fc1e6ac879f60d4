/// <summary>
/// FIFO queue over the singly linked list: encolar appends at the tail, and desencolar removes the
/// head or returns default when empty.
/// </summary>
public class Cola<T> : ListaEncadenadaSimple<T>
{
    public Cola()
    {

    }
    public void encolar(T pElement)
    {
        addLast(pElement);
    }
    public T desencolar()
    {
        T response = default(T);
        if(first() != null)
        {
            response = first().getElement();
            removeFirst();
        }
        return response;
    }
}
